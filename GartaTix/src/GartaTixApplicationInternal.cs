/*
 * Connects the core's calls to the WPF shell. Each method does one of four things: opens a dialog
 * owned by the caller's native window, moves docking containers in the main window's docking
 * manager, raises an event on the application's ApplicationEvents, or turns the request into a
 * MapBasic statement run through the application. Window calls look the window up by id in
 * Application.Windows and work on its WindowInfo.UserControl, so CreateUserControl must run for an
 * id before its container can be docked, activated or queried. State that the core sets through
 * one call and reads back through another is kept in this instance's dictionaries and fields:
 * checked flags, window properties, MapBasic variables and the current document window. The
 * application object is fetched from the TeltaTroApplication singleton on every use, so it must
 * exist before any call arrives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using TeltaTro.Application;
using TeltaTro.Controls.Dialogs;
using TeltaTro.MelsaNex;
using TeltaTro.MelsaNex.NativeInterop;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using Point = System.Windows.Point;

namespace GartaTix
{
    /// <summary>
    /// What the shell serves the core (MICore.MIApplication): the core opens the shell's dialogs,
    /// shows and closes windows, sets status bar fields and tells the shell about workspaces,
    /// selections and preferences through it. Each call is handed on to the main window and the
    /// application object.
    /// </summary>
    internal partial class GartaTixApplicationInternal : ITeltaTroApplicationInternal
    {
        /// <summary>
        /// The main window whose docking manager, ribbon, status bar, time tab and workspace
        /// handler the calls act on.
        /// </summary>
        private readonly MainWindow _mainWindow;
        /// <summary>
        /// Handed out as TeltaTroExtensibility. NotifyMbApplicationTerminating clears a terminating
        /// application's objects through it.
        /// </summary>
        private readonly ShellExtensibility _extensibility = new ShellExtensibility();
        /// <summary>
        /// Checked state per command id, written by SetChecked. An id that was never set reads as
        /// unchecked.
        /// </summary>
        private readonly Dictionary<int, bool> _checked = new Dictionary<int, bool>();
        /// <summary>
        /// MapBasic variables keyed as "handle:name". The comparer ignores case, so "X" and "x"
        /// under one handle are one entry.
        /// </summary>
        private readonly Dictionary<string, string> _mapBasicVariables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Every string given to PostCommand, in the order it was posted.
        /// </summary>
        private readonly List<string> _postedCommands = new List<string>();
        /// <summary>
        /// Fallback for GetCurrentDocumentWindowId. It is consulted only while the main window's
        /// LastDocumentWindowId is 0.
        /// </summary>
        private int _currentDocumentWindowId;
        /// <summary>
        /// Last value passed to NotifyWorkspaceDirtyEvents.
        /// </summary>
        private bool _ignoreWorkspaceDirtyEvents;
        /// <summary>
        /// Last value passed to EnterModal.
        /// </summary>
        private bool _modal;

        public GartaTixApplicationInternal(MainWindow mainWindow)
        {
            _mainWindow = mainWindow;
        }

        /// <summary>
        /// Read from the singleton on each access rather than stored, so every call sees the
        /// instance current at that moment.
        /// </summary>
        private static TeltaTroApplication Application => TeltaTroApplication.Instance;

        /// <summary>
        /// Null when the application's Events is not an ApplicationEvents. Every raise below uses
        /// ?., so such calls then do nothing.
        /// </summary>
        private ApplicationEvents Events => Application.Events as ApplicationEvents;

        private Window Owner => _mainWindow;

        /// <summary>
        /// Reads a static flag on TeltaTroApplication; this instance holds no state for it.
        /// </summary>
        public bool IsTeltaTroApplication => TeltaTroApplication._sIsGartaTix;

        public ITeltaTroExtensibility TeltaTroExtensibility => _extensibility;

        public bool IsMiniToolBarDropDownOpened { get; set; }

        /// <summary>
        /// Only the tool id is kept; drawMode is not stored.
        /// </summary>
        public void NotifyToolChanged(int toolId, int drawMode)
        {
            CurrentToolId = toolId;
        }

        /// <summary>The tool the core made current (NotifyToolChanged).</summary>
        public int CurrentToolId { get; private set; }

        /// <summary>
        /// Tied to the main window's IsLoaded, so it becomes true only once WPF has loaded the
        /// window.
        /// </summary>
        public bool IsAppInitialized => _mainWindow.IsLoaded;

        #region Dialogs

        /// <summary>Select by location is not part of the shell's dialogs; the core keeps its own.</summary>
        public bool ShowSelectByLocationDialog(IntPtr owner, string strDistanceUnits, bool initWithSelection)
        {
            return false;
        }

        public bool ShowExportTimeSeriesDialog(IntPtr owner, IntPtr mapWin)
        {
            // The dialog gets the map window handle as given. SetOwner parents it to the native
            // owner only when a non-zero handle is passed.
            var dialog = new ExportTimeSeriesDialog(mapWin);
            SetOwner(dialog, owner);
            // ShowDialog returns bool?, and only an explicit true counts as success. A cancelled
            // or closed dialog gives false.
            return dialog.ShowDialog() == true;
        }

        public bool ShowSelectByAttributeDialog(IntPtr owner, bool initWithSelection)
        {
            var dialog = new SelectByAttributeDialog(Application, Application.Catalog, initWithSelection);
            SetOwner(dialog, owner);
            dialog.ShowDialog();
            // The return comes from QueryExecuted, not from ShowDialog's result. However the
            // dialog is closed, the answer is whether a query ran.
            return dialog.QueryExecuted;
        }

        public bool ShowLayerTimeDialog(IntPtr owner, int mapWin, ref string executingMB, int layerId = -1, bool bReturnMBOnly = false)
        {
            // The defaults layerId -1 and bReturnMBOnly false are passed straight to the dialog.
            var dialog = new LayerTimeDialog(Application, Application.Catalog, mapWin, layerId, bReturnMBOnly);
            SetOwner(dialog, owner);
            var ok = dialog.ShowDialog() == true;
            // executingMB keeps the caller's value unless the dialog closed with true.
            if (ok)
            {
                executingMB = dialog.ExecutingMB;
            }
            return ok;
        }

        /// <summary>Opens the preference dialog of the command through the command itself.</summary>
        public void OpenPreferenceManagedDialog(int commandId)
        {
            InvokeCommandById(commandId);
        }

        public bool ShowSymbolDialog(IntPtr owner, ref object prop, uint mixedToolName, ref uint changedToolName)
        {
            // A prop that is not SymbolProperties reaches the dialog as null through the as cast.
            var dialog = new SymbolsDialog(prop as SymbolProperties, mixedToolName);
            SetOwner(dialog, owner);
            // On cancel, both ref parameters keep their incoming values.
            if (dialog.ShowDialog() != true)
            {
                return false;
            }
            prop = dialog.SymbolPropery;
            changedToolName = dialog.ChangedMixedProperties;
            return true;
        }

        public bool WpfProjectionDialog(string title, IDictionary<string, object> dictionary, ref int row, IntPtr parentHwnd)
        {
            // row seeds the dialog and is overwritten only when the dialog closes with true.
            var dialog = new ProjectionDialog(title, dictionary, row);
            SetOwner(dialog, parentHwnd);
            if (dialog.ShowDialog() != true)
            {
                return false;
            }
            row = dialog.Row;
            return true;
        }

        public bool InputDialog(string caption, string prompt, ref string value, string type = "string", string properties = null, string valuesExpr = null)
        {
            // Builds a one-control input spec in the dictionary shape Application.Input reads: the
            // Type, Prompt, Value, Properties and Values keys.
            var controls = new List<TeltaTroDictionary<string, object>>
            {
                new TeltaTroDictionary<string, object> { { "Type", type }, { "Prompt", prompt }, { "Value", value }, { "Properties", properties }, { "Values", valuesExpr } }
            };
            // The empty dictionary passes no extra dialog options.
            if (!Application.Input(caption, controls, new Dictionary<string, object>()))
            {
                return false;
            }
            object result;
            // Application.Input writes the answer back into the control dictionary. If the Value
            // key is gone, the old value is kept; a non-string Value becomes null through the as
            // cast.
            value = controls[0].TryGetValue("Value", out result) ? result as string : value;
            return true;
        }

        /// <summary>The vector driver option dialogs belong to the core's export; the shell has none.</summary>
        public bool OgrOptionsDialog(IDictionary<string, object> dictionary, bool showOnlyDriverOptions = false) => false;

        /// <summary>
        /// Like the line above, these show nothing and report false. ShowPreferredViewDialog
        /// answers -1.
        /// </summary>
        public bool SaveCopyAsMultiTableDialog(IDictionary<string, object> dictionary) => false;

        public bool ExportAsMultiTableDialog(IDictionary<string, object> dictionary, UIntPtr ptr) => false;

        public bool OgrWebDriverOptionsDialog(IDictionary<string, object> dictionary) => false;

        public bool ShowSmartTextDialog(ref string smartText, ref int relativePos, ref bool positionedRelatively, ref bool border, ref string txtFont) => false;

        public short ShowPreferredViewDialog() => -1;

        #endregion

        #region Windows

        /// <summary>The core made a window: the shell docks its control.</summary>
        public void CreateUserControl(int winType, int windowId, DockingWindowState state, Rectangle position, bool behind, out bool isWindowReparented, IntPtr hwnd = default(IntPtr))
        {
            // Set first because an out parameter must be assigned; it stays false on every path.
            isWindowReparented = false;
            // A window the core already registered is reused. Otherwise a WindowInfo is made with
            // the type's enum name as caption and added when the list is a WindowList.
            var info = Application.Windows.FromId(windowId) as WindowInfo;
            if (info == null)
            {
                info = new WindowInfo(windowId, (WindowType)winType, ((WindowType)winType).ToString());
                (Application.Windows as WindowList)?.Add(info);
            }
            // The container is built once per WindowInfo. A second call for the same id re-adds
            // the existing control instead of making a new one.
            if (info.UserControl == null)
            {
                // Only the Document state makes a document window; every other state gets a tool
                // window container.
                info.IsDocumentWindow = state == DockingWindowState.Document;
                // MapBasic windows get the MapBasic control and the listed tool window types get
                // their managed control. Any other type, or a null from CreateToolWindowContent,
                // gets an XvtHwndHost for the window with this id.
                var content = info.WindowType == WindowType.MapBasic ? (object)CreateMapBasicControl(info) : CreateToolWindowContent(info) ?? new XvtHwndHost(windowId);
                info.UserControl = info.IsDocumentWindow
                    ? (FrameworkElement)new DocumentWindowContainer(windowId, content)
                    : new ToolWindowContainer { WindowId = windowId, DocumentContent = content };
            }
            // The control is added to the docking manager on every call. Header and dock state are
            // set after it has been added.
            _mainWindow.DockingManager.Children.Add(info.UserControl);
            Syncfusion.Windows.Tools.Controls.DockingManager.SetHeader(info.UserControl, info.Caption);
            Syncfusion.Windows.Tools.Controls.DockingManager.SetState(info.UserControl, ToDockState(state));
            // With behind set, activation is skipped, so the new window opens without becoming
            // active.
            if (!behind)
            {
                SetActiveWindow(windowId);
            }
        }

        /// <summary>The MapBasic window, with the shell's controller (its font, the posted commands).</summary>
        private static TeltaTro.Controls.MapBasicUserControl CreateMapBasicControl(WindowInfo info)
        {
            var control = new TeltaTro.Controls.MapBasicUserControl(Application, Application.Catalog) { WindowInfo = info };
            // The controller takes both the control and the window id, so it is attached after the
            // control exists.
            control.Controller = new MapBasicController(control, info.WindowId);
            return control;
        }

        /// <summary>007's SQL editor, Python console or notification list for those tool windows; null for the core's own windows.</summary>
        private static object CreateToolWindowContent(WindowInfo info)
        {
            // The null from the default case makes CreateUserControl fall back to a native host.
            switch (info.WindowType)
            {
                case WindowType.SqlQueryBuilder:
                    return new TeltaTro.Controls.SqlQueryBuilder(Application, Application.Catalog);
                case WindowType.PythonConsole:
                    return new TeltaTro.Controls.Controls.PythonEditorControl.PythonConsoleUserControl { WindowInfo = info };
                case WindowType.Notifications:
                    // Every notification window is bound to the same shared internal collection,
                    // so all of them show the same items.
                    var notifications = new TeltaTro.Controls.NotificationWindow();
                    notifications.SetListSource(TeltaTroNotifications.InternalNotificationCollection);
                    return notifications;
                default:
                    return null;
            }
        }

        public void CreateWorkspaceExplorer(int winType, int windowId, DockingWindowState state, Rectangle position,
            out FrameworkElement lcControl, out FrameworkElement tlControl, IntPtr hwnd = default(IntPtr))
        {
            bool reparented;
            // Makes and docks the Explorer container first, always activating it because behind is
            // passed as false.
            CreateUserControl(winType, windowId, state, position, false, out reparented, hwnd);
            // The Explorer window shows 007's WorkspaceExplorer, whose layer and table lists are the ones handed back.
            var explorer = new TeltaTro.Controls.WorkspaceExplorer { OpenConnectionList = Application.Connections.Cast<IConnection>().ToList() };
            // Only a ToolWindowContainer takes the explorer as its content. A container made in
            // document state keeps the content CreateUserControl gave it.
            if ((Application.Windows.FromId(windowId) as WindowInfo)?.UserControl is ToolWindowContainer container)
            {
                container.DocumentContent = explorer;
            }
            // The layer control stays registered in DialogControllers until
            // DestroyWorkspaceExplorerContent sets it back to null.
            TeltaTro.MelsaNex.Dialogs.DialogControllers.WorkspaceExplorerLcController = explorer.LayerControl;
            lcControl = explorer.LayerControl;
            tlControl = explorer.TableList;
        }

        public void DestroyWorkspaceExplorerContent()
        {
            // Only the registration is cleared; the docked controls stay where they are.
            TeltaTro.MelsaNex.Dialogs.DialogControllers.WorkspaceExplorerLcController = null;
        }

        /// <summary>The explorer's layer list and table list are the core's own controls; the layer list's controller is registered for the labeling tab.</summary>
        public void CreateWorkspaceExplorerContent(out FrameworkElement lcControl, out FrameworkElement tlControl)
        {
            // Unlike CreateWorkspaceExplorer, nothing is docked here. Only the two controls are
            // made and handed back.
            var layerControl = new TeltaTro.MelsaNex.Dialogs.LcControl_Ux();
            TeltaTro.MelsaNex.Dialogs.DialogControllers.WorkspaceExplorerLcController = layerControl;
            lcControl = layerControl;
            tlControl = new TeltaTro.MelsaNex.Dialogs.TlvControl_Ux();
        }

        public void EmbeddedWindowCreated(int winId, int winType, int intoWinId, bool activatable)
        {
            // Marks the window as embedded; an unknown id is ignored.
            var info = Application.Windows.FromId(winId) as WindowInfo;
            if (info != null)
            {
                info.IsEmbedded = true;
            }
        }

        /// <summary>
        /// Prefers the main window's last document window. For example, LastDocumentWindowId 5 with
        /// the field at 3 gives 5, while 0 with the field at 3 gives 3.
        /// </summary>
        public int GetCurrentDocumentWindowId() => _mainWindow.LastDocumentWindowId != 0 ? _mainWindow.LastDocumentWindowId : _currentDocumentWindowId;

        public void SetCurrentDocumentWindowId(int windowId)
        {
            _currentDocumentWindowId = windowId;
        }

        public void SetNextDocumentWindowId(int ignoreWindowId)
        {
            // Picks the most recently activated visible document window other than ignoreWindowId.
            // For example, ignoring 2 among windows 2 and 4 gives 4; with no window left, the
            // field becomes 0.
            var next = Application.Windows.OfType<WindowInfo>()
                .Where(w => w.WindowId != ignoreWindowId && w.IsDocumentWindow && w.Visible)
                .OrderByDescending(w => w.ActivatedTime)
                .FirstOrDefault();
            _currentDocumentWindowId = next?.WindowId ?? 0;
        }

        public int GetActiveWindow() => _mainWindow.ActiveWindowId;

        public int SetActiveWindow(int windowId)
        {
            // The previous active id is read before switching so that it can be returned.
            var previous = _mainWindow.ActiveWindowId;
            // The application switches first. The docking manager follows only when the window has
            // a container, so a window without one changes only on the application side.
            Application.SetActiveWindow(windowId);
            var info = Application.Windows.FromId(windowId) as WindowInfo;
            if (info?.UserControl != null)
            {
                _mainWindow.DockingManager.ActiveWindow = info.UserControl;
            }
            return previous;
        }

        public bool ShowWindow(int windowId, bool show)
        {
            // Any window entry is accepted here, not only a WindowInfo; the main window decides
            // how to show or hide it.
            var info = Application.Windows.FromId(windowId);
            if (info == null)
            {
                return false;
            }
            ((TeltaTro.Application.IIntegratedMappingApplication)_mainWindow).WindowShowing(info, show);
            return true;
        }

        public bool IsWindowShown(int windowId) => Application.Windows.FromId(windowId)?.Visible ?? false;

        public void CloseWindow(int windowId)
        {
            // Unknown ids are ignored; the closing itself is left to the main window.
            var info = Application.Windows.FromId(windowId);
            if (info != null)
            {
                ((TeltaTro.Application.IIntegratedMappingApplication)_mainWindow).WindowClosed(info);
            }
        }

        public void PreviewCloseWindow(int windowId)
        {
        }

        public int GetWindowDockState(int winId)
        {
            var info = Application.Windows.FromId(winId) as WindowInfo;
            // A window with no container reads as Hidden. Otherwise the docking manager's state is
            // mapped back, with Dock reading as Docked.
            return info?.UserControl == null ? (int)DockingWindowState.Hidden : (int)FromDockState(Syncfusion.Windows.Tools.Controls.DockingManager.GetState(info.UserControl));
        }

        public void SetFrontDropTargetWindow(int winId)
        {
            // The drop target is brought to the front by making it the active window.
            SetActiveWindow(winId);
        }

        public void SetNextActiveWindow()
        {
            // Unlike SetNextDocumentWindowId, any visible window counts here. Nothing changes when
            // no other visible window exists.
            var next = Application.Windows.OfType<WindowInfo>()
                .Where(w => w.WindowId != _mainWindow.ActiveWindowId && w.Visible)
                .OrderByDescending(w => w.ActivatedTime)
                .FirstOrDefault();
            if (next != null)
            {
                SetActiveWindow(next.WindowId);
            }
        }

        public void SetApplicationTitle(string title)
        {
            _mainWindow.MainWindowTitle = title;
        }

        /// <summary>
        /// Window properties stored as strings and keyed by the (window id, property) pair.
        /// KeyValuePair compares both parts, so each pair is a single entry.
        /// </summary>
        private readonly Dictionary<KeyValuePair<int, int>, string> _windowProperties = new Dictionary<KeyValuePair<int, int>, string>();

        public void SetWindowProperty(int windowId, int property, string value)
        {
            // A later set for the same pair overwrites the stored string.
            _windowProperties[new KeyValuePair<int, int>(windowId, property)] = value;
        }

        public TReturnType GetWindowProperty<TReturnType>(int windowId, int property)
        {
            string value;
            // An unset pair gives default(TReturnType): null for strings, 0 for ints.
            if (!_windowProperties.TryGetValue(new KeyValuePair<int, int>(windowId, property), out value))
            {
                return default(TReturnType);
            }
            // The stored text is parsed with the invariant culture by the type's TypeConverter, so
            // "1.5" reads as 1.5 for a double whatever the user's locale. Text the converter
            // cannot parse throws.
            return (TReturnType)System.ComponentModel.TypeDescriptor.GetConverter(typeof(TReturnType)).ConvertFromInvariantString(value);
        }

        /// <summary>
        /// True only while no property has been set for this window id.
        /// </summary>
        public bool IsWindowInDefaultState(int windowId) => !_windowProperties.Keys.Any(k => k.Key == windowId);

        public bool IsWindowSelectedTab(int windowId)
        {
            var info = Application.Windows.FromId(windowId) as WindowInfo;
            // Compared with the docking manager's active window, so a window with no container is
            // never the selected tab.
            return info?.UserControl != null && Equals(_mainWindow.DockingManager.ActiveWindow, info.UserControl);
        }

        public bool IsWindowTopmost(int windowId)
        {
            var info = Application.Windows.FromId(windowId) as WindowInfo;
            // A window with no container never counts as topmost.
            return info?.UserControl != null && Syncfusion.Windows.Tools.Controls.DockingManager.GetTopmost(info.UserControl) == true;
        }

        public void ToggleWindowTopmostBehavior(bool toggleTopmost)
        {
            _mainWindow.ToggleWindowTopmostBehavior(toggleTopmost);
        }

        public bool GetWindowShortcutCommand(int windowType, char key, bool control, bool shift, out int commandId)
        {
            // Always reports no shortcut, with command id 0.
            commandId = 0;
            return false;
        }

        /// <summary>
        /// The name is the window's stored property 0, or null if that property was never set.
        /// </summary>
        public string GetWinMbxName(int windowId) => GetWindowProperty<string>(windowId, 0);

        public string GetWpfWinName(int windowId) => (Application.Windows.FromId(windowId) as WindowInfo)?.UserControl?.Name;

        public Rect GetApplicationClientRect()
        {
            // PointToScreen needs the window to be shown, so before loading the window's Left and
            // Top are used as the origin instead.
            var origin = _mainWindow.IsLoaded ? _mainWindow.PointToScreen(new Point(0, 0)) : new Point(_mainWindow.Left, _mainWindow.Top);
            return new Rect(origin, new System.Windows.Size(_mainWindow.ActualWidth, _mainWindow.ActualHeight));
        }

        public void HideRibbon()
        {
            // Collapsed rather than Hidden, so the ribbon also gives up its layout space.
            _mainWindow.MainRibbon.Visibility = Visibility.Collapsed;
        }

        public bool ShowLayerTabs() => true;

        #endregion

        #region Context menus

        /// <summary>
        /// One WPF ContextMenu per menu id. It is made empty on first request and reused
        /// afterwards, so items callers add to it persist.
        /// </summary>
        private readonly Dictionary<int, ContextMenu> _contextMenus = new Dictionary<int, ContextMenu>();

        public ContextMenu GetContextMenu(int menuId)
        {
            ContextMenu menu;
            if (!_contextMenus.TryGetValue(menuId, out menu))
            {
                menu = new ContextMenu();
                _contextMenus[menuId] = menu;
            }
            return menu;
        }

        public void CloseContextMenu(int winId, int winType, int menuId)
        {
            // Closing an id that was never opened still creates its empty menu.
            GetContextMenu(menuId).IsOpen = false;
        }

        public void OpenContextMenuOrRePositionContextMenu(int winType, int menuId, double x, double y)
        {
            OpenAt(GetContextMenu(menuId), x, y);
        }

        public void OpenMapperWpfContextMenu(double x, double y)
        {
            // The map's menu is the one stored under ContextMenuId.MapContextMenu.
            OpenAt(GetContextMenu((int)ContextMenuId.MapContextMenu), x, y);
        }

        private static void OpenAt(ContextMenu menu, double x, double y)
        {
            // With AbsolutePoint, the offsets are taken as screen coordinates, so x and y must be
            // screen positions, not window-relative ones.
            menu.Placement = System.Windows.Controls.Primitives.PlacementMode.AbsolutePoint;
            menu.HorizontalOffset = x;
            menu.VerticalOffset = y;
            // IsOpen is set last so that the placement is in effect when the popup opens.
            menu.IsOpen = true;
        }

        #endregion

        #region Status bar

        public void SetStatusFieldText(int nField, string statusBarFieldText)
        {
            // The field number is cast directly to StatusFields; the main window's listeners
            // update the bar.
            Events?.RaiseStatusFieldTextChanged(new StatusFieldTextEventArgs((StatusFields)nField, statusBarFieldText));
        }

        public void SetStatusFieldVisibility(int nField, bool bShow)
        {
            Events?.RaiseStatusFieldVisibilityChanged(new StatusFieldVisibilityEventArgs((StatusFields)nField, bShow));
        }

        public void ConfigureStatusField(int windowId, int winType)
        {
            // The event carries only the window type.
            Events?.RaiseConfigureStatusField(new StatusFieldConfigureEventArgs((WindowType)winType));
        }

        /// <summary>
        /// A field of -1 is passed through unchanged to the main window.
        /// </summary>
        public string[] GetStatusFieldText(int field = -1) => _mainWindow.GetStatusFieldTextInternal(field);

        public void ShowNotificationBubble(string message, Point location, int timeToShow, bool addToList = false)
        {
            _mainWindow.ShowNotification(message, location, timeToShow, addToList);
        }

        #endregion

        #region Notifications from the core

        public void NotifyWinChanged(int win)
        {
            // Only windows known to the application raise WindowChanged.
            var info = Application.Windows.FromId(win);
            if (info != null)
            {
                Events?.RaiseWindowChanged(info);
            }
        }

        public void NotifyWorkspaceOpening(string path)
        {
        }

        public void NotifyWorkspacesOpened(string path, bool bAutoLoad)
        {
            // Raises the same WorkspacesOpened event that a save to a new current workspace or a
            // moved workspace raises below.
            Events?.RaiseWorkspacesOpened(new WorkSpaceEventArgs(path));
        }

        public void NotifyMultipleWorkspaceAsUntitled(bool value)
        {
            // Only true resets the workspace to unnamed; false leaves it as it is.
            if (value)
            {
                _mainWindow.WorkspaceHandler?.SetUnNamedWorkspace();
            }
        }

        public void NotifyStartupWorkspace(bool value)
        {
        }

        public void NotifyWorkspaceSaved(string path, List<int> worWinList, bool bChangeCurrentWorkspace)
        {
            // A save that makes the file the current workspace is reported as an open of that
            // path. In every case, the workspace is then marked clean.
            if (bChangeCurrentWorkspace)
            {
                Events?.RaiseWorkspacesOpened(new WorkSpaceEventArgs(path));
            }
            _mainWindow.WorkspaceHandler?.SetWorkspaceClean();
        }

        /// <summary>
        /// Always lets the opening go ahead.
        /// </summary>
        public bool NotifyPreviewWorkspaceOpening(string path) => true;

        public bool NotifyCloseAllForWorkspace(bool bInteractive)
        {
            // The shell may ask to save the workspace first; its Cancel stops the close-all.
            var args = new CloseAllEventArgs(bInteractive);
            (Events as ApplicationEvents)?.RaiseCloseAllExecutedForWorkspace(args);
            // A listener that sets Cancel on the first event stops here, so CloseAllExecuted is
            // raised only when the close-all goes ahead.
            if (args.Cancel)
            {
                return false;
            }
            (Events as ApplicationEvents)?.RaiseCloseAllExecuted(args);
            return true;
        }

        public bool NotifyCloseSelectByAttributeDlg()
        {
            // Every open SelectByAttributeDialog in the process is closed. True is returned even
            // when none was open or there is no current WPF application.
            foreach (var dialog in System.Windows.Application.Current?.Windows.OfType<SelectByAttributeDialog>().ToList() ?? new List<SelectByAttributeDialog>())
            {
                dialog.Close();
            }
            return true;
        }

        public void NotifyMruChanged()
        {
            // Each MRU entry becomes (file name, (full path, file type)). For example,
            // Maps\roads.tab gets the display name roads.tab.
            var items = TeltaTroCore.MruList.Select(e => new KeyValuePair<string, KeyValuePair<string, FileType>>(
                Path.GetFileName(e.Key), new KeyValuePair<string, FileType>(e.Key, (FileType)e.Value)));
            Events?.RaiseMruListChanged(new MruListEventArgs(items));
        }

        public void NotifyConnectionsChanged()
        {
            // Only the connection names are sent.
            Events?.RaiseConnectionListChanged(new ConnectionListEventArgs(Application.Connections.Select(c => c.Name)));
        }

        public void NotifyProgramsChanged()
        {
            Events?.RaiseProgramsChanged(new ProgramsChangedEventArgs());
        }

        public void NotifyPreferencesChanged()
        {
            Events?.RaisePreferencesChanged();
        }

        public void NotifyToolAdded()
        {
            // Makes WPF re-query CanExecute so that command-bound controls refresh.
            CommandManager.InvalidateRequerySuggested();
        }

        public void NotifySelectionChanged(short selectionType, int rowId, bool bInt)
        {
            // The event carries the core's current selection table and the row id.
            Events?.RaiseSelectionChanged(new TeltaTro.Types.SelectionChangedEventArgs(TeltaTroCore.SelectionTable, rowId));
        }

        public void NotifyLayerSelectionChanged(IEnumerable<KeyValuePair<int, int>> mapLayerPairs)
        {
            Events?.RaiseLayerSelectionChanged(new LayerSelectionEventArgs(mapLayerPairs));
        }

        public void NotifyMbApplicationTerminating(UIntPtr handle, IDictionary<string, Tuple<object, object>> objectMap)
        {
            // Objects that the terminating application left in the shared map are released through
            // the extensibility object.
            _extensibility.ClearObjectsInMap(objectMap);
        }

        public void NotifyWorkspaceDirtyEvents(bool bIgnore)
        {
            _ignoreWorkspaceDirtyEvents = bIgnore;
        }

        public void NotifyResetWorkspaceStatus()
        {
            _mainWindow.WorkspaceHandler?.SetUnNamedWorkspace();
        }

        public void NotifyWorkSpaceLocationChanged(string path)
        {
            // A moved workspace is reported as an open at its new path.
            Events?.RaiseWorkspacesOpened(new WorkSpaceEventArgs(path));
        }

        public void NotifyUserInstallerBackup(string folder)
        {
        }

        public void SetWorkspaceClean()
        {
            _mainWindow.WorkspaceHandler?.SetWorkspaceClean();
        }

        #endregion

        #region Commands

        public void PostCommand(string command)
        {
            _postedCommands.Add(command);
            // The command runs later on the main window's dispatcher, so PostCommand returns
            // before it executes. Commands posted at the same priority run in posting order.
            _mainWindow.Dispatcher.BeginInvoke(new Action(() => Application.RunMapBasicCommand(command)));
        }

        public void InvalidateRequery(int commandId)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        public void SetChecked(int commandId, bool bChecked)
        {
            // Storing the flag and then invalidating lets CanExecute and check-state bindings read
            // the new value through IsChecked.
            _checked[commandId] = bChecked;
            CommandManager.InvalidateRequerySuggested();
        }

        public bool IsChecked(int commandId)
        {
            bool value;
            // Unknown ids read as false.
            return _checked.TryGetValue(commandId, out value) && value;
        }

        public void EnableControl(int id, bool bEnabled)
        {
            // Only a requery is triggered; neither the id nor the flag is stored.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>Runs the command of that id: the shell's own preference commands here, any other the core's menu command.</summary>
        public void InvokeCommandById(int id)
        {
            // For an id defined in ProPreferenceCommandId, the enum member's name must match a
            // static ICommand property on ProPreferenceCommands, which is found by reflection and
            // executed.
            if (Enum.IsDefined(typeof(TeltaTro.Commands.ProPreferenceCommandId), id))
            {
                var name = ((TeltaTro.Commands.ProPreferenceCommandId)id).ToString();
                (typeof(TeltaTro.Commands.ProPreferenceCommands).GetProperty(name).GetValue(null) as ICommand)?.Execute(null);
                return;
            }
            // Next, the three PreferenceCommands entries are matched by CommandId, and the match
            // runs with the main window as its target.
            var preference = new[] { TeltaTro.Commands.PreferenceCommands.ExplorerPreferences, TeltaTro.Commands.PreferenceCommands.TaskManagerPreferences,
                TeltaTro.Commands.PreferenceCommands.WindowListPreferences }.FirstOrDefault(c => c.CommandId == id);
            if (preference != null)
            {
                preference.Execute(_mainWindow, null);
                return;
            }
            if (id == 228)
            {
                // Run menu command 228 (EDIT_PREFERENCES_WINDOWSTATE in the usage log's command names) opens the window-state preferences.
                new TeltaTro.Controls.Windows.WindowStatePreferences { Owner = _mainWindow }.ShowDialog();
                return;
            }
            // Any other id becomes a MapBasic statement run by the application. For example, 305
            // gives "Run Menu Command 305".
            Application.RunMapBasicCommand("Run Menu Command " + id);
        }

        public void InvokeCustomToolCommand(int id)
        {
            // Custom tool commands take the same MapBasic route as unmatched ids in
            // InvokeCommandById.
            Application.RunMapBasicCommand("Run Menu Command " + id);
        }

        public void EnterModal(bool bModal)
        {
            _modal = bModal;
            // Disabling the main window blocks its input until EnterModal(false) enables it again.
            _mainWindow.IsEnabled = !bModal;
        }

        public bool IfEventSuspended(int whichEvent) => GartaTixApplicationImpl.CheckIfEventSuspended(whichEvent);

        public void HandleMruPick(int id, short flag)
        {
            Application.HandleMruPick(id, flag);
        }

        public void HandleConnectionPick(string connectionName)
        {
            Application.HandleConnectionPick(connectionName);
        }

        public bool ProcessCommandUri(string commandUri) => Application.ProcessCommandUri(commandUri);

        public bool ProcessCommandUriResult(string commandUri, string mbx, string varName, out string result)
        {
            // result is null whenever false is returned.
            result = null;
            if (!Application.ProcessCommandUri(commandUri))
            {
                return false;
            }
            // The variable is looked up under the zero handle, so it must have been set with
            // UIntPtr.Zero. mbx does not form part of the key.
            result = GetMapBasicVariable(UIntPtr.Zero, varName);
            return true;
        }

        #endregion

        #region MapBasic applications and scripts

        public string GetMapBasicVariable(UIntPtr handle, string name)
        {
            string value;
            // The key is the handle's number, a colon, then the name, so handle 0 and name Total
            // give "0:Total". A null name or an unknown key gives null.
            return name != null && _mapBasicVariables.TryGetValue(handle + ":" + name, out value) ? value : null;
        }

        public void SetMapBasicVariable(UIntPtr handle, string name, string value)
        {
            if (name != null)
            {
                // A null name is ignored; setting the same key again overwrites it.
                _mapBasicVariables[handle + ":" + name] = value;
            }
        }

        public bool IsApplicationActive(string name)
        {
            // An application counts as active when any recorded command contains Run Application,
            // a quote and the name, ignoring case. For example, name Tools matches a recorded Run
            // Application "Tools.mbx".
            return TeltaTroCore.RecordedCommands.Any(c => c.IndexOf("Run Application \"" + name, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        public void EndApplication(string applicationName)
        {
            // The name is put in double quotes inside the MapBasic statement.
            Application.RunMapBasicCommand("Terminate Application \"" + applicationName + "\"");
        }

        public void AddScript(string sql, string application = null, bool browse = false, bool map = false, bool find = false, bool markRecent = true)
        {
            // With markRecent false, LastAccessed is stamped DateTime.MinValue instead of the
            // current time.
            var script = new TeltaTroScript
            {
                ScriptText = sql,
                Application = application,
                BrowseOutput = browse,
                MapOutput = map,
                FindOutput = find,
                LastAccessed = markRecent ? DateTime.Now : DateTime.MinValue
            };
            (Application.Scripts as TeltaTroScripts)?.Add(script);
        }

        public bool RunScript(string file)
        {
            // A missing file returns false without running anything. An existing one runs as a
            // MapBasic Run Application statement with the path in quotes.
            if (!File.Exists(file))
            {
                return false;
            }
            Application.RunMapBasicCommand("Run Application \"" + file + "\"");
            return true;
        }

        public bool RunPythonScript(string file)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            // The whole file is read and executed as Python under the module name __main__.
            Application.ExecutePythonCode(File.ReadAllText(file), "__main__");
            return true;
        }

        /// <summary>
        /// Only checks that the file exists.
        /// </summary>
        public bool PreProcessPyFile(string file) => File.Exists(file);

        public int BackgroundMDALSaveCopyAs(string inputTab, string outputTab, string type, int charset, string csys = null, short prefView = -1, ushort blockSize = 16384,
            string callingMBSub = null, UIntPtr callingMBSubHandle = default(UIntPtr), string ogrDriver = null, string ogrLayerCreateOptions = null, string ogrDriverCreateOptions = null)
        {
            // Only the input table, the output path and the type go into the Commit Table
            // statement, and 0 is always returned.
            Application.RunMapBasicCommand("Commit Table " + inputTab + " As \"" + outputTab + "\" Type " + type);
            return 0;
        }

        /// <summary>The vector drivers the core reports, as file filters (name (*.ext)).</summary>
        public bool GetAllOgrFilters(List<string> ogrFilters, List<string> ogrDrvName, List<string> ogrDrvExtension, bool excludeReadOnly = false, bool ordered = true)
        {
            // Each driver string is split on colons into name, description, extension and flags.
            // Entries with fewer than four parts are dropped, and excludeReadOnly keeps only flags
            // containing w. For example, "GPKG:GeoPackage:gpkg:rw" gives the filter "GeoPackage
            // (*.gpkg)|*.gpkg".
            var controller = MICore.Instance.CoreController;
            var drivers = controller?.GetAllSupportedOGRDrivers();
            if (drivers == null)
            {
                // A missing controller or driver list returns false and leaves the three lists
                // untouched.
                return false;
            }
            var entries = drivers.Select(d => d.Split(':')).Where(p => p.Length >= 4 && (!excludeReadOnly || p[3].Contains("w"))).ToList();
            if (ordered)
            {
                // Sorts by description using the current culture, ignoring case.
                entries = entries.OrderBy(p => p[1], StringComparer.CurrentCultureIgnoreCase).ToList();
            }
            foreach (var p in entries)
            {
                // The three lists are appended to in step, so a given index refers to the same
                // driver in each; items already in the lists are kept.
                ogrFilters.Add(p[1] + " (*." + p[2] + ")|*." + p[2]);
                ogrDrvName.Add(p[0]);
                ogrDrvExtension.Add(p[2]);
            }
            return true;
        }

        /// <summary>
        /// Only that one driver name, in any case, answers true.
        /// </summary>
        public bool OgrDriverAlwaysOpenAsMITab(string driver) => string.Equals(driver, "MapInfo File", StringComparison.OrdinalIgnoreCase);

        public void PrintTimeSlider(int windowId, double hRes, double vRes, string path, int imageFormat)
        {
        }

        /// <summary>
        /// True only for the main window's last document window, while the time tab exists and is
        /// playing.
        /// </summary>
        public bool IsTimeSeriesPlaying(int windowId) => _mainWindow.TabMapTime != null && _mainWindow.TabMapTime.IsPlaying && _mainWindow.LastDocumentWindowId == windowId;

        #endregion

        private static void SetOwner(Window dialog, IntPtr owner)
        {
            // A zero handle leaves the dialog without an owner.
            if (owner != IntPtr.Zero)
            {
                // WindowInteropHelper sets a native owner handle, so the owner can be a window
                // that WPF does not manage.
                new WindowInteropHelper(dialog).Owner = owner;
            }
        }

        /// <summary>
        /// Document, Floating, AutoHidden and Hidden map one to one; Docked and any other state
        /// become Dock.
        /// </summary>
        private static Syncfusion.Windows.Tools.Controls.DockState ToDockState(DockingWindowState state)
        {
            switch (state)
            {
                case DockingWindowState.Floating: return Syncfusion.Windows.Tools.Controls.DockState.Float;
                case DockingWindowState.Document: return Syncfusion.Windows.Tools.Controls.DockState.Document;
                case DockingWindowState.AutoHidden: return Syncfusion.Windows.Tools.Controls.DockState.AutoHidden;
                case DockingWindowState.Hidden: return Syncfusion.Windows.Tools.Controls.DockState.Hidden;
                default: return Syncfusion.Windows.Tools.Controls.DockState.Dock;
            }
        }

        private static DockingWindowState FromDockState(Syncfusion.Windows.Tools.Controls.DockState state)
        {
            switch (state)
            {
                case Syncfusion.Windows.Tools.Controls.DockState.Float: return DockingWindowState.Floating;
                case Syncfusion.Windows.Tools.Controls.DockState.Document: return DockingWindowState.Document;
                case Syncfusion.Windows.Tools.Controls.DockState.AutoHidden: return DockingWindowState.AutoHidden;
                case Syncfusion.Windows.Tools.Controls.DockState.Hidden: return DockingWindowState.Hidden;
                default: return DockingWindowState.Docked;
            }
        }
    }
}
