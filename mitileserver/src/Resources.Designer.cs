//------------------------------------------------------------------------------
// Strongly typed resources of the tile server library (Resources.resx).
//------------------------------------------------------------------------------

namespace TeltaTro.MelsaNex.MiTileServer {
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TeltaTro.MelsaNex.MiTileServer.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The tile server configuration file is not valid..
        /// </summary>
        internal static string TS_Invalid_Configuration_File {
            get {
                return ResourceManager.GetString("TS_Invalid_Configuration_File", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The required element {0} is missing from the tile server configuration file..
        /// </summary>
        internal static string TS_Required_Element_Missing {
            get {
                return ResourceManager.GetString("TS_Required_Element_Missing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The required attribute {0} of element {1} is missing from the tile server configuration file..
        /// </summary>
        internal static string TS_Required_Attribute_Missing {
            get {
                return ResourceManager.GetString("TS_Required_Attribute_Missing", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The tile server configuration file does not match its schema: {0}.
        /// </summary>
        internal static string TS_Schema_Validation_Failed {
            get {
                return ResourceManager.GetString("TS_Schema_Validation_Failed", resourceCulture);
            }
        }
    }
}
