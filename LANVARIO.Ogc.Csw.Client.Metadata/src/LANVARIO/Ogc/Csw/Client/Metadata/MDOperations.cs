using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Runtime.InteropServices;
using TeltaTroSingleton;
using Microsoft.Win32;
using Shell32;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;

namespace LANVARIO.Ogc.Csw.Client.Metadata
{
    /// <summary>
    /// Thin wrapper over MapBasic expressions; most methods swallow errors into the shared static
    /// LastErrMsg instead of throwing.
    /// </summary>
    public class MDOperations
    {
        #region Private Enums

        /// <summary>
        /// Indicates the required column info.
        /// </summary>
        /// <remarks>For more information on Table info please search on MapBasic help.</remarks>
        private enum ColInfo
        {
            /// <summary>
            /// Values are MapBasic ColumnInfo attribute codes, so they must not be renumbered.
            /// </summary>
            Name = 1,
            Num = 2,
            Type = 3, // int32 or string, whatever is type required.
            Width = 4,
            DecimalPlaces = 5,
            Indexed = 6,
            Editable = 7,
        }

        /// <summary>
        /// Indicates the type of table type.
        /// </summary>
        /// <remarks>For more information on Table info please search on MapBasic help.</remarks>
        private enum ColTypes
        {
            /// <summary>
            /// Codes as returned by the application for a column type; TimeType and DateTimeType
            /// jump to 37 and 38 rather than continuing the sequence.
            /// </summary>
            CharType = 1,
            DecimalType = 2,       // foa Floating point
            IntegerType = 3,       // foa Integer
            SmallIntType = 4,      // foa SmallInt
            DateType = 5,
            LogicalType = 6,       // foa Boolean
            GraphicType = 7,
            FloatType = 8,         // foa Small float
            TimeType = 37,
            DateTimeType = 38,
        }

        /// <summary>
        /// Indicates the type of table.
        /// </summary>
        /// <remarks>For more information on Table info please search on MapBasic help.</remarks>
        private enum TableType
        {
            /// <summary>
            /// Values must match what TableInfo returns for the table type attribute.
            /// </summary>
            Unknown = 0,
            Base = 1,
            Result = 2,
            View = 3,
            Image = 4,
            Linked = 5,
        }

        #endregion

        #region Private Constants

        /// <summary>
        /// Indicates the required Table info.
        /// </summary>
        /// <remarks>For more information on Table info please search on MapBasic help.</remarks>
        private const short TAB_INFO_NAME = 1; // "file name or alias of table"
        private const short LAYER_INFO_NAME = 1; // "filename or alias of table"

        /// <summary>
        /// The constant values below are attribute codes passed straight into MapBasic expressions
        /// and must match the application's numbering.
        /// </summary>
        private const short TAB_INFO_MAPPABLE = 5; //"made with CREATE MAP or Map From"

        private const short MAPPER_INFO_LAYERS = 9; // "number of map layers"
        private const short WIN_INFO_WINDOWID = 13; // "window ID number"
        private const short TAB_INFO_TABFILE = 19; // "path name of table file"
        private const short LAYER_INFO_TYPE = 24; // "returns constant indicating type of layer..."

        private const short TAB_INFO_COORDSYS_CLAUSE = 29; // "coordsys clause for the table"
        private const short TAB_INFO_COORDSYS_NAME = 30; // "coordsys name of the table"


        private const short TAB_INFO_TYPE = 3; // "type of table, i.e., TAB_TYPE_BASE, TAB_TYPE_IMAGE"

        private const short TAB_INFO_NCOLS = 4; // "number of columns in table"

        private const short TAB_INFO_NROWS = 8; // "number of rows in table or -1 for layer"

