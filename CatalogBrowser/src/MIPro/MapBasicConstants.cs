namespace LANVARIO.MIPro
{
    /// <summary>
    /// WindowInfo() attribute codes (MapBasic constants).
    /// </summary>
    public enum WindowInfoTypes
    {
        /// <summary>The window's title.</summary>
        WIN_INFO_WND_TITLE = 1,
        /// <summary>The window's type; 1 is a map window.</summary>
        WIN_INFO_TYPE = 3
    }

    /// <summary>
    /// TableInfo() attribute codes (MapBasic constants).
    /// </summary>
    public enum TableInfoTypes
    {
        TAB_INFO_NAME = 1,
        TAB_INFO_TYPE = 3,
        TAB_INFO_MAPPABLE = 5,
        TAB_INFO_TABFILE = 19,
        TAB_INFO_COORDSYS_CLAUSE = 29,
        TAB_INFO_COORDSYS_NAME = 30,
        TAB_INFO_DESCRIPTION = 38
    }

    /// <summary>
    /// SelectionInfo() attribute codes (MapBasic constants).
    /// </summary>
    public enum SelectionTableInfoTypes
    {
        /// <summary>The table the selection was made from.</summary>
        SEL_INFO_TABLENAME = 1,
        /// <summary>The name of the selection's query table (closed by the caller once read).</summary>
        SEL_INFO_NAME = 2,
        SEL_INFO_NROWS = 3
    }

    /// <summary>
    /// Table types TableInfo(…, TAB_INFO_TYPE) returns (MapBasic constants).
    /// </summary>
    public enum TABTYPE
    {
        TAB_TYPE_BASE = 1,
        TAB_TYPE_RESULT = 2,
        TAB_TYPE_VIEW = 3,
        TAB_TYPE_IMAGE = 4,
        TAB_TYPE_LINKED = 5,
        TAB_TYPE_WMS = 6,
        TAB_TYPE_WFS = 7,
        TAB_TYPE_FME = 8,
        TAB_TYPE_TILESERVER = 9
    }

    internal static partial class InteropHelper
    {
        /// <summary>
        /// GetPreferencePath$() folder codes (MapBasic PREFERENCE_PATH_* constants).
        /// </summary>
        public enum PreferenceTypes
        {
            PREF_TABLE = 0,
            PREF_WORKSPACE = 1,
            PREF_MBX = 2,
            PREF_IMPORT = 3,
            PREF_SQLQUERY = 4,
            PREF_THEMETEMPLATE = 5,
            PREF_MIQUERY = 6,
            PREF_NEWGRID = 7,
            PREF_CRYSTAL = 8,
            PREF_GRAPHSUPPORT = 9,
            PREF_REMOTETABLE = 10,
            PREF_SHAPEFILE = 11,
            PREF_WFSTABLE = 12,
            PREF_WMSTABLE = 13
        }
    }

    /// <summary>
    /// Topic ids of the catalogue browser's pages in the help file (the browser itself is 97540).
    /// </summary>
    public static class HelpIDs
    {
        public const int ID_CatalogBrowser = 97540;
        public const int ID_OptionsWindow = 97541;
        public const int ID_OptionsWindowFillPatterns = 97542;
    }
}
