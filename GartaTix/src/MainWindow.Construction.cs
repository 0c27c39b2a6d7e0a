using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Application;
using TeltaTro.Constants;
using TeltaTro.Controls;
using TeltaTro.Licensing;
using TeltaTro.MelsaNex.RensaVio;
using TeltaTro.MelsaNex.SolvoVio;
using TeltaTro.Types;
using GartaTix.Tabs;
using ApplicationCommands = TeltaTro.Commands.ApplicationCommands;

namespace GartaTix
{
    /// <summary>
    /// The main window's construction and the state that the other MainWindow files read: the
    /// active and last document window, the title, the licence details, the status bar popup
    /// flags and the per-window properties.
    /// </summary>
    public partial class MainWindow
    {
        private const string DefaultTitleStringResource = "TeltaTro Pro";

        private string _mainWindowTitleRoot = DefaultTitleStringResource;
        private string _mainWindowTitle = DefaultTitleStringResource;
        private bool _closeInteractive;
        private string _currentSelectedTab = DefaultTabName;
        private readonly Dictionary<WindowType, string> _lastTabByWindowType = new Dictionary<WindowType, string>();
        private readonly Dictionary<KeyValuePair<int, WindowProps>, string> _windowProperties = new Dictionary<KeyValuePair<int, WindowProps>, string>();
        private readonly RibbonButton _customizeRibbonHelpButton = new RibbonButton { Label = "Help" };
        private LicenseType _licenseType;
        private bool _canStatusBarPopupShow;

        public MainWindow()
        {
            // The application object of this process; the core tells this window about the
            // windows it shows and closes.
            Application = TeltaTroApplication.Instance;
            TeltaTroApplication.Instance._integratedMappingApplication = this;
            TeltaTroApplication.Instance.MainWindow = this;
            MICore.Instance.MIApplication = new GartaTixApplicationInternal(this);
            // The ribbon's commands run their MapBasic through the core's controller.
            TeltaTro.Commands.MapBasicCommand.CommandController = MICore.Instance.CoreController;

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            UsageLogger.UsageLoggingController = new ShellUsageLoggingController(this);
            // The cloud account's sign-in state is kept in the shell's preferences.
            CommerceCloudUserInfo.Instance.UserPreferences = new CommerceCloudUserPreferences();

            InitializeComponent();

            // The object model hands the ribbon, status bar, backstage, quick access toolbar, title bar and
            // docking manager on to the shell's wrappers, and relays this window's events to the add-ins.
            TeltaTroApplication.Instance.AttachHost(this);
            SourceInitialized += (s, e) => TeltaTroApplication.Instance.MainHwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;

            SetSerializationFileNames();
            SetStyleOverrides();
            // The map and layout mini toolbars are handed to the context menus, where the
            // customization screens (DefaultMiniToolBarInstanceProvider) look for them.
            var contextMenus = (NativeContextMenus)Application.ContextMenus;
            contextMenus.MapMiniToolBar = new MiniToolbar { Items = { new MapperMiniToolbarLayout() } };
            contextMenus.LayoutMiniToolBar = new MiniToolbar { Items = { new LayoutMiniToolbarLayout() } };
            // Their rows hold the applied customization: the saved one now, and each one applied later.
            ApplyMiniToolBarCustomization(MiniToolBarCustomizationType.Mapper);
            ApplyMiniToolBarCustomization(MiniToolBarCustomizationType.Layout);
            MiniToolbarCustomizationSerializer.Instance().CustomizationUpdated += (s, e) => ApplyMiniToolBarCustomization(e.CustomizationType);
            SetOptionTab();

            CommandBindings.Add(new CommandBinding(TeltaTroHelp, HelpCommand_Executed));
            CommandBindings.Add(new CommandBinding(CloseCurrentDocumentWindowCommand, CloseCurrentDocumentWindow_Executed, CloseCurrentDocumentWindow_CanExecute));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveCurrentWorkspace, SaveCurrentWorkspaceCommand_OnExecuted, SaveCurrentWorkspaceCommand_OnCanExecute));
            // After the window's own bindings, so those run first for the commands they share.
            CommandBindings.AddRange(Application.InitializeCommandBindings(OnCommandBindingExecuted, TeltaTroApplication.Instance.CommandBinding_OnCanExecute));
            // Split buttons of the main ribbon remember the command last run from them, as the floating ribbons do.
            CommandManager.AddPreviewExecutedHandler(MainRibbon, PreviewCommandExecutedHandler);
            ButtonCopyAbout.Command = new DelegateCommand<object>(ButtonCopyAbout_OnClick);

