/*
 * Copies a table into a new native, extended native or OGR-driver table as a cancellable
 * background task, and offers follow-up commands on the result. The constructor resolves the
 * target path, charset and format, captures the caller's thread cultures and builds the command
 * list. worker_DoWork then opens the source, builds a matching TableInfo, creates the output and
 * streams rows from a select reader into a parameterized insert. For the MIFS driver it then
 * reopens the result through a remote clone and may write a local .tab that points at it.
 * worker_RunWorkerCompleted reports the outcome through the taskCompleted callback and passes the
 * new path only after success.
 */
using System;
using System.Globalization;
using System.Windows;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using TeltaTro.Styles;
using TeltaTro.Data;
using TeltaTro.Geometry;
using TeltaTro.Types;
using static TeltaTro.AddIns.Common.Properties.Resources;


namespace TeltaTro.AddIns.Common
{
    /// <summary>
    /// The constructor and the worker share state only through these fields. The worker mostly
    /// reads them, but it overwrites _coordSys and _ogrEPSG in the cases noted where that happens.
    /// </summary>
    class MDALSaveCopyAsTask : TaskBase
    {
        /// <summary>
        /// Set once by the constructor from the type string, and selects which TableInfo subclass
        /// the worker builds.
        /// </summary>
        private TableType _tabFormat;
        /// <summary>
        /// Starts as the caller's integer cast to CharSet, but is forced to UTF_8 for OGR drivers
        /// outside the constructor's list.
        /// </summary>
        private CharSet _charset;
        private string _inputTablePath;
        /// <summary>
        /// Resolved against the input table's folder when the caller gives only a file name. It
        /// names the output .tab, the OGR data source and the target of the clipboard and folder
        /// commands.
        /// </summary>
        private string _newTablePath;
        private IGartaTix _pro;
        /// <summary>
        /// _prefView, _callingMBSub and _callingSubMBHandle are not used here except to pass them
        /// back through _taskCompleted.
        /// </summary>
        private short _prefView;
        /// <summary>
        /// Receives the input path, the new path (null unless Completed), _prefView, _guid, TaskId,
        /// _callingMBSub and _callingSubMBHandle, in that order.
        /// </summary>
        private Action<string, string, short, string, int, string, nuint> _taskCompleted;
        /// <summary>
        /// Called with the input path and _guid when work starts. Its result becomes the row total,
        /// and a negative result makes the worker count the rows itself.
        /// </summary>
        private Func<string, string, long> _taskStarted;
        /// <summary>
        /// Maps a MIFS URL to an extra option string, which is appended after a ';' to the driver
        /// create options.
        /// </summary>
        private Func<string, string> _mifsCredentials;
        /// <summary>
        /// Captured from the constructing thread and reapplied on the worker thread, so resource
        /// messages and number formatting match the caller.
        /// </summary>
        private CultureInfo _currentCulture;
        private CultureInfo _currentUICulture;
        /// <summary>
        /// Optional coordinate system string. When it parses, it replaces each geometry column's
        /// own system. The worker overwrites it for GEOJSON output whose layer options lack
        /// RFC7946=YES.
        /// </summary>
        private string _coordSys;
        /// <summary>
        /// Used only by the native and extended native TableInfo constructors; the default is
        /// 0x4000.
        /// </summary>
        private ushort _blockSize;
        private string _callingMBSub;
        private nuint _callingSubMBHandle;
        /// <summary>
        /// Created fresh for each instance and passed to both callbacks, so the caller can pair a
        /// start call with its completion call.
        /// </summary>
        private string _guid = Guid.NewGuid().ToString();
        /// <summary>
        /// Not set in this class; whatever value the owner assigns is passed back in the completion
        /// callback.
        /// </summary>
        public int TaskId { get; set; }
        private string _ogrLayerCreateOptions;
        private string _ogrDriverCreateOptions;
        private string _ogrDriver;
        /// <summary>
        /// True when the driver create options contain OGRAPPEND=YES in any letter case. It sets
        /// AppendExisting on the OGR output description.
        /// </summary>
        private bool _ogrAppend;
        /// <summary>
        /// EPSG code written to OGR output. It is replaced by 4326 when no output coordinate system
        /// can be built for a geometry column.
        /// </summary>
        private int _ogrEPSG;

