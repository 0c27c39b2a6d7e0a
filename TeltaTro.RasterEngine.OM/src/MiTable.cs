/*
 * Wraps one table of the MapBasic host, identified by its alias, and exposes its properties by
 * evaluating TableInfo, RasterTableInfo, ColumnInfo and related expressions through
 * MiMapBasicUtility. Most properties keep their first reply in a private field, so later reads do
 * not go back to the host; IsMappable and TableName are worked out again on each read. Several
 * properties build on others: IsRasterImage and IsVectorTable use TableType, IsRasterHandlerUsed
 * and ImageFileName use IsRasterImage, and NumericColumns filters Columns. Many queries rethrow
 * failures as a plain Exception whose message is a localized text naming the alias followed by the
 * host's own message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Provides various information of a table
    /// </summary>
    public class MiTable : IMiTable
    {
        #region Private Member Variable

        /// <summary>
        /// Template for TableInfo with the alias inside double quotes and an info code as second
        /// argument; the coordinate-system properties below format TableInfo without quotes.
        /// </summary>
        private const string TableInfocmd = "TableInfo(\"{0}\", {1})";
        /// <summary>
        /// Null until IsRasterHandlerUsed first computes it or its setter assigns it; once it has a
        /// value it is returned without asking the host.
        /// </summary>
        private bool? _isRasterHandlerUsed;

        #endregion Private Member Variable

        #region Constructor

        /// <summary>
        /// Contructor initializing temp table with given alias
        /// </summary>
        public MiTable(string tableAlias)
        {
            // No host call happens here; every property queries lazily on its first read.
            TableAlias = tableAlias;
        }

        /// <summary>
        /// Contructor initializing temp table with given windowId and layerNumber
        /// </summary>
        public MiTable(int windowId, int layerNumber)
        {
            // The alias is whatever the host returns for this window and layer, and it is used as
            // is in every later query.
            string layerInfo = string.Format("LayerInfo({0},{1},{2})", windowId, layerNumber, 1);
            TableAlias = MiMapBasicUtility.EvalMapBasicCommand(layerInfo);
        }

        #endregion Constructor

        #region Public Property

        /// <summary>
        /// Gets and sets temp table alias
        /// </summary>
        public string TableAlias { get; set; }

        /// <summary>
        /// Gets if RastyerHandler is used
        /// </summary>
        public bool IsRasterHandlerUsed
        {
            get
            {
                if (!_isRasterHandlerUsed.HasValue)
                {
                    // Non-raster tables are answered false without a raster query, and that false
                    // is cached.
                    if (!IsRasterImage)
                    {
                        _isRasterHandlerUsed = false;
                        return _isRasterHandlerUsed.Value;
                    }

                    // The reply for code 14 is handled as a file path; only its file-name part is
                    // tested for MIRasterHandler, so a folder containing that text does not count,
                    // and a blank reply gives false.
                    string imageFullFileName = MiMapBasicUtility.EvalMapBasicCommand(
                        string.Format("RasterTableInfo({0},{1})", TableAlias, 14));

                    _isRasterHandlerUsed = !string.IsNullOrWhiteSpace(imageFullFileName) && Path.GetFileName(imageFullFileName).Contains("MIRasterHandler");
                }

                return _isRasterHandlerUsed.Value;
            }

            set
            {
                // The setter replaces any computed value, including one cached earlier.
                _isRasterHandlerUsed = value;
            }
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        public string TableName
        {
            get
            {
                // Derived from TableFileName on every read by dropping folder and extension, e.g.
                // a reply of "C:\Data\Roads.TAB" gives "Roads"; the result is written into
                // _tableName each time.
                _tableName = Path.GetFileNameWithoutExtension(TableFileName);
                return _tableName;
            }

            set
            {
                _tableName = value;
            }
        }

        /// <summary>
        /// Gets the file name of the table.
        /// </summary>
        public string TableFileName
        {
            get
            {
                // Code 19 is queried only while the field is null, so any non-null reply, empty
                // included, is kept for later reads.
                if (_fileName == null)
                {
                    try
                    {
                        string tempName = string.Format(TableInfocmd, TableAlias, 19);
                        _fileName = MiMapBasicUtility.EvalMapBasicCommand(tempName);
                    }
                    catch (Exception ex)
                    {
                        // Localized message prefix
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_FileNameError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        // Only the original message survives in the new exception's text; the
                        // original exception is not attached to it.
                        throw new Exception(errorMessage);
                    }
                }
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        /// <summary>
        /// Gets the Image file name of the table.
        /// </summary>
        public string ImageFileName
        {
            get
            {
                if (_imageFileName == null)
                {
                    // Non-raster tables get an empty string cached, so the type check runs only on
                    // the first read.
                    if (!IsRasterImage)
                    {
                        _imageFileName = string.Empty;
                    }
                    else
                    {
                        string stmt = string.Format("RasterTableInfo({0},{1})", TableAlias, 1);
                        // Code 1 of RasterTableInfo supplies the image file name, read once and
                        // cached.
                        _imageFileName = MiMapBasicUtility.EvalMapBasicCommand(stmt);
                    }
                }
                return _imageFileName;
            }
            set
            {
                _imageFileName = value;
            }
        }

        /// <summary>
        /// Gets the Table ID (format is WorkspaceID,DatasetID,TableID).
        /// </summary>
        public string TableId
        {
            get
            {
                // Code 39 is read once and cached; failures use the same TableIdError resource
                // text as ParentTableId.
                if (_tableId == null)
                {
                    try
                    {
                        string tempName = string.Format(TableInfocmd, TableAlias, 39);
                        _tableId = MiMapBasicUtility.EvalMapBasicCommand(tempName);
                    }
                    catch (Exception ex)
                    {
                        // Localized message prefix
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_TableIdError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }
                return _tableId;
            }
        }

        /// <summary>
        /// Gets the parent Table ID of this table (format is WorkspaceID,DatasetID,TableID).
        /// </summary>
        public string ParentTableId
        {
            get
            {
                // Code 40 of the same alias; errors reuse the TableIdError text, so both ID
                // properties report failures alike.
                if (_parentTableId == null)
                {
                    try
                    {
                        string tempName = string.Format(TableInfocmd, TableAlias, 40);
                        _parentTableId = MiMapBasicUtility.EvalMapBasicCommand(tempName);
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_TableIdError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }
                return _parentTableId;
            }
        }

        /// <summary>
        /// Gets if table is a vector table.
        /// </summary>
        public bool IsVectorTable
        {
            // True for both plain and linked tables; each call goes through TableType, which asks
            // the host only until a known type is cached.
            get { return TableType == TableType.Table || TableType == TableType.Linked; }
        }

        /// <summary>
        /// Gets if table is a raster image.
        /// </summary>
        public bool IsRasterImage
        {
            // Compares with RasterImage only, so a TileServerRasterImage table counts as not
            // raster here and in every property built on this one.
            get { return TableType == TableType.RasterImage; }
        }

        /// <summary>
        /// Gets if TableDataFormat type of table.
        /// </summary>
        public TableDataFormat TableDataFormat
        {
            get
            {
                // Caching keys on the enum's default value, so a host reply equal to that value is
                // not kept and is asked for again on the next read.
                if (_tableDataFormat == default(TableDataFormat))
                {
                    try
                    {
                        // retrieve integer value of TableDataFormat enumeration
                        int format;
                        // A non-integer reply returns None without caching, so the next read
                        // queries again.
                        if (!int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(
                            string.Format(TableInfocmd, TableAlias, 47)), out format))
                        {
                            return TableDataFormat.None;
                        }
                        // The integer is cast directly; a number with no matching member still
                        // becomes an enum value and is cached.
                        _tableDataFormat = (TableDataFormat)format;
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_DataFormatError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }

                return _tableDataFormat;
            }
        }

        /// <summary>
        /// Gets the table type.
        /// </summary>
        /// <remarks>
        /// The value returned will be one of the TableType enumeration.
        /// </remarks>
        public TableType TableType
        {
            get
            {
                // Same default-value guard as TableDataFormat; a cached default value means the
                // host is asked again.
                if (_tableType == default(TableType))
                {
                    try
                    {
                        int val;
                        // A reply that does not parse leaves val at 0, which falls to the default
                        // branch.
                        int.TryParse(
                              MiMapBasicUtility.EvalMapBasicCommand(
                                string.Format(TableInfocmd, TableAlias, 3)),
                              out val);

                        // Codes 1 through 9 map to named types; e.g. a reply of 4 caches
                        // RasterImage, which makes IsRasterImage true and enables the raster
                        // queries elsewhere.
                        switch (val)
                        {
                            case 1:
                                _tableType = TableType.Table;
                                break;
                            case 2:
                                _tableType = TableType.QueryResult;
                                break;
                            case 3:
                                _tableType = TableType.View;
                                break;
                            case 4:
                                _tableType = TableType.RasterImage;
                                break;
                            case 5:
                                _tableType = TableType.Linked;
                                break;
                            case 6:
                                _tableType = TableType.WMSTable;
                                break;
                            case 7:
                                _tableType = TableType.WFSTable;
                                break;
                            case 8:
                                _tableType = TableType.FMETable;
                                break;
                            case 9:
                                _tableType = TableType.TileServerRasterImage;
                                break;
                            default:
                                // Unknown is returned without being stored, so a table with an
                                // unmapped code is queried again on every read.
                                return TableType.Unknown;
                        }
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_TableTypeError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }

                return _tableType;
            }
        }

        /// <summary>
        /// Gets the table is mappable.
        /// </summary>
        /// <remarks>
        /// This will return true if the table is mappable, false if it is not
        /// </remarks>
        public bool IsMappable
        {
            get
            {
                // Reset on each read, so the host is asked every time; the field is written but
                // never used to skip the query.
                _isMappble = false;
                try
                {
                    // Upper-casing before StartsWith("T") makes "T", "True" and "true" all count
                    // as true; an empty reply gives false.
                    if (
                        MiMapBasicUtility.EvalMapBasicCommand(string.Format(TableInfocmd, TableAlias, 5))
                                   .ToUpper()
                                   .StartsWith("T"))
                    {
                        _isMappble = true;
                    }
                }
                catch (Exception ex)
                {
                    string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_MappableInfoError"), TableAlias);

                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        // Ensure raw MapBasic error added to message
                        errorMessage += ":\n" + ex.Message;
                    }

                    throw new Exception(errorMessage);
                }
                return _isMappble.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the table was created explicity READONLY when it was opened.
        /// </summary>
        /// <remarks> 
        /// This will return true if the table was opened as readonly , false otherwise
        /// </remarks>
        public bool IsReadOnly
        {
            get
            {
                if (!_isReadOnly.HasValue)
                {
                    try
                    {
                        // false is stored before the query, so a reply not starting with T caches
                        // false, and after a thrown error later reads return false without asking
                        // again.
                        _isReadOnly = false;
                        if (
                            MiMapBasicUtility.EvalMapBasicCommand(string.Format(TableInfocmd, TableAlias, 6))
                                .ToUpper()
                                .StartsWith("T"))
                        {
                            _isReadOnly = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_ReadOnlyInfoError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }
                return _isReadOnly.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets the table is temporary.
        /// </summary>
        /// <remarks> 
        /// This will return true if the table is temporary  , false if it is not
        /// </remarks>
        public bool IsTemporary
        {
            get
            {
                if (!_isTemporary.HasValue)
                {
                    try
                    {
                        // Same pattern as IsReadOnly, using code 7: false is stored first and
                        // turned to true only for a reply starting with T.
                        _isTemporary = false;
                        if (
                            MiMapBasicUtility.EvalMapBasicCommand(string.Format(TableInfocmd, TableAlias, 7))
                                .ToUpper()
                                .StartsWith("T"))
                        {
                            _isTemporary = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_TempraryInfoError"), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }
                return _isTemporary.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets a value indicating whether table is seamless , this will true if the
        /// table is a member of a seamless table collection , false if it not
        /// </summary>
        public bool IsSeamlessTable
        {
            get
            {
                if (!_isTableSeamless.HasValue)
                {
                    // The false default is stored before the try here too; code 24 decides whether
                    // it becomes true.
                    _isTableSeamless = false;
                    try
                    {
                        if (
                            MiMapBasicUtility.EvalMapBasicCommand(
                                      string.Format(TableInfocmd, TableAlias, 24)).ToUpper().StartsWith("T"))
                        {
                            _isTableSeamless = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        string errorMessage = string.Format((UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_SeamlessInfoError")), TableAlias);

                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            // Ensure raw MapBasic error added to message
                            errorMessage += ":\n" + ex.Message;
                        }

                        throw new Exception(errorMessage);
                    }
                }
                return _isTableSeamless.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Gets CoOrdinateName
        /// </summary>
        public string CoOrdinateName
        {
            get
            {
                // Empty is the not-yet-read state, so an empty reply is asked for again on each
                // read.
                if (string.IsNullOrEmpty(_coOrdinateName))
                {
                    // The alias goes in unquoted here, unlike in the TableInfocmd template.
                    string stmt = string.Format("TableInfo({0},{1})", TableAlias, 30);
                    _coOrdinateName = MiMapBasicUtility.EvalMapBasicCommand(stmt);
                }
                return _coOrdinateName;
            }
        }

        /// <summary>
        /// Gets CoordSysClause
        /// </summary>
        public string CoordsysClause
        {
            get
            {
                // Same empty-means-unread rule as CoOrdinateName; code 29 is also the text that
                // UnitName splits.
                if (string.IsNullOrEmpty(_cooordsysClause))
                {
                    string stmt = string.Format("TableInfo({0},{1})", TableAlias, 29);
                    _cooordsysClause = MiMapBasicUtility.EvalMapBasicCommand(stmt);
                }
                return _cooordsysClause;
            }
        }

        /// <summary>
        /// Gets the unit name of the table's coordinate system
        /// </summary>
        /// <returns> "Degree" if no unit is found.</returns>
        public string UnitName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_unitName))
                {
                    // Display unit is stored a projection parameter
                    string statement = string.Format("TableInfo({0},{1})", TableAlias, 29);
                    // The clause is queried again rather than taken from CoordsysClause, then
                    // split on commas; e.g. "a, b, c" sends " c" to UnitName$, while "a, b" falls
                    // back to Degree.
                    string[] parameters = MiMapBasicUtility.EvalMapBasicCommand(statement).Split(',');

                    if (parameters.Length >= 3)
                    {
                        // unit name is stored at 3rd parameter seperated by ","
                        string param = parameters[2];
                        statement = string.Format("UnitName$({0})", param);
                        // The UnitName$ reply is cached only if it is not blank; a blank reply
                        // leads to another query on the next read.
                        _unitName = MiMapBasicUtility.EvalMapBasicCommand(statement);
                    }
                    else
                    {
                        //don't find unit, use degree
                        _unitName = "Degree";
                    }
                }
                return _unitName;
            }
        }

        /// <summary>
        /// Gets the list of columns in current table.
        /// </summary>
        public IList<ColumnDetail> Columns
        {
            get
            {
                // Built once; later reads return the same list instance, so changes a caller makes
                // to it are also seen by NumericColumns.
                if (_columns == null)
                {
                    _columns = new List<ColumnDetail>();
                    int numCols;
                    // A non-integer count leaves numCols at 0, and an empty list is cached.
                    int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("Numcols(\"{0}\")", TableAlias)), out numCols);

                    for (int i = 1; i <= numCols; i++)
                    {
                        // Columns are addressed by the text col1, col2 and so on; codes 1, 2 and 3
                        // supply name, number and type string, and the loop index becomes the
                        // column Id.
                        string colName = MiMapBasicUtility.EvalMapBasicCommand(string.Format("ColumnInfo({0},\"col{1}\",{2})", TableAlias, i, 1));
                        // int.Parse throws on a non-integer reply, and that exception leaves this
                        // property unwrapped.
                        int colNum = int.Parse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("ColumnInfo({0},\"col{1}\",{2})", TableAlias, i, 2)));
                        // The type stays a string here; ColumnDetail parses it and maps codes it
                        // does not list to UNKNOWN.
                        string colType = MiMapBasicUtility.EvalMapBasicCommand(string.Format("ColumnInfo({0},\"col{1}\",{2})", TableAlias, i, 3));
                        _columns.Add(new ColumnDetail(colName, colType, colNum, i));
                    }
                }
                return _columns;
            }
        }

        /// <summary>
        /// Gets the list of numeric columns in current table.
        /// </summary>
        public IEnumerable<string> NumericColumns
        {
            get
            {
                // The LINQ query itself is stored, not its results, so it runs over Columns on
                // each enumeration; INTEGER, LARGEINT, DECIMAL, FLOAT and SMALLINT columns count
                // as numeric.
                return _numericColumns ??
                       (_numericColumns =
                        from x in Columns
                        where x.ColumnType == ColumnType.INTEGER
                              || x.ColumnType == ColumnType.LARGEINT
                              || x.ColumnType == ColumnType.DECIMAL
                              || x.ColumnType == ColumnType.FLOAT
                              || x.ColumnType == ColumnType.SMALLINT
                        select x.Name);
            }
        }

        #endregion Public Property

        #region Public Method

        /// <summary>
        /// Gets the table width
        /// </summary>
        /// <returns> 
        /// returns table width
        /// </returns>
        public double GetTableWidth(string cordinateSystem)
        {
            //cordinateSystem not empty and tableName exists in Tablelist
            if (!string.IsNullOrEmpty(cordinateSystem) && MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == TableAlias) != null)
            {
                // The session coordinate system is switched to the table's so the bounds come back
                // in table units, then reset to the one SessionInfo(1) gave before the switch.
                string strngSessionInfo = MiMapBasicUtility.EvalMapBasicCommand("SessionInfo(1)");
                MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Set CoordSys Table {0}", TableAlias));
                // Codes 20 and 22 are read as the minimum and maximum X while the table's
                // coordinate system is active.
                string tableInfoxMin = MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo( {0}, {1} )", TableAlias, 20));
                string tableInfoxMax = MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo( {0}, {1} )", TableAlias, 22));
                MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Set {0}", strngSessionInfo));
                // An empty bound returns 0 without touching _tableWidth, so a width cached by an
                // earlier call stays.
                if (string.IsNullOrEmpty(tableInfoxMin) || string.IsNullOrEmpty(tableInfoxMax))
                {
                    return 0;
                }
                // Parsed with en-US rules so a dot is the decimal mark whatever the machine's
                // culture; e.g. -10.5 and 20 give a width of 30.5.
                double xMin = double.Parse(tableInfoxMin, CultureInfo.GetCultureInfo("en-US"));
                double xMax = double.Parse(tableInfoxMax, CultureInfo.GetCultureInfo("en-US"));
                _tableWidth = xMax - xMin;
            }
            // When cordinateSystem is empty or the alias is not in MiUtility.Instance.TableList,
            // the last computed width is returned, 0 before any; cordinateSystem is only tested
            // for emptiness and its text is not used.
            return _tableWidth;
        }

        /// <summary>
        /// Gets the table Height
        /// </summary>
        /// <returns> 
        /// returns table height
        /// </returns>
        public double GetTableHeight(string cordinateSystem)
        {
            //cordinateSystem not empty
            if (!string.IsNullOrEmpty(cordinateSystem))
            {
                // Unlike the width, any failure here, parsing included, is rethrown with the
                // TableHeightError text.
                try
                {
                    //tableName exists in Tablelist
                    if (MiUtility.Instance.TableList.FirstOrDefault(v => v.TableAlias == TableAlias) != null)
                    {
                        // The session clause is saved before the switch and set back right after
                        // the two bound reads, as in GetTableWidth.
                        string strngSessionInfo = MiMapBasicUtility.EvalMapBasicCommand("SessionInfo(1)");
                        MiMapBasicUtility.ExecuteMapBasicCommand(
                            string.Format("Set CoordSys Table \"{0}\"", TableAlias));
                        // Codes 21 and 23 give the minimum and maximum Y in the table's own
                        // coordinates.
                        string tableInfoyMin = MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo( {0}, {1} )", TableAlias, 21));
                        string tableInfoyMax = MiMapBasicUtility.EvalMapBasicCommand(string.Format("TableInfo( {0}, {1} )", TableAlias, 23));
                        MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Set {0}", strngSessionInfo));
                        // An empty bound returns 0 and leaves the cached height as it was.
                        if (string.IsNullOrEmpty(tableInfoyMin) || string.IsNullOrEmpty(tableInfoyMax))
                        {
                            return 0;
                        }
                        double yMin = double.Parse(tableInfoyMin, CultureInfo.GetCultureInfo("en-US"));
                        double yMax = double.Parse(tableInfoyMax, CultureInfo.GetCultureInfo("en-US"));
                        // Example: yMin 5 and yMax 12.25 give a height of 7.25, which is cached
                        // for later calls that cannot recompute.
                        _tableHeight = yMax - yMin;
                    }
                }
                catch (Exception ex)
                {
                    // Localized message prefix
                    string errorMessage = string.Format(UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_TableHeightError"), TableAlias);

                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        // Ensure raw MapBasic error added to message
                        errorMessage += ":\n" + ex.Message;
                    }

                    throw new Exception(errorMessage);
                }
            }
            // Same fallback as the width: the last computed height, 0 before any.
            return _tableHeight;
        }

        #endregion Public Method

        #region Private Memberstatic variable

        /// <summary>
        /// Written by both the TableName getter and setter; the getter never reads it back.
        /// </summary>
        private string _tableName;
        private string _fileName;
        private string _imageFileName;
        private string _tableId;
        private string _parentTableId;
        /// <summary>
        /// Enum default values serve as the not-yet-read marker for this cache and the next.
        /// </summary>
        private TableDataFormat _tableDataFormat;
        private TableType _tableType;
        private bool? _isMappble;
        private bool? _isReadOnly;
        private bool? _isTemporary;
        private bool? _isTableSeamless;
        /// <summary>
        /// These two start as empty strings, which their getters treat as not yet read.
        /// </summary>
        private string _coOrdinateName = string.Empty;
        private string _cooordsysClause = string.Empty;
        private string _unitName;
        private IList<ColumnDetail> _columns;
        private IEnumerable<string> _numericColumns;
        /// <summary>
        /// Hold the last computed extent, returned when a later call cannot recompute it.
        /// </summary>
        private double _tableWidth;
        private double _tableHeight;

        #endregion Private Memberstatic variable
    }
}
