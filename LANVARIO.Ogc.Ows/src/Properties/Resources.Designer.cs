namespace LANVARIO.Ogc.Ows.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANVARIO.Ogc.Ows.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to The server reported an exception: {0}.
        /// </summary>
        internal static string AR_SERVEREXCEPTION {
            get { return ResourceManager.GetString("AR_SERVEREXCEPTION", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The request is not a GetCapabilities request..
        /// </summary>
        internal static string GCO_ARGUMENTWRONGTYPE {
            get { return ResourceManager.GetString("GCO_ARGUMENTWRONGTYPE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No XML writer is open for the request body..
        /// </summary>
        internal static string GCO_XMLTEXTWRITERNULL {
            get { return ResourceManager.GetString("GCO_XMLTEXTWRITERNULL", resourceCulture); }
        }
    }
}
