// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the application entry points.
// The real engine runs MapBasic natively. This stand-in hands each command to the processor that the core
// stand-in plugs in (GartaTixApplicationImpl.CommandProcessor) and records it; with none plugged in it only records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using TeltaTro.Types.Data;

namespace TeltaTro.Types
{
    /// <summary>The application object that the engine hands to add-ins.</summary>
    public partial interface IGartaTix
    {
        ICatalog Catalog { get; }
        IMaps Maps { get; }
        IWindowList Windows { get; }
        IDockingManager DockingManager { get; }
        IRibbon Ribbon { get; }
        IStatusBar StatusBar { get; }
        IRibbonBackStage BackStage { get; }
        IRibbonQuickAccessToolbar QuickAccessToolbar { get; }
        ITitleBar TitleBar { get; }
        IContextMenus ContextMenus { get; }
        IntPtr MainHwnd { get; }

        void RunMapBasicCommand(string command, bool interactive = false, bool pushToHistory = false);
        string EvalMapBasicCommand(string expression, bool interactive = false);
        void RunMapBasicCommandEx(string command, bool interactive = false, bool pushToHistory = false);
        string EvalMapBasicCommandEx(string expression, bool interactive = false);
        bool Input(string title, IList<TeltaTroDictionary<string, object>> controls, IDictionary<string, object> options);
        IMapBasicApplication GetMapBasicApplication(string mbxName);
        void OpenHelp(int helpId);
        bool ProcessCommandUri(string commandUri);
        void LogEvent(string source, string eventType, IDictionary<string, string> eventDetails = null);
        void ExecutePythonCode(string code, string scopeName);
        ITeltaTroPythonScope GetPythonScope(string scopeName);
        bool SaveSymbolsetIcon(object symbol, string fileName);
    }

    /// <summary>The application object that the engine hands to the shell.</summary>
    public partial interface ITeltaTroApplication
    {
        ICatalog Catalog { get; }
        IMaps Maps { get; }
        IWindowList Windows { get; }
        IApplicationEvents Events { get; }
        IContextMenus ContextMenus { get; }
        ITeltaTroScripts Scripts { get; }
        INotifications Notifications { get; }

        void RunMapBasicCommand(string command, bool interactive = false, bool pushToHistory = false);
        string EvalMapBasicCommand(string expression, bool interactive = false);
        bool Input(string title, IList<TeltaTroDictionary<string, object>> controls, IDictionary<string, object> options);
        int GetActiveWindow();
        void SetActiveWindow(int windowId);
        ITable ExecuteScript(ITeltaTroScript script, bool interactive);
    }

    /// <summary>The WPF-typed members of ITeltaTroApplication (MainWindow, InitializeCommandBindings). They are
    /// extension members so that the interface, and the application object that implements it, load where WPF is
    /// absent (the Mono test runs); they read the application object's own members.</summary>
    public static partial class TeltaTroApplicationWpfExtensions
    {
        extension(ITeltaTroApplication application)
        {
            /// <summary>The shell's main window.</summary>
            public Window MainWindow => (application as GartaTixApplicationImpl)?.MainWindow;
        }

        /// <summary>The command bindings of the application's commands, with the given handlers.</summary>
        public static CommandBindingCollection InitializeCommandBindings(this ITeltaTroApplication application, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            return (application as GartaTixApplicationImpl)?.InitializeCommandBindings(executed, canExecute) ?? new CommandBindingCollection();
        }
    }

    /// <summary>The hook through which the core stand-in runs and evaluates MapBasic for the object model.</summary>
    public partial interface IMapBasicCommandProcessor
    {
        void RunMapBasicCommand(string command, bool interactive);
        string EvalMapBasicCommand(string expression, bool interactive);
    }

    /// <summary>Static access to the application object of this process.</summary>
    public static partial class GartaTixApplication
    {
        private static IGartaTix _instance;
        private static ITeltaTroApplication _applicationInstance;

        /// <summary>The application object as add-ins see it.</summary>
        public static IGartaTix Instance
        {
            get { return _instance ?? _applicationInstance as IGartaTix; }
            set { _instance = value; }
        }

