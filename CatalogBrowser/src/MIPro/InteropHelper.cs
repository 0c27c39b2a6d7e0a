using System;
using System.Globalization;
using static TeltaTro.MelsaNex.Interop.InteropServices;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Provides common functionality for TeltaTro Pro Interop. 
    /// </summary>
    internal static partial class InteropHelper
    {
        public const string WINDOW_INFO_COMMAND_FORMAT = "WindowInfo({0},{1})";
        public const string WINDOW_ID_COMMAND_FORMAT = "WindowId({0})";
        public const string SELECTION_INFO_COMMAND_FORMAT = "SelectionInfo({0})";
        public const string SESSION_INFO_COMMAND_FORMAT = "SessionInfo({0})";
        public const string SYSTEM_INFO_COMMAND_FORMAT = "SystemInfo({0})";
        public const string NUM_WINDOWS = "NumWindows()";
        public const string FRONT_WINDOW = "FrontWindow()";
        public const string SET_WINDOW_FRONT_FORMAT = "Set Window {0} Front";
        public const string MAPPER_INFO_FORMAT = "MapperInfo({0}, {1})";
        public const string LAYER_INFO_FORMAT = "LayerInfo({0}, {1}, {2})";
        public const string CLOSE_TABLE_FORMAT = "close table {0}";
        public const string LIBRARYSERVICE_INFO_FORMAT = "libraryserviceinfo({0})";

        #region Window and Session functions

        /// <summary>
        /// Get the window ID of the current window (the window that has the focus).
        /// </summary>
        /// <returns>The window ID of the current window (the window that has the focus). </returns>
        public static int GetFrontWindow()
        {
            string frontWindow = TeltaTroApplication.Eval(FRONT_WINDOW);
            // An empty or non-numeric result throws FormatException. 0 means no window is in
            // front, which GetMapWindowId relies on.
            return int.Parse(frontWindow);
        }

        /// <summary>
        /// This method is to set a window as current (to have the focus).
        /// </summary>
        /// <param name="windowId">The window id number you want to set as current (to have the focus).</param>
        public static void SetFrontWindow(int windowId)
        {
            string mapbasic_command = string.Format(SET_WINDOW_FRONT_FORMAT, windowId);
            TeltaTroApplication.Do(mapbasic_command);
        }

        /// <summary>
        /// Get a window ID given the window number.
        /// </summary>
        /// <param name="windowNumber"> A long value that represents the window number (a one-based index in the range 1 through NumWindows() ). </param>
        /// <returns>The window ID associated with the window number specified.</returns>
        public static int GetWindowId(int windowNumber)
        {
            // windowNumber is a 1-based position (1 through NumWindows()), not a window ID. The
            // returned ID is the value the other window functions expect.
            return int.Parse(TeltaTroApplication.Eval(string.Format(WINDOW_ID_COMMAND_FORMAT, windowNumber)));
        }

        /// <summary>
        /// This function returns the window type.
        /// </summary> 
        /// <param name="windowId">A valid window id.</param>
        /// <returns>The window type.  WIN_INFO_TYPE_CLOSED = 0, WIN_INFO_TYPE_MAPPER = 1,WIN_INFO_TYPE_BROWSER = 2.</returns>
        private static int GetWindowType(int windowId)
        {
            // Attribute 3 is the window type. GetMapWindowId treats 1 as a map window.
            return int.Parse(GetWindowInfo(windowId, (int)WindowInfoTypes.WIN_INFO_TYPE));
        }

        /// <summary>
        /// Returns various information about a Map, Browser, Layout, Message or Graph window. The window_id argument may specify a window ID.  
        /// The attribute indicate what information you are interested.
        /// </summary>
        /// <param name="windowId">A valid window id.</param>
        /// <param name="attribute">
        /// A value that indicates which item of information will be returned:
        /// WIN_INFO_TYPE = 3, WIN_WINX = 4, WIN_WINY = 5, WIN_WINWIDTH = 6, WIN_WINHEIGHT = 7, WIN_INFO_WINSTATE = 8, WIN_INFO_NAME = 9
        /// </param>
        /// <returns>The window info like this: WIN_INFO_TYPE = 2
        ///                                    WIN_WINX = 1
        ///                                    WIN_WINY = 1
        ///                                    WIN_WINWIDTH = 787
        ///                                    WIN_WINHEIGHT = 458
        ///                                    WIN_INFO_WINSTATE = 2
        ///                                    WIN_INFO_NAME = results
        /// </returns>
        public static string GetWindowInfo(int windowId, int attribute)
        {
            // The ID is inserted as plain digits, so WindowInfo receives a numeric window ID.
            return GetWindowInfo(windowId.ToString(), attribute); 
        }

        /// <summary>
        /// Returns various information about a Map, Browser, Layout, Message or Graph window.
        /// </summary>
        /// <param name="windowName">A valid window name.</param>
        /// <param name="attribute">
        /// A value that indicates which item of information will be returned:
        /// WIN_INFO_TYPE = 3, WIN_WINX = 4, WIN_WINY = 5, WIN_WINWIDTH = 6, WIN_WINHEIGHT = 7, WIN_INFO_WINSTATE = 8, WIN_INFO_NAME = 9
        /// </param>
        /// <returns>The window info like this: WIN_INFO_TYPE = 2
        ///                                    WIN_WINX = 1
        ///                                    WIN_WINY = 1
        ///                                    WIN_WINWIDTH = 787
        ///                                    WIN_WINHEIGHT = 458
        ///                                    WIN_INFO_WINSTATE = 2
        ///                                    WIN_INFO_NAME = results
        /// </returns>
        public static string GetWindowInfo(string windowName, int attribute)
        {
            // windowName goes into the expression unquoted. The caller must pass it already in
            // valid MapBasic form.
            string mapbasic_command = string.Format(WINDOW_INFO_COMMAND_FORMAT, windowName, attribute);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        /// <summary>
        /// This function returns the number of Map, Browser, Layout or Graph windows currently on the desktop, including document windows and floating windows. This function excludes Combo Browser windows. 
        /// </summary>
        /// <returns>A number of Map, Browser, Layout or Graph windows.</returns>
        public static int GetNumberOfWindows()
        {
            return int.Parse(TeltaTroApplication.Eval(NUM_WINDOWS));
        }

        /// <summary>
        /// Returns various information about the active selection.
        /// </summary>
        /// <param name="attribute">
        /// A code indicating which item of selection information is to be returned.
        /// SEL_INFO_NROWS = 1, SEL_INFO_NCOLS = 2, SEL_INFO_TABLENAME = 3, SEL_INFO_CENTERX = 4, SEL_INFO_CENTERY = 5
        /// </param>
        /// <returns>Various information about the active selection.</returns>
        public static string GetSelectionInfo(int attribute)
        {
            string mapbasic_command = string.Format(SELECTION_INFO_COMMAND_FORMAT, attribute);
            return TeltaTroApplication.Eval(mapbasic_command);
        }
        /// <summary>
        /// Returns various information about a map layer.
        /// </summary>
        /// <param name="windowId">A valid window ID value.</param>
        /// <param name="layerNumber">A map layer number. 1 is the topmost map layer. The maximum value is NumLayers().</param>
        /// <param name="attribute">LAYER_INFO_NAME = 1, LAYER_INFO_EDITABLE = 2, LAYER_INFO_SELECTABLE = 3, LAYER_INFO_THEMATIC 4, LAYER_IS_SPATIAL = 5 </param>
        /// <returns>Various information about a map layer</returns>
        public static string GetLayerInfo(int windowId, int layerNumber, int attribute)
        {
            string mapbasic_command = string.Format(LAYER_INFO_FORMAT, windowId, layerNumber, attribute);
            return TeltaTroApplication.Eval(mapbasic_command);
        }
        /// <summary>
        /// This method is to close a table. 
        /// </summary>
        /// <param name="tableName">The name of the table you want to close.</param>
        public static void CloseTable(string tableName)
        {
            string mapbasic_command = string.Format(CLOSE_TABLE_FORMAT, tableName);
            TeltaTroApplication.Do(mapbasic_command);
        }

        /// <summary>
        /// Attribute codes are listed in MiProLibSrvcCSWURLAccessor (1 mode, 2 version, 3 default
        /// URL path, 4 CSW URL list).
        /// </summary>
        public static string GetLibraryServiceInfo(int attribute)
        {
            string mapbasic_command = string.Format(LIBRARYSERVICE_INFO_FORMAT, attribute);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        public static string GetSystemInfo(int attributes)
        {
            string mapbasic_command = string.Format(SYSTEM_INFO_COMMAND_FORMAT, attributes);
            return TeltaTroApplication.Eval(mapbasic_command);
        }
        /// <summary>
        /// This function returns TeltaTro Pro system version info.
        /// </summary>
        public static string GetAppVersion()
        {
          string strAppVersion = GetSystemInfo(2);
          return strAppVersion;
        }

        public static string GetCharSet()
        {
            string strCharSet = GetSystemInfo(5); //SYS_INFO_DOCUMENT_CHARSET_NAME = 5, The name of the current character set, such as "Latin 1."

            return strCharSet;
        }
        #endregion
        #region MapperInfo functions

        public static string GetMapperInfo(int windowId, int infoType)
        {
            string mapbasic_command = String.Format(MAPPER_INFO_FORMAT, windowId, infoType);
            return TeltaTroApplication.Eval(mapbasic_command);
        }
        public static string GetMapperCoordSys(int windowId)
        {
            return GetMapperInfo(windowId, 22); // MAPPER_INFO_COORDSYS_CLAUSE
        }

        public static string GetMapperDistanceUnit(int windowId)
        {
            return GetMapperInfo(windowId, 12); // MAPPER_INFO_DISTUNITS
        }

        public static double GetMapperZoom(int windowId)
        {
            // Invariant culture keeps '.' as the decimal separator on every Windows locale, so
            // "1234.5" parses as 1234.5 rather than failing or reading 12345.
            return Double.Parse(GetMapperInfo(windowId, 1), 
                NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static double GetMapperCenterX(int windowId)
        {
            return Double.Parse(GetMapperInfo(windowId, 3), 
                NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static double GetMapperCenterY(int windowId)
        {
            return Double.Parse(GetMapperInfo(windowId, 4), 
                NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static void GetMapperCenterXY(int windowId, ref double x, ref double y)
        {
            // These are two separate Eval calls, so the map can change between reading X and
            // reading Y.
            x = GetMapperCenterX(windowId);
            y = GetMapperCenterY(windowId);            
        }

        public static void GetMapperBounds(int windowId, ref double minx, ref double miny, ref double maxx, ref double maxy)
        {
            // If a parse fails, the values already assigned stay updated. The failed one and those
            // after it keep the caller's values: a bad maxx leaves minx and miny set and maxx and
            // maxy untouched.
            try
            {
                minx = Double.Parse(GetMapperInfo(windowId, 5),
                NumberStyles.Float, CultureInfo.InvariantCulture);
                miny = Double.Parse(GetMapperInfo(windowId, 6),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
                maxx = Double.Parse(GetMapperInfo(windowId, 7),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
                maxy = Double.Parse(GetMapperInfo(windowId, 8),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {                
            }
        }

        public static void GetSelectionBounds(string tableName, ref double minx, ref double miny, ref double maxx, ref double maxy)
        {
            try
            {
                // TableInfo attributes 20 to 23 are read in min x, min y, max x, max y order. A
                // parse failure behaves as in GetMapperBounds.
                minx = Double.Parse(GetTableInfo(tableName, 20),
                NumberStyles.Float, CultureInfo.InvariantCulture);
                miny = Double.Parse(GetTableInfo(tableName, 21),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
                maxx = Double.Parse(GetTableInfo(tableName, 22),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
                maxy = Double.Parse(GetTableInfo(tableName, 23),
                    NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {                
            }
        }

        public static void GetMapperBoundsWGS84(int windowId, 
            ref double minx, ref double miny, ref double maxx, ref double maxy)
        {
            // The session coordinate system is saved so it can be restored after the bounds are
            // read in longitude/latitude.
            string oldProjection = GetSessionCoordSys();
            // Earth Projection 1 with datum 104 is longitude/latitude on WGS 84, so the bounds
            // come back in degrees.
            SetSessionCoordSys("CoordSys Earth Projection 1, 104");
            GetMapperBounds(windowId, ref minx, ref miny, ref maxx, ref maxy);
            // GetMapperBounds swallows its own parse errors, so this restore still runs after a
            // bad value.
            SetSessionCoordSys(oldProjection);
        }

        /// <summary>
        /// This function returns the minx,miny,maxx,maxy of a given table
        /// in co-ordinate system WGS84  "CoordSys Earth Projection 1, 104"
        /// </summary>
        /// <param name="tableName">The Table Name.</param>
        /// <param name="minx">The minimum x value of the bound.</param>
        /// <param name="miny">The minimum y value of the bound.</param>
        /// <param name="maxx">The maximum x value of the bound.</param>
        /// <param name="maxy">The maximum y value of the bound.</param>
        public static void GetSelectionBoundsWGS84(string tableName,
            ref double minx, ref double miny, ref double maxx, ref double maxy)
        {
            string oldProjection = GetSessionCoordSys();
            SetSessionCoordSys("CoordSys Earth Projection 1, 104");
            GetSelectionBounds(tableName, ref minx, ref miny, ref maxx, ref maxy);
            SetSessionCoordSys(oldProjection);
        }
        #endregion MapperInfo functions
        
        #region SessionInfo function

        /// <summary>
        /// Get current distance unit on the current session.
        /// </summary>
        public static string GetSessionDistanceUnit()
        {
            // SessionInfo attribute 2 is the distance unit set by "Set Distance Units".
            string mapbasic_command = string.Format(SESSION_INFO_COMMAND_FORMAT, 2);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        /// <summary>
        /// Set current distance unit. 
        /// SessionInfo(SESSION_INFO_DISTANCE_UNIT) returns the distance unit currently 
        /// set with "Set Distance Units" statement.
        /// </summary>
        /// <param name="unit">string of the distance unit</param>
        public static void SetSessionDistanceUnit(string unit)
        {
            // unit is placed between double quotes as-is. It must not itself contain a double
            // quote.
            string mapbasic_command = "Set Distance Units \"" + unit + "\"";
            TeltaTroApplication.Do(mapbasic_command);
        }

        /// <summary>
        /// Get current coordinate system on the current session.
        /// </summary>
        public static string GetSessionCoordSys()
        {
            // SessionInfo attribute 1 returns the whole CoordSys clause, which SetSessionCoordSys
            // can pass straight back.
            string mapbasic_command = String.Format(SESSION_INFO_COMMAND_FORMAT, 1);
            return TeltaTroApplication.Eval(mapbasic_command);            
        }

        /// <summary>
        /// Set current coordinate system. SessionInfo(SESSION_INFO_COORDSYS_CLAUSE) returns the entire Coordinate System clause. 
        /// </summary>
        public static void SetSessionCoordSys(string csys)
        {
            // Only "Set " is prepended, so csys must be a complete clause such as "CoordSys Earth
            // Projection 1, 104".
            string mapbasic_command = String.Format("Set {0}", csys);
            TeltaTroApplication.Do(mapbasic_command);
        }

        #endregion SessionInfo function

        #region LibraryServiceInfo function
        public static string GetFormattedString(string numericString)
        {
            // numericString is inserted unquoted, so MapBasic evaluates it as an expression rather
            // than as literal text.
            string mapbasic_command = String.Format("FormatNumber$({0})", numericString);
            return TeltaTroApplication.Eval(mapbasic_command); 
        }
        #endregion

        public static void SetView(int windowId, string centerX, string centerY, string mapperZoom, string unit, string csys)
        {
            // The session coordinate system controls how the center coordinates are read. It is
            // switched to csys for the command and put back afterwards.
            string oldCoordSys = GetSessionCoordSys();
            
            SetSessionCoordSys(csys);
            // For example, window 3 with center 151.2, -33.8, zoom 10 and unit km gives: Set Map
            // Window 3 Center ( 151.2, -33.8 ) Zoom 10 Units "km".
            string setViewCommand = String.Format("Set Map Window {0} Center ( {1}, {2} ) Zoom {3} Units \"{4}\"",
                windowId, centerX, centerY, mapperZoom, unit);
            

            TeltaTroApplication.Do(setViewCommand);

            SetSessionCoordSys(oldCoordSys);
        }

        /// <summary>
        /// Get the current map window ID or 0 if there is no map.
        /// </summary>
        public static int GetMapWindowId()
        {
            // Returns 0 both when no window exists and when the front window is not a map, such as
            // a browser.
            int currentWindowId = InteropHelper.GetFrontWindow(); 
            if (currentWindowId == 0)
            {
                // There is no front window. Return 0.
                return 0;
            }
            else
            {
                // Window type 1 is a map window.
                if (InteropHelper.GetWindowType(currentWindowId) != 1)
                {
                    return 0;
                }
                else
                {
                    return currentWindowId;
                }
            }
        }

        #region NumTables functions

        /// <summary>
        /// Return total number of open tables. 
        /// </summary>
        public static int GetNumTables()
        {
            string mapbasic_command = string.Format("NumTables()", 1);
            return int.Parse(TeltaTroApplication.Eval(mapbasic_command));
        }
        #endregion
        #region TableInfo functions
        /// <summary>
        /// A table number of 0 refers to the most recently opened table. The launcher relies on
        /// this after Open Table.
        /// </summary>
        private static string GetTableInfo(int table_id, int attribute)
        {
            return GetTableInfo(table_id.ToString(), attribute); 
        }

        /// <summary>
        /// This function returns a variety of information about a table. 
        /// </summary>
        /// <param name="attribute">TAB_INFO_NAME = 1, TAB_INFO_NROWS = 2</param>
        public static string GetTableInfo(string tablename, int attribute)
        {
            // tablename is inserted unquoted, so it must be a usable alias or a table number.
            string mapbasic_command = string.Format("TableInfo({0}, {1})", tablename, attribute);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        /// <summary>
        /// Returns the alias of the table.
        /// </summary>
        /// <param name="table_id">The table index.</param>
        /// <returns>The alias.</returns>
        public static string GetTableInfoName(int table_id)
        {
            return GetTableInfo(table_id, (int)TableInfoTypes.TAB_INFO_NAME);
        }
        #endregion TableInfo functions

        /// <summary>
        /// Brings up TeltaTro's Coordinate System selector and allows the user to select a coordinate system.  The selected value is returned. 
        /// </summary>
        /// <returns>The CordSys_String.</returns>
        public static string SelectCoordinateSystem()
        {
            return TeltaTroApplication.Eval("ChooseProjection$(\"\", True)");
        }

        /// <summary>
        /// Calling TeltaTro function TempFileName$() to create a new TeltaTro temporary file.
        /// </summary>
        /// <returns>New temporary TeltaTro file name.</returns>
        public static string GetTemporaryFileName()
        {
            // GetMiProTempFilePathWithoutExtension strips the last four characters of this result.
            return TeltaTroApplication.Eval("TempFileName$(\"\")");
        }

        public static string GetCoordSysFromEPSG(string epsgCode)
        {
            string mapbasic_command = string.Format("EPSGToCoordSysString$(\"{0}\")", epsgCode);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        #region Table registration functions
        public static void RegisterWMSTable(string xmlFilePath, string csys, string tabFilePath)
        {
            // csys is inserted bare between the type and Into. It must be a full CoordSys clause
            // or empty. The paths are quoted but not escaped.
            string registerWMSCommand = String.Format("Register Table \"{0}\" Type \"{1}\" {2} into \"{3}\"",
                xmlFilePath, "WMS", csys, tabFilePath);
            TeltaTroApplication.Do(registerWMSCommand);
        }
        public static void RegisterWFSTable(string xmlFilePath, string csys, string strCharSet, string tabFilePath)
        {
            // Clause order is Type, Charset, CoordSys, Into. strCharSet is a name such as the one
            // from GetCharSet.
            string registerWFSCommand = String.Format("Register Table \"{0}\" Type \"{1}\" Charset \"{2}\" {3} Into \"{4}\"",
                xmlFilePath, "WFS", strCharSet, csys, tabFilePath);
            TeltaTroApplication.Do(registerWFSCommand);
        }

        /// <summary>
        /// Null key or value, or a value over 239 characters, is skipped silently rather than
        /// truncated. The table is then left unchanged.
        /// </summary>
        public static void SetTableMetadata(string tableName, string key, string value)
        {
            // this logic is to preserve the original 5.0.2 code. 
            if (key == null || value == null)
                return;
            // key and value can have max length of 239
            if (value.Length > 239)
                return;

            // Only one trailing backslash is removed before a single leading one is ensured:
            // "Info\Author\" becomes "\Info\Author".
            if (key.EndsWith("\\"))
                key = key.Substring(0, key.Length - 1);

            if (!key.StartsWith("\\"))
                key = "\\" + key; 

            // Doubling quotes keeps each value a single MapBasic string literal: He said "x"
            // becomes He said ""x"". tableName is inserted unquoted.
            string setMetadataCommand = String.Format("Metadata Table {0} SetKey \"{1}\" To \"{2}\"", tableName,
                key.Replace("\"", "\"\""), value.Replace("\"", "\"\""));
            TeltaTroApplication.Do(setMetadataCommand);
        }

        public static string GetEPSGFromCoordSys(string coordSysClause)
        {
            // CoordSys clauses can contain quoted unit names such as Units "m". Doubling the
            // quotes keeps the whole clause inside one string argument.
            coordSysClause = coordSysClause.Replace("\"", "\"\"");
            string mapbasic_command = string.Format("CoordSysStringToEPSG(\"{0}\")", coordSysClause);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        public static string GetCoordSysStringToPRJ(string coordSysClause)
        {
            coordSysClause = coordSysClause.Replace("\"", "\"\"");
            string mapbasic_command = string.Format("CoordSysStringToPRJ$(\"{0}\")", coordSysClause);
            return TeltaTroApplication.Eval(mapbasic_command);
        }

        public static void RegisterESRIShapeFile(string FilePath, string strCharSet, string csys, string tabFilePath)
        {
            string regCommand = string.Format("Register Table \"{0}\" TYPE SHAPEFILE Charset \"{1}\" {2} PersistentCache Off Into \"{3}\"", FilePath, strCharSet, csys, tabFilePath);
            TeltaTroApplication.Do(regCommand);
        }

        /// <summary>
        /// Register a raster image file with TeltaTro. 
        /// </summary>
        /// <param name="rasterImagePath">The path to the raster image file.</param>
        /// <param name="tabFilePath">The path to the tab file to create.</param>
        public static void RegisterRasterImage(string rasterImagePath, string tabFilePath)
        {
            string regCommand = string.Format("Register Table \"{0}\" Type \"{1}\" Into \"{2}\"", rasterImagePath, "RASTER", tabFilePath);
            TeltaTroApplication.Do(regCommand); 
        }
        #endregion Table registration functions

        #region Preference settings
        public static string GetPreferencePath(int preference)
        {
            string mapbasic_command = string.Format("GetPreferencePath$({0})", preference);
            string mapbasic_result = TeltaTroApplication.Eval(mapbasic_command);
            // A trailing backslash is guaranteed, so callers can append a file name directly:
            // "...\Prefs" becomes "...\Prefs\".
            if (!mapbasic_result.EndsWith("\\"))
                return string.Format("{0}\\", mapbasic_result);
            else
                return mapbasic_result; 
        }
        #endregion Preference settings
    }
}