        /// <summary>
        /// Indicates the required Layer info.
        /// </summary>
        /// <remarks>For more information on Table info please search on MapBasic help.</remarks>
        private const short LAYER_INFO_TYPE_NORMAL = 0; // " 'normal' maplayer of a MAP window"
        private const short LAYER_INFO_TYPE_COSMETIC = 1; // " cosmetic layer"
        private const short LAYER_INFO_TYPE_IMAGE = 2; // " an image layer"
        private const short LAYER_INFO_TYPE_THEMATIC = 3; // " thematic"
        private const short LAYER_INFO_TYPE_GRID = 4; // " a grid"
        private const short LAYER_INFO_TYPE_WMS = 5; // "WMS layer."

        private const short MAPPER_INFO_MINX = 5; // "min. x corner of window's bounds, in TeltaTro units"
        private const short MAPPER_INFO_MINY = 6; //  "min. y corner of window's bounds, in TeltaTro units"
        private const short MAPPER_INFO_MAXX = 7; // " max. x corner of window's bounds, in TeltaTro units"
        private const short MAPPER_INFO_MAXY = 8; // " max. y corner of window's bounds, in TeltaTro units"

        private const short TAB_INFO_MINX = 20; // "minimum x-coordinate of table's bounds"
        private const short TAB_INFO_MINY = 21; // "minimum y-coordinate of table's bounds"
        private const short TAB_INFO_MAXX = 22; // "maximum x-coordinate of table's bounds"
        private const short TAB_INFO_MAXY = 23; // "maximum y-coordinate of table's bounds"

        #endregion

        #region Private Fields

        /// <summary>
        /// Static and only ever prepended to by GetParentFolderPath, so it accumulates across
        /// GetUNCPath calls until a caller resets it.
        /// </summary>
        private static string _truncatedPath = "";

        #endregion

        #region Public Fields