        /// <summary>The application object as the shell sees it.</summary>
        public static ITeltaTroApplication ApplicationInstance
        {
            get { return _applicationInstance ?? _instance as ITeltaTroApplication; }
            set { _applicationInstance = value; }
        }
    }

    /// <summary>A dictionary handed across the add-in boundary (Input dialog rows and options).</summary>
    public partial class TeltaTroDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public TeltaTroDictionary()
        {
        }

        public TeltaTroDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
        {
        }
    }

    /// <summary>Plain implementation of the application object: keeps what the shell and add-ins put in it.</summary>
    public partial class GartaTixApplicationImpl : CrossAppDomainObject, IGartaTix, ITeltaTroApplication
    {
        private static readonly HashSet<long> SuspendedEvents = new HashSet<long>();
        private readonly Dictionary<string, List<object>> _contractHandlers = new Dictionary<string, List<object>>();
        private readonly Dictionary<string, MapBasicApplication> _mapBasicApplications = new Dictionary<string, MapBasicApplication>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, TeltaTroPythonScope> _pythonScopes = new Dictionary<string, TeltaTroPythonScope>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> _commandLog = new List<string>();
        private int _activeWindowId = -1;

        public GartaTixApplicationImpl()
        {
            Catalog = new Catalog(this);
            Maps = new Maps();
            Windows = new WindowList();
            var events = new ApplicationEvents();
            Events = events;
            // What the engine raises on the .NET events also reaches the add-ins' contract handlers.
            events.MapTimeSettingsChanged += (s, e) => RaiseContractEvent("MapTimeSettingsChanged", e);
            events.WindowChanged += (s, e) => RaiseContractEvent("WindowChanged", e);
            events.WindowActivated += (s, e) => RaiseContractEvent("WindowActivated", e);
            events.WindowClosed += (s, e) => RaiseContractEvent("WindowClosed", e);
            events.WindowStateChanged += (s, e) => RaiseContractEvent("WindowStateChanged", e);
            events.FrontWindowChanged += (s, e) => RaiseContractEvent("FrontWindowChanged", e);
            events.SelectionChanged += (s, e) => RaiseContractEvent("SelectionChanged", e);
            events.LayerSelectionChanged += (s, e) => RaiseContractEvent("LayerSelectionChanged", e);
            events.TableOpened += (s, e) => RaiseContractEvent("TableOpened", e);
            events.TableClosed += (s, e) => RaiseContractEvent("TableClosed", e);
            events.TableRenamed += (s, e) => RaiseContractEvent("TableRenamed", e);
            events.TableMappableChanged += (s, e) => RaiseContractEvent("TableMappableChanged", e);
            events.LayerUpdated += (s, e) => RaiseContractEvent("LayerUpdate", e);
            events.StatusFieldTextChanged += (s, e) => RaiseContractEvent("StatusFieldTextChanged", e);
            events.MapWindowMouseMove += (s, e) => RaiseContractEvent("MapWindowMouseMove", e);
            events.MapWindowMouseUp += (s, e) => RaiseContractEvent("MapWindowMouseUp", e);
            events.MapWindowMouseDown += (s, e) => RaiseContractEvent("MapWindowMouseDown", e);
            events.MapWindowMouseDoubleClick += (s, e) => RaiseContractEvent("MapWindowMouseDoubleClick", e);
            events.TaskCompleted += (s, e) => RaiseContractEvent("TaskCompleted", e);
            events.CloseAllExecuted += (s, e) => RaiseContractEvent("CloseAllExecuted", e);
            events.WorkspacesOpened += (s, e) => RaiseContractEvent("WorkspacesOpened", e);
            events.MapDraw += (s, e) => RaiseContractEvent("MapDraw", e);
            events.MapOpened += (s, e) => RaiseContractEvent("MapOpened", e);
            events.LayoutFrameChanged += (s, e) => RaiseContractEvent("LayoutFrameChanged", e);
            events.LayoutFrameResized += (s, e) => RaiseContractEvent("LayoutFrameResized", e);
            events.LayoutFrameMoved += (s, e) => RaiseContractEvent("LayoutFrameMoved", e);
            events.LayoutSelectionChanged += (s, e) => RaiseContractEvent("LayoutSelectionChanged", e);
            events.LayoutTextFrameFontChanged += (s, e) => RaiseContractEvent("LayoutTextFrameFontChanged", e);
            events.LayoutFrameMouseUp += (s, e) => RaiseContractEvent("LayoutFrameMouseUp", e);
            events.LayoutFrameMouseDown += (s, e) => RaiseContractEvent("LayoutFrameMouseDown", e);
            events.LayoutFrameKeyUp += (s, e) => RaiseContractEvent("LayoutFrameKeyUp", e);
            events.LayoutFrameKeyDown += (s, e) => RaiseContractEvent("LayoutFrameKeyDown", e);
            events.LayoutFrameMouseDoubleClicked += (s, e) => RaiseContractEvent("LayoutFrameMouseDoubleClick", e);
            events.LayoutZoomChanged += (s, e) => RaiseContractEvent("LayoutZoomChanged", e);
            events.LayoutFrameActivated += (s, e) => RaiseContractEvent("LayoutFrameActivated", e);
            events.CurrentToolChanged += (s, e) => RaiseContractEvent("CurrentToolChanged", e);
            events.ProgramsChanged += (s, e) => RaiseContractEvent("ProgramsChanged", e);
            Scripts = new TeltaTroScripts();
            Notifications = new Notifications();
            DockingManager = new DockingManagerInfo(this);
        }

        /// <summary>The shell window attached by AttachHost, or null.</summary>
        public IGartaTixHost Host { get; private set; }

        /// <summary>Hands the host UI parts of the shell window to this object and relays its window events to the
        /// add-in handlers (the events the shell raises are the ones add-ins subscribe to through TeltaTroEvents).</summary>
        public void AttachHost(IGartaTixHost host)
        {
            if (host == null || ReferenceEquals(host, Host))
                return;
            Host = host;
            Ribbon = host.HostRibbon ?? Ribbon;
            StatusBar = host.HostStatusBar ?? StatusBar;
            BackStage = host.HostBackStage ?? BackStage;
            QuickAccessToolbar = host.HostQuickAccessToolbar ?? QuickAccessToolbar;
            TitleBar = host.HostTitleBar ?? TitleBar;
            DockingManager = host.HostDockingManager ?? DockingManager;
            // Host events that the application's events object also offers go through it (it relays them to the
            // add-in handlers); the others go to the add-in handlers directly.
            var events = Events as ApplicationEvents;
            host.WindowActivated += (s, e) => { if (events != null) events.RaiseWindowActivated(e); else RaiseContractEvent("WindowActivated", e); };
            host.WindowStateChanged += (s, e) => { if (events != null) events.RaiseWindowStateChanged(e); else RaiseContractEvent("WindowStateChanged", e); };
            host.SelectedRibbonTabChanged += (s, e) => RaiseContractEvent("SelectedRibbonTabChanged", e);
            host.WindowShowing += (s, e) => RaiseContractEvent("WindowShowing", e);
            host.PreviewWindowClosing += (s, e) => RaiseContractEvent("PreviewWindowClosing", e);
            host.WindowClosed += (s, e) => { if (events != null) events.RaiseWindowClosed(e); else RaiseContractEvent("WindowClosed", e); };
            host.WindowCreated += (s, e) => RaiseContractEvent("WindowCreated", e);
            host.HelpExecuted += (s, e) => RaiseContractEvent("HelpExecuted", e);
            host.NotificationClicked += (s, e) => RaiseContractEvent("NotificationClicked", e);
            host.KeyPressed += (s, e) => RaiseContractEvent("KeyPressed", e);
            host.GartaTixExiting += (s, e) => RaiseContractEvent("GartaTixExiting", e);
        }

        /// <summary>Runs and evaluates MapBasic; set by the core stand-in. Null: commands are only recorded.</summary>
        public IMapBasicCommandProcessor CommandProcessor { get; set; }

        /// <summary>Answers Input dialogs; set by the shell. Null: the dialog counts as cancelled.</summary>
        public Func<string, IList<TeltaTroDictionary<string, object>>, IDictionary<string, object>, bool> InputHandler { get; set; }

        /// <summary>Every MapBasic command and expression handed to this object, in order.</summary>
        public IList<string> CommandLog => _commandLog;

        public ICatalog Catalog { get; set; }
        public IMaps Maps { get; set; }
        public IWindowList Windows { get; set; }
        public IDockingManager DockingManager { get; set; }
        public IRibbon Ribbon { get; set; }
        public IStatusBar StatusBar { get; set; } = new StatusBarInfo();
        public IRibbonBackStage BackStage { get; set; }
        public IRibbonQuickAccessToolbar QuickAccessToolbar { get; set; }
        public ITitleBar TitleBar { get; set; }
        public IntPtr MainHwnd { get; set; }
        public IApplicationEvents Events { get; set; }
        public IContextMenus ContextMenus { get; set; }
        public ITeltaTroScripts Scripts { get; set; }
        public INotifications Notifications { get; set; }
        // Kept as object so this class loads where WPF is absent (Mono test runs).
        private object _mainWindow;

        public Window MainWindow
        {
            get { return _mainWindow as Window; }
            set { _mainWindow = value; }
        }

        public virtual void RunMapBasicCommand(string command, bool interactive = false, bool pushToHistory = false)
        {
            _commandLog.Add(command);
            CommandProcessor?.RunMapBasicCommand(command, interactive);
        }

        public virtual string EvalMapBasicCommand(string expression, bool interactive = false)
        {
            _commandLog.Add(expression);
            return CommandProcessor?.EvalMapBasicCommand(expression, interactive) ?? string.Empty;
        }

        public virtual void RunMapBasicCommandEx(string command, bool interactive = false, bool pushToHistory = false)
        {
            RunMapBasicCommand(command, interactive, pushToHistory);
        }

        public virtual string EvalMapBasicCommandEx(string expression, bool interactive = false)
        {
            return EvalMapBasicCommand(expression, interactive);
        }

        public virtual bool Input(string title, IList<TeltaTroDictionary<string, object>> controls, IDictionary<string, object> options)
        {
            return InputHandler != null && InputHandler(title, controls, options);
        }

        public virtual IMapBasicApplication GetMapBasicApplication(string mbxName)
        {
            if (string.IsNullOrEmpty(mbxName))
                return null;
            MapBasicApplication app;
            if (!_mapBasicApplications.TryGetValue(mbxName, out app))
            {
                app = new MapBasicApplication(this, mbxName, _mapBasicApplications.Count + 1);
                _mapBasicApplications.Add(mbxName, app);
            }
            return app;
        }

        /// <summary>Help topics asked for, in order (the help viewer is the engine's).</summary>
        public IList<int> HelpRequests { get; } = new List<int>();

        public virtual void OpenHelp(int helpId)
        {
            HelpRequests.Add(helpId);
        }

        /// <summary>Takes a "GartaTix://command:…" URI (kept in CommandLog); anything else is refused.</summary>
        public virtual bool ProcessCommandUri(string commandUri)
        {
            if (string.IsNullOrEmpty(commandUri) || !commandUri.StartsWith("gartatix://", StringComparison.OrdinalIgnoreCase))
                return false;
            _commandLog.Add(commandUri);
            return true;
        }

        public virtual void LogEvent(string source, string eventType, IDictionary<string, string> eventDetails = null)
        {
            var details = eventDetails == null ? string.Empty : string.Join(", ", eventDetails.Select(p => p.Key + "=" + p.Value));
            _commandLog.Add("' " + source + ": " + eventType + " " + details);
        }

        /// <summary>The scope that null names: the Python console's, whose runs (Ctrl+Enter, through the application) and lines (Shift+Enter, through its scope) share their names.</summary>
        private const string DefaultPythonScope = "PythonConsole";

        public virtual void ExecutePythonCode(string code, string scopeName)
        {
            var scope = (TeltaTroPythonScope)GetPythonScope(scopeName);
            scope.ExecutePythonCode(code, null);
        }

        public virtual ITeltaTroPythonScope GetPythonScope(string scopeName)
        {
            TeltaTroPythonScope scope;
            if (!_pythonScopes.TryGetValue(scopeName ?? DefaultPythonScope, out scope))
            {
                // What the code prints goes to the message window, as the MapBasic Print statement does.
                scope = new TeltaTroPythonScope(scopeName ?? DefaultPythonScope) { Output = line => RunMapBasicCommand("Print \"" + line.Replace("\"", "\"\"") + "\"") };
                _pythonScopes.Add(scope.Name, scope);
            }
            return scope;
        }

        public virtual bool SaveSymbolsetIcon(object symbol, string fileName)
        {
            return false;
        }

        public virtual int GetActiveWindow()
        {
            return _activeWindowId;
        }

        public virtual void SetActiveWindow(int windowId)
        {
            _activeWindowId = windowId;
            var info = Windows.FromId(windowId);
            if (info is WindowInfo wi)
                wi.ActivatedTime = DateTime.Now;
        }

        /// <summary>The command bindings of the application's commands: one per command that CreateCommandBindings names.</summary>
        public CommandBindingCollection InitializeCommandBindings(ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            var bindings = new CommandBindingCollection();
            var commands = GetBindableCommands();
            if (commands != null)
                foreach (var command in commands.OfType<ICommand>())
                    bindings.Add(new CommandBinding(command, executed, canExecute));
            return bindings;
        }

        /// <summary>The routed commands the application binds (objects so this class loads without WPF); none here.</summary>
        protected virtual System.Collections.IEnumerable GetBindableCommands()
        {
            return null;
        }

        public virtual ITable ExecuteScript(ITeltaTroScript script, bool interactive)
        {
            if (script == null)
                return null;
            RunMapBasicCommand(script.Text, interactive);
            return null;
        }

        /// <summary>Encodes the frames into a video: done by the native engine, which this stand-in does not have.</summary>
        public virtual void ExportToVideo(string[] frameFiles, string videoFile, uint delayBetweenFramesMs, int framesPerSecond, TeltaTro.Enumerators.VideoExportFormat format)
        {
            _commandLog.Add("' export video " + videoFile);
            throw new NotSupportedException("Video export needs the native engine.");
        }

        /// <summary>True when a Python folder sits next to the program.</summary>
        public virtual bool HasPythonFolder()
        {
            return Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Python"));
        }

        /// <summary>A MapBasic sub name is a letter followed by letters, digits or underscores.</summary>
        public virtual bool IsValidMbCallback(string name, int mbApplicationHandle, int callbackType)
        {
            if (string.IsNullOrEmpty(name) || !char.IsLetter(name[0]))
                return false;
            if (!_mapBasicApplications.Values.Any(a => a.Handle == mbApplicationHandle))
                return false;
            return name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        // ---- event suspension (the shell checks it before raising) ----
        public static bool CheckIfEventSuspended(long whichEvent)
        {
            lock (SuspendedEvents)
                return SuspendedEvents.Contains(whichEvent);
        }

        public void SuspendEvent(int whichEvent)
        {
            lock (SuspendedEvents)
                SuspendedEvents.Add(whichEvent);
        }

        public void UnSuspendEvent(int whichEvent)
        {
            lock (SuspendedEvents)
                SuspendedEvents.Remove(whichEvent);
        }

        public bool IsEventSuspended(int whichEvent)
        {
            return CheckIfEventSuspended(whichEvent);
        }

        public void ClearSuspendedEvents()
        {
            lock (SuspendedEvents)
                SuspendedEvents.Clear();
        }

        // ---- contract event handlers (added by TeltaTroEvents across the add-in boundary) ----
        private void AddContractHandler(string eventName, object handler)
        {
            if (handler == null)
                return;
            List<object> list;
            if (!_contractHandlers.TryGetValue(eventName, out list))
                _contractHandlers[eventName] = list = new List<object>();
            list.Add(handler);
        }

        private void RemoveContractHandler(string eventName, object handler)
        {
            List<object> list;
            if (handler != null && _contractHandlers.TryGetValue(eventName, out list))
                list.Remove(handler);
        }

        /// <summary>Calls every contract handler added for the event, unless the event is suspended.</summary>
        public void RaiseContractEvent<T>(string eventName, T args)
        {
            List<object> list;
            if (!_contractHandlers.TryGetValue(eventName, out list))
                return;
            EventArgEnum id;
            if (Enum.TryParse(eventName == "LayerUpdate" ? "LayerUpdated" : eventName, out id) && CheckIfEventSuspended((long)id))
                return;
            foreach (var handler in list.ToArray())
                (handler as IEventHandler<T>)?.Handler(args);
        }

        /// <summary>Number of contract handlers added for the event.</summary>
        public int ContractHandlerCount(string eventName)
        {
            List<object> list;
            return _contractHandlers.TryGetValue(eventName, out list) ? list.Count : 0;
        }

        public void WindowClosedEventAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("WindowClosed", h);
        public void WindowClosedEventRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("WindowClosed", h);
        public void PreviewWindowClosingEventAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("PreviewWindowClosing", h);
        public void PreviewWindowClosingEventRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("PreviewWindowClosing", h);
        public void WindowShowingEventAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("WindowShowing", h);
        public void WindowShowingEventRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("WindowShowing", h);
        public void WindowChangedEventAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("WindowChanged", h);
        public void WindowChangedEventRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("WindowChanged", h);
        public void WindowCreatedAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("WindowCreated", h);
        public void WindowCreatedRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("WindowCreated", h);
        public void FrontWindowChangedAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("FrontWindowChanged", h);
        public void FrontWindowChangedRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("FrontWindowChanged", h);
        public void SelectedRibbonTabChangedAdd(IEventHandler<string> h) => AddContractHandler("SelectedRibbonTabChanged", h);
        public void SelectedRibbonTabChangedRemove(IEventHandler<string> h) => RemoveContractHandler("SelectedRibbonTabChanged", h);
        public void WindowActivatedAdd(IEventHandler<WindowActivatedEventArgs> h) => AddContractHandler("WindowActivated", h);
        public void WindowActivatedRemove(IEventHandler<WindowActivatedEventArgs> h) => RemoveContractHandler("WindowActivated", h);
        public void WindowStateChangedAdd(IEventHandler<WindowStateChangedEventArgs> h) => AddContractHandler("WindowStateChanged", h);
        public void WindowStateChangedRemove(IEventHandler<WindowStateChangedEventArgs> h) => RemoveContractHandler("WindowStateChanged", h);
        public void HelpExecutedAdd(IEventHandler<ITeltaTroControl> h) => AddContractHandler("HelpExecuted", h);
        public void HelpExecutedRemove(IEventHandler<ITeltaTroControl> h) => RemoveContractHandler("HelpExecuted", h);
        public void NotificationClickedAdd(IEventHandler<NotificationEventArgs> h) => AddContractHandler("NotificationClicked", h);
        public void NotificationClickedRemove(IEventHandler<NotificationEventArgs> h) => RemoveContractHandler("NotificationClicked", h);
        public void KeyPressedAdd(IEventHandler<KeyBoardEventArgs> h) => AddContractHandler("KeyPressed", h);
        public void KeyPressedRemove(IEventHandler<KeyBoardEventArgs> h) => RemoveContractHandler("KeyPressed", h);
        public void SelectionChangedAdd(IEventHandler<SelectionChangedEventArgs> h) => AddContractHandler("SelectionChanged", h);
        public void SelectionChangedRemove(IEventHandler<SelectionChangedEventArgs> h) => RemoveContractHandler("SelectionChanged", h);
        public void LayerSelectionChangedAdd(IEventHandler<LayerSelectionEventArgs> h) => AddContractHandler("LayerSelectionChanged", h);
        public void LayerSelectionChangedRemove(IEventHandler<LayerSelectionEventArgs> h) => RemoveContractHandler("LayerSelectionChanged", h);
        public void TableOpenedAdd(IEventHandler<TableEventArgs> h) => AddContractHandler("TableOpened", h);
        public void TableOpenedRemove(IEventHandler<TableEventArgs> h) => RemoveContractHandler("TableOpened", h);
        public void TableClosedAdd(IEventHandler<TableEventArgs> h) => AddContractHandler("TableClosed", h);
        public void TableClosedRemove(IEventHandler<TableEventArgs> h) => RemoveContractHandler("TableClosed", h);
        public void TableRenamedAdd(IEventHandler<TableRenameEventArgs> h) => AddContractHandler("TableRenamed", h);
        public void TableRenamedRemove(IEventHandler<TableRenameEventArgs> h) => RemoveContractHandler("TableRenamed", h);
        public void TableMappableChangedAdd(IEventHandler<TableMappableChangedArg> h) => AddContractHandler("TableMappableChanged", h);
        public void TableMappableChangedRemove(IEventHandler<TableMappableChangedArg> h) => RemoveContractHandler("TableMappableChanged", h);
        public void LayerUpdateEventAdd(IEventHandler<LayerEventArgs> h) => AddContractHandler("LayerUpdate", h);
        public void LayerUpdateEventRemove(IEventHandler<LayerEventArgs> h) => RemoveContractHandler("LayerUpdate", h);
        public void StatusFieldTextChangedAdd(IEventHandler<StatusFieldTextEventArgs> h) => AddContractHandler("StatusFieldTextChanged", h);
        public void StatusFieldTextChangedRemove(IEventHandler<StatusFieldTextEventArgs> h) => RemoveContractHandler("StatusFieldTextChanged", h);
        public void MapWindowMouseMoveAdd(IEventHandler<MouseMoveEventArgs> h) => AddContractHandler("MapWindowMouseMove", h);
        public void MapWindowMouseMoveRemove(IEventHandler<MouseMoveEventArgs> h) => RemoveContractHandler("MapWindowMouseMove", h);
        public void MapWindowMouseUpAdd(IEventHandler<MapMouseButtonEventArgs> h) => AddContractHandler("MapWindowMouseUp", h);
        public void MapWindowMouseUpRemove(IEventHandler<MapMouseButtonEventArgs> h) => RemoveContractHandler("MapWindowMouseUp", h);
        public void MapWindowMouseDownAdd(IEventHandler<MapMouseButtonEventArgs> h) => AddContractHandler("MapWindowMouseDown", h);
        public void MapWindowMouseDownRemove(IEventHandler<MapMouseButtonEventArgs> h) => RemoveContractHandler("MapWindowMouseDown", h);
        public void MapWindowMouseDoubleClickAdd(IEventHandler<MapMouseButtonEventArgs> h) => AddContractHandler("MapWindowMouseDoubleClick", h);
        public void MapWindowMouseDoubleClickRemove(IEventHandler<MapMouseButtonEventArgs> h) => RemoveContractHandler("MapWindowMouseDoubleClick", h);
        public void TaskCompletedAdd(IEventHandler<NotificationObject> h) => AddContractHandler("TaskCompleted", h);
        public void TaskCompletedRemove(IEventHandler<NotificationObject> h) => RemoveContractHandler("TaskCompleted", h);
        public void CloseAllExecutedAdd(IEventHandler<EventArgs> h) => AddContractHandler("CloseAllExecuted", h);
        public void CloseAllExecutedRemove(IEventHandler<EventArgs> h) => RemoveContractHandler("CloseAllExecuted", h);
        public void WorkspacesOpenedAdd(IEventHandler<WorkSpaceEventArgs> h) => AddContractHandler("WorkspacesOpened", h);
        public void WorkspacesOpenedRemove(IEventHandler<WorkSpaceEventArgs> h) => RemoveContractHandler("WorkspacesOpened", h);
        public void LayoutFrameChangedEventAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameChanged", h);
        public void LayoutFrameChangedEventRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameChanged", h);
        public void LayoutSelectionChangedEventAdd(IEventHandler<IWindowInfo> h) => AddContractHandler("LayoutSelectionChanged", h);
        public void LayoutSelectionChangedEventRemove(IEventHandler<IWindowInfo> h) => RemoveContractHandler("LayoutSelectionChanged", h);
        public void LayoutFrameResizedEventAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameResized", h);
        public void LayoutFrameResizedEventRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameResized", h);
        public void LayoutFrameMovedEventAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameMoved", h);
        public void LayoutFrameMovedEventRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameMoved", h);
        public void LayoutTextFrameFontChangedEventAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutTextFrameFontChanged", h);
        public void LayoutTextFrameFontChangedEventRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutTextFrameFontChanged", h);
        public void MapDrawAdd(IEventHandler<MapDrawEventArgs> h) => AddContractHandler("MapDraw", h);
        public void MapDrawRemove(IEventHandler<MapDrawEventArgs> h) => RemoveContractHandler("MapDraw", h);
        public void MapOpenedAdd(IEventHandler<IMap> h) => AddContractHandler("MapOpened", h);
        public void MapOpenedRemove(IEventHandler<IMap> h) => RemoveContractHandler("MapOpened", h);
        public void LayoutFrameMouseDownAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameMouseDown", h);
        public void LayoutFrameMouseDownRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameMouseDown", h);
        public void LayoutFrameMouseUpAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameMouseUp", h);
        public void LayoutFrameMouseUpRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameMouseUp", h);
        public void LayoutFrameKeyDownAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameKeyDown", h);
        public void LayoutFrameKeyDownRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameKeyDown", h);
        public void LayoutFrameKeyUpAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameKeyUp", h);
        public void LayoutFrameKeyUpRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameKeyUp", h);
        public void LayoutFrameMouseDoubleClickAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameMouseDoubleClick", h);
        public void LayoutFrameMouseDoubleClickRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameMouseDoubleClick", h);
        public void LayoutZoomChangedAdd(IEventHandler<LayoutChangedEventArgs> h) => AddContractHandler("LayoutZoomChanged", h);
        public void LayoutZoomChangedRemove(IEventHandler<LayoutChangedEventArgs> h) => RemoveContractHandler("LayoutZoomChanged", h);
        public void LayoutFrameActivatedAdd(IEventHandler<LayoutFrameChangedEventArgs> h) => AddContractHandler("LayoutFrameActivated", h);
        public void LayoutFrameActivatedRemove(IEventHandler<LayoutFrameChangedEventArgs> h) => RemoveContractHandler("LayoutFrameActivated", h);
        public void CurrentToolChangedAdd(IEventHandler<CurrentToolChangedEventArgs> h) => AddContractHandler("CurrentToolChanged", h);
        public void CurrentToolChangedRemove(IEventHandler<CurrentToolChangedEventArgs> h) => RemoveContractHandler("CurrentToolChanged", h);
        public void GartaTixExitingAdd(IEventHandler<GartaTixExitingEventArgs> h) => AddContractHandler("GartaTixExiting", h);
        public void GartaTixExitingRemove(IEventHandler<GartaTixExitingEventArgs> h) => RemoveContractHandler("GartaTixExiting", h);
        public void ProgramsChangedAdd(IEventHandler<ProgramsChangedEventArgs> h) => AddContractHandler("ProgramsChanged", h);
        public void ProgramsChangedRemove(IEventHandler<ProgramsChangedEventArgs> h) => RemoveContractHandler("ProgramsChanged", h);
        public void LiApiCredentialsChangedAdd(IEventHandler<LiApiCredentialsEventArgs> h) => AddContractHandler("LiApiCredentialsChanged", h);
        public void LiApiCredentialsChangedRemove(IEventHandler<LiApiCredentialsEventArgs> h) => RemoveContractHandler("LiApiCredentialsChanged", h);
        public void MapTimeSettingsChangedAdd(IEventHandler<MapTimeSettingsEventArgs> h) => AddContractHandler("MapTimeSettingsChanged", h);
        public void MapTimeSettingsChangedRemove(IEventHandler<MapTimeSettingsEventArgs> h) => RemoveContractHandler("MapTimeSettingsChanged", h);
    }

    /// <summary>The MapBasic application (an .MBX) that loaded an add-in.</summary>
    public partial interface IMapBasicApplication
    {
        string Name { get; }
        int Handle { get; }
        void CallMapBasicSubroutine(string subName, string argument);
    }

    /// <summary>A loaded MBX as the engine knows it: calls to its subs go to the engine as MapBasic.</summary>
    public partial class MapBasicApplication : CrossAppDomainObject, IMapBasicApplication
    {
        private readonly GartaTixApplicationImpl _owner;

        public MapBasicApplication(GartaTixApplicationImpl owner, string name, int handle)
        {
            _owner = owner;
            Name = name;
            Handle = handle;
        }

        public string Name { get; }
        public int Handle { get; }

        public void CallMapBasicSubroutine(string subName, string argument)
        {
            var command = "Run Application \"" + Name + "\" Sub " + subName + (argument == null ? string.Empty : " \"" + argument.Replace("\"", "\"\"") + "\"");
            _owner.RunMapBasicCommand(command);
        }
    }
}