        /// <summary>
        /// Only resolves and stores the arguments and builds the task's commands; no file is read
        /// or written until worker_DoWork runs.
        /// </summary>
        public MDALSaveCopyAsTask(IGartaTix pro, string tablePath, string newTablePath, string type, int charset, short prefView, string coordSys, int epsg, 
            string ogrDriver = null, string ogrLayerCreateOptions = null, string ogrDriverCreateOptions = null,
            ushort blockSize = 0x4000, string callingMBSub = null, nuint callingSubMBHandle = 0, Func<string, string, long> taskStarted = null,
            Action<string, string, short, string, int, string, nuint> taskCompleted = null, Func<string, string> mifsCredentials = null) : base()
        {
            // Format names match in any letter case. Any other string, including an unknown one,
            // gives NATIVE. A null type throws at this call.
            if (type.Equals("NativeX", StringComparison.OrdinalIgnoreCase))
            {
                _tabFormat = TableType.NATIVEX;
            }
            else if (type.Equals("Ogr", StringComparison.OrdinalIgnoreCase))
            {
                _tabFormat = TableType.OGR;
            }
            else
            {
                _tabFormat = TableType.NATIVE;
            }
            _charset = (CharSet)charset;
            _pro = pro;
            _inputTablePath = tablePath;
            _newTablePath = newTablePath;
            
            try
            {
                // A bare name such as b.tab has an empty directory part. With input C:\data\a.tab
                // it becomes C:\data\b.tab; a path that has its own folder is kept.
                if(String.IsNullOrWhiteSpace(Path.GetDirectoryName(newTablePath)))
                {
                    _newTablePath = Path.Combine(Path.GetDirectoryName(_inputTablePath), _newTablePath);
                }
            }
            catch
            {
                // If either path cannot be parsed or combined, the caller's value is used exactly
                // as given.
                _newTablePath = newTablePath;
            }
            _prefView = prefView;
            _taskCompleted = taskCompleted;
            _taskStarted = taskStarted;
            _mifsCredentials = mifsCredentials;
            _coordSys = coordSys;
            _blockSize = blockSize;
            _callingMBSub = callingMBSub;
            _callingSubMBHandle = callingSubMBHandle;
            _ogrLayerCreateOptions = ogrLayerCreateOptions;
            _ogrDriverCreateOptions = ogrDriverCreateOptions;
            _ogrAppend = false;
            _ogrEPSG = epsg;
            // Null options make the null-conditional result null, and comparing null with 0 is
            // false, so append mode stays off.
            if(_ogrDriverCreateOptions?.IndexOf("OGRAPPEND=YES", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                _ogrAppend = true;
            }
            _ogrDriver = ogrDriver;
            // Drivers named in this list keep the requested charset. Any other non-null driver
            // name, MIFS included, is written as UTF_8. The names are compared case-sensitively.
            if ((_ogrDriver != null) &&
                (_ogrDriver != "CSV") &&
                (_ogrDriver != "ESRI Shapefile") && 
                (_ogrDriver != "DXF") && 
                (_ogrDriver != "Geoconcept") && 
                (_ogrDriver != "INTERLIS 1") && 
                (_ogrDriver != "INTERLIS 2") &&
                (_ogrDriver != "DGN") && 
                (_ogrDriver != "DGNv8") && 
                (_ogrDriver != "S57"))
            {
                _charset = CharSet.UTF_8;
            }
            // These reads must happen on the constructing thread; worker_DoWork runs on another
            // thread and restores these values there.
            _currentCulture = Thread.CurrentThread.CurrentCulture;
            _currentUICulture = Thread.CurrentThread.CurrentUICulture;
            IsCancellationSupported = true;
            IsReRunnable = true;
            // Name and Description are built from the resolved path, so a bare file name already
            // shows here with the input's folder.
            Name = string.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_Name_Format, Path.GetFileNameWithoutExtension(_newTablePath), _tabFormat.ToString());
            Description = string.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_Desc_Format, _inputTablePath, _newTablePath);
            Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Table/saveCopyAs_16x16.png";
            CurrentProgress = 0;
            Total = 100;
            CurrentStatus = TeltaTro.Types.TaskStatus.Ready;
            // OGR output through any driver except MIFS gets a register command. Native, extended
            // native and MIFS output get an open-table command instead.
            if (_tabFormat == TableType.OGR && _ogrDriver != "MIFS")
            {
                TaskCommands.Add(new TaskCommand
                {
                    Name = Mdal_SaveCopyAsTask_RegisterTable_Command_Text,
                    Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/openTable_16x16.png",
                    Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnRegisterTableCommand)),
                    Description = Mdal_SaveCopyAsTask_RegisterTable_Command_Desc
                });
            }
            else
            {
                TaskCommands.Add(new TaskCommand
                {
                    Name = Mdal_SaveCopyAsTask_OpenTable_Command_Text,
                    Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/openTable_16x16.png",
                    Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnOpenTableCommand)),
                    Description = Mdal_SaveCopyAsTask_OpenTable_Command_Desc
                });
            }
            // The copy-path and open-folder commands are added for every format.
            TaskCommands.Add(new TaskCommand
            {
                Name = Mdal_SaveCopyAsTask_CopyPath_Command_Text,
                Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/copy_16x16.png",
                Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnCopyPathCommandExecuted)),
                Description = Mdal_SaveCopyAsTask_CopyPath_Command_Desc
            });
            TaskCommands.Add(new TaskCommand
            {
                Name = Mdal_SaveCopyAsTask_OpenFolder_Command_Text,
                Image = "pack://application:,,,/TeltaTro.StyleResources;component/Images/Application/openFolder_16x16.png",
                Command = CommandAdapters.ViewToContractAdapter(new DelegateCommand(OnOpenFolderCommandExecuted)),
                Description = Mdal_SaveCopyAsTask_OpenFolder_Command_Desc
            });
        }

        /// <summary>
        /// Ignores both its argument and the output path; it only sends a fixed command string to
        /// the host through _pro.
        /// </summary>
        public void OnRegisterTableCommand(object arg)
        {
            _pro.RunMapBasicCommand("run menu command 102", false);
        }

        public void OnOpenTableCommand(object arg)
        {
            // The path is wrapped in double quotes inside the command text, so spaces in it stay
            // part of one path.
            _pro.RunMapBasicCommand("open table \"" + _newTablePath + "\" view automatic", false);
        }

        public void OnCopyPathCommandExecuted(object arg)
        {
            // Copies the output file's path if the file exists, otherwise its folder (for example
            // before the task has run). A blank path copies nothing.
            if (!String.IsNullOrWhiteSpace(_newTablePath))
            {
                string path = _newTablePath;
                if (!File.Exists(_newTablePath))
                {
                    path = Path.GetDirectoryName(_newTablePath);
                }
                Clipboard.SetText(path);
            }
        }

        public void OnOpenFolderCommandExecuted(object arg)
        {
            if (!String.IsNullOrWhiteSpace(_newTablePath))
            {
                string path = _newTablePath;
                if (!File.Exists(_newTablePath))
                {
                    path = Path.GetDirectoryName(_newTablePath);
                }
                // Explorer's /select opens the parent folder with the item highlighted. When only
                // the folder is known, that folder is the highlighted item.
                string arguments = "/e, /select, \"" + path + "\"";
                Process.Start(new ProcessStartInfo
                {
                    FileName = "explorer",
                    Arguments = arguments
                });
            }
        }

        /// <summary>
        /// Runs the whole copy on the worker thread. It returns early with e.Cancel and Errored
        /// when there is no OGR driver or no TableInfo, and with Canceled when cancellation is seen
        /// between rows. Any exception is recorded as a FATAL message with Errored and does not
        /// escape.
        /// </summary>
        public override void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            CurrentStatus = TeltaTro.Types.TaskStatus.Running;

            try
            {
                Thread.CurrentThread.CurrentCulture = _currentCulture;
                Thread.CurrentThread.CurrentUICulture = _currentUICulture;
                // This is the total used when there is no taskStarted callback. Rows are counted
                // only when the callback returns a negative number.
                Int32 itotal = 100;

                if (_taskStarted != null)
                {
                    // The callback's long result is narrowed to int before use.
                    itotal = (int)_taskStarted(_inputTablePath, _guid);
                }
                _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_TaskStarted_Message, DateTime.Now, MessageSeverity.INFO));
                _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_TaskParams_Message, DateTime.Now, MessageSeverity.INFO));
                _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_InputTable_Message, _inputTablePath), DateTime.Now, MessageSeverity.INFO));
                _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTable_Message, _newTablePath), DateTime.Now, MessageSeverity.INFO));
                _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableFormat_Message, _tabFormat), DateTime.Now, MessageSeverity.INFO));
                _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableCharset_Message, _charset), DateTime.Now, MessageSeverity.INFO));
                _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableBlocksize_Message, _blockSize), DateTime.Now, MessageSeverity.INFO));
                if (_tabFormat == TableType.OGR)
                {
                    // OGR output cannot be created without a driver name, so the task stops before
                    // the source is opened.
                    if (String.IsNullOrWhiteSpace(_ogrDriver))
                    {
                        _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_NoOGRDriver_Message, DateTime.Now, MessageSeverity.FATAL));
                        e.Cancel = true;
                        CurrentStatus = TeltaTro.Types.TaskStatus.Errored;
                        return;
                    }
                    _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableDriver_Message, _ogrDriver), DateTime.Now, MessageSeverity.INFO));
                    if (!String.IsNullOrWhiteSpace(_ogrDriverCreateOptions))
                    {
                        _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableDriverCreateOptions_Message, _ogrDriverCreateOptions), 
                            DateTime.Now, MessageSeverity.INFO));
                    }
                    if (!String.IsNullOrWhiteSpace(_ogrLayerCreateOptions))
                    {
                        _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableLayerCreateOptions_Message, _ogrLayerCreateOptions),
                            DateTime.Now, MessageSeverity.INFO));
                    }
                }
                if (!String.IsNullOrWhiteSpace(_coordSys))
                {
                    _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTableCoordsys_Message, _coordSys), DateTime.Now, MessageSeverity.INFO));
                }
                _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_OpeningTable_Message, DateTime.Now, MessageSeverity.INFO));
                // ProgressMessage feeds the task's live status line; the _messages entries form
                // the task's log.
                ProgressMessage = Mdal_SaveCopyAsTask_OpeningTable_Message;

                // The source is opened under an alias built from its file name and made valid by
                // string2identifier. If that call throws, the raw file name is used.
                string name = Path.GetFileNameWithoutExtension(_inputTablePath);
                try
                {
                    name = string2identifier(name);
                }
                catch
                {
                }

                // If this returns null, the copy and its cleanup below are skipped entirely.
                Table mi_table = TeltaTro.Engine.Session.Current.Catalog.OpenTable(_inputTablePath, name);

                if (mi_table != null)
                {
                    // One connection serves both the select and the insert commands; it is closed
                    // in the finally block below.
                    MIConnection conn = new MIConnection();
                    try
                    {
                        try
                        {
                            if (itotal < 0)
                            {
                                ProgressMessage = Mdal_SaveCopyAsTask_CountingRows_Message;
                                // Rows are counted here only when taskStarted asked for it by
                                // returning a negative total.
                                itotal = (int)mi_table.RowCount();
                            }
                            Total = itotal;
                            _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_TotalRows_Message, Total), DateTime.Now, MessageSeverity.INFO));
                            // Progress is set to 5 before any row is inserted. During the insert
                            // loop it is replaced by the inserted row count.
                            CurrentProgress = 5;
                            _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_CreatingTable_Message, DateTime.Now, MessageSeverity.INFO));
                            TableInfo outti = null;
                            // Temporary catalog alias for the output table, derived from the new
                            // path with "__" appended. All three formats use this alias.
                            string tempname = TeltaTro.Engine.Session.Current.Catalog.GetValidTableName(_newTablePath, "outtab") + "__";
                            string ogrurlprefix = null;
                            string password = null;
                            string tablerepository = null;
                            string username = null;
                            string auth = null;
                            string mifsCredentials = null;

                            if (_tabFormat == TableType.OGR && _ogrDriver == "MIFS")
                            {
                                // With 1000 rows, Total becomes 1250, so inserting ends at 80%.
                                // The remaining quarter is filled only when the task finishes.
                                Total = (int)(Total * 1.25);
                                if (!String.IsNullOrWhiteSpace(_ogrDriverCreateOptions))
                                {
                                    // Options are ';'-separated KEY=VALUE items with
                                    // case-sensitive prefixes. Keys not listed here, such as
                                    // OGRAPPEND, are ignored in this loop but still reach the
                                    // driver unchanged.
                                    var temp = _ogrDriverCreateOptions.Split(new char[] { ';' });
                                    foreach (var t in temp)
                                    {
                                        if (t.StartsWith("URL="))
                                        {
                                            ogrurlprefix = t.Substring("URL=".Length);
                                        }
                                        else if (t.StartsWith("USER="))
                                        {
                                            username = t.Substring("USER=".Length);
                                        }
                                        else if (t.StartsWith("PASS="))
                                        {
                                            password = t.Substring("PASS=".Length);
                                        }
                                        else if (t.StartsWith("AUTH="))
                                        {
                                            auth = t.Substring("AUTH=".Length);
                                        }
                                        else if (t.StartsWith("NAMEDTABLEREPOSITORY="))
                                        {
                                            // The repository gets a leading and a trailing slash,
                                            // then the source alias: maps with alias Roads gives
                                            // /maps/Roads.
                                            tablerepository = t.Substring("NAMEDTABLEREPOSITORY=".Length);
                                            if (!tablerepository.StartsWith(@"/")) { tablerepository = "/" + tablerepository; }
                                            if (!tablerepository.EndsWith(@"/")) { tablerepository += "/"; }
                                            tablerepository += mi_table.Alias;
                                        }
                                    }
                                }
                                // Credentials are fetched only when neither USER nor PASS was
                                // given. GetMIFSCredentials also requires a non-blank URL.
                                if ((String.IsNullOrWhiteSpace(username)) && (String.IsNullOrWhiteSpace(password)))
                                {
                                    mifsCredentials = GetMIFSCredentials(ogrurlprefix);
                                }
                            }

                            switch (_tabFormat)
                            {
                                case TableType.NATIVE:
                                    outti = new TableInfoNative(tempname, _blockSize);
                                    break;
                                case TableType.NATIVEX:
                                    outti = new TableInfoNativeX(tempname, _blockSize);
                                    break;
                                case TableType.OGR:
                                    // The OGR output is named by _newTablePath and the source
                                    // alias. Its driver options are the caller's options, the
                                    // fetched credentials, or both joined by ';'. Blank layer
                                    // options become null.
                                    outti = new TableInfoOgr(tempname, _newTablePath, mi_table.Alias, _ogrDriver)
                                    {
                                        DriverCreateOptions = String.IsNullOrWhiteSpace(_ogrDriverCreateOptions) ? mifsCredentials : 
                                        _ogrDriverCreateOptions + (String.IsNullOrWhiteSpace(mifsCredentials) ? "" : (";" + mifsCredentials)),
                                        LayerCreateOptions = String.IsNullOrWhiteSpace(_ogrLayerCreateOptions) ? null : _ogrLayerCreateOptions,
                                        ConvertUnsupportedObjects = true
                                    };
                                    if (_ogrAppend)
                                    {
                                        ((TableInfoOgr)outti).AppendExisting = true;
                                    }
                                    break;
                                default:
                                    break;
                            }

                            // Guards against a format value outside the three handled cases.
                            if (outti == null)
                            {
                                _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_FormatNotSupported_Message, DateTime.Now, MessageSeverity.FATAL));
                                e.Cancel = true;
                                CurrentStatus = TeltaTro.Types.TaskStatus.Errored;
                                return;
                            }
                            outti.CharSet = _charset;
                            // The .tab path sits beside the output even for OGR formats:
                            // C:\out\roads.shp gives C:\out\roads.tab.
                            outti.TablePath = Path.ChangeExtension(_newTablePath, "tab");
                            // Copies the source's client metadata except the identity keys and any
                            // key containing \\OGR or \\GeoPackage. It then stores the source GUID
                            // as ParentTableID. A key that fails to copy is skipped on its own;
                            // any other failure leaves the metadata partly copied.
                            if (outti.ClientMetadata != null && mi_table.TableInfo.ClientMetadata != null)
                            {
                                try
                                {
                                    foreach (var c in mi_table.TableInfo.ClientMetadata.GetAsKVPList())
                                    {
                                        try
                                        {
                                            var key = c.Key;
                                            var value = c.Value;
                                            if (key.Equals(@"\\TeltaTro\TableID", StringComparison.OrdinalIgnoreCase) ||
                                               key.Equals(@"\\TeltaTro\ParentTableID", StringComparison.OrdinalIgnoreCase) ||
                                               key.IndexOf(@"\\OGR", StringComparison.OrdinalIgnoreCase) != -1 ||
                                               key.IndexOf(@"\\GeoPackage", StringComparison.OrdinalIgnoreCase) != -1
                                               )
                                            {
                                                continue; //skip these values
                                            }
                                            outti.ClientMetadata[key] = value;
                                        }
                                        catch
                                        {
                                            //ignored
                                        }
                                    }
                                    if (!String.IsNullOrWhiteSpace(mi_table.TableInfo.TableGUID))
                                    {
                                        outti.ClientMetadata[@"\\TeltaTro\ParentTableID"] = mi_table.TableInfo.TableGUID;
                                    }
                                }
                                catch { }
                            }

                            bool geomAsCoords = false;
                            // CSV output whose layer options exist but lack GEOMETRY= drops the
                            // geometry and style columns from both the select and the insert
                            // lists. Null layer options keep those columns. Driver names are
                            // compared case-sensitively here.
                            if (null != _ogrDriver)
                            {
                                if (_ogrDriver.Equals("CSV"))
                                {
                                    if ((null != _ogrLayerCreateOptions) && (!_ogrLayerCreateOptions.Contains("GEOMETRY=")))
                                    {
                                        geomAsCoords = true;
                                    }
                                }
                                if (_ogrDriver.Equals("GEOJSON"))
                                {
                                    // For GEOJSON with layer options lacking RFC7946=YES, the
                                    // output coordinate system becomes a fixed string and
                                    // overrides any value the caller gave.
                                    if ((null != _ogrLayerCreateOptions) && (!_ogrLayerCreateOptions.Contains("RFC7946=YES")))
                                    {
                                        _coordSys = "CoordSys Earth Projection 1, 104";
                                    }
                                }
                            }
                            // Two comma-separated lists are built in the same column order: source
                            // aliases for the select and output aliases for the insert. Their
                            // positions must stay aligned, because insert parameters are filled by
                            // reader column index.
                            string columnnames = "";
                            string outcolumnnames = "";

                            foreach (var column in mi_table.TableInfo.Columns)
                            {
                                if (column.DataType == MIDbType.FeatureGeometry)
                                {
                                    if (!geomAsCoords)
                                    {
                                        // The column's own system is used unless _coordSys is set
                                        // and parses. A parse failure, or no system at all, falls
                                        // back to EPSG:4326 and records 4326 as the OGR EPSG.
                                        CoordSys outcoordsys = ((GeometryColumn)column).CoordSys;
                                        try
                                        {
                                            if (!String.IsNullOrWhiteSpace(_coordSys))
                                            {
                                                outcoordsys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateFromMapBasicString(_coordSys);
                                            }
                                        }
                                        catch
                                        {
                                            outcoordsys = null;
                                        }
                                        if (outcoordsys == null)
                                        {
                                            outcoordsys = TeltaTro.Engine.Session.Current.CoordSysFactory.CreateCoordSys("EPSG:4326");
                                            _ogrEPSG = 4326;
                                        }
                                        outti.Columns.Add(ColumnFactory.CreateFeatureGeometryColumn(outcoordsys));
                                        outcolumnnames += column.Alias + ",";
                                        columnnames += column.Alias + ",";
                                    }
                                }
                                else if (column.DataType == MIDbType.Style)
                                {
                                    if (!geomAsCoords)
                                    {
                                        outti.Columns.Add(ColumnFactory.CreateStyleColumn());
                                        outcolumnnames += column.Alias + ",";
                                        columnnames += column.Alias + ",";
                                    }
                                }
                                else
                                {
                                    // Non-spatial columns keep their type, width, decimals,
                                    // expression and flags. Their alias passes through
                                    // string2identifier, so the output name can differ from the
                                    // source name: "unit price" becomes "unit_price".
                                    Column col = new Column(string2identifier(column.Alias), column.DataType, column.Width,
                                        column.Decimals, column.ColumnExpression);
                                    col.Indexed = column.Indexed;
                                    col.Nullable = column.Nullable;
                                    col.ColumnType = column.ColumnType;
                                    col.ReadOnly = column.ReadOnly;

                                    if ((_tabFormat == TableType.NATIVE) || (_tabFormat == TableType.NATIVEX))
                                    {
                                        if (col.DataType == MIDbType.Char)
                                        {
                                            // Native formats cap character columns at 254; a width
                                            // of 300 becomes 254.
                                            col.Width = Math.Min(col.Width, 254); // trim to less than max
                                        }
                                    }

                                    outti.Columns.Add(col);

                                    outcolumnnames += col.Alias + ",";
                                    columnnames += column.Alias + ",";
                                }
                            }
                            // OGREpsg is set after the column loop because that loop can change
                            // _ogrEPSG to 4326.
                            if (outti is TableInfoOgr)
                            {
                                (outti as TableInfoOgr).OGREpsg = _ogrEPSG;
                            }
                            Table mi_out_table = TeltaTro.Engine.Session.Current.Catalog.CreateTable(outti);

                            // Removes the trailing comma left by appending "alias," for each
                            // column.
                            columnnames = columnnames.TrimEnd(new char[] { ',' });
                            outcolumnnames = outcolumnnames.TrimEnd(new char[] { ',' });
                            long iprogress = 0;
                            // Progress is published when the running row count is a multiple of 1%
                            // of Total, so with Total 2000 it updates every 20 rows. Below 100 the
                            // step is 0, and every row updates progress.
                            long iprogresscheck = (long)(Total * 0.01);
                            ProgressMessage = String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_InsertingRows_Message, Total);
                            _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_InsertingRows_Message, Total), DateTime.Now, MessageSeverity.INFO));

                            MIDataReader dt = null;
                            bool accesslocked = false;
                            bool caccesslocked = false;
                            MICommand cmd = null;
                            try
                            {
                                // Read-only access is taken only if the source supports it.
                                // accesslocked records that the finally block must end that
                                // access.
                                if (mi_table.SupportsBeginAccess(TableAccessMode.ReadOnly))
                                {
                                    mi_table.BeginAccess(TableAccessMode.ReadOnly);
                                    accesslocked = true;
                                }
                                cmd = conn.CreateCommand();
                                conn.Open();
                                // The select names the source aliases in the order built above.
                                cmd.CommandText = "select " + columnnames + " from " + mi_table.Alias;
                                dt = cmd.ExecuteReader();
                                cmd.Dispose();
                                conn.Close();

                                string[] names = outcolumnnames.Split(new char[] { ',' });
                                // Parameter names are the output aliases prefixed with @, so
                                // unit_price becomes @unit_price. Each parameter is typed from the
                                // created table's column of that name.
                                List<string> pnames = names.Select((colname) => { return "@" + colname; }).ToList();
                                cmd = conn.CreateCommand();
                                conn.Open();

                                cmd.CommandText = "insert into \"" + mi_out_table.Alias + "\" (" + outcolumnnames + ") values (" + String.Join(",", pnames) + ")";
                                foreach (var outname in names)
                                {
                                    cmd.Parameters.Add("@" + outname, mi_out_table.TableInfo.Columns[outname].DataType);
                                }
                                // When supported, edit access on the output is held for the whole
                                // insert loop; caccesslocked tracks it.
                                if (mi_out_table.SupportsBeginAccess(TableAccessMode.Edit))
                                {
                                    mi_out_table.BeginAccess(TableAccessMode.Edit);
                                    caccesslocked = true;
                                }
                                while (dt.Read())
                                {
                                    // Cancellation is checked once per row, before that row is
                                    // inserted, so rows already inserted stay in the output. Each
                                    // resource is released here and its flag or reference cleared,
                                    // so the finally block does not release it a second time.
                                    if (this.IsCancelationPending)
                                    {
                                        e.Cancel = true;
                                        CurrentStatus = TeltaTro.Types.TaskStatus.Canceled;
                                        if (accesslocked)
                                        {
                                            mi_table?.EndAccess();
                                            accesslocked = false;
                                        }
                                        dt?.Close();
                                        if (caccesslocked)
                                        {
                                            mi_out_table?.EndAccess();
                                            caccesslocked = false;
                                        }
                                        mi_out_table?.Close();
                                        mi_out_table = null;
                                        cmd?.Dispose();
                                        cmd = null;
                                        conn?.Close();
                                        conn = null;
                                        ProgressMessage = Mdal_SaveCopyAsTask_TaskCancelled_Message;
                                        _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_TaskCancelled_Message, DateTime.Now, MessageSeverity.INFO));
                                        return;
                                    }
                                    // Default style for rows that have geometry but a null style
                                    // value. It is rebuilt for every row.
                                    SimpleVectorPointStyle style = new SimpleVectorPointStyle { Code = 35 };
                                    style.PointSize = 12;
                                    style.Color = Color.Black;
                                    bool bfoundnull = false;
                                    // Reader column i fills parameter i, which relies on the
                                    // aligned lists. After a null geometry in a row, every later
                                    // style column in that row gets null. A null style after a
                                    // non-null geometry gets the default style.
                                    for (int i = 0; i < dt.Columns.Count; i++)
                                    {
                                        if (dt.Columns[i].DataType == MIDbType.FeatureGeometry)
                                        {
                                            if (dt.IsDBNull(i))
                                            {
                                                bfoundnull = true;
                                            }
                                        }
                                        if (dt.Columns[i].DataType == MIDbType.Style)
                                        {
                                            if (bfoundnull)
                                            {
                                                cmd.Parameters[i].Value = null;
                                            }
                                            else if (dt.IsDBNull(i))
                                            {
                                                cmd.Parameters[i].Value = style;
                                            }
                                            else
                                            {
                                                cmd.Parameters[i].Value = dt.GetValue(i);
                                            }
                                        }
                                        else
                                        {
                                            cmd.Parameters[i].Value = dt.GetValue(i);
                                        }
                                    }
                                    // The affected-row count of each insert is added to the
                                    // progress total.
                                    iprogress += cmd.ExecuteNonQuery();

                                    if ((iprogresscheck == 0) || ((iprogress % iprogresscheck) == 0))
                                    {
                                        CurrentProgress = (int)iprogress;
                                        ProgressMessage = String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_CountProgress_Message, iprogress);
                                    }
                                }
                                // Native outputs need their .tab written after the rows. OGR
                                // output through other drivers needs nothing more here.
                                if (_tabFormat != TableType.OGR)
                                {
                                    outti.WriteTabFile();
                                }
                                else if (_ogrDriver == "MIFS")
                                {
                                    ProgressMessage = Mdal_SaveCopyAsTask_UploadingTable_Message;
                                    _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_UploadingTable_Message, DateTime.Now, MessageSeverity.INFO));
                                    // The upload runs only when both URL and NAMEDTABLEREPOSITORY
                                    // were given; otherwise the MIFS output is left as written.
                                    if (!String.IsNullOrWhiteSpace(ogrurlprefix) && !String.IsNullOrWhiteSpace(tablerepository))
                                    {
                                        if (!ogrurlprefix.EndsWith("/")) { ogrurlprefix += "/"; }
                                        // The open options repeat the parsed USER, PASS and AUTH.
                                        // Repository /maps/Roads with user reader gives
                                        // NAMEDTABLE=/maps/Roads;USER=reader.
                                        string openoptions = @"NAMEDTABLE=" + tablerepository;
                                        if (!String.IsNullOrWhiteSpace(username))
                                        {
                                            openoptions += ";USER=" + username;
                                        }
                                        if (!String.IsNullOrWhiteSpace(password))
                                        {
                                            openoptions += ";PASS=" + password;
                                        }
                                        if (!String.IsNullOrWhiteSpace(auth))
                                        {
                                            openoptions += ";AUTH=" + auth;
                                        }
                                        Table tab = null;
                                        TableInfoOgr clonevfs = null;
                                        string tempfile = null;
                                        try
                                        {
                                            var vfsfile = outti as TableInfoOgr;
                                            // A second OGR description points at the MIFS URL and
                                            // the repository, with the fetched credentials added
                                            // to its open options. It has no table path and
                                            // carries the \\OGR\NoFileTable key.
                                            clonevfs = new TableInfoOgr(vfsfile.Alias, "MIFS:" + ogrurlprefix, tablerepository, "MIFS");
                                            clonevfs.OpenOptions = openoptions + (String.IsNullOrWhiteSpace(mifsCredentials) ? "" : (";" + mifsCredentials));
                                            clonevfs.ConvertUnsupportedObjects = true;
                                            clonevfs.ClientMetadata[@"\\OGR\NoFileTable"] = "";
                                            clonevfs.CharSet = vfsfile.CharSet;
                                            clonevfs.OGREpsg = vfsfile.OGREpsg;
                                            tempfile = vfsfile.TablePath;
                                            clonevfs.TablePath = "";
                                            // The written output is closed before the remote clone
                                            // is opened through the catalog.
                                            if (caccesslocked)
                                            {
                                                mi_out_table?.EndAccess();
                                                caccesslocked = false;
                                            }
                                            mi_out_table?.Close();
                                            mi_out_table = null;
                                            tab = TeltaTro.Engine.Session.Current.Catalog.OpenTable(clonevfs);
                                            // A null open result is turned into the upload-failed
                                            // exception.
                                            if (tab == null)
                                            {
                                                clonevfs?.Dispose();
                                                clonevfs = null;
                                                throw new Exception(Mdal_SaveCopyAsTask_UploadingTable_Failed);
                                            }
                                            // If no .tab exists at the output path, one is written
                                            // that points at the MIFS source with \\Cache set to
                                            // All. Its open options leave out the fetched
                                            // credentials. An existing file is left untouched and
                                            // only reported.
                                            if (!File.Exists(tempfile))
                                            {
                                                TableInfoOgr clonetfs = null;
                                                try
                                                {
                                                    vfsfile = clonevfs;
                                                    clonetfs = new TableInfoOgr(vfsfile.Alias, "MIFS:" + ogrurlprefix, tablerepository, "MIFS");
                                                    clonetfs.OpenOptions = openoptions;
                                                    clonetfs.ConvertUnsupportedObjects = true;
                                                    clonetfs.ClientMetadata[@"\\Cache"] = @"All";
                                                    clonetfs.ClientMetadata[@"\\OGR\NoFileTable"] = "";
                                                    clonetfs.CharSet = vfsfile.CharSet;
                                                    clonetfs.OGREpsg = vfsfile.OGREpsg;
                                                    clonetfs.TablePath = tempfile;
                                                    clonetfs.WriteTabFile();
                                                }
                                                finally
                                                {
                                                    clonetfs?.Dispose();
                                                    clonetfs = null;
                                                }
                                            }
                                            else
                                            {
                                                _messages.Add(new TaskMessage(String.Format(CultureInfo.CurrentCulture, Mdal_SaveCopyAsTask_OutputTable_NotCreating, tempfile), DateTime.Now, MessageSeverity.INFO));
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // Any failure in this block, including the null-open
                                            // case, surfaces as the same upload-failed message;
                                            // the original exception text is not kept.
                                            throw new Exception(Mdal_SaveCopyAsTask_UploadingTable_Failed);
                                        }
                                        finally
                                        {
                                            // An opened table is closed; if the open never
                                            // succeeded, the description is disposed directly.
                                            if (tab != null)
                                            {
                                                tab.Close();
                                            }
                                            else
                                            {
                                                clonevfs?.Dispose();
                                                clonevfs = null;
                                            }
                                            clonevfs = null;
                                            tab = null;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                // Runs after success, cancellation and failure alike. It releases
                                // source access, the reader, output access, the output table, the
                                // command and the connection, each only if it is still held.
                                if (accesslocked)
                                {
                                    mi_table.EndAccess();
                                }
                                dt?.Close();
                                if (caccesslocked)
                                {
                                    mi_out_table?.EndAccess();
                                    caccesslocked = false;
                                }
                                mi_out_table?.Close();
                                mi_out_table = null;
                                cmd?.Dispose();
                                cmd = null;
                                conn?.Close();
                                conn = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Records the error, marks the task Errored and rethrows, so the outer
                            // handler records it again. The finally block below still closes the
                            // source.
                            _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.FATAL));
                            e.Cancel = true;
                            CurrentStatus = TeltaTro.Types.TaskStatus.Errored;
                            throw;
                        }
                    }
                    finally
                    {
                        // The source table is closed whatever happened during the copy.
                        mi_table.Close();
                    }
                }
                ProgressMessage = String.Empty;
                // Fills the progress bar, including the extra quarter added to Total for MIFS.
                CurrentProgress = Total;
                if (CurrentStatus != TeltaTro.Types.TaskStatus.Canceled)
                {
                    CurrentStatus = TeltaTro.Types.TaskStatus.Completed;
                    _messages.Add(new TaskMessage(Mdal_SaveCopyAsTask_TaskCompleted_Message, DateTime.Now, MessageSeverity.INFO));
                }
            }
            catch (Exception ex)
            {
                // Errors from the copy, including those rethrown above, end here and are not
                // rethrown, so the worker method itself returns normally.
                _messages.Add(new TaskMessage(ex.Message, DateTime.Now, MessageSeverity.FATAL));
                CurrentStatus = TeltaTro.Types.TaskStatus.Errored;
            }
        }

        /// <summary>
        /// Does nothing further while the task is being disposed. Only a Completed run passes the
        /// new path; cancelled or failed runs pass null in its place, with the other values
        /// unchanged.
        /// </summary>
        protected override void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.worker_RunWorkerCompleted(sender, e);
            if (!_disposing)
            {
                if (CurrentStatus == TaskStatus.Completed)
                {
                    _taskCompleted?.Invoke(_inputTablePath, _newTablePath, _prefView, _guid, TaskId, _callingMBSub, _callingSubMBHandle);
                }
                else
                {
                    _taskCompleted?.Invoke(_inputTablePath, null, _prefView, _guid, TaskId, _callingMBSub, _callingSubMBHandle);
                }
            }
        }

        /// <summary>
        /// Returns null unless the output is OGR through MIFS, a credentials callback exists and
        /// the URL is not blank.
        /// </summary>
        private string GetMIFSCredentials(string ogrurl)
        {
            string credentials = null;
            if (_tabFormat == TableType.OGR && _ogrDriver == "MIFS" && _mifsCredentials != null && !String.IsNullOrWhiteSpace(ogrurl))
            {
                credentials = _mifsCredentials(ogrurl);
            }
            return credentials;
        }

        /// <summary>
        /// basicautotype characters are allowed only as an identifier's last character, and as a
        /// first character they trigger a '_' prefix. otheridentchars are always allowed, and
        /// invalidchars are rejected when above '/'.
        /// </summary>
        const string basicautotype = "$@%!&";
        const string otheridentchars = "#_~";
        const string invalidchars = ":;<>=?[]\\^`{}|$@%!&";

        /// <summary>
        /// Spaces and control characters are rejected, and letters, digits and #_~ are accepted.
        /// Other characters above '/' are accepted unless they are DEL or in invalidchars. Any
        /// remaining character, such as '-' or '.', is accepted only as the last character and only
        /// if it is in basicautotype.
        /// </summary>
        static bool isidentifiercharacter(char ch, bool bLastChar)
        {
            if (ch > ' ')
            {
                if ((!char.IsLetterOrDigit(ch)) && (!otheridentchars.Contains(ch)))
                {
                    if ((ch > '/') && (ch != 127) && (!invalidchars.Contains(ch)))
                    {
                        return true;
                    }
                    else
                    {
                        return bLastChar && basicautotype.Contains(ch);
                    }
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null or blank input is returned unchanged. Each rejected character becomes '_', and a
        /// result starting with a digit, '#' or a basicautotype character gets a '_' prefix: "3rd
        /// roads-v2" becomes "_3rd_roads_v2".
        /// </summary>
        static string string2identifier(string str)
        {
            if (String.IsNullOrWhiteSpace(str))
            {
                return str;
            }
            char[] ustr = str.ToCharArray();
            for (int i = 0; i < ustr.Length; ++i)
            {
                if (!isidentifiercharacter(ustr[i], i == ustr.Length - 1))
                {
                    ustr[i] = '_';
                }
            }
            string res = new string(ustr);
            if (char.IsDigit(ustr[0]) || (ustr[0] == '#') || basicautotype.Contains(ustr[0]))
            {
                res = "_" + res;
            }
            return res;
        }
        private bool _disposed = false;
        /// <summary>
        /// _disposing is set only by Dispose(true), and it tells worker_RunWorkerCompleted not to
        /// invoke the completion callback.
        /// </summary>
        private bool _disposing = false;
        /// <summary>
        /// Runs once; later calls return without reaching the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_disposed) // Don't Dispose twice
                return;
            if (disposing)
            {
                _disposing = true;
            }
            _disposed = true;
            base.Dispose(disposing);
        }

    }
}
