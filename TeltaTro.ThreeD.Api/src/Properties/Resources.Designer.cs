namespace TeltaTro.ThreeD.Api.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TeltaTro.ThreeD.Api.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error creating the cache folder {0}: {1}.
        /// </summary>
        public static string Error_CreatingCache {
            get {
                return ResourceManager.GetString("Error_CreatingCache", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to 3D View.
        /// </summary>
        public static string IDS_ADDIN_NAME {
            get {
                return ResourceManager.GetString("IDS_ADDIN_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error generating the 3D page: .
        /// </summary>
        public static string JavaScriptDeckGlProcessor_GenerateHtml_Exception {
            get {
                return ResourceManager.GetString("JavaScriptDeckGlProcessor_GenerateHtml_Exception", resourceCulture);
            }
        }
    }
}