            if (MainRibbon.QuickAccessToolBar != null)
            {
                MainRibbon.QuickAccessToolBar.QATItemAdded += QuickAccessToolBar_QATItemAdded;
                MainRibbon.QuickAccessToolBar.QATItemRemoved += QuickAccessToolBar_QATItemRemoved;
            }

            SubscribeEvents();
            InitializeStatusBarPopUp();
            ClearStatusBarText();
        }

        /// <summary>
        /// Puts the saved rows of the applied customization on the mini toolbar: a button for each command, in its
        /// row and order. The buttons of the rows before are replaced; the other controls stay.
        /// </summary>
        private void ApplyMiniToolBarCustomization(MiniToolBarCustomizationType type)
        {
            var serializer = MiniToolbarCustomizationSerializer.Instance();
            var customizations = serializer.GetCustomizations(type);
            var applied = customizations?.CustomizationStates?.FirstOrDefault(c => c.CustomizationName == customizations.DefaultCustomization);
            var items = applied == null ? null : serializer.GetMiniToolBarSelections(applied.FileName);
            var contextMenus = (NativeContextMenus)Application.ContextMenus;
            var toolbar = (type == MiniToolBarCustomizationType.Mapper ? contextMenus.MapMiniToolBar : contextMenus.LayoutMiniToolBar) as MiniToolbar;
            var rows = toolbar?.Items[0] is MapperMiniToolbarLayout mapper ? new Panel[] { mapper.Row1, mapper.Row2 }
                : toolbar?.Items[0] is LayoutMiniToolbarLayout layout ? new Panel[] { layout.Row1, layout.Row2 } : null;
            if (items == null || rows == null)
            {
                return;
            }
            var commands = typeof(TeltaTro.Commands.CommandAttribute).Assembly.GetTypes().Where(t => t.IsEnum)
                .Select(t => t.GetCustomAttribute<TeltaTro.Commands.CommandAttribute>()?.CommandsType).Where(t => t != null).Distinct()
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Select(f => f.GetValue(null)).OfType<TeltaTro.Commands.TeltaTroCommand>()
                .GroupBy(c => c.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (var row in rows)
            {
                foreach (var button in row.Children.OfType<RibbonButton>().Where(b => b.Command is TeltaTro.Commands.TeltaTroCommand).ToList())
                {
                    row.Children.Remove(button);
                }
            }
            foreach (var state in items.Where(i => i.RowIndex >= 0 && i.RowIndex < rows.Length && i.Name != null && commands.ContainsKey(i.Name)))
            {
                var saved = new MiniToolBarItem(state);
                rows[state.RowIndex].Children.Add(new RibbonButton { Command = commands[state.Name], Label = saved.Label, SmallIcon = saved.SmallIcon });
            }
        }

        /// <summary>The window's title: the workspace name and the product name.</summary>
        public string MainWindowTitle
        {
            get { return _mainWindowTitle; }
            set
            {
                _mainWindowTitle = value;
                OnPropertyChanged();
            }
        }

        private string TitleStringResource => _mainWindowTitleRoot;

        /// <summary>The active window (document or tool); null when none.</summary>
        public WindowInfo ActiveWindow => _activeWindow;

        public int ActiveWindowId => _activeWindow?.WindowId ?? 0;

        /// <summary>The document window that was active last; the ribbon follows it.</summary>
        public WindowInfo LastDocumentWindow => _lastDocumentWindow;

        public int LastDocumentWindowId => _lastDocumentWindow?.WindowId ?? 0;

        /// <summary>The front document window, as the core's FrontWindow() sees it.</summary>
        public IWindowInfo FrontDocumentWindow => _lastDocumentWindow;

        private List<FloatWinState> AppActivateTopmostWindows { get; set; }

        private List<FloatWinState> ToggleTopmostWindows { get; set; }

        public bool CanStatusBarPopupShow
        {
            get { return _canStatusBarPopupShow; }
            set
            {
                _canStatusBarPopupShow = value;
                OnPropertyChanged();
            }
        }

        public bool ViewDisplayPopupVisible { get; set; }

        public bool EditLayerPopupVisible { get; set; }

        /// <summary>Which map display (zoom, scale, cartographic scale, position) the status bar shows.</summary>
        public int MapperInfoDisplay
        {
            get { return _mapperInfoDisplay; }
            set
            {
                _mapperInfoDisplay = value;
                OnPropertyChanged();
            }
        }

        public string CurrentLicenseSerialNumber
        {
            get { return _currentLicenseSerialNumber; }
            set { _currentLicenseSerialNumber = value; OnPropertyChanged(); }
        }

        public string CurrentLicenseAccessCode
        {
            get { return _currentLicenseAccessCode; }
            set { _currentLicenseAccessCode = value; OnPropertyChanged(); }
        }

        public string CurrentLicenseInformationString
        {
            get { return _currentLicenseInformationString; }
            set { _currentLicenseInformationString = value; OnPropertyChanged(); }
        }

        public string CurrentLicenseAdvancedTrialPeriodInformationString
        {
            get { return _currentLicenseAdvancedTrialPeriodInformationString; }
            set { _currentLicenseAdvancedTrialPeriodInformationString = value; OnPropertyChanged(); }
        }

        public LicenseType LicenseType
        {
            get { return _licenseType; }
            set { _licenseType = value; OnPropertyChanged(); }
        }

        public bool IsSubscription => TeltaTroConstants.IsSubscription;

        public string SubscriptionPlan => TeltaTroConstants.SubscriptionPlan;

        public ObservableCollection<OptionTab> OptionTabsCollection
        {
            get { return _optionTabs; }
            set { _optionTabs = value; OnPropertyChanged(); }
        }

        public MiniToolBarCustomizationControl MapperMiniToolBarCustomizationControlTab { get; private set; }

        public MiniToolBarCustomizationControl LayoutMiniToolBarCustomizationControlTab { get; private set; }

        /// <summary>The file the docking layout is saved to and loaded from at start.</summary>
        public string DockStateFile { get; private set; }

        /// <summary>
        /// The file the ribbon state (window placement and quick access toolbar) is saved to: the
        /// one WelcomeWindow reads its placement from (per plan and UI language).
        /// </summary>
        public string RibbonStateFile { get; private set; }

        private void SetSerializationFileNames()
        {
            var folder = ConstantsC.GetProAppDataFolder();
            var suffix = TeltaTroConstants.IsSubscription ? "Subscription" : string.Empty;
            DockStateFile = Path.Combine(folder, "DockState" + suffix + ".xml");
            var plans = TeltaTroConstants.IsSubscription ? TeltaTroConstants.SubscriptionPlan.Split(',') : new string[0];
            var planName = plans.Length == 0 ? string.Empty : plans.Length == 1 ? "_" + plans[0] : "_Multiple";
            RibbonStateFile = Path.Combine(TeltaTroConstants.TeltaTroLocalAppDataFolder, $"GartaTix.RibbonState{planName}.{CultureInfo.CurrentUICulture.TwoLetterISOLanguageName}.xml");
        }

        /// <summary>Subscriptions show the plan in the window title.</summary>
        private void SetStyleOverrides()
        {
            _mainWindowTitleRoot = TeltaTroConstants.IsSubscription && !string.IsNullOrEmpty(TeltaTroConstants.SubscriptionPlan)
                ? DefaultTitleStringResource + " " + TeltaTroConstants.SubscriptionPlan
                : DefaultTitleStringResource;
        }

        /// <summary>Restores the docked tool windows from the saved docking layout.</summary>
        private void CreateToolWindows(string dockStateFile)
        {
            WorkspaceHandler.LoadDockState(dockStateFile);
        }

        private static void EventLogMessage(string message)
        {
            var eventLog = new EventLog { Source = @"TeltaTro Pro" };
            eventLog.WriteEntry(message, EventLogEntryType.Error);
            eventLog.Close();
        }

        private void DeInitializeNotificationWindow()
        {
            NotificationWindow.Tag = null;
        }

        /// <summary>The subscription details kept for offline use are refreshed from the signed-in user.</summary>
        private void UpdateOfflineSubscriptionDetails()
        {
            OnPropertyChanged(nameof(SubscriptionPlan));
            OnPropertyChanged(nameof(IsSubscription));
        }

        private void MainRibbon_BackStageOpened(object sender, EventArgs e)
        {
            _isBackStageOpen = true;
            UpdateOfflineSubscriptionDetails();
        }

        /// <summary>Opens the list of notifications above the status bar field; the ones shown count as read.</summary>
        private void StNotifications_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var list = new ListBox
            {
                ItemsSource = TeltaTroNotifications.InternalNotificationCollection.ToList(),
                DisplayMemberPath = nameof(NotificationObject.Message),
                MaxHeight = 300,
                MinWidth = 250
            };
            var popup = new Popup
            {
                Child = list,
                PlacementTarget = StNotifications,
                Placement = PlacementMode.Top,
                StaysOpen = false,
                IsOpen = true
            };
            foreach (var notification in TeltaTroNotifications.InternalNotificationCollection.ToList())
            {
                notification.Unread = false;
            }
            SetNotificationCount();
        }

        private void InternalTaskCollection_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                _runningTasksCount = TeltaTroTasks.InternalTaskCollection.Count(x => x.CurrentStatus == TaskStatus.Running);
                OnPropertyChanged("BgTaskStatusBarMessage");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the layer popup for the map window: one button per layer that makes it the
        /// editable layer, and one that makes no layer editable.
        /// </summary>
        private void UpdateStatusBarLayerPopup(int windowId)
        {
            var panel = ((_mapperLayerStPopup.Child as Border)?.Child as ScrollViewer)?.Content as StackPanel;
            if (panel == null)
            {
                return;
            }
            panel.Children.Clear();
            panel.Children.Add(new RibbonButton
            {
                Label = TeltaTro.Commands.LayerEditCommands.LayerEditableOff.Text,
                ToolTip = TeltaTro.Commands.LayerEditCommands.LayerEditableOff.ToolTipText,
                Command = TeltaTro.Commands.LayerEditCommands.LayerEditableOff,
                CommandParameter = windowId,
                SizeForm = SizeForm.Small
            });
            var map = Application.Maps?.GetMapByWindowId(windowId);
            if (map == null)
            {
                return;
            }
            foreach (var layer in map.Layers.Where(l => l.Type == LayerType.Normal))
            {
                panel.Children.Add(new RibbonButton
                {
                    Label = layer.FriendlyName ?? layer.Name,
                    ToolTip = TeltaTro.Commands.LayerEditCommands.LayerEditableOn.ToolTipText,
                    Command = TeltaTro.Commands.LayerEditCommands.LayerEditableOn,
                    CommandParameter = new KeyValuePair<int, int>(windowId, layer.Id),
                    SizeForm = SizeForm.Small
                });
            }
        }

        private void UpdateStatusBarMiniToolbarPopup()
        {
            _mapperMiniToolbarStPopup.Tag = StMiniToolbarCustomizations.Text;
        }

        private void CloseCurrentDocumentWindow_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            LastDocumentWindow?.Close(true);
        }

        private void CloseCurrentDocumentWindow_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = LastDocumentWindow != null;
        }

        private static UIElement findButtonBaseFromVisualTree(DependencyObject element)
        {
            while (element != null && !(element is ButtonBase))
            {
                element = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : null;
            }
            return element as ButtonBase;
        }

        private static UIElement findButtonBaseFromLogicalTree(DependencyObject element)
        {
            while (element != null && !(element is ButtonBase))
            {
                element = LogicalTreeHelper.GetParent(element);
            }
            return element as ButtonBase;
        }

        #region Active and document windows

        /// <summary>Makes the window the active one for the core and the ribbon.</summary>
        private void SetActiveWindowInternal(WindowInfo windowInfo, bool notifyCore)
        {
            _activeWindow = windowInfo;
            if (windowInfo != null)
            {
                if (notifyCore)
                {
                    Application.SetActiveWindow(windowInfo.WindowId);
                }
                if (windowInfo.IsDocumentWindow && _lastDocumentWindow != windowInfo)
                {
                    _lastDocumentWindow = windowInfo;
                    NotifyLastDocumentWindowChanged();
                    SetRibbonTab();
                }
            }
            NotifyActiveWindowChanged();
        }

        /// <summary>The window that was activated most recently, other than the one leaving.</summary>
        private WindowInfo FindNextWindow(WindowInfo leaving, bool documentOnly)
        {
            return Application.Windows.OfType<WindowInfo>()
                .Where(w => w != leaving && w.Visible && (!documentOnly || w.IsDocumentWindow))
                .OrderByDescending(w => w.ActivatedTime)
                .FirstOrDefault();
        }

        private void SetNextDocumentWindow(WindowInfo leaving)
        {
            _lastDocumentWindow = FindNextWindow(leaving, true);
            NotifyLastDocumentWindowChanged();
            SetRibbonTab();
        }

        private void SetNextActiveWindowInternal(WindowInfo leaving)
        {
            var next = FindNextWindow(leaving, false);
            if (next != null)
            {
                SetDockingManagerActiveWindow(next);
            }
            else
            {
                SetActiveWindowInternal(null, false);
            }
        }

        /// <summary>Activates the window's control in the docking manager; false when it has none.</summary>
        private bool SetDockingManagerActiveWindow(WindowInfo windowInfo)
        {
            if (windowInfo?.UserControl == null)
            {
                return false;
            }
            DockingManager.ActiveWindow = windowInfo.UserControl;
            SetActiveWindowInternal(windowInfo, true);
            return true;
        }

        private void ClearDockingManagerActiveWindow()
        {
            DockingManager.ActiveWindow = null;
        }

        private void SaveWindowSizeInternal(IWindowInfo window)
        {
            var wi = window as WindowInfo;
            if (wi?.UserControl == null)
            {
                return;
            }
            if (DockingManager.GetState(wi.UserControl) == DockState.Float)
            {
                // The position is the float window's, the size the content's.
                var floating = DockingManager.GetFloatingWindowRect(wi.UserControl);
                var origin = !floating.IsEmpty ? floating.TopLeft : wi.ContentRect.IsEmpty ? new Point() : wi.ContentRect.TopLeft;
                wi.ContentRect = new Rect(origin, new Size(wi.UserControl.ActualWidth, wi.UserControl.ActualHeight));
            }
        }

        /// <summary>A floating window's float window moves to the window's ContentRect (keeping its own size).</summary>
        private void MoveFloatingWindow(WindowInfo wi)
        {
            if (wi?.UserControl != null && !wi.ContentRect.IsEmpty && DockingManager.GetState(wi.UserControl) == DockState.Float)
            {
                var floating = DockingManager.GetFloatingWindowRect(wi.UserControl);
                DockingManager.SetFloatingWindowRect(wi.UserControl, new Rect(wi.ContentRect.TopLeft, floating.IsEmpty ? wi.ContentRect.Size : floating.Size));
            }
        }

        private void SetWindowProperty(WindowInfo windowInfo, WindowProps property, string value)
        {
            if (windowInfo != null)
            {
                _windowProperties[new KeyValuePair<int, WindowProps>(windowInfo.WindowId, property)] = value;
            }
        }

        /// <summary>A property saved for the window; Rect.Empty (or the type's default) when none is saved.</summary>
        private T GetWindowProperty<T>(WindowInfo windowInfo, WindowProps property)
        {
            string value;
            if (windowInfo != null && _windowProperties.TryGetValue(new KeyValuePair<int, WindowProps>(windowInfo.WindowId, property), out value))
            {
                var converter = TypeDescriptor.GetConverter(typeof(T));
                return (T)converter.ConvertFromString(null, CultureInfo.InvariantCulture, value);
            }
            return typeof(T) == typeof(Rect) ? (T)(object)Rect.Empty : default(T);
        }

        /// <summary>
        /// Selects the ribbon tab that fits the selection and the last document window: a theme
        /// layer selects the Theme tab, gridlines the gridlines tab, other layers the layer style
        /// tab; otherwise the tab remembered for the window (by window or window type).
        /// </summary>
        internal void SetRibbonTab()
        {
            string tabName = null;
            if (_themeLayerSelcted)
            {
                tabName = TabTheme.Name;
            }
            else if (_gridlineSelected)
            {
                tabName = GridlineTabName;
            }
            else if (_selectedLayers)
            {
                tabName = TabLayerStyle.Name;
            }
            else if (LastDocumentWindow != null)
            {
                if (_tabTracking == TabTrackingType.ByDocumentWindowId)
                {
                    tabName = LastDocumentWindow.LastTab;
                }
                else if (_tabTracking == TabTrackingType.ByDocumentWindowType)
                {
                    _lastTabByWindowType.TryGetValue(LastDocumentWindow.WindowType, out tabName);
                }
            }

            if (string.IsNullOrEmpty(tabName))
            {
                return;
            }

            var tab = MainRibbon.Items.OfType<RibbonTab>().FirstOrDefault(t => t.Name == tabName && t.Visibility == Visibility.Visible);
            if (tab == null || tab.IsChecked)
            {
                return;
            }
            _ignoreRibbonSelectionChange = true;
            try
            {
                tab.IsChecked = true;
                _currentSelectedTab = tabName;
            }
            finally
            {
                _ignoreRibbonSelectionChange = false;
            }
        }

        #endregion

        /// <summary>What the usage logger needs from the shell: where to keep its data, the version and the parent window.</summary>
        private class ShellUsageLoggingController : IUsageLoggingController
        {
            private readonly MainWindow _window;

            public ShellUsageLoggingController(MainWindow window)
            {
                _window = window;
            }

            public string AppDataPath => ConstantsC.GetProAppDataFolder();

            public Version TeltaTroVersion => ConstantsC.TeltaTroFileVersion();

            /// <summary>The user's choice, which UsageLogger.EventLoggingPreference hands on, is kept in the registry, where the start-up opt-in reads it.</summary>
            public bool ParticipateInUserExperienceProgram
            {
                set
                {
                    try
                    {
                        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey($@"{ConstantsC.RegAppSoftware()}\{ConstantsC.TeltaTroVersion()}\"))
                        {
                            key?.SetValue(ConstantsC.RegUsageTrackingOptIn(), value ? 1 : 0);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            public IntPtr ParentHwnd => new System.Windows.Interop.WindowInteropHelper(_window).Handle;
        }
    }

    /// <summary>The window properties the shell keeps per window.</summary>
    internal enum WindowProps
    {
        FloatingRect
    }

    /// <summary>A floating window that was topmost, and its float window state, so it can be made topmost again.</summary>
    internal class FloatWinState
    {
        public FrameworkElement Element { get; set; }

        public WindowState PrevState { get; set; }
    }
}
