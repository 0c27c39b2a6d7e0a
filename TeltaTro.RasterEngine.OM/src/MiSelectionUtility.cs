/*
 * Queries and exports the current selection of the MapBasic host through MiMapBasicUtility, which
 * evaluates expressions and executes statements given as text. The Check methods read the
 * selection alias with SelectionInfo(2), ask ObjectInfo for the selected object's type code, close
 * that alias and compare the code with MapBasicEnums values. The coordinate readers switch the
 * session coordinate system to a caller-given clause, read bounds or geography values as strings,
 * then in a finally block set the earlier clause back and close the alias.
 * CreateTempTableFromSelection runs CheckSelection and CheckPolygonSelected before committing the
 * selection to a file.
 */
using System;
using System.IO;

namespace TeltaTro.RasterEngine.OM
{
    /// <summary>
    /// Provide Selection Utilities
    /// </summary>
    public class MiSelectionUtility
    {
        #region Public Methods

        /// <summary>
        /// Checks if features are present in selection
        /// </summary>
        /// <returns>true if features are selected</returns>
        public bool CheckSelection()
        {
            // A reply that is not an integer leaves rows at 0 through TryParse, so an empty or
            // failed reply counts as no selection, while any non-zero value, negative included,
            // returns true.
            int rows;
            int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("SelectionInfo({0})", 3)), out rows);
            return rows != 0;
        }

        /// <summary>
        /// Gets Raster Map extent
        /// </summary>
        /// <param name="filename"> File name</param>
        /// <param name="rasterCoordinate"> Raster Coordinate</param>
        /// <returns>An array containing left, bottom, right ,top rectangle</returns>
        public string[] GetRasterMapExtent(string filename, string rasterCoordinate = "")
        {
            // Returned unchanged when there is no front window, or when an exception is raised
            // before all four values are read, so callers get "0" strings rather than nulls.
            string[] scratchCoordinates = new string[4] { "0", "0", "0", "0" };

            // isSet records whether the session coordinate system was changed, so the finally
            // block restores it only after the Set statement has run without throwing.
            bool isSet = false;
            string currentCoordinate = string.Empty;
            string rasterDataSetNotOpenError = UI.Resources.Strings.ResourceManager.GetString("MIMapBasicUtility_RasterDataSetNotOpenError");
            try
            {
                // A front window id of "0" is taken as no window, and the method returns before
                // touching the session.
                string frontWindowId = MiMapBasicUtility.GetFrontWindowId;

                if (frontWindowId == "0")
                {
                    return scratchCoordinates;
                }

                // This clause is the one written back in the finally block; a clause containing
                // NonEarth is replaced by the reply for code 22 of the same window.
                string coordinate = MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", frontWindowId, 17));
                if (!string.IsNullOrEmpty(coordinate) && coordinate.Contains("NonEarth"))
                {
                    coordinate = MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", frontWindowId, 22));
                }

                // A NonEarth raster clause without Bounds gets a fixed square from -10000000 to
                // 10000000 appended; a clause that already has Bounds, or is not NonEarth, is sent
                // as given.
                if (!string.IsNullOrEmpty(rasterCoordinate) && rasterCoordinate.Contains("NonEarth") && !rasterCoordinate.Contains("Bounds"))
                {
                    rasterCoordinate = rasterCoordinate + " Bounds (-10000000,-10000000) (10000000,10000000)";
                }

                // The extent reads below return values in this clause's units, so this Set must
                // come before them.
                MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Set  {0} ", rasterCoordinate));

                // Set only after the Set statement returned, so a throw from it skips the restore.
                isSet = true;
                currentCoordinate = coordinate;

                // Values stay as host strings in left, bottom, right, top order; nothing is
                // converted to numbers here.
                string left = MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", frontWindowId, 5));
                string bottom = MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", frontWindowId, 6));
                string right = MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", frontWindowId, 7));
                string top = MiMapBasicUtility.EvalMapBasicCommand(string.Format("MapperInfo({0},{1})", frontWindowId, 8));

                scratchCoordinates[0] = left;
                scratchCoordinates[1] = bottom;
                scratchCoordinates[2] = right;
                scratchCoordinates[3] = top;

            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and not rethrown, so the method still returns
                // the array.
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
            finally
            {
                if (isSet)
                {
                    // Puts the session back to the clause read at the start, whether the reads
                    // succeeded or threw.
                    MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Set {0}", currentCoordinate));
                }
            }

            return scratchCoordinates;
        }

        /// <summary>
        /// Whether a rectangle selected
        /// </summary>
        /// <returns>true if the rectangle is selected</returns>
        public bool CheckRectangleSelected()
        {
            // An empty alias means nothing is selected, and the method returns false without
            // closing anything.
            string currentTableAlias = MiMapBasicUtility.EvalMapBasicCommand(string.Format("SelectionInfo({0})", 2));

            if (!string.IsNullOrEmpty(currentTableAlias))
            {
                int info;
                // A non-integer reply leaves info at 0 through TryParse, and 0 is then compared
                // like any other code.
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("ObjectInfo({0}.obj,{1})", currentTableAlias, 1)), out info);
                try
                {
                    // The alias is closed after the type is read; a failing Close is swallowed so
                    // it cannot change the answer.
                    MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", currentTableAlias));
                }
                catch (Exception)
                {
                }
                // Only the rectangle code gives true; regions and every other type give false.
                return info == (int)MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_RECT;
            }
            return false;
        }

        /// <summary>
        /// Gets rectangle selected coordinates
        /// </summary>
        /// <param name="windowid">The window id</param>
        /// <param name="rasterCoordinate">Raster Coordinate</param>
        /// <param name="format"> precision formatter</param>
        /// <returns>An array of string containing left, bottom , right , top</returns>
        public string[] GetSelectedRectangleCoordinates(int windowid = 0, string rasterCoordinate = "", string format = null)
        {
            // Stays four nulls unless the selection has rows and the selected object is a
            // rectangle, so callers must handle null entries.
            string[] scratchCoordinates = new string[4];
            bool isSet = false;
            string currentCoordinate = string.Empty;
            string selTableName;
            string tempTableName = string.Empty;

            try
            {
                // A windowid of 0 means the front window is used; if that id does not parse,
                // TryParse leaves windowid at 0.
                if (windowid == 0)
                {
                    int.TryParse(MiMapBasicUtility.GetFrontWindowId, out windowid);
                }

                // selTableName is reused in turn for every expression and statement sent to the
                // host, not only for table names.
                selTableName = string.Format("SelectionInfo({0})", 3);

                // int.Parse throws on a non-integer reply; the empty catch below turns that into a
                // return of the null-filled array.
                if (int.Parse(MiMapBasicUtility.EvalMapBasicCommand(selTableName)) > 0)
                {
                    selTableName = string.Format("SelectionInfo({0})", 2);
                    tempTableName = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                    if (!string.IsNullOrEmpty(tempTableName))
                    {
                        selTableName = string.Format("ObjectInfo({0}.obj,{1})", tempTableName, 1);

                        // Only a rectangle goes further; any other type leaves the array null,
                        // though finally still closes the alias.
                        if (int.Parse(MiMapBasicUtility.EvalMapBasicCommand(selTableName)) == (int)MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_RECT)
                        {
                            // The window's clause read here is the one the finally block sets back
                            // after the reads.
                            selTableName = string.Format("MapperInfo({0},{1})", windowid, 22);
                            string coordinate = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                            // Switches the session so that ObjectGeography answers in the raster's
                            // coordinates; the four reads below depend on this coming first.
                            selTableName = string.Format("Set {0}", rasterCoordinate);
                            MiMapBasicUtility.ExecuteMapBasicCommand(selTableName);

                            // Set only after the Set statement returned, so a failure in it skips
                            // the restore.
                            isSet = true;
                            currentCoordinate = coordinate;

                            selTableName = string.Format("ObjectGeography({0}.obj,{1})", tempTableName, 1);

                            // format is inserted verbatim as the second argument of Format$, so it
                            // must already be written as MapBasic expression text; null or empty
                            // leaves the raw value.
                            if (!string.IsNullOrEmpty(format))
                            {
                                selTableName = string.Format("Format$({0},{1})", selTableName, format);
                            }

                            // Geography codes 1 to 4 are read into left, bottom, right, top, the
                            // same array layout GetRasterMapExtent returns.
                            string left = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                            selTableName = string.Format("ObjectGeography({0}.obj,{1})", tempTableName, 2);

                            if (!string.IsNullOrEmpty(format))
                            {
                                selTableName = string.Format("Format$({0},{1})", selTableName, format);
                            }
                            string bottom = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                            selTableName = string.Format("ObjectGeography({0}.obj,{1})", tempTableName, 3);

                            if (!string.IsNullOrEmpty(format))
                            {
                                selTableName = string.Format("Format$({0},{1})", selTableName, format);
                            }
                            string right = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                            selTableName = string.Format("ObjectGeography({0}.obj,{1})", tempTableName, 4);

                            if (!string.IsNullOrEmpty(format))
                            {
                                selTableName = string.Format("Format$({0},{1})", selTableName, format);
                            }
                            string top = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                            scratchCoordinates[0] = left;
                            scratchCoordinates[1] = bottom;
                            scratchCoordinates[2] = right;
                            scratchCoordinates[3] = top;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The window's earlier clause is restored before the alias is closed.
                if (isSet)
                {
                    selTableName = string.Format("Set {0}", currentCoordinate);
                    MiMapBasicUtility.ExecuteMapBasicCommand(selTableName);
                }
                // Sends the Close only when a table name was read from the host.
                if (!string.IsNullOrEmpty(tempTableName))
                {
                    // Closes the selection alias even when the object was not a rectangle or a
                    // read threw.
                    selTableName = string.Format("close table {0}", tempTableName);
                    MiMapBasicUtility.ExecuteMapBasicCommand(selTableName);
                }
            }
            return scratchCoordinates;
        }

        /// <summary>
        /// check whether polygon is present in selection
        /// </summary>
        /// <returns>true if polygon/rectangle present</returns>
        public bool CheckPolygonSelected()
        {
            // Same read-and-close pattern as CheckRectangleSelected, but both the region and the
            // rectangle codes count as a polygon.
            string currentTableAlias = MiMapBasicUtility.EvalMapBasicCommand(string.Format("SelectionInfo({0})", 2));

            if (!string.IsNullOrEmpty(currentTableAlias))
            {
                int info;
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("ObjectInfo({0}.obj,{1})", currentTableAlias, 1)), out info);
                try
                {
                    MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", currentTableAlias));
                }
                catch (Exception)
                {
                }
                if (info == (int)MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_REGION)
                {
                    return true;
                }
                if (info == (int)MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_RECT)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// check whether line is selected
        /// </summary>
        /// <returns>true if line present</returns>
        public bool CheckLineSelected()
        {
            // Only the line code gives true; every other type code, including 0 from an unparsed
            // reply, gives false.
            string currentTableAlias = MiMapBasicUtility.EvalMapBasicCommand(string.Format("SelectionInfo({0})", 2));

            if (!string.IsNullOrEmpty(currentTableAlias))
            {
                int info;
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("ObjectInfo({0}.obj,{1})", currentTableAlias, 1)), out info);
                try
                {
                    MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", currentTableAlias));
                }
                catch (Exception)
                {
                }
                return info == (int)MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_LINE;
            }
            return false;
        }

        /// <summary>
        /// whether Point is selected
        /// </summary>
        /// <returns>true if point is selected</returns>
        public bool CheckPointSelected()
        {
            // Only the point code gives true; the alias is closed before the comparison is
            // returned.
            string currentTableAlias = MiMapBasicUtility.EvalMapBasicCommand(string.Format("SelectionInfo({0})", 2));

            if (!string.IsNullOrEmpty(currentTableAlias))
            {
                int info;
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("ObjectInfo({0}.obj,{1})", currentTableAlias, 1)), out info);
                try
                {
                    MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", currentTableAlias));
                }
                catch (Exception)
                {
                }
                return info == (int)MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_POINT;
            }
            return false;
        }

        /// <summary>
        /// Creates a temporary mapbasic table containing seleted rows
        /// </summary>
        /// <param name="windowid">The mapper's window Id</param>
        /// <param name="rowId"> row id</param>
        /// <param name="tempPath"> The temporary path to store the table</param>
        /// <returns>mapbasic file name of the polygon selection, otherwise an empty string</returns>
        public string CreateTempTableFromSelection(int windowid, int rowId = -1, string tempPath = "")
        {
            // Progress bars are turned off for the commit and turned back on just before
            // returning.
            MiMapBasicUtility.ExecuteMapBasicCommand("Set ProgressBars off");
            int layerId;

            if (rowId == -1)
            {
                int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format("CommandInfo({0})", 2)),
                             out layerId);
            }
            else
            {
                layerId = rowId;
            }

            // A blank tempPath falls back to the system temp folder; the file name is appended
            // directly, so a supplied path must end with a directory separator, e.g. "C:\work\"
            // gives "C:\work\Selection.Tab".
            string tempFilePath = string.IsNullOrWhiteSpace(tempPath) ? Path.GetTempPath() : tempPath;

            // The name is fixed, so every call targets the same file name in the chosen folder.
            string selTeltatroFile = "Selection.Tab";

            string selTeltatroFileFull = tempFilePath + selTeltatroFile;
            // Both checks read and close the selection alias themselves; the alias is then read
            // again here for the commit.
            if (CheckSelection())
            {
                if (CheckPolygonSelected())
                {
                    string selTableName = MiMapBasicUtility.EvalMapBasicCommand(string.Format("SelectionInfo({0})", 2));
                    if (!string.IsNullOrEmpty(selTableName))
                    {
                        // The target path is wrapped in double quotes in the statement, so it may
                        // contain spaces.
                        MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Commit table {0} As \"{1}\" ", selTableName, selTeltatroFileFull));

                        try
                        {
                            MiMapBasicUtility.ExecuteMapBasicCommand(string.Format("Close Table {0}", selTableName));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    // An empty string tells callers that no polygon or rectangle selection was
                    // written.
                    selTeltatroFileFull = string.Empty;
                }
            }
            else
            {
                selTeltatroFileFull = string.Empty;
            }
            MiMapBasicUtility.ExecuteMapBasicCommand("Set ProgressBars on");
            return selTeltatroFileFull;
        }

        /// <summary>
        /// Gets all points selected X-Y corrdinate
        /// </summary>
        /// <param name="rasterCoordinate">RasterCoordinate</param>
        /// <param name="format">Precision formatter</param>
        /// <returns>An array containg X-Y coordinates</returns>
        public string[] GetSelectedPointCoordinatesXy(string rasterCoordinate = "", string format = null)
        {
            // Holds X then Y; both stay null when there is no selection alias.
            string[] scratchCoordinates = new string[2];
            bool isSet = false;
            string currentCoordinate = string.Empty;
            string selTableName;
            string tempTableName = string.Empty;

            try
            {
                selTableName = string.Format("SelectionInfo({0})", 2);
                tempTableName = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                if (!string.IsNullOrEmpty(tempTableName))
                {
                    // The restore clause comes from code 17 of the front window, not from a
                    // caller-given window.
                    string frontWindowId = MiMapBasicUtility.GetFrontWindowId;
                    selTableName = string.Format("MapperInfo({0},{1})", frontWindowId, 17);
                    string coordinate = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                    // Must come before the geography reads so X and Y are returned in the raster's
                    // coordinates.
                    selTableName = string.Format("Set {0}", rasterCoordinate);
                    MiMapBasicUtility.ExecuteMapBasicCommand(selTableName);
                    isSet = true;

                    currentCoordinate = coordinate;

                    // X coordinate
                    selTableName = string.Format("ObjectGeography({0}.obj,{1})", tempTableName, 1);

                    // format is spliced into Format$ as given, exactly as in
                    // GetSelectedRectangleCoordinates.
                    if (!string.IsNullOrEmpty(format))
                    {
                        selTableName = string.Format("Format$({0},{1})", selTableName, format);
                    }

                    string left = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                    // Y coordinate
                    selTableName = string.Format("ObjectGeography({0}.obj,{1})", tempTableName, 2);

                    if (!string.IsNullOrEmpty(format))
                    {
                        selTableName = string.Format("Format$({0},{1})", selTableName, format);
                    }

                    string bottom = MiMapBasicUtility.EvalMapBasicCommand(selTableName);

                    // left and bottom hold the X and Y values read above, stored at index 0 and 1.
                    scratchCoordinates[0] = left;
                    scratchCoordinates[1] = bottom;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user; the array is returned with what was set, which is
                // nulls if the failure came before both reads finished.
                MiApplication.ExceptionUtility.DisplayMessage(ex);
            }
            finally
            {
                if (isSet)
                {
                    selTableName = string.Format("Set {0}", currentCoordinate);
                    MiMapBasicUtility.ExecuteMapBasicCommand(selTableName);
                }
                // Sends the Close only when a selection alias was read.
                if (!string.IsNullOrEmpty(tempTableName))
                {
                    // Closes the alias read at the start, whether or not the reads succeeded.
                    selTableName = string.Format("Close Table {0}", tempTableName);
                    MiMapBasicUtility.ExecuteMapBasicCommand(selTableName);
                }
            }
            return scratchCoordinates;
        }

        #endregion Public Methods

        #region Private Properties

        /// <summary>
        /// Reads the selected object's type code like the Check methods and casts it to the enum;
        /// an empty alias gives OBJ_TYPE_NULL and a non-integer reply is cast from 0.
        /// </summary>
        private MapBasicEnums.OBJ_INFO_TYPE GetSelectedObjectType
        {
            get
            {
                string currentTableAlias = MiMapBasicUtility.EvalMapBasicCommand(
                    string.Format("SelectionInfo({0})", 2));

                if (!string.IsNullOrEmpty(currentTableAlias))
                {
                    int info;
                    int.TryParse(MiMapBasicUtility.EvalMapBasicCommand(string.Format(
                        "ObjectInfo({0}.obj,{1})", currentTableAlias, 1)),
                                 out info);
                    try
                    {
                        MiMapBasicUtility.ExecuteMapBasicCommand(
                            string.Format("Close Table {0}", currentTableAlias));
                    }
                    catch (Exception)
                    {
                    }
                    return (MapBasicEnums.OBJ_INFO_TYPE)info;
                }
                return MapBasicEnums.OBJ_INFO_TYPE.OBJ_TYPE_NULL;
            }
        }

        #endregion Private Properties
    }
}
