/*
 * Connects the docking manager's events to the application's window list. It tracks which window
 * is active, reacts to dock-state changes, closes and hides windows, mirrors tab selection,
 * filters input while the core is disabled, gives floating document windows their own ribbon, and
 * turns floating windows' topmost state off and on. Four flags shared by these handlers,
 * _doingShowHideWhenClosing, _ignoreDockingManagerActivateEvent, _inDockingManagerClose and
 * _userDidNotCancel, stop the close, activate and show/hide paths from re-entering one another.
 * WindowClosed sets _userDidNotCancel, and OnClose and CloseTabItems read it right after calling
 * Close to decide whether the docking manager's own close is cancelled. DockStateChanging prepares
 * a transition by restoring the stored floating rect and adding a ribbon, and DockStateChanged
 * finishes it by saving the rect, removing the ribbon and raising notifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.Types;
using GartaTix.Tabs;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Tools.Controls;
using BackStageButton = Syncfusion.Windows.Tools.Controls.BackStageButton;

namespace GartaTix
{
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IGartaTixHost, IIntegratedMappingApplication
    {
        #region Private Methods

        /// <summary>
        /// Maps the docking manager's new active element to its WindowInfo and records it through
        /// SetActiveWindowInternal, raising OnActiveWindowChanged with the old and new infos. A
        /// null element, or one not found in Application.Windows, clears the active window instead.
        /// </summary>
        private void DockingManager_ActiveWindowChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // If we're closing a window due to the user clicking the window close
            // button we need to block the DockingManager from trying to set a new
            // active window while it's closing another; otherwise the DockingManager
            // can sometimes send us into an endless loop while closing the window.
            // Once we've finished closing the active window (a document window) we
            // will pick the next active window in WindowClosed and set it if needed.
            if (_doingShowHideWhenClosing || _ignoreDockingManagerActivateEvent)
            {
                return;
            }

            if (e.NewValue is TabItemExt)
            {
                return; //during removal of tabitem
            }


            // These are direct casts, so a value that is not a FrameworkElement throws
            // InvalidCastException, while null passes through as null and is handled below.
            var newActiveDocument = (FrameworkElement)e.NewValue;
            var oldActiveDocument = (FrameworkElement)e.OldValue;


            var newActiveWindow = Application.Windows.FromControl(newActiveDocument) as WindowInfo;
            var oldActiveWindow = Application.Windows.FromControl(oldActiveDocument) as WindowInfo;

            if (newActiveDocument != null && newActiveWindow != null)
            {
                // Only a host in the Dock state is made focusable; document and floating hosts are
                // left as they are.
                if (DockingManager.GetState(newActiveDocument) == DockState.Dock)
                {
                    var host = DockingManager.GetHost(newActiveDocument, DockState.Dock);
                    if (host != null)
                    {
                        host.Focusable = true;
                    }
                }
                // The time is stamped before the same-element check, so re-activating the already
                // active element still refreshes it.
                newActiveWindow.ActivatedTime = DateTime.Now;

                // When old and new are the same element, only the internal active window is
                // refreshed; the flip-control focus and the OnActiveWindowChanged notification are
                // skipped.
                if (e.NewValue != null && e.NewValue == e.OldValue)
                {
                    SetActiveWindowInternal(newActiveWindow, true);
                    return;
                }

                SetActiveWindowInternal(newActiveWindow, true);
                var container = DockingManager.DocContainer as DocumentContainer;
                if (container != null)
                {
                    if (DockingManager != null)
                    {
                        // While the document container shows its flip control, this window's focus
                        // scope is moved to the new document explicitly.
                        if (container.ShowingFlipControl)
                        {
                            FocusManager.SetFocusedElement(this, newActiveDocument);
                        }
                    }
                }
                // oldActiveWindow is null when the previous element was null or was not
                // registered, for example right after a window was removed.
                OnActiveWindowChanged(newActiveWindow, oldActiveWindow);

            }
            else
            {
                // Reached both for a null new element and for one that has no registered
                // WindowInfo.
                SetActiveWindowInternal(null, true);
            }
        }

        /// <summary>
        /// Runs after a dock-state transition. It subscribes tab drag/drop on entering Document,
        /// marks the workspace dirty when the preference asks for it, and drops the floating ribbon
        /// on leaving Float. It also keeps the floating rect, then announces the new state.
        /// </summary>
        private void DockingManager_DockStateChanged(FrameworkElement sender, DockStateEventArgs e)
        {

            var windowInfo = Application.Windows.FromControl(sender);
            if (sender != null && windowInfo != null)
            {
                // Drag/drop events are subscribed only when the window enters Document state;
                // DockStateChanging unsubscribes them when it leaves, so each period in Document
                // state has exactly one subscription.
                if (e.NewState == DockState.Document && e.OldState != DockState.Document)
                {
                    TabItemExt_SubscribeDragDropEvents(sender);
                }

                if (ProPrefs.WorkspacePreferences.DocWindowPropertiesChanged)
                {
                    WorkspaceHandler.SetWorkSpaceDirty(windowInfo);
                }

                // Every target state except Float removes any ribbon that DockStateChanging added;
                // the call returns quietly for controls that are not DocumentWindowContainer.
                if (e.NewState != DockState.Float)
                {
                    RemoveFloatingWindowRibbon(windowInfo as WindowInfo);
                }

                var wi = windowInfo as WindowInfo;
                // Rect.Empty means no size has been remembered, so nothing is applied or saved.
                if (wi != null && wi.ContentRect != Rect.Empty)
                {
                    // DisableProcessing suspends dispatcher processing until the using block ends,
                    // so no layout pass runs between setting the desired height and the desired
                    // width.
                    using (DockingManager.Dispatcher.DisableProcessing())
                    {
                        // During a drag, the remembered rect becomes the desired floating size.
                        // Otherwise it is stored as an invariant-culture string so
                        // DockStateChanging can read it back as a Rect. For example, a rect at
                        // 10,20 sized 300x200 is stored as "10,20,300,200".
                        if (e.NewState == DockState.Float || e.OldState == DockState.Float)
                        {
                            if (DockingManager.IsDragging)
                            {
                                DockingManager.SetDesiredHeightInFloatingMode(wi.UserControl,
                                    wi.ContentRect.Height);
                                DockingManager.SetDesiredWidthInFloatingMode(wi.UserControl, wi.ContentRect.Width);
                            }
                            else
                            {
                                SetWindowProperty(wi, WindowProps.FloatingRect, wi.ContentRect.ToString(CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }

                // A move into AutoHidden is reported only when it comes from WindowShowing's hide
                // path, which sets _doingShowHideWhenClosing around ExecuteClose; every other
                // state is always reported.
                if (e.NewState != DockState.AutoHidden || _doingShowHideWhenClosing)
                {
                    OnWindowStateChanged(new WindowStateChangedEventArgs(windowInfo, e.NewState, e.OldState));
                    // Mapper windows also tell the core controller their id so it can react to the
                    // size or state change.
                    if (windowInfo.WindowType == WindowType.Mapper)
                    {
                        TeltaTro.Application.MICore.Instance.CoreController.MapperSizeStateChanged(
                            windowInfo.WindowId);
                    }

                    // wi is null when the info is not a WindowInfo, and the null-conditional calls
                    // then do nothing.
                    var teltaTroControl = wi?.UserControl as DocumentWindowContainer;
                    teltaTroControl?.SetFocusToContent();
                }
            }
        }

        /// <summary>
        /// Runs before a dock-state transition. It prepares the element for floating or docking,
        /// adds the floating ribbon and unhooks drag/drop, and reapplies the floating rect that
        /// DockStateChanged stored earlier.
        /// </summary>
        private void DockingManager_DockStateChanging(FrameworkElement sender, DockStateChangingEventArgs e)
        {
            var windowInfo = Application.Windows.FromControl(sender) as WindowInfo;
            if (windowInfo != null)
            {
                // The stored rect is read before anything changes, so a size saved on an earlier
                // float or dock can be reapplied below.
                var contentRect = GetWindowProperty<Rect>(windowInfo, WindowProps.FloatingRect);

                if (e.TargetState == DockState.Float)
                {
                    // A window about to float gets interop compatibility turned off and its own
                    // taskbar entry.
                    DockingManager.SetEnableInteropCompatibility(sender, false);
                    DockingManager.SetShowInTaskbar(sender, true);
                }

                if (e.TargetState == DockState.Dock)
                {
                    var host = DockingManager.GetHost(sender, e.TargetState);
                    if (host != null)
                    {
                        host.Focusable = true;
                    }
                }
                if (windowInfo.IsDocumentWindow)
                {
                    // A floating ribbon is added only for document windows whose type has the
                    // ribbon preference switched on.
                    if (e.TargetState == DockState.Float && IsFloatingWindowRibbonOn(windowInfo.WindowType))
                    {
                        AddFloatingWindowRibbon(windowInfo);
                    }
                    if (e.PresentState == DockState.Document && e.TargetState != DockState.Document)
                    {
                        TabItemExt_UnsubscribeDragDropEvents(sender);
                    }
                }
                var wi = windowInfo;
                // Both entering and leaving Float reapply the stored rect as ContentRect and as
                // the desired floating size; an empty stored rect leaves ContentRect unchanged.
                if (e.TargetState == DockState.Float || e.PresentState == DockState.Float)
                {
                    if (contentRect != Rect.Empty)
                    {
                        wi.ContentRect = contentRect;
                        DockingManager.SetDesiredHeightInFloatingMode(wi.UserControl, contentRect.Height);
                        DockingManager.SetDesiredWidthInFloatingMode(wi.UserControl, contentRect.Width);
                    }
                }
            }
        }

        /// <summary>
        /// The close button and the window-closing event both go through OnClose, which tells the
        /// two argument types apart.
        /// </summary>
        private void DockingManager_OnCloseButtonClick(object sender, CloseButtonEventArgs e)
        {
            OnClose(sender, e);
        }

        private void DockingManager_OnWindowClosing(object sender, WindowClosingEventArgs e)
        {
            OnClose(sender, e);
        }

        /// <summary>
        /// Closes or hides the window behind a close request and sets Cancel from
        /// _userDidNotCancel. The guards make it a no-op while another close is in progress, while
        /// WindowClosed is removing an element (_ignoreDockingManagerActivateEvent), and while a
        /// dock state is being loaded.
        /// </summary>
        private void OnClose(object sender, EventArgs e)
        {
            if (!_inDockingManagerClose && !_ignoreDockingManagerActivateEvent && !WorkspaceHandler.IsLoadingDockState())
            {
                _inDockingManagerClose = true;
                if (!_doingShowHideWhenClosing)
                {
                    // The target is resolved from whichever argument type arrived; the
                    // close-button target is cast to FrameworkElement first, and any other type
                    // leaves windowInfo null.
                    WindowInfo windowInfo = null;
                    var args = e as WindowClosingEventArgs;
                    if (args != null)
                    {
                        windowInfo = Application.Windows.FromControl(args.TargetItem) as WindowInfo;
                    }
                    else
                    {
                        var closeButtonEventArgs = e as CloseButtonEventArgs;
                        if (closeButtonEventArgs != null)
                        {
                            windowInfo = Application.Windows.FromControl(closeButtonEventArgs.TargetItem as FrameworkElement) as WindowInfo;
                        }
                    }

                    if (windowInfo != null)
                    {
                        // Windows marked hide-on-close are hidden instead of closed.
                        if (windowInfo.IsHideOnCloseButton)
                        {
                            // This block has been introduced for 80303 - Legend Window Closed
                            if ((args != null) && (DockingManager.GetState(windowInfo.UserControl) == DockState.Float))
                            {
                                // For a floating window closed through WindowClosing, the flag is
                                // cleared so Cancel becomes true and the docking manager keeps the
                                // element. The hide is then queued at ContextIdle, after the
                                // current close event has finished.
                                _userDidNotCancel = false;
                                Dispatcher.InvokeAsync(() =>
                               {
                                   windowInfo.Visible = false;
                               }, System.Windows.Threading.DispatcherPriority.ContextIdle);
                            }
                            else
                            {
                                windowInfo.Visible = false;
                            }
                        }
                        else
                        {
                            // _closeInteractive is passed on to the close call.
                            windowInfo.Close(_closeInteractive);
                        }

                        // Cancel is the inverse of _userDidNotCancel, which is true only if
                        // something during Close set it, such as WindowClosed in this class. For
                        // example, if WindowClosed ran, the flag is true and Cancel is false; if
                        // it did not, Cancel is true and the docking manager keeps the element.
                        if (args != null)
                        {
                            args.Cancel = !_userDidNotCancel;
                        }
                        else
                        {
                            var t = (e as CloseButtonEventArgs);
                            if (t != null)
                                t.Cancel = !_userDidNotCancel;
                        }

                        // The flag is reset so the next close request starts from false.
                        _userDidNotCancel = false;
                    }
                }
                _inDockingManagerClose = false;
            }
        }

        /// <summary>
        /// Close All and Close Others share one handler; the event's ClosingTabItems already lists
        /// which tabs to close.
        /// </summary>
        private void DockingManager_OnCloseAllTabs(object sender, CloseTabEventArgs e)
        {
            CloseTabItems(e);
        }

        private void DockingManager_OnCloseOtherTabs(object sender, CloseTabEventArgs e)
        {
            CloseTabItems(e);
        }

        /// <summary>
        /// Mirrors the docking manager's document selection into WindowInfo.IsSelectedTab;
        /// unregistered elements are ignored.
        /// </summary>
        private void DockingManager_OnIsSelectedDocumentChanged(FrameworkElement sender, IsSelectedChangedEventArgs e)
        {
            if (e?.TargetElement != null)
            {
                var wi = Application.Windows.FromControl(e.TargetElement) as WindowInfo;
                if (wi != null)
                {
                    wi.IsSelectedTab = e.NewValue;
                }
            }
        }

        private void DockingManager_OnIsSelectedTabChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Listeners are notified first, then the selection flag is copied when the new value
            // is a bool and the element is registered.
            NotifyActiveWindowChanged();

            if (d is FrameworkElement fe)
            {
                if (Application.Windows.FromControl(fe) is WindowInfo wi)
                {
                    if (e.NewValue is bool bNewValue)
                        wi.IsSelectedTab = bNewValue;
                }
            }
        }

        /// <summary>
        /// Closes each window shown in the closing tabs, using the same guards as OnClose. Each tab
        /// is unwrapped from TabItemExt to ContentPresenter to content element to WindowInfo, and
        /// any item not shaped like that is skipped. Windows are closed non-interactively, and
        /// e.Cancel is overwritten for each one, so its final value reflects the last window
        /// closed.
        /// </summary>
        private void CloseTabItems(CloseTabEventArgs e)
        {
            if (!_inDockingManagerClose && !_ignoreDockingManagerActivateEvent && !WorkspaceHandler.IsLoadingDockState())
            {
                _inDockingManagerClose = true;
                if (!_doingShowHideWhenClosing)
                {
                    foreach (var item in e.ClosingTabItems)
                    {
                        if (item is TabItemExt tab && tab.Content != null && tab.Content is System.Windows.Controls.ContentPresenter cp)
                        {
                            var winInfo = Application.Windows.FromControl(cp.Content as FrameworkElement);
                            if (winInfo != null)
                            {
                                winInfo.Close(false);
                                e.Cancel = !_userDidNotCancel;
                                _userDidNotCancel = false;
                            }
                        }
                    }
                }
                _inDockingManagerClose = false;
            }
        }

        /// <summary>
        /// While the core reports the window as disabled, every mouse press is marked handled
        /// during preview so it never reaches child controls.
        /// </summary>
        private void MiRibbonWindow_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!TeltaTro.Application.MICore.IsWindowEnabled)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Swallows keys while the core is disabled. Otherwise it gives add-in hosts first chance
        /// through OnKeyPressed and blocks F5 and F8 while the backstage is open. Keys still
        /// unhandled on a document window go to PreTranslateKeyBoardInput.
        /// </summary>
        private void MiRibbonWindow_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!TeltaTro.Application.MICore.IsWindowEnabled)
            {
                e.Handled = true;
                return;
            }

            bool callPreTranslateKeyBoardInput = false;
            try
            {
                var activeWindow = DockingManager.ActiveWindow;
                var windowInfo = Application.Windows.FromControl(activeWindow) as WindowInfo;

                // The host type is matched by its full type name. When it is the active window's
                // control, the window info is passed on; when it is only the key's original
                // source, null is passed.
                if (windowInfo?.UserControl!=null && windowInfo.UserControl.GetType().ToString() == "MS.Internal.Controls.AddInHost")
                {
                    var args = new KeyBoardEventArgs(e.Key, windowInfo);
                    OnKeyPressed(args);
                    e.Handled = args.Handled;
                    // Handled is copied back before the args are disposed.
                    args.Dispose();
                }
                else if (e.OriginalSource?.GetType().ToString() == "MS.Internal.Controls.AddInHost")
                {
                    var args = new KeyBoardEventArgs(e.Key, null);
                    OnKeyPressed(args);
                    e.Handled = args.Handled;
                    args.Dispose();
                }

                if (MainRibbon.BackStage.IsVisible)
                {
                    {
                        if (e.Key == Key.F5 || e.Key == Key.F8)
                        {
                            e.Handled = true;
                        }
                    }
                }
                // Returning inside try still runs the finally block, but the flag is still false
                // there, so a handled key is not forwarded.
                if (e.Handled) return;
                callPreTranslateKeyBoardInput = windowInfo != null && windowInfo.IsDocumentWindow;
            }
            finally
            {
                // The flag is set only as the last step of the try block, so an exception or a
                // handled key leaves it false and nothing is forwarded.
                if (callPreTranslateKeyBoardInput)
                {
                    PreTranslateKeyBoardInput(e);
                }
            }
        }

        /// <summary>
        /// _translateInput is invoked with a null target and the arguments this and e; any
        /// exception is swallowed so translation failures never break key handling.
        /// </summary>
        private void PreTranslateKeyBoardInput(KeyEventArgs e)
        {
            if (_translateInput != null && e != null)
            {
                try
                {
                    _translateInput.Invoke(null, new object[] { this, e });
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Floating Window Ribbon

        /// <summary>
        /// Detaches the floating ribbon; windows without a DocumentWindowContainer are ignored.
        /// </summary>
        private void RemoveFloatingWindowRibbon(WindowInfo winInfo)
        {
            if (winInfo == null)
            {
                return;
            }

            var doc = winInfo.UserControl as DocumentWindowContainer;

            if (doc == null)
            {
                return;
            }

            doc.RemoveRibbon(true);
        }

        /// <summary>
        /// Chooses the tab list from the preferences for the window type; Browser and Dbms share
        /// the browser settings. Any other type, or a preference that is off, adds no ribbon. An
        /// existing ribbon is kept, so repeated float transitions never add a second one.
        /// </summary>
        private void AddFloatingWindowRibbon(WindowInfo winInfo)
        {
            if (winInfo == null)
            {
                return;
            }

            var doc = winInfo.UserControl as DocumentWindowContainer;

            if (doc == null)
            {
                return;
            }

            if (doc.HasRibbon)
            {
                return;
            }

            string tabs;
            if ((winInfo.WindowType == WindowType.Mapper) && ProPrefs.MapWindow.ShowRibbonInFloatingMode)
            {
                tabs = ProPrefs.MapWindow.FloatingModeRibbonTabs;
            }
            else if ((winInfo.WindowType == WindowType.Browser || winInfo.WindowType == WindowType.Dbms) && ProPrefs.BrowserWindow.ShowRibbonInFloatingMode)
            {
                tabs = ProPrefs.BrowserWindow.FloatingModeRibbonTabs;
            }
            else if ((winInfo.WindowType == WindowType.Layout) && ProPrefs.LayoutWindow.ShowRibbonInFloatingMode)
            {
                tabs = ProPrefs.LayoutWindow.FloatingModeRibbonTabs;
            }
            else if ((winInfo.WindowType == WindowType.Redistricter) && ProPrefs.RedistricterWindow.ShowRibbonInFloatingMode)
            {
                tabs = ProPrefs.RedistricterWindow.FloatingModeRibbonTabs;
            }
            else
            {
                return;
            }

            Ribbon ribbonPanel = CreateRibbonForFloatingWindow(tabs, winInfo);
            if (ribbonPanel != null)
            {
                // The floating ribbon gets the application's command bindings and the
                // preview-executed handler, so commands raised from its buttons resolve through
                // the same execute and can-execute handlers.
                ribbonPanel.CommandBindings.AddRange(Application.InitializeCommandBindings(TeltaTroApplication.Instance.CommandBinding_OnExecuted, TeltaTroApplication.Instance.CommandBinding_OnCanExecute));
                CommandManager.AddPreviewExecutedHandler(ribbonPanel, PreviewCommandExecutedHandler);
                doc.AddRibbon(ribbonPanel);
            }
        }

        /// <summary>
        /// Builds a ribbon from a semicolon-separated tab list; names are matched
        /// case-insensitively and without trimming. Unknown or empty entries are skipped. For
        /// example, "TabHome;Foo" yields only the Home tab.
        /// </summary>
        private Ribbon CreateRibbonForFloatingWindow(string tabs, IWindowInfo winInfo)
        {
            if (string.IsNullOrWhiteSpace(tabs))
            {
                return null;
            }

            var floatingTab = tabs.Split(new[] { ';' });
            if (!floatingTab.Any())
            {
                return null;
            }

            Style floatingRibbonStyle = this.FindResource("FloatingWindowRibbonStyle") as Style;
            var floatingRibbon = new Ribbon() { Style = floatingRibbonStyle, RibbonState = RibbonState.Normal, Name = MainRibbon.Name };
            // The namespace is "WI_" followed by the window id, for example "WI_7" for window 7,
            // which marks this ribbon as belonging to that window; the name is copied from the
            // main ribbon.
            floatingRibbon.SetValue(TeltaTroControlCustomProperties.NamespaceProperty, $"WI_{winInfo.WindowId}");

            TextOptions.SetTextFormattingMode(floatingRibbon, TextFormattingMode.Display);
            TextOptions.SetTextRenderingMode(floatingRibbon, TextRenderingMode.ClearType);

            foreach (var tabName in floatingTab)
            {
                TabBase tb = null;
                if (string.Equals(tabName, "TabHome", StringComparison.OrdinalIgnoreCase))
                {
                    tb = new HomeTab(false);
                    tb.Name = "TabHome";
                }
                else if (string.Equals(tabName, TableTabName, StringComparison.OrdinalIgnoreCase))
                {
                    var table = new TableTab(false);
                    table.Name = TableTabName;
                    // The Table tab is preselected for Browser and Redistricter windows, the Map
                    // tab for Mapper and Mapper3D, and the Layout tab for Layout; a Dbms window
                    // preselects none.
                    table.IsChecked = winInfo.WindowType == WindowType.Browser || winInfo.WindowType == WindowType.Redistricter;
                    table.ShowTableTools(winInfo.WindowType);
                    tb = table;
                }
                else if (string.Equals(tabName, MapTabName, StringComparison.OrdinalIgnoreCase))
                {
                    var map = new MapTab(false);
                    map.Name = MapTabName;
                    map.IsChecked = winInfo.WindowType == WindowType.Mapper || winInfo.WindowType == WindowType.Mapper3D;
                    tb = map;
                }
                else if (string.Equals(tabName, SpatialTabName, StringComparison.OrdinalIgnoreCase))
                {
                    tb = new SpatialTab(false);
                    tb.Name = SpatialTabName;
                }
                else if (string.Equals(tabName, LayoutTabName, StringComparison.OrdinalIgnoreCase))
                {
                    var layout = new LayoutTab(false, true, winInfo);
                    layout.Name = LayoutTabName;
                    layout.IsChecked = winInfo.WindowType == WindowType.Layout;
                    tb = layout;
                }

                if (tb != null)
                {
                    // Each tab subscribes before it is added to the ribbon.
                    tb.Subscribe();
                    floatingRibbon.Items.Add(tb);
                }
            }

            // A backstage button is attached but collapsed, so the floating ribbon shows no
            // backstage entry.
            floatingRibbon.BackStageButton = new Syncfusion.Windows.Tools.Controls.BackStageButton() { parentRibbon = floatingRibbon };
            if (floatingRibbon.BackStageButton != null)
            {
                floatingRibbon.BackStageButton.Visibility = Visibility.Collapsed;
            }
            // Null is returned when no name matched, so AddFloatingWindowRibbon then attaches
            // nothing.
            return floatingRibbon.Items.Count > 0 ? floatingRibbon : null;
        }


        /// <summary>
        /// Restores topmost on the floating windows recorded by App_OnDeactivated, then empties the
        /// list. A failure on one window is ignored so the others are still restored.
        /// </summary>
        internal void App_OnActivated(object sender, EventArgs e)
        {
            if (AppActivateTopmostWindows == null)
            {
                return;
            }

            // Restore to OnTop mode
            foreach (FloatWinState win in this.AppActivateTopmostWindows)
            {
                try
                {
                    DockingManager.SetTopmost(win.Element, true);
                }
                catch (Exception)
                {
                }
            }

            AppActivateTopmostWindows.Clear();
        }

        internal void App_OnDeactivated(object sender, EventArgs e)
        {
            // Takes a snapshot of the floating windows that are topmost now, so App_OnActivated
            // can restore exactly those.
            AppActivateTopmostWindows = this.GetDockingManagerTopmostWindows();
            if (AppActivateTopmostWindows == null)
            {
                return;
            }

            // Temporary set target floating window to not-top mode.
            // Actually, these token DockingManager(TopMost=True) have been out of UI management by OS.
            // You will see those floating window is on top of main window if you Alt+Tab switch to another Windows task.
            foreach (FloatWinState win in AppActivateTopmostWindows)
            {
                try
                {
                    DockingManager.SetTopmost(win.Element, false);
                }
                catch (Exception)
                {
                }
            }

            try
            {
                if ((Application != null) && (Application.Windows != null))
                {
                    // Floating mapper windows also close their slider while the application is
                    // inactive; any exception in this loop is swallowed.
                    foreach (var winInfo in Application.Windows)
                    {
                        if (winInfo.WindowType == WindowType.Mapper)
                        {
                            var wi = winInfo as WindowInfo;
                            if (wi != null)
                            {
                                var teltaTroControl = wi.UserControl as DocumentWindowContainer;
                                teltaTroControl?.CloseSliderIfFloating();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Collects every floating child whose Topmost is true, together with its current float
        /// window state. A child whose lookup throws is skipped, and the result is an empty list
        /// rather than null when none match.
        /// </summary>
        private List<FloatWinState> GetDockingManagerTopmostWindows()
        {
            var container = new List<FloatWinState>();

            foreach (var child in DockingManager.Children)
            {
                var fe = child as FrameworkElement;
                if (DockingManager.GetState(fe) == DockState.Float)
                {
                    try
                    {
                        if (DockingManager.GetTopmost(fe) == true)
                            container.Add(new FloatWinState() { Element = fe, PrevState = DockingManager.GetFloatWindowState(fe) });
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            return container;
        }

        /// <summary>
        /// Forwards to the workspace handler's dirty or clean call without passing a window.
        /// </summary>
        public void SetWorkspaceDirty(bool dirty)
        {
            if (dirty)
            {
                WorkspaceHandler.SetWorkSpaceDirty();
            }
            else
            {
                WorkspaceHandler.SetWorkspaceClean();
            }
        }

        /// <summary>
        /// Turns the topmost behavior of the floating windows on or off.
        /// </summary>
        public void ToggleWindowTopmostBehavior(bool toggleTopmostOn)
        {
            // Does nothing while the backstage is open. Turning it off saves the topmost floating
            // windows and clears their flag, and turning it on restores that saved list and
            // empties it. This list is kept apart from the one used on application deactivation,
            // so the two never overwrite each other.
            if (_isBackStageOpen)
                return;

            if (toggleTopmostOn)
            {
                if (ToggleTopmostWindows != null && ToggleTopmostWindows.Any())
                {
                    foreach (FloatWinState win in this.ToggleTopmostWindows)
                    {
                        try
                        {
                            DockingManager.SetTopmost(win.Element, true);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    ToggleTopmostWindows?.Clear();
                }
            }
            else
            {
                ToggleTopmostWindows = GetDockingManagerTopmostWindows();
                if (ToggleTopmostWindows == null)
                {
                    return;
                }

                foreach (FloatWinState win in this.ToggleTopmostWindows)
                {
                    try
                    {
                        DockingManager.SetTopmost(win.Element, false);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Returns true if Application is closing.
        /// </summary>
        public bool IsApplicationClosing
        {
            // Readable by anyone, but only this assembly can set it.
            get; internal set;


        }

        /// <summary>
        /// True only outside workspace loading, only for document windows, and only when wi is the
        /// current last document window or none is recorded.
        /// </summary>
        private bool CanSetNextDocumentWindowOnHide(WindowInfo wi)
        {
            return !TeltaTro.Application.MICore.Instance.CoreController.WorkspaceLoading() && wi.IsDocumentWindow && (LastDocumentWindow == wi || LastDocumentWindow == null);
        }

        #region IIntegratedMappingApplication Implementation

        /// <summary>
        /// Shows or hides a window on request from the core. Reparented or embedded windows skip
        /// all docking work and only pass on the last-document role when they are hidden. Showing
        /// activates the window and focuses it. Hiding moves the last-document and active roles
        /// elsewhere, then calls ExecuteClose with _doingShowHideWhenClosing set, so
        /// ActiveWindowChanged ignores the change and DockStateChanged still reports the AutoHidden
        /// state.
        /// </summary>
        void IIntegratedMappingApplication.WindowShowing(IWindowInfo e, bool bShow)
        {
            var wi = e as WindowInfo;
            if (wi != null)
            {
                if (wi.IsReparented || wi.IsEmbedded)
                {
                    if (!bShow && CanSetNextDocumentWindowOnHide(wi))
                    {
                        SetNextDocumentWindow(wi);
                    }
                    return;
                }

                wi.SetVisible(bShow);
                if (bShow)
                {
                    if (SetDockingManagerActiveWindow(wi))
                    {
                        // setting DockingManager.ActiveWindow will not cause the window to get focus if the window is hidden
                        //   so we set it manually (in case dm is not active)

                        if (!wi.UserControl.IsFocused)
                            FocusManager.SetFocusedElement(this, wi.UserControl);
                    }
                }
                else
                {
                    if (CanSetNextDocumentWindowOnHide(wi))
                    {
                        SetNextDocumentWindow(wi);
                    }

                    // The replacement active window is chosen before the close, so the docking
                    // manager has no chance to reactivate the window being hidden.
                    if (Equals(DockingManager.ActiveWindow, wi.UserControl))
                    {
                        // Clear to prevent DockingManager from activating wi as the ActiveWindow 
                        ClearDockingManagerActiveWindow();
                        // First, set next active window if possible. 
                        SetNextActiveWindowInternal(wi);
                    }

                    _doingShowHideWhenClosing = true;
                    // The id is read after the replacement was chosen, so it names the new active
                    // window; 0 means there is none and nothing is restored.
                    int id = ActiveWindowId;
                    DockingManager.ExecuteClose(wi.UserControl); // AutoHide the window
                    if (id != 0) // Restore the ActiveWindow. 
                        SetDockingManagerActiveWindow(Application.Windows.FromId(id) as WindowInfo);
                    _doingShowHideWhenClosing = false;
                }

                // The add-in is notified only while the flag is set. Because the flag becomes
                // bShow, a hide notifies once and then turns notifications off for later calls.
                if (wi._shouldFireEventToAddin)
                {
                    wi._shouldFireEventToAddin = bShow;
                    OnWindowShowing(wi);
                }
            }
        }

        /// <summary>
        /// Tears down a closed window's docking element and hands the active and last-document
        /// roles to other windows. Both roles are captured before teardown. Reparented or embedded
        /// windows return early, which skips removal and the workspace calls, but the finally block
        /// still raises OnWindowClosed and picks the next windows.
        /// </summary>
        void IIntegratedMappingApplication.WindowClosed(IWindowInfo e)
        {
            bool wasActiveWindow = false;
            bool wasLastDocumentWindow = false;
            var windowInfo = e as WindowInfo;

            try
            {
                if (windowInfo != null)
                {
                    wasActiveWindow = windowInfo == ActiveWindow || Equals(windowInfo.UserControl, DockingManager.ActiveWindow);
                    wasLastDocumentWindow = windowInfo == LastDocumentWindow;
                    if (windowInfo.IsReparented || windowInfo.IsEmbedded)
                        return;

                    if (windowInfo.UserControl != null)
                    {
                        // Handlers attached to this window are removed so the closed window no
                        // longer calls back into the main window.
                        windowInfo.UserControl.SizeChanged -= WindowContainer_OnSizeChanged;
                    }
                    windowInfo.PropertyChanged -= WinInfo_PropertyChanged;

                    if (windowInfo.WindowType == WindowType.LegendDesigner)
                    {
                        LegendTools.IsGroupVisible = false;
                    }

                    _ignoreDockingManagerActivateEvent = true;
                    // Setting this flag is what makes OnClose and CloseTabItems leave Cancel false
                    // after their Close call returns.
                    _userDidNotCancel = true; // Closing done
                    var el = windowInfo.UserControl;
                    RemoveDockingManagerContextMenu(el);
                    // The element is removed from both the document container and the docking
                    // manager's children while activation events are ignored, so the resulting
                    // ActiveWindowChanged and close callbacks do nothing.
                    var dc = DockingManager.DocContainer;
                    try
                    {
                        // Process the displayed closing action( We have to clear DockingManager.ActiveWindow manually if it is disabled )
                        if (DockingManager.ActiveWindow == windowInfo.UserControl)
                        {
                            DockingManager.ActiveWindow = null;
                        }
                        _ignoreDockingManagerActivateEvent = true;
                        // Actually close the window
                        dc.Items.Remove(el);
                        DockingManager.Children.Remove(el);
                        if (_runTimeAddedControls != null)
                        {
                            // The first run-time control whose name equals the element's name is
                            // dropped from the list as well.
                            var dpm = _runTimeAddedControls.FirstOrDefault(x => x.Name == el.Name);
                            if (dpm != null)
                            {
                                _runTimeAddedControls.Remove(dpm);
                            }
                        }
                    }
                    finally
                    {
                        _ignoreDockingManagerActivateEvent = false;
                    }
                }

                // These calls also run when e is not a WindowInfo, in which case null is passed as
                // windowInfo.
                WorkspaceHandler.SetWorkSpaceDirty(e);
                WorkspaceHandler.UserControlDestroyed(windowInfo);
            }
            finally
            {
                _ignoreDockingManagerActivateEvent = false;
                OnWindowClosed(e);

                // The last-document role is reassigned first, then the active window, for the
                // window that held the role or whenever nothing holds it now.
                if (wasLastDocumentWindow || LastDocumentWindow == null)
                {
                    SetNextDocumentWindow(windowInfo);
                }

                // Then, set ActiveWindow
                if (wasActiveWindow || DockingManager.ActiveWindow == null)
                {
                    SetNextActiveWindowInternal(windowInfo);
                }
            }
        }

        /// <summary>
        /// Saves the window's size whenever its document or tool container is resized; the id comes
        /// from the container, and other sender types are ignored.
        /// </summary>
        private void WindowContainer_OnSizeChanged(object sender, SizeChangedEventArgs sizeChangedEventArgs)
        {
            var dwc = sender as DocumentWindowContainer;
            if (dwc != null)
            {
                var wi = Application.Windows.FromId(dwc.WindowId);
                SaveWindowSizeInternal(wi);
            }
            else
            {
                var tw = sender as ToolWindowContainer;
                if (tw != null)
                {
                    var wi = Application.Windows.FromId(tw.WindowId);
                    SaveWindowSizeInternal(wi);
                }
            }
        }

        #endregion IIntegratedMappingApplication Implementation
    }
}
