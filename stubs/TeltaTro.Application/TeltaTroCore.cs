// Stand-in for the native mapping engine's core (TeltaTroCore): start-up, licence check, and the
// MapBasic run/evaluate entry points. It records every MapBasic command it is asked to run, keeps
// the tables, windows and selection that those commands create, and evaluates only what that
// state answers. It holds no licence, and nothing lets it pass the licence check.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using TeltaTro.Constants;
using TeltaTro.Licensing;
using TeltaTro.MelsaNex;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    public static partial class TeltaTroCore
    {
        public static string _uiLocale;
        public static string _appLocale;
        public static string _systemCharset;

        /// <summary>Set by the shell when the core did not start, so it keeps no window state.</summary>
        public static bool _ignoreState;

        /// <summary>True once the command line named documents to open, which replace the welcome window.</summary>
        public static bool PreventDisplayOfWelcomeWindow { get; private set; }

        private static int _applicationWndState = 0; // WindowState.Normal; kept as int so the class loads without WPF

        public static WindowState ApplicationWndStateMinOrMax
        {
            get { return (WindowState)_applicationWndState; }
            set { _applicationWndState = (int)value; }
        }

        private static readonly object _lock = new object();
        private static readonly List<string> _commands = new List<string>();
        private static readonly List<string> _evaluations = new List<string>();
        private static readonly List<CoreTable> _tables = new List<CoreTable>();
        private static readonly List<CoreWindow> _windows = new List<CoreWindow>();
        private static readonly List<string> _initialDocuments = new List<string>();
        private static readonly List<KeyValuePair<string, int>> _mru = new List<KeyValuePair<string, int>>();
        private static int _lastWindowId;
        private static int _frontWindowId;

        /// <summary>The MapBasic commands run so far, in order.</summary>
        public static IList<string> RecordedCommands { get { lock (_lock) return _commands.ToList(); } }

        /// <summary>The MapBasic expressions evaluated so far, in order.</summary>
        public static IList<string> RecordedEvaluations { get { lock (_lock) return _evaluations.ToList(); } }

        /// <summary>The open tables (aliases), in the order they were opened.</summary>
        public static IList<string> OpenTables { get { lock (_lock) return _tables.Select(t => t.Alias).ToList(); } }

        /// <summary>The open windows, in the order they were created.</summary>
        public static IList<CoreWindow> OpenWindows { get { lock (_lock) return _windows.ToList(); } }

        /// <summary>The documents opened so far, newest first, with their FileType.</summary>
        public static IReadOnlyCollection<KeyValuePair<string, int>> MruList { get { lock (_lock) return _mru.ToList(); } }

        /// <summary>The id of the front window, 0 when none is open (FrontWindowChanged tells the change).</summary>
        public static int FrontWindowId
        {
            get { return _frontWindowId; }
            private set
            {
                if (_frontWindowId != value)
                {
                    _frontWindowId = value;
                    FrontWindowChanged?.Invoke(FrontWindow);
                }
            }
        }

        /// <summary>The front window, null when none is open.</summary>
        private static CoreWindow FrontWindow => _windows.FirstOrDefault(w => w.Id == FrontWindowId);

        /// <summary>The table the last Select statement selected from, null when nothing is selected.</summary>
        public static string SelectionTable { get; private set; }

        public static bool IsStarted { get; private set; }

        /// <summary>Raised when a statement opened a window (the application object shows it in the shell).</summary>
        public static event Action<CoreWindow> WindowOpened;

        /// <summary>Raised when a statement closed a window.</summary>
        public static event Action<CoreWindow> WindowClosed;

        /// <summary>Raised when a document joins the recent-files list.</summary>
        public static event Action MruChanged;

        /// <summary>Raised with the path of a workspace the core ran.</summary>
        public static event Action<string> WorkspaceOpened;

        /// <summary>Raised with the table that is now selected from, null when nothing is selected.</summary>
        public static event Action<string> SelectionChanged;

        /// <summary>Raised with each command run to be shown (showcommand), which the MapBasic window echoes.</summary>
        public static event EventHandler<string> PostCommand;

        /// <summary>
        /// Reads the start-up arguments: every argument that names a file is a document to open
        /// once the shell is up (and then the welcome window is not shown). Returns the command
        /// line that the core is started with.
        /// </summary>
        public static string ProcessCommmandLine(string[] args)
        {
            lock (_lock)
            {
                _initialDocuments.Clear();
                foreach (var arg in args ?? new string[0])
                {
                    if (!string.IsNullOrWhiteSpace(arg) && (!arg.StartsWith("-") && !arg.StartsWith("/") || File.Exists(arg)))
                    {
                        _initialDocuments.Add(Path.GetFullPath(arg));
                    }
                }
                PreventDisplayOfWelcomeWindow = _initialDocuments.Count > 0;
            }
            return string.Join(" ", (args ?? new string[0]).Select(a => a.Contains(" ") ? "\"" + a + "\"" : a));
        }

        /// <summary>
        /// Starts the core's controllers: makes its app-data folders and reads the recent-files list. The stand-in
        /// core holds no licence, so it answers as an unlicensed core does: false, and the shell starts hidden.
        /// </summary>
        public static bool StartCoreController(string commandLine)
        {
            IsStarted = true;
            Directory.CreateDirectory(ConstantsC.GetProLocalAppDataFolder());
            Directory.CreateDirectory(ConstantsC.GetProAppDataFolder());
            ReadMru();
            return IsLicensed;
        }

        /// <summary>The stand-in core never holds a licence.</summary>
        public static bool IsLicensed => false;

        /// <summary>An unlicensed core has no licence information.</summary>
        public static LicenseInformation GetLicenseInformation()
        {
            return null;
        }

        public static string GetVersionDisplayString()
        {
            var v = ConstantsC.TeltaTroFileVersion();
            return string.Format(CultureInfo.InvariantCulture, "{0}.{1} ({2}.{3})", v.Major, v.Minor, v.Build, v.Revision);
        }

        /// <summary>Opens the documents named on the command line: workspaces and programs are run, tables opened.</summary>
        public static void OpenInitialDocuments()
        {
            List<string> documents;
            lock (_lock)
            {
                documents = _initialDocuments.ToList();
                _initialDocuments.Clear();
            }
            foreach (var doc in documents)
            {
                var ext = Path.GetExtension(doc).ToLowerInvariant();
                if (ext == ".wor" || ext == ".mbx" || ext == ".mws")
                {
                    RunMapBasicCommand("Run Application \"" + doc + "\"", false, false);
                }
                else
                {
                    RunMapBasicCommand("Open Table \"" + doc + "\" Interactive", false, false);
                }
            }
        }

        /// <summary>
        /// Opens the core's projection dialog, which the shell's implementation shows, on the projections the core knows, at the
        /// front map's projection (else the current one); the chosen one becomes the current projection.
        /// </summary>
        public static void ShowProjectionDlg()
        {
            int row = Array.FindIndex(_projections, p => Same(p[2], FrontWindow?.Map?.CoordSysPrjString)) + 1;
            if (row == 0)
            {
                row = CurrentProjectionRow;
            }
            if (MICore.Instance.MIApplication?.WpfProjectionDialog("Choose Projection", ProjectionList(), ref row, IntPtr.Zero) == true)
            {
                SetCurrentProjection(row);
            }
        }

        /// <summary>
        /// Runs a MapBasic command: it is recorded, and the statements that open or close tables
        /// and windows or change the selection update the core's state. A statement the core can't
        /// carry out makes nothing and leaves its message for GetAndClearErrors.
        /// </summary>
        public static void RunMapBasicCommand(string command, bool doNotRecord = false, bool showcommand = false)
        {
            lock (_lock)
            {
                _commands.Add(command);
                foreach (var statement in Statements(command ?? ""))
                {
                    if (CannotCarryOut(statement))
                    {
                        continue;
                    }
                    Interpret(statement);
                    InterpretTheme(statement);
                }
            }
            if (showcommand)
            {
                PostCommand?.Invoke(null, command);
            }
        }

        /// <summary>
        /// Evaluates a MapBasic expression against the core's state: literals, FrontWindow(),
        /// WindowID(n), NumWindows(), NumTables(), TableInfo(n, 1) and a table's bounds and kind, WindowInfo, SelectionInfo(2),
        /// MapperInfo, LayerInfo and LayerListInfo of a map, RasterTableInfo and Distance. Anything else the
        /// stand-in cannot evaluate, and answers with an empty string.
        /// </summary>
        public static string EvalMapBasicCommand(string expression, bool echo = false, bool updateSession = false)
        {
            lock (_lock)
            {
                _evaluations.Add(expression);
                return Evaluate(expression ?? "");
            }
        }

        /// <summary>Forgets every command, table and window (for a new session).</summary>
        public static void Reset()
        {
            lock (_lock)
            {
                _commands.Clear();
                _errors.Clear();
                _evaluations.Clear();
                _tables.Clear();
                _windows.Clear();
                _mru.Clear();
                _lastWindowId = 0;
                FrontWindowId = 0;
                SelectionTable = null;
                ResetThemes();
            }
        }

        private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        private const string Name = "(?:\"[^\"]*\"|[\\w$]+(?:\\([^)]*\\))?)";
        private static readonly Regex _statement = new Regex(
            @"\bopen\s+table\s+(?<path>""[^""]*""|.+?)(?:\s+as\s+(?<alias>" + Name + @"))?(?=\s+(?:interactive|readonly|view|map|browse|set|open|close|select|print)\b|\s*$)" +
            @"|\brun\s+application\s+""(?<application>[^""]*)""(?!\s+sub\b)" +
            @"|\bmap\s+from\s+(?<maptables>" + Name + @"(?:\s*,\s*" + Name + @")*)" +
            @"|\bbrowse\s+.+?\s+from\s+(?<browse>" + Name + @")" +
            @"|\bclose\s+table\s+(?<closetable>" + Name + @")" +
            @"|\bclose\s+window\s+(?<closewindow>" + Name + @")" +
            @"|\bclose\s+all\b(?<closeall>)" +
            @"|\bset\s+window\s+(?<front>" + Name + @")\s+front\b" +
            @"|\brun\s+menu\s+command\s+(?<toolwindow>608|829|1401|624|859)\b" +
            @"|\brun\s+menu\s+command\s+(?<preference>22[7-9]|230|23[1-5])\b" +
            @"|\brun\s+menu\s+command\s+(?<windowtable>10[34]|60[12]|622)\b" +
            @"|\brun\s+menu\s+command\s+(?<timedialog>86[03])\b" +
            @"|\brun\s+menu\s+command\s+(?<styledialog>503|865)\b" +
            @"|^\s*select\s+.+?\s+from\s+(?<select>" + Name + @")(?:.*?\binto\s+(?<into>" + Name + @"))?", Opt);

        private static void Interpret(string command)
        {
            InterpretTime(command);
            RegisterTable(command);
            foreach (Match m in _statement.Matches(command))
            {
                if (m.Groups["path"].Success)
                {
                    var path = Unquote(m.Groups["path"].Value);
                    var alias = m.Groups["alias"].Success ? Unquote(m.Groups["alias"].Value) : Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));
                    if (!_tables.Any(t => Same(t.Alias, alias)))
                    {
                        AddTable(alias, path, false);
                    }
                    if (m.Groups["path"].Value.StartsWith("\""))
                    {
                        AddToMru(path, FileType.Table);
                    }
                }
                else if (m.Groups["application"].Success)
                {
                    var path = m.Groups["application"].Value;
                    var isWorkspace = Path.GetExtension(path).ToLowerInvariant() == ".wor";
                    AddToMru(path, isWorkspace ? FileType.Workspace : FileType.MapBasic);
                    if (isWorkspace)
                    {
                        WorkspaceOpened?.Invoke(path);
                    }
                }
                else if (m.Groups["maptables"].Success)
                {
                    var tables = m.Groups["maptables"].Value.Split(',').Select(t => Unquote(t.Trim())).ToArray();
                    AddWindow(CoreWindowType.Map, tables);
                }
                else if (m.Groups["browse"].Success)
                {
                    AddWindow(CoreWindowType.Browser, Unquote(m.Groups["browse"].Value));
                }
                else if (m.Groups["closetable"].Success)
                {
                    var alias = Unquote(m.Groups["closetable"].Value);
                    RemoveTables(t => Same(t.Alias, alias));
                    foreach (var w in _windows.Where(w => w.Tables.Any(t => Same(t, alias))).ToList())
                    {
                        CloseWindow(w.Id);
                    }
                    if (Same(SelectionTable, alias))
                    {
                        SelectionTable = null;
                        SelectionChanged?.Invoke(null);
                    }
                }
                else if (m.Groups["closewindow"].Success)
                {
                    CloseWindow(ToWindowId(m.Groups["closewindow"].Value));
                }
                else if (m.Groups["closeall"].Success)
                {
                    foreach (var w in _windows.ToList())
                    {
                        CloseWindow(w.Id);
                    }
                    RemoveTables(t => true);
                    if (SelectionTable != null)
                    {
                        SelectionTable = null;
                        SelectionChanged?.Invoke(null);
                    }
                }
                else if (m.Groups["front"].Success)
                {
                    var id = ToWindowId(m.Groups["front"].Value);
                    if (_windows.Any(w => w.Id == id))
                    {
                        FrontWindowId = id;
                    }
                }
                else if (m.Groups["toolwindow"].Success)
                {
                    // Menu commands 608, 829, 1401, 624 and 859 (WindowCommandID.MapBasicWindow, WorkspaceExplorer, SqlWindow,
                    // PythonWindow, NotificationsWindow) show the one window of their kind.
                    var type = ToolWindowType(m.Groups["toolwindow"].Value);
                    var window = _windows.FirstOrDefault(w => w.Type == type);
                    if (window == null)
                    {
                        AddWindow(type);
                    }
                    else
                    {
                        FrontWindowId = window.Id;
                    }
                }
                else if (m.Groups["preference"].Success)
                {
                    // The preference commands (227-235) are the shell's: the core hands them back to it.
                    MICore.Instance.MIApplication?.OpenPreferenceManagedDialog(int.Parse(m.Groups["preference"].Value, CultureInfo.InvariantCulture));
                }
                else if (m.Groups["windowtable"].Success)
                {
                    RunWindowTableMenuCommand(int.Parse(m.Groups["windowtable"].Value, CultureInfo.InvariantCulture));
                }
                else if (m.Groups["timedialog"].Success)
                {
                    ShowTimeDialog(m.Groups["timedialog"].Value);
                }
                else if (m.Groups["styledialog"].Success)
                {
                    ShowStyleDialog(m.Groups["styledialog"].Value);
                }
                else if (m.Groups["select"].Success)
                {
                    // NoSelect leaves the selection as it is; Into Selection (the default) makes no table of its own.
                    var rest = command.Substring(m.Index + m.Length);
                    var fields = SelectedFields(command);
                    if (!Regex.IsMatch(rest, @"\bnoselect\b", Opt))
                    {
                        SelectionTable = Unquote(m.Groups["select"].Value);
                        SelectionChanged?.Invoke(SelectionTable);
                        NoteSelection(m.Groups["into"].Success ? Unquote(m.Groups["into"].Value) : null, fields);
                    }
                    if (m.Groups["into"].Success)
                    {
                        var into = Unquote(m.Groups["into"].Value);
                        if (!Same(into, "Selection") && !_tables.Any(t => Same(t.Alias, into)))
                        {
                            AddTable(into, null, Regex.IsMatch(rest, @"\bhide\b", Opt), fields);
                        }
                    }
                }
            }
        }

        private static string Evaluate(string expression)
        {
            var e = expression.Trim();
            double number;
            if (double.TryParse(e, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            if (e.Length >= 2 && e[0] == '"' && e[e.Length - 1] == '"' && e.IndexOf('"', 1) == e.Length - 1)
            {
                return e.Substring(1, e.Length - 2);
            }
            var call = Regex.Match(e, @"^(?<fn>\w+\$?)\s*\(\s*(?<arg>[^()]*)\s*\)$", Opt);
            if (!call.Success)
            {
                return "";
            }
            switch (call.Groups["fn"].Value.ToLowerInvariant())
            {
                case "frontwindow":
                    return FrontWindowId.ToString(CultureInfo.InvariantCulture);
                case "windowid":
                    return ToWindowId(e).ToString(CultureInfo.InvariantCulture);
                case "numwindows":
                    return _windows.Count.ToString(CultureInfo.InvariantCulture);
                case "numtables":
                    return _tables.Count.ToString(CultureInfo.InvariantCulture);
                case "tableinfo":
                    var tableBound = TableBound(call.Groups["arg"].Value) ?? TableKind(call.Groups["arg"].Value);
                    if (tableBound != null)
                        return tableBound;
                    // TableInfo(n, 1) (TAB_INFO_NAME): the n-th table's alias, 0 being the last one opened.
                    var tableInfo = Regex.Match(call.Groups["arg"].Value, @"^(?<n>\d+)\s*,\s*1\s*$");
                    var tableNumber = tableInfo.Success ? int.Parse(tableInfo.Groups["n"].Value, CultureInfo.InvariantCulture) : -1;
                    return tableNumber >= 0 && tableNumber <= _tables.Count && _tables.Count > 0 ? _tables[tableNumber == 0 ? _tables.Count - 1 : tableNumber - 1].Alias : "";
                case "mapperinfo":
                    return MapperInfo(call.Groups["arg"].Value);
                case "layerinfo":
                    return LayerInfo(call.Groups["arg"].Value);
                case "layerlistinfo":
                    return LayerListInfo(call.Groups["arg"].Value);
                case "rastertableinfo":
                    return RasterTableInfo(call.Groups["arg"].Value);
                case "distance":
                    return Distance(call.Groups["arg"].Value);
                case "windowinfo":
                    return WindowInfo(call.Groups["arg"].Value);
                case "selectioninfo":
                    return SelectionInfo(call.Groups["arg"].Value);
                default:
                    return "";
            }
        }

        private static void AddToMru(string path, FileType type)
        {
            _mru.RemoveAll(e => Same(e.Key, path));
            _mru.Insert(0, new KeyValuePair<string, int>(path, (int)type));
            WriteMru();
            MruChanged?.Invoke();
        }

        private static void AddWindow(CoreWindowType type, params string[] tables)
        {
            var window = new CoreWindow(++_lastWindowId, type, tables);
            AttachMap(window);
            _windows.Add(window);
            WindowOpened?.Invoke(window);
            FrontWindowId = window.Id;
        }

        private static void CloseWindow(int id)
        {
            var window = _windows.FirstOrDefault(w => w.Id == id);
            if (window == null)
            {
                return;
            }
            _windows.Remove(window);
            WindowClosed?.Invoke(window);
            if (FrontWindowId == id)
            {
                FrontWindowId = _windows.Count > 0 ? _windows[_windows.Count - 1].Id : 0;
            }
        }

        /// <summary>A window given as a number, FrontWindow() or WindowID(n) (n = 0 is the front window, else the n-th).</summary>
        private static int ToWindowId(string text)
        {
            var t = text.Trim();
            int id;
            if (int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                return id;
            }
            var m = Regex.Match(t, @"^windowid\s*\(\s*(?<n>\d+)\s*\)$", Opt);
            if (m.Success)
            {
                var n = int.Parse(m.Groups["n"].Value, CultureInfo.InvariantCulture);
                return n == 0 ? FrontWindowId : (n <= _windows.Count ? _windows[n - 1].Id : 0);
            }
            return Regex.IsMatch(t, @"^frontwindow\s*\(\s*\)$", Opt) ? FrontWindowId : 0;
        }

        private static string Unquote(string s)
        {
            s = s.Trim();
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        private static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        private class CoreTable
        {
            public CoreTable(string alias, string path)
            {
                Alias = alias;
                Path = path;
            }

            public string Alias { get; }
            public string Path { get; }

            /// <summary>A query table's columns (name, type, width), those its Select selected; null for a table file's.</summary>
            public IList<Tuple<string, string, int>> Fields { get; set; }
        }
    }

    public enum CoreWindowType
    {
        Map,
        Browser,
        MapBasic,
        Explorer,
        Sql,
        Python,
        Notifications
    }

    /// <summary>A window that the stand-in core created: its id, kind and the tables it shows.</summary>
    public class CoreWindow
    {
        public CoreWindow(int id, CoreWindowType type, string[] tables)
        {
            Id = id;
            Type = type;
            Tables = tables;
        }

        public int Id { get; }
        public CoreWindowType Type { get; }
        public string[] Tables { get; }

        /// <summary>The map of a map window (its layers and time settings); null for other windows.</summary>
        public TeltaTro.Types.Data.Map Map { get; internal set; }
    }
}
