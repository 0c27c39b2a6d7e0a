namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// class represents ColumnInfo
    /// </summary>
    public class ColumnDetail
    {
        /// <summary>
        /// Gets name of the column
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets Column Type
        /// </summary>
        public ColumnType ColumnType { get; private set; }

        /// <summary>
        /// Gets Column Number
        /// </summary>
        public int ColumnNum { get; private set; }

        /// <summary>
        /// Gets Column Id
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Parameterised constructor
        /// </summary>
        /// <param name="name">Column Name </param>
        /// <param name="type">Column Type</param>
        /// <param name="columnNum">Column Number</param>
        /// <param name="id">Column Id</param>
        public ColumnDetail(string name, string type, int columnNum, int id)
        {
            // The Id passed in is the 1-based position from the colN loop; ColumnNum is whatever
            // the host reports.
            Name = name;
            ColumnType = GetColumnType(type);
            Id = id;
            ColumnNum = columnNum;
        }

        private ColumnType GetColumnType(string columnType)
        {
            int type;
            // An unparseable type string leaves 0, which maps to UNKNOWN.
            int.TryParse(columnType, out type);
            switch (type)
            {
                case 1:
                    return ColumnType.CHAR;
                case 2:
                    return ColumnType.DECIMAL;
                case 3:
                    return ColumnType.INTEGER;
                case 4:
                    return ColumnType.SMALLINT;
                case 5:
                    return ColumnType.DATE;
                case 6:
                    return ColumnType.LOGICAL;
                case 7:
                    return ColumnType.GRAPHIC;
                case 8:
                    return ColumnType.FLOAT;
                // Codes jump from 8 to 37; any value not listed here becomes UNKNOWN.
                case 37:
                    return ColumnType.TIME;
                case 38:
                    return ColumnType.DATETIME;
                case 39:
                    return ColumnType.LARGEINT;
                default:
                    return ColumnType.UNKNOWN;
            }
        }
    }
}
