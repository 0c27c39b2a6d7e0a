/*
 * Holds the settings that AbstractTileServerDistributionInfoHandler writes into a tile-server
 * Create Table statement. Table name, tile type, URL template and start tile number are fixed at
 * construction. Maximum level, height and coordinate system can be changed afterwards. File path,
 * minimum level, width, the timeouts and attribution text start as null and are written only when
 * set.
 */
namespace LANVARIO.MIPro
{
    public class MapBasicTileParams
    {
        // TileType clause
        public enum TileType
        {
            /// <summary>
            /// The statement builder writes the name through ToString, so QuadKey appears as
            /// TileType "QuadKey".
            /// </summary>
            LevelRowColumn, QuadKey
        }

        // StartTileNum clause
        public enum StartTileNum
        {
            /// <summary>
            /// The explicit values matter because the builder casts the value to int and writes 0
            /// or 1.
            /// </summary>
            Zero = 0, One = 1
        }

        public MapBasicTileParams(string tableName, TileType tileType, string urlWithTokens, StartTileNum startTileNum, ushort maxLevel, ushort height, string coordSys)
        {
            _tableName = tableName;
            _tileType = tileType;
            _urlWithTokens = urlWithTokens;
            _startTileNum = startTileNum;
            _maxLevel = maxLevel;
            _height = height;
            _coordSys = coordSys;
        }

        public string TableName
        {
            get { return _tableName; }
        }

        public TileType TileTypeValue
        {
            get { return _tileType; }
        }

        /// <summary>
        /// Contains tokens such as {LEVEL}, {ROW}, {COL} or {QUADKEY} that the handlers put in
        /// place of the tile coordinates.
        /// </summary>
        public string UrlWithTokens
        {
            get { return _urlWithTokens; }
        }

        public StartTileNum StartTileNumber
        {
            get { return _startTileNum; }
        }

        public ushort MaxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }

        public ushort Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Must be a complete coordinate system clause, because the builder appends it as is. The
        /// REST handler may replace everything from its Bounds part onward.
        /// </summary>
        public string CoordSys
        {
            get { return _coordSys; }
            set { _coordSys = value; }
        }

        /// <summary>
        /// Null means no File clause. Handle always sets a temporary path here before building the
        /// statement.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        /// <summary>
        /// A null value, or another nullable setting below, omits the matching clause from the
        /// statement.
        /// </summary>
        public ushort? MinLevel
        {
            get { return _minLevel; }
            set { _minLevel = value; }
        }

        public ushort? Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public ushort? ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; }
        }

        public ushort? RequestTimeout
        {
            get { return _requestTimeout; }
            set { _requestTimeout = value; }
        }

        public string AttributionText
        {
            get { return _attributionText; }
            set { _attributionText = value; }
        }

        #region private fields
        private string _tableName;
        private TileType _tileType;
        private string _urlWithTokens;
        private StartTileNum _startTileNum;
        private ushort _maxLevel;
        private ushort _height;
        private string _coordSys;
        private string _filePath;
        private ushort? _minLevel; // can be null
        private ushort? _width; // can be null
        private ushort? _readTimeout; // can be null
        private ushort? _requestTimeout; // can be null
        private string _attributionText; // can be null
        #endregion
    }
}
