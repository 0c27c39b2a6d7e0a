using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.Data;
using Syncfusion.Windows.Tools.Controls;
using HyperlinkText = System.Windows.Documents.Hyperlink;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.Controls.Controls;
using TeltaTro.Engine;
using TeltaTro.Geometry;
using TeltaTro.Styles;
using GartaTix.Tabs;
using TeltaTro.Types;
using Application = System.Windows.Application;
using Image = System.Windows.Controls.Image;
using MessageBoxResult = System.Windows.MessageBoxResult;
using Point = System.Windows.Point;
using ScrollViewer = System.Windows.Controls.ScrollViewer;

namespace GartaTix
{
    // ReSharper disable once RedundantExtendsListEntry
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IGartaTixHost, TeltaTro.Application.IIntegratedMappingApplication
    {
        #region variable

        /// <summary>
        /// The underlying host objects.
        /// </summary>
        private IRibbon _hostRibbon;
        private ITitleBar _hostTitleBar;
        private IStatusBar _hostStatusBar;
        private IRibbonBackStage _hostBackStage;
        private IRibbonQuickAccessToolbar _hostQuickAccessToolbar;
        private IDockingManager _hostDockingManager;

        /// <summary>
        /// Is the user exiting the App with the X (true) or cancelling (false)
        /// </summary>
        private bool _userDidNotCancel;

        /// <summary>
        /// Flag for UI Thread performance, indicates the DockingManager Active Window has changed to a Layout and the Ribbon needs to be updated
        /// </summary>
        private bool _ignoreDockingManagerActivateEvent;

        /// <summary>
        /// used to close the application from clicking on the Mini Toolbar close button.
        /// </summary>
        private bool _isMbClose;

        /// <summary>
        /// used to determine whether layers have been clicked.
        /// </summary>
        private bool _themeLayerSelcted;

        private int _runningTasksCount;
        private int _unreadNotificationCount;

        /// <summary>
        /// Cached widths and heights of the ribbon galleries.
        /// </summary>
        private static double? _fileOpenButtonWidth;
        private static double? _fileOpenGalleryWidth;
        private static double? _queryGalleryWidth;
        private static double? _queryGalleryButtonWidth;
        private static int? _windowGalleryItemWidth;
        private static int? _windowGalleryItemHeight;
        private static double? _documentwindowGalleryWidth;
        private static double? _documentwindowGalleryExpandHeight;
        private static double? _documentwindowGalleryExpandWidth;
        private static double? _toolwindowGalleryWidth;
        private static double? _toolwindowGalleryExpandHeight;
        private static double? _toolwindowGalleryExpandWidth;

        private const string MapTabName = "TabMap";
        private const string TableTabName = "TabTable";
        private const string LayoutTabName = "TabLayout";
        private const string LegendTabName = "TabLegend";
        private const string SpatialTabName = "TabSpatial";
        private const string HomeTabName = "TabHome";
        private const string GridlineTabName = "TabGridlines";
        /// <summary>
        /// The default tab is the same as the Home tab.
        /// </summary>
        private const string DefaultTabName = "TabHome";

        internal TeltaTro.Types.ITeltaTroApplication Application;

        private const string ImageBaseUri = "pack://application:,,,/TeltaTro.StyleResources;component/Images/";

        /// <summary>
        /// Border size of a floating window.
        /// </summary>
        private const int FloatingWindowBorderWidth = 12;
        /// <summary>
        /// Added to a window's content size, these constants give the outer size of a floating
        /// window, for example 12 wide and 33 high of frame.
        /// </summary>
        private const int FloatingWindowBorderHeight = 33;

        /// <summary>
        /// used to determine whether layers have been clicked.
        /// </summary>
        internal bool _selectedLayers;

        /// <summary>
        /// used to determine whether the grid lines have been clicked.
        /// </summary>
        internal bool _gridlineSelected;

        /// <summary>
        /// The status bar panel for the mapper information.
        /// </summary>
        private Popup _mapperStPopup;

        /// <summary>
        /// The status bar panel for the current work space information.
        /// </summary>
        private Popup _currentWrkSpcStPopup;

        /// <summary>
        ///  The adorner used to open and close the status bar notification window.
        /// </summary>
        private CircleAdorner _notificationAdorner;

        /// <summary>
        /// Default status bar panel ot expand from.
        /// </summary>
        private int _mapperInfoDisplay;

        /// <summary>
        /// The mapper layer data popup.
        /// </summary>
        private Popup _mapperLayerStPopup;

        /// <summary>
        /// The mini toolbar popup.
        /// </summary>
        private Popup _mapperMiniToolbarStPopup;

        private bool _doingShowHideWhenClosing;

        private bool _inDockingManagerClose;

        internal WorkspaceHandler WorkspaceHandler;

        private string _currentLicenseSerialNumber;
        private string _currentLicenseAccessCode;
        private string _currentLicenseInformationString;
        private string _currentLicenseAdvancedTrialPeriodInformationString;

        private MethodInfo _translateInput;

        private bool _bLicenseInfoInitDone;

        private ObservableCollection<OptionTab> _optionTabs;

        private bool _isBackStageOpen;

        private bool _ignoreRibbonSelectionChange;

        private WindowInfo _lastDocumentWindow;

        private WindowInfo _activeWindow;

        /// <summary>
        /// The initial position and size of the main window.
        /// </summary>
        private double _initialWndPosTop;
        private double _initialWndPosLeft;
        private double _initialWndPosWidth;
        private double _initialWndPosHeight;

        private List<DockingParams> _runTimeAddedControls;

        private bool bOnce;

        #endregion
        #region TabActions

        /// <summary>
        /// Processes the drag over event that occurs for the Window List Docking Manager item tabs.
        /// </summary>
        private void TabItemExtOnDragOver(object sender, DragEventArgs e)
        {
            base.OnDragOver(e);
            TabItemExt tabItemExt = sender as TabItemExt;
            if (tabItemExt == null)
            {
                return;
            }
            
            // Without an ICoreController nothing is selected and the event is left unhandled.
            ICoreController corecontroller = MapBasicCommand.CommandController as ICoreController;
            if (corecontroller == null)
            {
                return;
            }

            // A tab header never accepts the drop itself. Hovering over it selects the tab, so the
            // user can then drop onto the window content that has been brought forward.
            e.Effects = DragDropEffects.None;
            if (!tabItemExt.IsSelected)
            {
                tabItemExt.IsSelected = true;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Add action to TabItemExt to handle drag/drop events
        /// </summary>
        /// <param name="el"></param>
        private void TabItemExt_SubscribeDragDropEvents(FrameworkElement el)
        {
            // This is deferred through the dispatcher, presumably so the docking manager has
            // created the tab control for the element before it is looked up.
            Dispatcher.InvokeAsync(
                () =>
                {

                    TabControlExt tabControlExt = DockingManager.GetTabControl(el);
                    IWindowInfo wi = Application.Windows.FromControl(el);
                    if (tabControlExt == null || wi == null ||tabControlExt.Items.Count <= 0)
                    {
                        return;
                    }

                    // The scan returns as soon as it meets an entry that is not a TabItemExt, a
                    // window with no caption, or a tab with no header. Tabs after that entry are
                    // not processed.
                    foreach (var item in tabControlExt.Items.Cast<object>().Select(t => t as TabItemExt))
                    {
                        if (item == null)
                        {
                            return;
                        }

                        if (wi.Caption == null)
                        {
                            return;
                        }

                        if (item.Header == null)
                        {
                            return;
                        }

                        // Tabs are matched to the window by comparing the header text with the
                        // window caption. Every tab whose header equals the caption gets drop
                        // handling.
                        if (item.Header.ToString() == wi.Caption)
                        {
                            item.AllowDrop = true;
                            // Subscribing twice for the same tab would add the handler twice. Each
                            // call here must be paired with one unsubscribe.
                            item.DragOver += TabItemExtOnDragOver;
                        }
                    }
                }

                );

        }

        /// <summary>
        /// Unsubscribe from drag/drop event handlers
        /// </summary>
        /// <param name="el"></param>
        private void TabItemExt_UnsubscribeDragDropEvents(FrameworkElement el)
        {
            // Unlike subscribing, this runs synchronously. It uses the same caption matching and
            // the same early-return rules, so it undoes exactly the tabs that subscription
            // touched.
            TabControlExt tabControlExt = DockingManager.GetTabControl(el);
            IWindowInfo wi = Application.Windows.FromControl(el);
            if (tabControlExt == null || wi == null || tabControlExt.Items.Count <= 0)
            {
                return;
            }

            foreach (var item in tabControlExt.Items.Cast<object>().Select(t => t as TabItemExt))
            {
                if (item == null)
                {
                    return;
                }
                if (wi.Caption == null)
                {
                    return;
                }
                if (item.Header == null)
                {
                    return;
                }
                if (item.Header.ToString() == wi.Caption)
                {
                    item.AllowDrop = false;
                    item.DragOver -= TabItemExtOnDragOver;
                }
            }
        }

  
        /// <summary>
        /// Processes the drag over events that occurs for the Docking Manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DockingManager_OnDragOver(object sender, DragEventArgs e)
        {
            base.OnDragOver(e);
            // The default effect is None. It changes to Copy only when the core controller
            // recognises the dragged data.
            e.Effects = DragDropEffects.None;

            ICoreController corecontroller = MapBasicCommand.CommandController as ICoreController;
            if (corecontroller == null)
            {
                // Returning here leaves the effect at None and the event unhandled, so other
                // elements may still process it.
                return;
            }
            if (e.Data == null)
            {
                return;
            }
            if (corecontroller.IsSupportedDropObject(e.Data))
            {
                e.Effects = DragDropEffects.Copy;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Processes the drop event that occurs for the Docking Manager.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">DragEventArgs that provide Drop info</param>
        private void DockingManager_OnDrop(object sender, DragEventArgs e)
        {
            base.OnDrop(e);
            ICoreController corecontroller = MapBasicCommand.CommandController as ICoreController;
            if (corecontroller == null)
            {
                return;
            }
            if (e.Data == null)
            {
                return;
            }

            // Handled reports whether the controller accepted the data. A drop it rejects stays
            // unhandled.
            e.Handled = corecontroller.HandleDragDrop(e.Data);
        }

        #endregion

        #region IGartaTixHost stuff

        /// <summary>
        /// For IGartaTixHost.HostRibbon
        /// </summary>
        public IRibbon HostRibbon => _hostRibbon ?? (_hostRibbon = new TeltaTroRibbon(MainRibbon));

        /// <summary>
        /// Return the stack panel in title bar where MI constructed the buttons for the host panel.
        /// </summary>
        public StackPanel TitleBarPanel => MiRibbonWindow.TitleBar.FindChild<StackPanel>("stack");

        /// <summary>
        /// Return the host title bar. If the host panel is not available, return null.
        /// </summary>
        public ITitleBar HostTitleBar
        {
            get
            {
                // A null result is not cached. If the title bar stack panel is not yet available,
                // later calls try to find it again.
                if (_hostTitleBar == null)
                {
                    StackPanel tp = TitleBarPanel;
                    if (tp != null)
                    {
                        _hostTitleBar = new TeltaTroTitleBar(tp);
                    }
                }
                return _hostTitleBar;
            }
        }

        /// <summary>
        /// For IGartaTixHost.HostStatusBar
        /// </summary>
        public IStatusBar HostStatusBar => _hostStatusBar ?? (_hostStatusBar = new TeltaTroStatusBar(MainWinStatusBar));

        /// <summary>
        /// For IGartaTixHost.HostBackStage
        /// </summary>
        public IRibbonBackStage HostBackStage => _hostBackStage ?? (_hostBackStage = new TeltaTroRibbonBackStage(RibbonBackStage, MainRibbon));
        /// <summary>
        /// For IGartaTixHost.HostMenu
        /// </summary>
        public IRibbonQuickAccessToolbar HostQuickAccessToolbar => _hostQuickAccessToolbar ?? (_hostQuickAccessToolbar = new TeltaTroRibbonQuickAccessToolbar(MainRibbon));

        /// <summary>
        /// For IGartaTixHost.HostDockingManager
        /// </summary>
        public IDockingManager HostDockingManager => _hostDockingManager ?? (_hostDockingManager = new TeltaTroDockingManager(Application, this, DockingManager));

        /// <summary>
        /// Event raised when a window is activated.
        /// </summary>
        public event EventHandler<WindowActivatedEventArgs> WindowActivated;

        /// <summary>
        /// called when the active window changed. Raised to the about to active window as event name PreWindowActivated. 
        /// And then raised to the now active window as event name WindowActivated. 
        /// </summary>
        private void OnActiveWindowChanged(IWindowInfo activatedWinInfo, IWindowInfo deactivatedWinInfo)
        {
            // Each add-in event is checked against its own suspension flag when it is raised. A
            // suspended event is dropped rather than queued.
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.WindowActivated))
            {
                var args = new WindowActivatedEventArgs(activatedWinInfo, deactivatedWinInfo);
                WindowActivated?.Invoke(this, args);
            }
        }

        /// <summary>
        /// Event raised when a window state is changed.
        /// </summary>
        public event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;

        /// <summary>
        /// called when the window state is changed.
        /// </summary>
        private void OnWindowStateChanged(WindowStateChangedEventArgs e)
        {
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.WindowStateChanged))
            {
                WindowStateChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event raised when the Logged in user's Bing Maps key or credentials changed.
        /// </summary>
        public event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged
        {
            // Subscriptions are forwarded directly to CommerceCloudUserInfoControl. This class
            // keeps no list of its own for this event.
            add => CommerceCloudUserInfoControl.LiApiCredentialsChanged += value;
            remove => CommerceCloudUserInfoControl.LiApiCredentialsChanged -= value;
        }


        /// <summary>
        /// Event raised when the selected ribbon tab changed
        /// </summary>
        public event EventHandler<string> SelectedRibbonTabChanged;

        /// <summary>
        /// called when the selected ribbon tab changed.
        /// </summary>
        private void OnSelectedRibbonTabChanged(string e)
        {
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.SelectedRibbonTabChanged))
            {
                SelectedRibbonTabChanged?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event raised when a window is about to be shown.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowShowing;

        /// <summary>
        /// called when a window is about to be shown
        /// </summary>
        protected virtual void OnWindowShowing(IWindowInfo e)
        {
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.WindowShowing))
            {
                WindowShowing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event raised before the window is closing. This event occurs before when the window is closed.
        /// </summary>
        public event EventHandler<IWindowInfo> PreviewWindowClosing;

        /// <summary>
        /// called before the window is closing. This event occurs before when the window is closed.
        /// </summary>
        protected virtual void OnPreviewWindowClosing(IWindowInfo e)
        {
            // This event is gated by the PreviewWindowClosed flag.
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.PreviewWindowClosed))
            {
                PreviewWindowClosing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event raised when the window has been closed.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowClosed;

        /// <summary>
        /// called when the window has been closed.
        /// </summary>
        protected virtual void OnWindowClosed(IWindowInfo e)
        {
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.WindowClosed))
            {
                WindowClosed?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event raised when the window was created.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowCreated;

        /// <summary>
        /// Should be called when the window was created.
        /// </summary>
        protected virtual void OnWindowCreated(IWindowInfo e)
        {
            if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.WindowCreated))
            {
                WindowCreated?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Raised when the user clicks on the main window help button or selects a help command option 
        /// and if a handler for this event is installed. If no handler added and the user clicked 
        /// on the main window help button, MI does the built-in way to handle help stuff.
        /// When the main window help button clicked, the argument passed through the event is the uppermost control
        /// the user clicked on, following the sequence of: active tool -> active map window or layout window -> active tab of the active table window -> toolwindow under mouse
        /// if found. Otherwise, the argument will be set to null.
        /// When a help command item selected, the argument passed through the event is same as the uppermost control
        /// described above regardless of the sequence of activity preceeding the click.
        /// </summary>
        public event EventHandler<ITeltaTroControl> HelpExecuted;

        /// <summary>
        /// called when the user clicks on the main window help button or selects a help command option.
        /// </summary>
        private void OnHelpExecuted(ITeltaTroControl e)
        {
            // The handler is copied to a local so that a subscriber removed on another thread
            // cannot cause a null call between the check and the invoke.
            var h = HelpExecuted;
            if (h != null)
            {
                // With a subscriber present but the HelpExecuted event suspended, neither the
                // subscriber nor the built-in help runs. The default only applies when nobody has
                // subscribed.
                if (!GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.HelpExecuted))
                {
                    h(this, e);
                }
            }
            else
            {
                // Built-in help is used only when no add-in has subscribed to HelpExecuted.
                HelpCommands.HelpContents.Execute(this, null); // default help approach
            }
        }

        /// <summary>
        /// Event raised when a notification item clicked in Notification window
        /// </summary>
        public event EventHandler<NotificationEventArgs> NotificationClicked;

        /// <summary>
        /// called when a notification item clicked in Notification window
        /// </summary>
        private void OnNotificationClicked(NotificationEventArgs e)
        {
            try
            {
                // The notification is marked read only when its command URI was actually
                // processed. Subscribers are still notified either way, unless the event is
                // suspended.
                if (GartaTixApplication.Instance.ProcessCommandUri(e.Notification.CommandUri))
                    e.Notification.Unread = false;
                if (GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.NotificationClicked)) return;

                NotificationClicked?.Invoke(this, e);
            }
            catch (Exception)
            {
                //Don't care
            }
        }

        /// <summary>
        /// Show TeltaTro Notification
        /// </summary>
        /// <param name="notify"></param>
        public void ShowNotification(NotificationObject notify)
        {
            // A null notification, or no notification window, makes this a silent no-op.
            if (notify == null || NotificationWindow == null)
            {
                return;
            }

            NotificationWindow.BalloonTipTitle = notify.Title;
            NotificationWindow.BalloonTipText = notify.Message;
            NotificationWindow.BalloonTipIcon = (BalloonTipIcon)notify.Type;
            // A custom image replaces the type icon. If the URI cannot be parsed or loaded, the
            // bundled notifications image is used instead, so a CustomLogo icon is still set.
            if (!string.IsNullOrEmpty(notify.Image))
            {
                try
                {
                    NotificationWindow.Icon = new Uri(notify.Image, UriKind.RelativeOrAbsolute).ToImageSource();
                    NotificationWindow.BalloonTipIcon = BalloonTipIcon.CustomLogo;
                }
                catch
                {
                    NotificationWindow.Icon = new ImageSourceConverter().ConvertFromString(ImageBaseUri + @"Window/notificationsWindow_32x32.png") as ImageSource;
                    NotificationWindow.BalloonTipIcon = BalloonTipIcon.CustomLogo;
                }
            }

            // A location of (-1, -1) is a marker for "no explicit position". The balloon then
            // takes its X from the notifications status panel and its Y from the status bar, both
            // in screen coordinates.
            if (notify.NotificationLocation.Equals(new Point(-1, -1)))
            {
                NotificationWindow.BalloonTipLocation = new Point(StNotifications.GetScreenCoordinate(false).X, MainWinStatusBar.GetScreenCoordinate(false).Y);
            }
            else
            {
                NotificationWindow.BalloonTipLocation = notify.NotificationLocation;
            }

            NotificationWindow.BalloonTipShape = BalloonTipShapes.Callout;
            // The notification object is kept in Tag so that click handling can recover which
            // notification the balloon belongs to.
            NotificationWindow.Tag = notify;

            // The notification is added to the list before the visibility check, so it is recorded
            // even when no balloon is shown.
            if (notify.AddToList)
            {
                Application.Notifications.AddNotification(notify);
            }

            // The balloon is suppressed while the main window is minimized or hidden. Only the
            // list entry remains in that case.
            if (WindowState != WindowState.Minimized && Visibility != Visibility.Hidden)
            {
                NotificationWindow.ShowBalloonTip(notify.TimeToShow);
            }
        }

        /// <summary>
        /// Open TeltaTro Help window and navigates to the help topic for the CommandId.
        /// </summary>
        /// <param name="contextId"></param>
        public void OpenHelp(int contextId)
        {
            // The second argument is true when the context id does not map to any type through
            // GetTypeForIntId.
            HelpCommands.ContextHelp.Execute(contextId, contextId.GetTypeForIntId() == null);
        }

        /// <summary>
        /// Set the help button to the support method folder command. If the input is null, reset to the built-in command. Also override the built-in tooltips.
        /// </summary>
        public void SetHelpButtonCommand(ICommand helpButtonCommand = null, string helpButtonToolTip = null)
        {
            var btnHelpOnWindow =
                Syncfusion.Windows.Controls.VisualUtils.FindDescendant(MiRibbonWindow.TitleBar, typeof(WindowTitleBarButton)) as WindowTitleBarButton;
            // When no title bar button is found, the call does nothing and the previous command
            // stays in place.
            if (btnHelpOnWindow != null)
            {
                try
                {
                    // A null command or tooltip falls back to the built-in HelpContents values. If
                    // assigning a custom value throws, both are reset to the built-in values
                    // together.
                    btnHelpOnWindow.Command = helpButtonCommand ?? HelpCommands.HelpContents;
                    btnHelpOnWindow.ToolTip = helpButtonToolTip ?? HelpCommands.HelpContents.ToolTipDescription;
                }
                catch
                {
                    btnHelpOnWindow.Command = HelpCommands.HelpContents;
                    btnHelpOnWindow.ToolTip = HelpCommands.HelpContents.ToolTipDescription;
                }
            }
        }


        /// <summary>
        /// Return the Floating Window ribbon for the window. Returns null if the window is not a Floating Window.
        /// </summary>
        public IRibbon GetFloatingWindowRibbon(IWindowInfo window)
        {
            var wi = window as WindowInfo;

            if (wi == null)
                return null;
            // Reparented and embedded windows have no floating ribbon of their own, and neither do
            // windows not hosted in a DocumentWindowContainer.
            if (wi.IsReparented || wi.IsEmbedded)
                return null;
            if (!(wi.UserControl is DocumentWindowContainer c))
                return null;

            return c._floatRibbon;
        }

        /// <summary>
        /// Event raised when a key is pressed on the keyboard in TeltaTro Pro.
        /// </summary>
        public event EventHandler<KeyBoardEventArgs> KeyPressed;

        void OnKeyPressed(KeyBoardEventArgs e)
        {
            EventHandler<KeyBoardEventArgs> handler = KeyPressed;
            // With no subscribers, or with the KeyboardKeyDown event suspended, no handler runs
            // and the key is left as it was.
            if (handler == null || GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.KeyboardKeyDown)) return;


            //call all our attached handlers.
            foreach (Delegate del in handler.GetInvocationList())
            {
                // Handlers run one at a time from a snapshot of the invocation list. Once any
                // handler sets Handled, the remaining handlers are skipped, so the order of
                // subscription decides which add-in can consume a key.
                if (e.Handled)
                    break;
                ((EventHandler<KeyBoardEventArgs>)del)(this, e);
            }

        }

        /// <summary>
        /// Event raised when TeltaTro Pro is exiting.
        /// </summary>
        public event EventHandler<GartaTixExitingEventArgs> GartaTixExiting;

        void OnGartaTixExiting(GartaTixExitingEventArgs e)
        {
            EventHandler<GartaTixExitingEventArgs> handler = GartaTixExiting;
            // With no subscribers, or with GartaTixExiting suspended, the args come back
            // untouched, so Cancel stays at its initial value.
            if (handler == null || GartaTixApplicationImpl.CheckIfEventSuspended((long)EventArgEnum.GartaTixExiting)) return;

            //call all our attached handlers.
            foreach (Delegate del in handler.GetInvocationList())
            {
                // Same pattern as key presses: after one handler sets Cancel, later handlers are
                // not called. They never see an exit that has already been cancelled.
                if (e.Cancel)
                    break;
                ((EventHandler<GartaTixExitingEventArgs>)del)(this, e);
            }
        }
        #endregion
    }
}