        public static string TruncatedPath
        {
            get { return _truncatedPath; }
            set { _truncatedPath = value; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Static, so one instance's error overwrites another's; several methods set it to null
        /// before running, others leave a stale message.
        /// </summary>
        private static string _mstrLastErr;

        public static string LastErrMsg
        {
            get { return _mstrLastErr; }
            set { _mstrLastErr = value; }
        }

        #endregion

        #region Int32 & String enumerator for the column Information

        /// <summary>
        /// To get all columns information.
        /// </summary>
        private class ColumnInfo : IEnumerable, IEnumerator
        {
            #region Private Fields

            private List<KeyValuePair<short, string>> _lstColInfo;
            private short _nCurIndex;

            #endregion

            #region Constructor/Destructor

            /// <summary>
            /// Starts at -1 so the first MoveNext lands on index 0.
            /// </summary>
            public ColumnInfo()
            {
                _nCurIndex = -1;
                _lstColInfo = new List<KeyValuePair<short, string>>();

                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.Name, "Name"));
                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.Num, "Index"));
                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.Type, "Type"));
                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.Width, "Width"));
                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.DecimalPlaces, "Decimal Place"));
                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.Indexed, "Is Indexed"));
                _lstColInfo.Add(new KeyValuePair<short, string>((short)ColInfo.Editable, "Is Editable"));
            }

            ~ColumnInfo()
            {
                _lstColInfo.Clear();
            }

            #endregion

            #region ColumnInfo Enumerator Players

            public IEnumerator GetEnumerator()
            {
                // The collection is its own enumerator, so two loops over the same instance at
                // once share one position.
                return this; // This should refer to a one-time instance, per loop.
            }

            /// Current is property.
            public object Current => _lstColInfo[_nCurIndex];

            /// returns true until the iteration is all done.
            public bool MoveNext()
            {
                if (_nCurIndex < (_lstColInfo.Count - 1))
                {
                    _nCurIndex++;
                    return true;
                }

                // Resets to -1 on completion, so the same instance can be enumerated again without
                // calling Reset.
                _nCurIndex = -1;
                return false;
            }

            /// to reset the index to incomplete condition.
            public void Reset()
            {
                _nCurIndex = -1;
            }

            #endregion
        }

        #endregion

        #region ColumnTypes Int32 and String Enumerator

        /// <summary>
        /// To get all columns datatype names with the id.
        /// </summary>
        private class ColumnTypes : IEnumerator, IEnumerable
        {
            #region Private Fields

            private List<KeyValuePair<ColTypes, string>> _lstColTypes;
            private short _nCurColTypeIndex;

            #endregion

            #region Constructor

            public ColumnTypes()
            {
                _nCurColTypeIndex = -1;

                _lstColTypes = new List<KeyValuePair<ColTypes, string>>();
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.CharType, "Char"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.DecimalType, "Decimal"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.IntegerType, "Integer"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.SmallIntType, "SmallInt"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.DateType, "Date"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.LogicalType, "Bool"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.GraphicType, "Graphic"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.FloatType, "Float"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.TimeType, "Time"));
                _lstColTypes.Add(new KeyValuePair<ColTypes, string>(ColTypes.DateTimeType, "DateTime"));
            }

            #endregion

            /// Current is property.
            public object Current => _lstColTypes[_nCurColTypeIndex];

            /// returns true until the iteration is all done.
            public bool MoveNext()
            {
                if (_nCurColTypeIndex < (_lstColTypes.Count - 1))
                {
                    _nCurColTypeIndex++;
                    return true;
                }

                _nCurColTypeIndex = -1;
                return false;
            }

            /// to reset the index to incomplete condition.
            public void Reset()
            {
                _nCurColTypeIndex = -1;
            }

            public IEnumerator GetEnumerator()
            {
                // Same shared-cursor rule as ColumnInfo: one loop at a time per instance.
                return this;
            }
        }
        #endregion

        #region Constructor Instance

        public MDOperations()
        {
            try
            {
                // Reading the property is enough to start the application; the value itself is not
                // needed.
                var tmp = MIProSingleton.RunningTeltaTroInstance;
            }
            catch (Exception ex)
            {
                // InnerException is null for exceptions not wrapped by reflection, in which case
                // the outer message is recorded; the same pattern recurs in the methods
                // below.
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// To check and start the ORLp.
        /// </summary>
        /// <returns>true if the instance is running</returns>
        public static bool StartTeltaTro(string tabFilePath)
        {
            bool blnRet = false;

            // OpenSubKey returns null when the key is absent, which leaves valueName null and
            // makes the try block below return false.
            Object valueName = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\TeltaTro\TeltaTro\Professional")?.GetValue("ProgramDirectory");
            try
            {
                if (!string.IsNullOrEmpty(valueName.ToString()))
                {
                    Process process = new Process
                    {
                        StartInfo =
                        {
                            FileName = valueName.ToString() + "\\" + "TELTATROW.EXE"
                        }
                    };
                    ProcessStartInfo proStartInfo = process.StartInfo;
                    // A null or empty path just leaves "-noexec " with nothing after it; any
                    // other path is quoted so spaces do not split it.
                    string commandLine = "-noexec " + (string.IsNullOrEmpty(tabFilePath) ? "" : "\"" + tabFilePath + "\"");
                    proStartInfo.Arguments = commandLine;
                    process.StartInfo.UseShellExecute = true;
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    // Only starts a separate process; it is not attached to the COM instance used
                    // by the other methods.
                    process.Start();

                    blnRet = true;
                }
            }
            catch (Exception)
            {
                blnRet = false;
            }

            return blnRet;
        }

        /// <summary>
        /// To open the given table.
        /// </summary>
        /// <returns>returns the name of the opened table, or null.</returns>
        public string OpenTable(string strTableFullName)
        {
            try
            {
                char quotes = '"';

                // Quoted so paths containing spaces reach MapBasic as one token.
                string mbString = "Open Table " + quotes + strTableFullName + quotes;
                LastErrMsg = null;
                if (TeltaTroCom.Do(mbString))
                {
                    // TableInfo(0, ...) reads the most recently opened table, so this must run
                    // straight after the open with no other table opened in between.
                    return TeltaTroCom.Eval("TableInfo(0, " + TAB_INFO_NAME + ")");
                }
                return null;
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
                return null;
            }
        }

        /// <summary>
        /// To close the particular porvided table.
        /// </summary>
        public void CloseTable(string strTableFullName)
        {
            try
            {
                LastErrMsg = null;
                if (!string.IsNullOrEmpty(strTableFullName))
                    TeltaTroCom.Do("Close Table " + strTableFullName);
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }
        }

        /// <summary>
        /// To close all/open tables.
        /// </summary>
        public void CloseAllTable()
        {
            try
            {
                TeltaTroCom.Do("Close All");
            }
            catch (COMException ex)
            {
                // Only these three COM error codes record a message; any other COMException is
                // silently ignored.
                if (ex.ErrorCode == -2147023179 | ex.ErrorCode == -2147023174 | ex.ErrorCode == -2147023170)
                {
                    LastErrMsg = (ex.InnerException ?? ex).Message;
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }
        }

        /// <summary>
        /// To get the coordinateSystem of the given table.
        /// </summary>
        public string TableInfoCoordSysName(int tableId)
        {
            try
            {
                // tableId is the table's number in the open-table list, not its alias.
                return TeltaTroCom.Eval("TableInfo(" + tableId + "," + TAB_INFO_COORDSYS_NAME + ")");
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
                return null;
            }
        }

        /// <summary>
        /// To get the coordinateSystem clause of the given table.
        /// </summary>
        public string TableInfoCoordSysClause(int table)
        {
            string strRetVal = string.Empty;

            try
            {
                strRetVal = TeltaTroCom.Eval("TableInfo(" + table + "," + TAB_INFO_COORDSYS_CLAUSE + ")");
                return strRetVal;
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
                return strRetVal;
            }
        }

        /// <summary>
        /// To get the path of the given table.
        /// </summary>
        public string TableInfoPath(int table)
        {
            string strRetVal = string.Empty;
            try
            {
                strRetVal = TeltaTroCom.Eval("TableInfo(" + table + "," + TAB_INFO_TABFILE + ")");
                return strRetVal;
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
                // Unlike the coordinate-system methods, a failure here returns null rather than an
                // empty string.
                strRetVal = null;
            }

            return strRetVal;
        }

        /// <summary>
        /// To get the front window id.
        /// </summary>
        public int FrontWindow()
        {
            // -1 marks both a failure and an empty Eval result.
            int winID = -1;

            try
            {
                string strVal = TeltaTroCom.Eval("FrontWindow()");
                // Calling Equals on a null string throws, so a null Eval result goes to the catch
                // block and returns -1 rather than passing this check.
                if (!strVal.Equals(null))
                {
                    winID = Convert.ToInt32(strVal);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return winID;
        }

        /// <summary>
        /// To get the number of windows.
        /// </summary>
        public int NumWindows()
        {
            int nWin = -1;
            try
            {
                string strVal = TeltaTroCom.Eval("NumWindows()");
                if (!strVal.Equals(null))
                {
                    nWin = Convert.ToInt32(strVal);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return nWin;
        }

        /// <summary>
        /// To get the window id.
        /// </summary>
        public int WindowID(int window)
        {
            int winId = -1;

            try
            {
                string strVal = TeltaTroCom.Eval("WindowInfo(" + window + "," + WIN_INFO_WINDOWID + ")");

                if (!strVal.Equals(null))
                {
                    winId = Convert.ToInt32(strVal);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return winId;
        }

        /// <summary>
        /// To get the layer info name.
        /// </summary>
        public string LayerInfoName(int windowID, int layerNumber)
        {
            string strRetValue = string.Empty;
            try
            {
                strRetValue = TeltaTroCom.Eval("LayerInfo(" + windowID + "," + layerNumber + "," + LAYER_INFO_NAME + ")");
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return strRetValue;
        }

        /// <summary>
        /// To get the type of layer information.
        /// </summary>
        public string LayerInfoType(int windowID, int layerNumber)
        {
            string result = string.Empty;
            try
            {
                result = TeltaTroCom.Eval("LayerInfo(" + windowID + "," + layerNumber + "," + LAYER_INFO_TYPE + ")");

                // A non-numeric result throws and falls into the catch; an unknown code falls
                // through and the raw numeric string is returned.
                switch (Convert.ToInt32(result))
                {
                    case LAYER_INFO_TYPE_NORMAL: // LayerInfo( [WindowId], LayerId, LAYER_INFO_TYPE ) = 0
                        return "LAYER_INFO_TYPE_NORMAL";
                    case LAYER_INFO_TYPE_COSMETIC:
                        return "LAYER_INFO_TYPE_COSMETIC";
                    case LAYER_INFO_TYPE_IMAGE:
                        return "LAYER_INFO_TYPE_IMAGE";
                    case LAYER_INFO_TYPE_THEMATIC:
                        return "LAYER_INFO_TYPE_THEMATIC";
                    case LAYER_INFO_TYPE_GRID:
                        return "LAYER_INFO_TYPE_GRID";
                    case LAYER_INFO_TYPE_WMS:
                        return "LAYER_INFO_TYPE_WMS";
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return result;
        }

        /// <summary>
        /// To check if the provided table is mappable or not.
        /// </summary>
        public bool IsTableMappable(int table)
        {
            string result = string.Empty;

            try
            {
                result = TeltaTroCom.Eval("TableInfo(" + table + "," + TAB_INFO_MAPPABLE + ")");

                // MapBasic logical values come back as "T" or "F"; the comparison ignores case.
                if ((result.ToUpper() == "T"))
                    return true;
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return false;
        }

        /// <summary>
        /// To add map to the exisiting map or start a map.
        /// </summary>
        public bool MapFromTable(string tableName, bool hasMapper, bool zoomExtents)
        {
            try
            {
                //map a map layer from table,
                //not create a new window, use Add command
                if (hasMapper)
                {
                    // Adds the layer to the front window, which must be a map window when
                    // hasMapper is true.
                    TeltaTroCom.Do("Add Map Window FrontWindow() Auto Layer " + tableName);
                }
                else
                {
                    TeltaTroCom.Do("Map From " + tableName);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            // Always true, even when the command failed; check LastErrMsg instead.
            return true;
        }

        /// <summary>
        /// To get the extents of the front map window.
        /// </summary>
        public Extent GetWindowExtents()
        {
            Extent objPre = null;
            string result = string.Empty;

            try
            {
                // A positive layer count is used as the test that the front window is a map; on
                // failure null is returned.
                if (Convert.ToInt32(TeltaTroCom.Eval("MapperInfo(FrontWindow()," + MAPPER_INFO_LAYERS + ")")) > 0) //see if map window
                {
                    string maxx = TeltaTroCom.Eval("MapperInfo(FrontWindow(), " + MAPPER_INFO_MAXX + ")");
                    string maxy = TeltaTroCom.Eval("MapperInfo(FrontWindow(), " + MAPPER_INFO_MAXY + ")");
                    string minx = TeltaTroCom.Eval("MapperInfo(FrontWindow(), " + MAPPER_INFO_MINX + ")");
                    string miny = TeltaTroCom.Eval("MapperInfo(FrontWindow(), " + MAPPER_INFO_MINY + ")");

                    // Argument order matters: Extent takes max X, max Y, min X, min Y, not the
                    // min-first order of the MapperInfo codes.
                    objPre = new Extent(maxx, maxy, minx, miny);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return objPre;
        }

        /// <summary>
        /// To return the table extends MBR.
        /// </summary>
        public Extent GetTableExtents(String openTable)
        {
            char quotes = '"';
            Extent objPre = null;
            string result = string.Empty;

            try
            {
                // Still tests the front window, so table extents are returned only while a map
                // window is in front, even though the table is queried by name.
                if (Convert.ToInt32(TeltaTroCom.Eval("MapperInfo(FrontWindow()," + MAPPER_INFO_LAYERS + ")")) > 0) //see if map window
                {
                    string maxx = TeltaTroCom.Eval("TableInfo(" + quotes + openTable + quotes + "," + TAB_INFO_MAXX + ")");
                    string maxy = TeltaTroCom.Eval("TableInfo(" + quotes + openTable + quotes + "," + TAB_INFO_MAXY + ")");
                    string minx = TeltaTroCom.Eval("TableInfo(" + quotes + openTable + quotes + "," + TAB_INFO_MINX + ")");
                    string miny = TeltaTroCom.Eval("TableInfo(" + quotes + openTable + quotes + "," + TAB_INFO_MINY + ")");

                    objPre = new Extent(maxx, maxy, minx, miny);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return objPre;
        }

        /// <summary>
        /// Get the table file Creation date and time.  
        /// </summary>
        public string GetFileCreationDate(string strFilePath)
        {
            string fileDate = null;

            try
            {
                // A missing file does not throw here: GetCreationTime returns a fixed placeholder
                // time, so this returns a date string anyway.
                fileDate = File.GetCreationTime(strFilePath).ToString();
            }
            catch (FileNotFoundException ex)
            {
                LastErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                LastErrMsg = ex.Message;
            }

            return fileDate;
        }

        public string GetAuthorName(string strFilePath)
        {
            Shell objSh = new Shell();
            Folder objFs = objSh.NameSpace(Path.GetDirectoryName(strFilePath));
            FolderItem objFi = objFs.ParseName(Path.GetFileName(strFilePath));
            // Column 9 of the shell folder details.
            string strAttr = objFs.GetDetailsOf(objFi, 9);

            return strAttr;
        }

        /// <summary>
        /// To get the file modified date.
        /// </summary>
        public string GetFileLastModifiedDate(string strFilePath)
        {
            string fileDate = null;
            try
            {
                fileDate = File.GetLastWriteTime(strFilePath).ToString();
            }
            catch (FileNotFoundException ex)
            {
                LastErrMsg = ex.Message;
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return fileDate;
        }

        /// <summary>
        /// get the geometry type of the table by using the Table Id.
        /// </summary>
        private string GetTableType(string strTableName)
        {
            string geomType = null;

            try
            {
                // The name is inserted unquoted, so it must be an alias or table number; the
                // result is a TableType code as a string.
                geomType = TeltaTroCom.Eval("TableInfo(" + strTableName + ", " + TAB_INFO_TYPE + ")");
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return geomType;
        }

        /// <summary>
        /// check for the rows count of the given table.
        /// </summary>
        public int TableInfoRowsCount(short table)
        {
            int nValue = 0;

            try
            {
                string data = TeltaTroCom.Eval("TableInfo(" + table + "," + TAB_INFO_NROWS + ")");

                // An empty or null result leaves 0, which the caller cannot tell apart from an
                // empty table or an error.
                if (!string.IsNullOrEmpty(data))
                {
                    nValue = Convert.ToInt32(data);
                }
            }
            catch (Exception)
            {
                nValue = 0;
            }

            return nValue;
        }

        /// <summary>
        /// check for the column count of the given table.
        /// </summary>
        public int TableInfoColumnsCount(short nTableNumber)
        {
            int nValue = 0;
            try
            {
                string data = TeltaTroCom.Eval("TableInfo(" + nTableNumber + "," + TAB_INFO_NCOLS + ")");

                if (!string.IsNullOrEmpty(data))
                {
                    nValue = Convert.ToInt32(data);
                }
            }
            catch (Exception ex)
            {
                LastErrMsg = (ex.InnerException ?? ex).Message;
            }

            return nValue;
        }

        /// <summary>
        /// To check if the given filename is dataset or not.
        /// </summary>
        public bool IsTabDataSetComplete(string strFileName)
        {
            try
            {
                // Each companion name is derived from the previous one by swapping the last
                // extension, e.g. "roads.tab" gives roads.map, roads.id, roads.dat, roads.ind; a
                // name with no dot throws.
                strFileName = strFileName.Remove(strFileName.LastIndexOf('.')) + ".map";
                FileInfo mapFile = new FileInfo(strFileName);
                strFileName = strFileName.Remove(strFileName.LastIndexOf('.')) + ".id";
                FileInfo idFile = new FileInfo(strFileName);
                strFileName = strFileName.Remove(strFileName.LastIndexOf('.')) + ".dat";
                FileInfo datFile = new FileInfo(strFileName);
                strFileName = strFileName.Remove(strFileName.LastIndexOf('.')) + ".ind";
                FileInfo indFile = new FileInfo(strFileName);

                // All four files must exist; FileInfo does not throw for missing files, so this
                // check is the real test.
                if (!mapFile.Exists || !idFile.Exists || !datFile.Exists || !indFile.Exists)
                {
                    LastErrMsg = "corresponding .map/.id/.dat/.ind file missing";
                    return false;
                }
                indFile = null;
                idFile = null;
                datFile = null;
            }
            catch (FileNotFoundException)
            {
                LastErrMsg = "corresponding .map/.id/.dat/.ind file missing";
                return false;
            }
            catch (Exception)
            {
                // Unexpected errors set a message and report the dataset as incomplete.
                LastErrMsg = "unknown error while opening corresponding .map/.id/.dat/.ind file missing";
                return false;
            }

            return true;
        }


        #endregion

        #region UNC local path converter

        public static string GetUNCPath(string local)
        {
            string unc = "";

            // Empty input also raises ArgumentNullException.
            if (local == null || local == "")
                throw new ArgumentNullException("local");

            string Path = local;

            // Backslashes are doubled and quotes escaped because WQL string literals treat
            // backslash as an escape, e.g. C:\Data becomes C:\\Data.
            string wmiQueryString = "SELECT Name FROM Win32_share WHERE path ='" + Path.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
            ManagementObjectSearcher searcherLocal = new ManagementObjectSearcher(wmiQueryString);

            // Only an exact single match counts as shared; zero or several matches walk up to the
            // parent folder.
            if (searcherLocal.Get().Count == 1)
            {
                foreach (ManagementObject share in searcherLocal.Get())
                {
                    unc = share["Name"] as string;
                    unc = @"\\" + System.Windows.Forms.SystemInformation.ComputerName + @"\" + unc;
                    return unc;
                }
            }
            else
            {
                // Also records the removed segment in TruncatedPath, which callers append to the
                // share path to rebuild the full location.
                Path = GetParentFolderPath(Path);

                // Recurses while more than a drive letter remains; "C:" has length 2 and moves to
                // the root query.
                if (Path.Length > 2)
                {
                    unc = GetUNCPath(Path);
                    return unc;
                }
                else
                {
                    // Turns "C:" into "C:\\", the escaped form of the drive root C:\ that
                    // Win32_Share stores.
                    wmiQueryString = "SELECT Name FROM Win32_share WHERE path ='" + Path.Replace(":", ":\\\\") + "'";
                    ManagementObjectSearcher searcherRoot = new ManagementObjectSearcher(wmiQueryString);

                    if (searcherRoot.Get().Count == 1)
                    {
                        foreach (ManagementObject share in searcherRoot.Get())
                        {
                            unc = share["Name"] as string;
                            unc = @"\\" + System.Windows.Forms.SystemInformation.ComputerName + @"\" + unc;
                            return unc;
                        }
                    }
                }
            }

            // Empty when no share covers the folder or any of its parents.
            return unc;
        }

        private static string GetParentFolderPath(string strPath)
        {
            // TrimEnd returns a new string, so this call and the one below change nothing; a
            // trailing backslash stays in place.
            strPath.TrimEnd(new char[] { '\\' });
            string parentPath = "";
            int last = strPath.LastIndexOf("\\");

            // A backslash at index 0 or none at all yields an empty parent, which GetUNCPath then
            // treats as too short.
            if (last > 0)
            {
                // The removed segment keeps its leading backslash, e.g. "C:\Data\Maps" adds
                // "\Maps" in front of whatever was there.
                _truncatedPath = strPath.Substring(last, strPath.Length - last) + _truncatedPath;
                parentPath = strPath.Substring(0, last);
                parentPath.TrimEnd(new char[] { '\\' });
            }

            return parentPath;
        }

        #endregion
    }
}
