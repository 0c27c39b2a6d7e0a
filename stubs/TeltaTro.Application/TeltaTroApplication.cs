// Stand-in for the host's application object (TeltaTroApplication): the object model of
// TeltaTro.Types (GartaTixApplicationImpl) with its MapBasic handed to the stand-in core, plus the
// shell-facing members the core serves (recent files, connections, command bindings).
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using TeltaTro.Constants;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Application
{
    /// <summary>
    /// What the core calls on the shell's main window (the shell implements it).
    /// </summary>
    public interface IIntegratedMappingApplication
    {
        bool IsApplicationClosing { get; }

        void WindowShowing(IWindowInfo e, bool bShow);

        void WindowClosed(IWindowInfo e);
    }

    public partial class TeltaTroApplication : GartaTixApplicationImpl
    {
        private static readonly Lazy<TeltaTroApplication> _instance = new Lazy<TeltaTroApplication>(() => new TeltaTroApplication());

        /// <summary>True when the process is the GartaTix shell (not an add-in host).</summary>
        public static bool _sIsGartaTix;

        /// <summary>The application object of this process.</summary>
        public static TeltaTroApplication Instance => _instance.Value;

        /// <summary>Set by the shell while a command from its main ribbon runs.</summary>
        public bool _fromMainProRibbon;

        private IIntegratedMappingApplication _integratedMapping;

        /// <summary>
        /// The shell's main window, which the core tells about windows shown and closed: the one
        /// set here, else the application's main window when it implements the interface.
        /// </summary>
        public IIntegratedMappingApplication _integratedMappingApplication
        {
            get { return _integratedMapping ?? MainWindow as IIntegratedMappingApplication; }
            set { _integratedMapping = value; }
        }

        private TeltaTroApplication()
        {
            CommandProcessor = new CoreCommandProcessor();
            ContextMenus = new NativeContextMenus();
            TeltaTroCore.WindowOpened += OnCoreWindowOpened;
            TeltaTroCore.WindowClosed += OnCoreWindowClosed;
            TeltaTroCore.TableOpened += OnCoreTableOpened;
            TeltaTroCore.TableClosed += OnCoreTableClosed;
            TeltaTroCore.MruChanged += () => MICore.Instance.MIApplication?.NotifyMruChanged();
            TeltaTroCore.WorkspaceOpened += path => MICore.Instance.MIApplication?.NotifyWorkspacesOpened(path, false);
            TeltaTroCore.SelectionChanged += OnCoreSelectionChanged;
            TeltaTroCore.FrontWindowChanged += window => (Events as ApplicationEvents)?.RaiseFrontWindowChanged(Windows.FromId(window?.Id ?? 0));
            TeltaTroCore.SelectionChanged += table => MICore.Instance.MIApplication?.SetStatusFieldText((int)StatusFields.MapperSelected, table ?? "");
            TeltaTroCore.FrontWindowChanged += window => MICore.Instance.MIApplication?.ConfigureStatusField(window?.Id ?? 0, (int)(window == null ? WindowType.Unknown : ToWindowType(window.Type)));
            TeltaTroCore.FrontWindowChanged += TeltaTroCore.ShowProjectionOf;
            TeltaTroCore.ThemeChanged += (window, layer) => (Events as ApplicationEvents)?.RaiseLayerUpdated(new LayerEventArgs(Windows.FromId(window.Id), layer, LayerEventTypes.Changed));
            TeltaTroCore.MapTimeChanged += window => (Events as ApplicationEvents)?.RaiseMapTimeSettingsChanged(new MapTimeSettingsEventArgs(Windows.FromId(window.Id)));
            if (GartaTixApplication.ApplicationInstance == null)
            {
                GartaTixApplication.ApplicationInstance = this;
            }
        }

        /// <summary>
        /// The window id of the first map in the layout window that has map time settings; 0 when
        /// the window is no layout or holds no such map.
        /// </summary>
        public static int GetFirstMapFrameWindowIdWithTime(IWindowInfo windowInfo)
        {
            return 0;
        }

        /// <summary>Opens the recent file at that index of the core's list in the way the flag (ConstantsC.PrefOpen*) asks.</summary>
        public void HandleMruPick(int id, short flag)
        {
            var mru = TeltaTroCore.MruList.ToList();
            if (id < 0 || id >= mru.Count)
            {
                return;
            }
            var path = mru[id].Key;
            var type = (FileType)mru[id].Value;
            if (type != FileType.Table || flag == ConstantsC.PrefOpenWor() || flag == ConstantsC.PrefAddWor())
            {
                RunMapBasicCommand("Run Application \"" + path + "\"");
                return;
            }
            var alias = System.IO.Path.GetFileNameWithoutExtension(path);
            var command = "Open Table \"" + path + "\" Interactive";
            if (flag == ConstantsC.PrefOpenNewMapper())
            {
                command += " Map From " + alias;
            }
            else if (flag == ConstantsC.PrefOpenBrowser())
            {
                command += " Browse * From " + alias;
            }
            else if (flag == ConstantsC.PrefOpenAddToMapper())
            {
                command += " Add Map Auto Layer " + alias;
            }
            RunMapBasicCommand(command);
        }

        /// <summary>The stand-in core has no database connections to open.</summary>
        public void HandleConnectionPick(string connectionName)
        {
        }

        /// <summary>Runs a script as the user asked for it (not interactive).</summary>
        public ITable ExecuteScript(ITeltaTroScript script)
        {
            return ExecuteScript(script, false);
        }

        public CommandBindingCollection InitializeCommandBindings()
        {
            return InitializeCommandBindings(CommandBinding_OnExecuted, CommandBinding_OnCanExecute);
        }

        /// <summary>
        /// The commands the application binds: the routed commands of the command tables that the
        /// command-id enums name ([Command(typeof(XCommands))]) in TeltaTro.Controls and the assemblies using it.
        /// </summary>
        protected override System.Collections.IEnumerable GetBindableCommands()
        {
            var tables = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && (a.GetName().Name == "TeltaTro.Controls" || a.GetReferencedAssemblies().Any(r => r.Name == "TeltaTro.Controls")))
                .SelectMany(a => a.GetTypes().Where(t => t.IsEnum))
                .SelectMany(t => t.GetCustomAttributesData().Where(d => d.AttributeType.FullName == "TeltaTro.Commands.CommandAttribute"))
                .Select(d => d.ConstructorArguments[0].Value as Type)
                .Where(t => t != null)
                .Distinct();
            return tables.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.GetValue(null)))
                .OfType<RoutedCommand>()
                .Distinct()
                .ToList();
        }

        /// <summary>Runs a routed command that reached the application's bindings through its own Execute.</summary>
        public void CommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var execute = e.Command?.GetType().GetMethod("Execute", new[] { typeof(object), typeof(ExecutedRoutedEventArgs) });
            if (execute != null)
            {
                Invoke(execute, e.Command, sender, e);
                e.Handled = true;
            }
        }

        /// <summary>Asks a routed command that reached the application's bindings through its own CanExecute.</summary>
        public void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            var canExecute = e.Command?.GetType().GetMethod("CanExecute", new[] { typeof(object), typeof(CanExecuteRoutedEventArgs) });
            if (canExecute != null)
            {
                e.CanExecute = (bool)Invoke(canExecute, e.Command, sender, e);
                e.Handled = true;
            }
        }

        /// <summary>The shell's main window became active; the stand-in core has no native windows to bring forward.</summary>
        public void MainWindow_ApplicationActivated(object sender, EventArgs e)
        {
        }

        /// <summary>A window the core opened joins the window list, gets its docked container from the shell, and is shown.</summary>
        private void OnCoreWindowOpened(CoreWindow window)
        {
            var type = ToWindowType(window.Type);
            var info = new WindowInfo(window.Id, type, CaptionOf(window));
            (Windows as WindowList)?.Add(info);
            if (window.Map != null)
            {
                // The map window's map joins the application's maps.
                window.Map.WindowInfo = info;
                window.Map.Application = this;
                (Maps as Maps)?.Add(window.Map);
            }
            bool reparented;
            if (window.Type == CoreWindowType.Explorer)
            {
                CreateWorkspaceExplorer(info);
            }
            else
            {
                // The MapBasic, SQL, Python and notifications windows are tool windows: they dock beside the documents.
                MICore.Instance.MIApplication?.CreateUserControl((int)type, window.Id,
                    type != WindowType.Map && type != WindowType.Browser ? TeltaTro.MelsaNex.DockingWindowState.Docked : TeltaTro.MelsaNex.DockingWindowState.Document,
                    System.Drawing.Rectangle.Empty, false, out reparented);
            }
            _integratedMappingApplication?.WindowShowing(info, true);
            if (_explorerLayers != null && window.Type == CoreWindowType.Map)
            {
                FillExplorerLists();
            }
        }

        /// <summary>
        /// The Explorer is the shell's docked tool window, which hands back its layer and table lists; they are
        /// filled with the core's map windows and open tables (a method of its own: its WPF types stay out of the caller).
        /// </summary>
        private void CreateWorkspaceExplorer(WindowInfo info)
        {
            System.Windows.FrameworkElement lcControl = null, tlControl = null;
            MICore.Instance.MIApplication?.CreateWorkspaceExplorer((int)info.WindowType, info.WindowId, TeltaTro.MelsaNex.DockingWindowState.Docked,
                System.Drawing.Rectangle.Empty, out lcControl, out tlControl);
            _explorerLayers = lcControl as TeltaTro.MelsaNex.Dialogs.LcControl_Ux;
            _explorerTables = tlControl as TeltaTro.MelsaNex.Dialogs.TlvControl_Ux;
            if (_explorerLayers != null)
            {
                // The layers selected in the layer control go to the shell, which raises LayerSelectionChanged.
                ((TeltaTro.MelsaNex.Dialogs.LcControl_Ux)lcControl).LayersSelected += (s, pairs) => MICore.Instance.MIApplication?.NotifyLayerSelectionChanged(pairs);
                FillExplorerLists();
            }
        }

        /// <summary>A window the core closed leaves the window list, and the shell is told.</summary>
        private void OnCoreWindowClosed(CoreWindow window)
        {
            var info = Windows.FromId(window.Id);
            if (info != null)
            {
                (Windows as WindowList)?.Remove(info);
                (Maps as Maps)?.Remove(window.Map);
                _integratedMappingApplication?.WindowClosed(info);
            }
            if (window.Type == CoreWindowType.Explorer)
            {
                _explorerLayers = _explorerTables = null;
            }
            else if (_explorerLayers != null && window.Type == CoreWindowType.Map)
            {
                FillExplorerLists();
            }
        }

        private static object Invoke(MethodInfo method, object target, params object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Hands the object model's MapBasic to the stand-in core.</summary>
        private class CoreCommandProcessor : IMapBasicCommandProcessor
        {
            public void RunMapBasicCommand(string command, bool interactive)
            {
                TeltaTroCore.RunMapBasicCommand(command, false, interactive);
            }

            public string EvalMapBasicCommand(string expression, bool interactive)
            {
                return TeltaTroCore.EvalMapBasicCommand(expression, interactive);
            }
        }
    }
}
