namespace CatalogServicesUI.Properties {
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("CatalogServicesUI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalog Browser.
        /// </summary>
        public static string CB_CATALOGBROWSER {
            get { return ResourceManager.GetString("CB_CATALOGBROWSER", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalog:.
        /// </summary>
        public static string CB_CATALOG {
            get { return ResourceManager.GetString("CB_CATALOG", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search for:.
        /// </summary>
        public static string CB_SEARCHTEXT {
            get { return ResourceManager.GetString("CB_SEARCHTEXT", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string CB_SEARCH {
            get { return ResourceManager.GetString("CB_SEARCH", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extent:.
        /// </summary>
        public static string CB_EXTENT {
            get { return ResourceManager.GetString("CB_EXTENT", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Anywhere.
        /// </summary>
        public static string CB_ANYWHERE {
            get { return ResourceManager.GetString("CB_ANYWHERE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selection.
        /// </summary>
        public static string CB_SELECTION {
            get { return ResourceManager.GetString("CB_SELECTION", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt; Previous.
        /// </summary>
        public static string CB_PREVIOUS {
            get { return ResourceManager.GetString("CB_PREVIOUS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Next &gt;.
        /// </summary>
        public static string CB_NEXT {
            get { return ResourceManager.GetString("CB_NEXT", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Details....
        /// </summary>
        public static string CB_DETAILS {
            get { return ResourceManager.GetString("CB_DETAILS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Show extent on map.
        /// </summary>
        public static string CB_SHOWBOUNDS {
            get { return ResourceManager.GetString("CB_SHOWBOUNDS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Options....
        /// </summary>
        public static string CB_OPTIONS {
            get { return ResourceManager.GetString("CB_OPTIONS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalogs....
        /// </summary>
        public static string CB_SERVERS {
            get { return ResourceManager.GetString("CB_SERVERS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Records {0} to {1} of {2}.
        /// </summary>
        public static string CB_RESULTS {
            get { return ResourceManager.GetString("CB_RESULTS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No records found..
        /// </summary>
        public static string CB_NORECORDS {
            get { return ResourceManager.GetString("CB_NORECORDS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose a catalog to search..
        /// </summary>
        public static string CB_NOCATALOG {
            get { return ResourceManager.GetString("CB_NOCATALOG", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The search failed: {0}.
        /// </summary>
        public static string CB_SEARCHFAILED {
            get { return ResourceManager.GetString("CB_SEARCHFAILED", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string CB_OK {
            get { return ResourceManager.GetString("CB_OK", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string CB_CANCEL {
            get { return ResourceManager.GetString("CB_CANCEL", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error {0} in {1}: {2}.
        /// </summary>
        public static string CB_ERROR {
            get { return ResourceManager.GetString("CB_ERROR", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalog Servers.
        /// </summary>
        public static string SW_TITLE {
            get { return ResourceManager.GetString("SW_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string SW_ADD {
            get { return ResourceManager.GetString("SW_ADD", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        public static string SW_REMOVE {
            get { return ResourceManager.GetString("SW_REMOVE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Test.
        /// </summary>
        public static string SW_TEST {
            get { return ResourceManager.GetString("SW_TEST", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string SW_ALIAS {
            get { return ResourceManager.GetString("SW_ALIAS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to URL.
        /// </summary>
        public static string SW_URL {
            get { return ResourceManager.GetString("SW_URL", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Editable.
        /// </summary>
        public static string SW_DEVELOPER {
            get { return ResourceManager.GetString("SW_DEVELOPER", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data catalog.
        /// </summary>
        public static string SW_DATACATALOG {
            get { return ResourceManager.GetString("SW_DATACATALOG", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to New catalog.
        /// </summary>
        public static string SW_NEWSERVER {
            get { return ResourceManager.GetString("SW_NEWSERVER", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connected to {0}..
        /// </summary>
        public static string SW_TESTOK {
            get { return ResourceManager.GetString("SW_TESTOK", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Catalog.
        /// </summary>
        public static string SSW_TITLE {
            get { return ResourceManager.GetString("SSW_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select Schema.
        /// </summary>
        public static string SSD_TITLE {
            get { return ResourceManager.GetString("SSD_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalog:.
        /// </summary>
        public static string SSD_CATALOG {
            get { return ResourceManager.GetString("SSD_CATALOG", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Schema:.
        /// </summary>
        public static string SSD_SCHEMA {
            get { return ResourceManager.GetString("SSD_SCHEMA", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No editable catalog is configured..
        /// </summary>
        public static string SSD_NOEDITABLE {
            get { return ResourceManager.GetString("SSD_NOEDITABLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalog Record.
        /// </summary>
        public static string VCO_TITLE {
            get { return ResourceManager.GetString("VCO_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to A record for this table exists in {0}..
        /// </summary>
        public static string VCO_MESSAGE {
            get { return ResourceManager.GetString("VCO_MESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to View the existing record.
        /// </summary>
        public static string VCO_VIEW {
            get { return ResourceManager.GetString("VCO_VIEW", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Create a new record.
        /// </summary>
        public static string VCO_CREATE {
            get { return ResourceManager.GetString("VCO_CREATE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Record Details.
        /// </summary>
        public static string RD_TITLE {
            get { return ResourceManager.GetString("RD_TITLE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Links:.
        /// </summary>
        public static string RD_LINKS {
            get { return ResourceManager.GetString("RD_LINKS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string RD_OPEN {
            get { return ResourceManager.GetString("RD_OPEN", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save As....
        /// </summary>
        public static string RD_SAVEAS {
            get { return ResourceManager.GetString("RD_SAVEAS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string RD_EDIT {
            get { return ResourceManager.GetString("RD_EDIT", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string RD_SAVE {
            get { return ResourceManager.GetString("RD_SAVE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string RD_DELETE {
            get { return ResourceManager.GetString("RD_DELETE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string RD_CLOSE {
            get { return ResourceManager.GetString("RD_CLOSE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No viewer knows the schema of this record..
        /// </summary>
        public static string RD_NOVIEWER {
            get { return ResourceManager.GetString("RD_NOVIEWER", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete.
        /// </summary>
        public static string RV_CONFIRMDELETE {
            get { return ResourceManager.GetString("RV_CONFIRMDELETE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete this record from the catalog?.
        /// </summary>
        public static string RV_CONFIRMDELETEMESSAGE {
            get { return ResourceManager.GetString("RV_CONFIRMDELETEMESSAGE", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Failed.
        /// </summary>
        public static string RV_DELETEFAILED {
            get { return ResourceManager.GetString("RV_DELETEFAILED", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delete Succeeded.
        /// </summary>
        public static string RV_DELETESUCCEEDED {
            get { return ResourceManager.GetString("RV_DELETESUCCEEDED", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to  record(s) deleted..
        /// </summary>
        public static string RV_DELETESUCCESS {
            get { return ResourceManager.GetString("RV_DELETESUCCESS", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error connecting to {0}: {1}.
        /// </summary>
        public static string RV_ERRORCONNECTINGTO {
            get { return ResourceManager.GetString("RV_ERRORCONNECTINGTO", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No editor found for schema {0}..
        /// </summary>
        public static string RV_NOEDITORFOUND {
            get { return ResourceManager.GetString("RV_NOEDITORFOUND", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No records were deleted..
        /// </summary>
        public static string RV_NORECORDSDELETED {
            get { return ResourceManager.GetString("RV_NORECORDSDELETED", resourceCulture); }
        }
    }
}
