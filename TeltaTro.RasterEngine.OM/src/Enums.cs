namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Table types as TableInfo(table, 3) reports them (see MiTable.TableType).
    /// </summary>
    public enum TableType
    {
        Unknown = 0,
        Table = 1,
        QueryResult = 2,
        View = 3,
        RasterImage = 4,
        Linked = 5,
        WMSTable = 6,
        WFSTable = 7,
        FMETable = 8,
        TileServerRasterImage = 9
    }

    /// <summary>
    /// Column types as ColumnInfo(table, column, 3) reports them (see ColumnDetail).
    /// </summary>
    public enum ColumnType
    {
        UNKNOWN = 0,
        CHAR = 1,
        DECIMAL = 2,
        INTEGER = 3,
        SMALLINT = 4,
        DATE = 5,
        LOGICAL = 6,
        GRAPHIC = 7,
        FLOAT = 8,
        TIME = 37,
        DATETIME = 38,
        LARGEINT = 39
    }

    /// <summary>
    /// Data format of a table as TableInfo(table, 47) reports it; None when unknown.
    /// </summary>
    public enum TableDataFormat
    {
        None = 0,
        Native = 1,
        Dbase = 2,
        Access = 3,
        ODBC = 4,
        Lotus = 5,
        Excel = 6,
        DelimitedAscii = 7,
        GridImage = 8,
        Shapefile = 9,
        NativeX = 10
    }

    /// <summary>
    /// MapBasic constants used by the raster add-in.
    /// </summary>
    public static class MapBasicEnums
    {
        /// <summary>
        /// Object types as ObjectInfo(obj, 1) reports them.
        /// </summary>
        public enum OBJ_INFO_TYPE
        {
            OBJ_TYPE_NULL = 0,
            OBJ_TYPE_ARC = 1,
            OBJ_TYPE_ELLIPSE = 2,
            OBJ_TYPE_LINE = 3,
            OBJ_TYPE_PLINE = 4,
            OBJ_TYPE_POINT = 5,
            OBJ_TYPE_FRAME = 6,
            OBJ_TYPE_REGION = 7,
            OBJ_TYPE_RECT = 8,
            OBJ_TYPE_ROUNDRECT = 9,
            OBJ_TYPE_TEXT = 10,
            OBJ_TYPE_MPOINT = 11,
            OBJ_TYPE_COLLECTION = 12
        }
    }
}
