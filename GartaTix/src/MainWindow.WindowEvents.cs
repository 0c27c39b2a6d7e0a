/*
 * Wires the main ribbon window to application, workspace, system and ribbon events, and turns
 * those events into UI updates. When the docking manager loads, DockingManager_Loaded can restore
 * the tool window layout, subscribes the ribbon tabs and sets focus and key-tip options. It then
 * queues the initial documents to open at idle priority. SubscribeEvents attaches the application,
 * workspace and display handlers and creates the WorkspaceHandler; UnsubscribeEvents detaches
 * them, plus some handlers attached elsewhere, and the Closed handler calls it before shutting
 * down. The other handlers resolve context help, forward routed commands, let split buttons take
 * on the last command chosen, remember ribbon tabs per document window type and raise notification
 * clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Navigation;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Data;
using TeltaTro.Licensing;
using TeltaTro.Types;
using Syncfusion.SfRadialMenu.Wpf;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Tools.Controls;
using Font = System.Drawing.Font;
using TeltaTro.StyleResources;
using TeltaTro.MelsaNex.SolvoVio;
using GartaTix.Tabs;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using GartaTix.Controls;

namespace GartaTix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow :  RibbonWindow, INotifyPropertyChanged, IGartaTixHost, IIntegratedMappingApplication
    {
        #region Window Events

        /// <summary>
        /// Restores the tool window layout first, because the ribbon and focus setup below run
        /// against the docking manager's final containers.
        /// </summary>
        void DockingManager_Loaded(object sender, RoutedEventArgs e)
        {
            // The layout is rebuilt from DockStateFile only when the core ignore flag is off and
            // the preference asks for it. Otherwise no tool windows are created here.
            if (!TeltaTroCore._ignoreState && TeltaTroPreferenceProperties.LoadDockingStateOnStartup)
            {
                CreateToolWindows(DockStateFile);
            }

            // The preference is stored as a number and cast to TabTrackingType, so its value must
            // match one of the enum's members.
            _tabTracking = (TabTrackingType) TeltaTroPreferenceProperties.TabTrackingType;

            TabHome.IsChecked = true;

            // Each ribbon tab attaches its own handlers here, after the window and docking manager
            // exist.
            TabLayerStyle.Subscribe();
            TabLayerLabeling.Subscribe();
            TabLayout.Subscribe();
            TabLegend.Subscribe();
            TabTable.Subscribe();
            TabGridlines.Subscribe();
            TabTheme.Subscribe();
            TabMapTime.Subscribe();
            // WorkspaceHandler is created in SubscribeEvents, so that method must have run before
            // this handler; otherwise this line meets a null.
            WorkspaceHandler.SetUnNamedWorkspace();

            SetWindowTileStyle("RibbonWindowTitleBackground", "RibbonWindowTitleForeground");

            MainRibbon.BackStageOpened += MainRibbon_BackStageOpened;

            //We cannot stop the documents from getting focus in a Smart Window so
            //do not give the documents the ability to have focus
            var documentContainer = DockingManager.DocContainer as DocumentContainer;
            // The "as" cast gives null when DocContainer is not a DocumentContainer, and then both
            // focus changes are skipped.
            if (documentContainer != null)
            {
                documentContainer.Focusable = false;
                // The enclosing ContentControl is also made non-focusable, so focus cannot land on
                // the wrapper around the documents either.
                ContentControl crls = documentContainer.FindParent<ContentControl>();
                if (crls != null)
                    crls.Focusable = false;
            }
            // Key tips are shown unless the HideKeyTip preference is set.
            MainRibbon.AllowKeyTip = !TeltaTroPreferenceProperties.HideKeyTip;

            var docMgrType = typeof(DockingManager);
            // Reads a private field of DockingManager by reflection. If no field of that name
            // exists, GetField returns null and _runTimeAddedControls is not assigned. If the
            // field holds something other than a List<DockingParams>, the "as" cast stores null.
            var dmsField = docMgrType.GetField("runTimeAddedParams", BindingFlags.NonPublic | BindingFlags.Instance);

            if (dmsField != null)
            {
                // runTimeAddedControls field - list of all dockingparam objects
                _runTimeAddedControls = dmsField.GetValue(DockingManager) as List<DockingParams>;
                
            }
            // ApplicationIdle priority defers opening the documents until the dispatcher has
            // finished the higher-priority work still pending, such as layout and rendering of
            // this window.
            Dispatcher.BeginInvoke(
                new Action(
                    () =>
                    {
                        TeltaTroCore.OpenInitialDocuments();
                    }),
                System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Runs when a ribbon control is copied onto the quick access toolbar. orgItem is the clone
        /// and item is the original. The attached values (name, user-added flag, control id,
        /// namespace, tag, help id) are copied to the clone so the toolbar copy is identified and
        /// helped like the original.
        /// </summary>
        private void QuickAccessToolBar_QATItemAdded(object sender, EventArgs e)
        {
            var args = e as QATItemEventArgs;

            if (args != null && (args.ClonedItem is FrameworkElement && args.OriginalItem is FrameworkElement))
            {
                var orgItem = args.ClonedItem as FrameworkElement;
                var item = args.OriginalItem as FrameworkElement;
                item.SetIsQatItem(true);
                orgItem.Name = item.Name;
                orgItem.SetIsUserAdded(item.GetIsUserAdded());
                orgItem.SetControlId(item.GetControlId());
                orgItem.SetNamespace(item.GetNamespace());
                orgItem.SetTeltaTroControlTag(item.GetTeltaTroControlTag());
                orgItem.SetContextHelpId(item.GetContextHelpId());

                // Only named, user-added controls are recorded in the ribbon's QAT collection,
                // keyed by control id and valued by the unique name from RibbonCommandManager, and
                // then marked for persistence.
                if (item.GetIsUserAdded() && !string.IsNullOrEmpty(item.Name))
                {
                    var mainRibbon = GartaTixApplication.Instance.Ribbon as TeltaTroRibbon;
                    mainRibbon?.QATItemCollection.Add(item.GetControlId(), RibbonCommandManager.GetUniqueItemName(item));
                    mainRibbon?.QATItemCollection.ItemsToPersist(item.GetControlId());
                }
            }
        }

        /// <summary>
        /// Mirrors the add handler: under the same named, user-added condition, it removes the
        /// control id from the persisted list and then from the collection. Both items must be
        /// FrameworkElements, although only the original is read.
        /// </summary>
        private void QuickAccessToolBar_QATItemRemoved(object sender, EventArgs e)
        {
            var mainRibbon = GartaTixApplication.Instance.Ribbon as TeltaTroRibbon;
            var args = e as QATItemEventArgs;
            if (args != null && (args.ClonedItem is FrameworkElement && args.OriginalItem is FrameworkElement))
            {
                var item = args.OriginalItem as FrameworkElement;
                if (item.GetIsUserAdded() && (!string.IsNullOrEmpty(item.Name)))
                {
                    mainRibbon?.QATItemCollection.PersistItems?.Remove(item.GetControlId());
                    mainRibbon?.QATItemCollection.Remove(item.GetControlId());
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Must be paired with UnsubscribeEvents, because the application events and the static
        /// SystemEvents.DisplaySettingsChanged keep references to this window while handlers stay
        /// attached.
        /// </summary>
        private void SubscribeEvents()
        {
            Application.Events.StatusFieldTextChanged += Events_SetStatusFieldTextChanged;
            Application.Events.StatusFieldVisibilityChanged += Events_SetStatusFieldVisibilityChanged;
            Application.Events.MruListChanged += FileOpenGallerySplitButton.Events_OnMruListChanged;
            Application.Events.ConnectionListChanged += FileOpenGallerySplitButton.Events_ConnectionListChanged;
            Application.Events.ConfigureStatusField += Events_ConfigureStatusField;
            Application.Events.ApplicationQuit += Events_ApplicationQuit;
            Application.Events.SelectionChanged += Events_SelectionChanged;
            Application.Events.LayerSelectionChanged += Events_LayerSelectionChanged;
            Application.Events.PreferencesChanged += Events_PreferencesChanged;
            Activated += TeltaTroApplication.Instance.MainWindow_ApplicationActivated;
            Application.Events.SubscriptionChanged += EventsOnSubscriptionChanged;

            // CloseAllExecutedForWorkspace exists only on the concrete ApplicationEvents type, so
            // this subscription is skipped when Events is another implementation.
            var appEvents = Application.Events as ApplicationEvents;
            if (appEvents != null)
                appEvents.CloseAllExecutedForWorkspace += Events_CloseAllExecutedForWorkspace;

            // WorkspaceHandler is created here, so any code that uses it depends on this method
            // having run.
            WorkspaceHandler = new WorkspaceHandler(Application, DockingManager);
            WorkspaceHandler.PropertyChanged += WorkspaceHandler_PropertyChanged;
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEventsDisplaySettingsChanged;
        }

        /// <summary>
        /// Detaches the handlers attached in SubscribeEvents. It also removes the
        /// unhandled-exception and task-collection handlers, which are attached elsewhere. The
        /// WorkspaceHandler handler is removed before the handler is shut down.
        /// </summary>
        private void UnsubscribeEvents()
        {
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= SystemEventsDisplaySettingsChanged;
            Application.Events.StatusFieldTextChanged -= Events_SetStatusFieldTextChanged;
            Application.Events.StatusFieldVisibilityChanged -= Events_SetStatusFieldVisibilityChanged;
            Application.Events.MruListChanged -= FileOpenGallerySplitButton.Events_OnMruListChanged;
            Application.Events.ConnectionListChanged -= FileOpenGallerySplitButton.Events_ConnectionListChanged;
            Application.Events.ConfigureStatusField -= Events_ConfigureStatusField;
            Application.Events.ApplicationQuit -= Events_ApplicationQuit;
            Application.Events.SelectionChanged -= Events_SelectionChanged;
            Application.Events.LayerSelectionChanged -= Events_LayerSelectionChanged;
            Application.Events.PreferencesChanged -= Events_PreferencesChanged;
            Activated -= TeltaTroApplication.Instance.MainWindow_ApplicationActivated;
            Application.Events.SubscriptionChanged -= EventsOnSubscriptionChanged;

            var appEvents = Application.Events as ApplicationEvents;
            if (appEvents != null)
                appEvents.CloseAllExecutedForWorkspace -= Events_CloseAllExecutedForWorkspace;

            if (WorkspaceHandler != null)
            {
                WorkspaceHandler.PropertyChanged -= WorkspaceHandler_PropertyChanged;
                WorkspaceHandler.Shutdown();
            }

            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;

            // The task collection is checked for null before its two handlers are removed.
            if (TeltaTroTasks.InternalTaskCollection != null)
            {
                TeltaTroTasks.InternalTaskCollection.ItemPropertyChanged -= InternalTaskCollection_ItemPropertyChanged;
                TeltaTroTasks.InternalTaskCollection.ItemRemoved -= InternalTaskCollection_ItemRemoved;
            }
        }

        /// <summary>
        /// Teardown order: close the status bar popup and notification window, detach handlers, log
        /// the shutdown, then end the WPF application last, so the logging still runs.
        /// </summary>
        void MiRibbonWindow_Closed(object sender, EventArgs e)
        {
            DeInitializeStatusBarPopUp();
            DeInitializeNotificationWindow();
            UnsubscribeEvents();
            UsageLogger.LogShutDownEvent();
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// A subscription change affects file names, styles and the title. All three are
        /// recomputed, then bindings on SubscriptionPlan are told to re-read.
        /// </summary>
        private void EventsOnSubscriptionChanged(object sender, EventArgs eventArgs)
        {
            SetSerializationFileNames();
            SetStyleOverrides();
            UpdateApplicationTitleWithWorName();
            OnPropertyChanged(nameof(SubscriptionPlan));
        }

        #endregion

        #region Workspace Handling

        /// <summary>
        /// Only changes to WorkSpaceField retitle the window; other property names are ignored.
        /// </summary>
        void WorkspaceHandler_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "WorkSpaceField")
            {
                UpdateApplicationTitleWithWorName();
            }
        }

        /// <summary>
        /// A custom root title (one that differs from DefaultTitleStringResource) always wins, and
        /// the workspace panel is hidden. Example: with the default root and workspace "Roads", the
        /// title becomes "Roads - " followed by TitleStringResource, and the panel shows "Roads"
        /// with the full path as its tooltip.
        /// </summary>
        private void UpdateApplicationTitleWithWorName()
        {
            var customTitle = _mainWindowTitleRoot != DefaultTitleStringResource;
            // InvokeAsync runs the UI changes on the window's dispatcher thread, as WPF requires,
            // even when the workspace event is raised on another thread.
            Dispatcher.InvokeAsync(() =>
            {
                if (string.IsNullOrWhiteSpace(WorkspaceHandler.WorkSpaceField) | customTitle)
                {
                    CurrentWorkSpacePanel.Visibility = Visibility.Collapsed;
                    MainWindowTitle = _mainWindowTitleRoot;
                }
                else
                {
                    StCurrentWrkSpc.Text = WorkspaceHandler.WorkSpaceField;
                    StCurrentWrkSpc.ToolTip = WorkspaceHandler.CurrentWorkspaceFullPath;
                    MainWindowTitle = (WorkspaceHandler.WorkSpaceField + " - " + TitleStringResource);
                    CurrentWorkSpacePanel.Visibility = Visibility.Visible;
                }
            });
        }
        #endregion

        #region Logging Events

        /// <summary>
        /// Static handler. The empty catch means a failure while writing the event log cannot throw
        /// again from inside the unhandled-exception path. The message holds the app domain's
        /// friendly name and the exception object.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                EventLogMessage(string.Format("UnhandledException event raised in {0}: {1}", AppDomain.CurrentDomain.FriendlyName, e.ExceptionObject));
            }
            catch
            { }
        }
        #endregion

        #region Handling Ribbon Buttons Commands and Screen Help Commands

        /// <summary>
        /// Tries help sources in order, stopping at the first that applies: a user-added control
        /// goes to its proxy; a MapBasicCommand uses its id; the control's ContextHelpId is used
        /// next; and a null or unmatched control falls back to the title bar help button, or to the
        /// general help contents.
        /// </summary>
        private void ExecuteControlHelp(UIElement ctrl)
        {
            if (ctrl != null)
            {
                if ((bool) ctrl.GetValue(TeltaTroControlCustomProperties.IsUserAddedProperty))
                {
                    OnHelpExecuted(ctrl.GetProxyControl());
                    return;
                }

                if (ctrl is ICommandSource)
                {
                    if ((ctrl as ICommandSource).Command is MapBasicCommand cmd)
                    {
                        // CustomHelpId takes priority, and the second argument is true only when
                        // it is used. Example: CustomHelpId null and CommandId 42 gives 42 with
                        // false; CustomHelpId 7 gives 7 with true; CommandId -1 with no custom id
                        // falls through to ContextHelpId.
                        var commandId = cmd.CustomHelpId ?? cmd.CommandId;
                        if (commandId != -1)
                        {
                            HelpCommands.ContextHelp.Execute(commandId, cmd.CustomHelpId.HasValue);
                            return;
                        }
                    }
                }
                var value = ctrl.GetContextHelpId();
                if (value != null)
                {
                    // The help id's string form is parsed with int.Parse, which throws a
                    // FormatException if it is not numeric. The true flag marks it as a custom id.
                    HelpCommands.ContextHelp.Execute(int.Parse(value.ToString()), true);
                    return;
                }
            }
            // The first WindowTitleBarButton found in the title bar is used as the help button.
            var helpCommand = VisualUtils.FindDescendant(MiRibbonWindow.TitleBar, typeof(WindowTitleBarButton)) as WindowTitleBarButton;

            if (helpCommand?.Command is null)
            {
                HelpCommands.HelpContents.Execute(this, null);
                return;
            }

            // QueryContract probes the add-in contract before the command runs. If the probe or
            // the run throws, the command is reset through SetHelpButtonCommand and run again. If
            // that also throws, the command and tooltip are cleared, so later requests take the
            // HelpContents branch above.
            try
            {
                (helpCommand.Command as CommandContractToViewAddInAddInAdapter)?.Contract
                    .QueryContract(string.Empty);
                helpCommand.Command.Execute(null);
            }
            catch
            {
                try
                {
                    SetHelpButtonCommand(null, null);
                    helpCommand.Command.Execute(null);
                }
                catch
                {
                    helpCommand.Command = null;
                    helpCommand.ToolTip = null;
                }
            }
        }

        /// <summary>
        /// Finds the control under the mouse, trying in turn the nearest ButtonBase in the visual
        /// tree, then in the logical tree, then the first element hit at the mouse position, and
        /// finally the element directly under the mouse.
        /// </summary>
        void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs args)
        {
            var currentCtrl = Mouse.DirectlyOver as UIElement;

            var ctrl = findButtonBaseFromVisualTree(currentCtrl) ?? findButtonBaseFromLogicalTree(currentCtrl); 
            ctrl ??= this.FindAllElementsUnderMouse(Mouse.GetPosition(currentCtrl), currentCtrl, currentCtrl).FirstOrDefault() ?? currentCtrl;

            this.ExecuteControlHelp(ctrl);
        }

        /// <summary>
        /// Only CustomMenuCommand instances decide. For other commands, CanExecute keeps its
        /// default of false.
        /// </summary>
        void TeltaTroCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command is CustomMenuCommand command)
            {
                e.CanExecute = command.CanExecute(sender, e);
            }
        }

        /// <summary>
        /// Commands that are not CustomMenuCommand are ignored here.
        /// </summary>
        void TeltaTroCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            (e.Command as CustomMenuCommand)?.Execute(sender, e);
        }

        void SaveCurrentWorkspaceCommand_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command is TeltaTroCommand command)
            {
                e.CanExecute = command.CanExecute(sender, e);
            }
        }

        /// <summary>
        /// _fromMainProRibbon is true only while the save runs. The finally block clears it even
        /// when the save throws. Focus returns to the window afterwards.
        /// </summary>
        void SaveCurrentWorkspaceCommand_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                TeltaTroApplication.Instance._fromMainProRibbon = true;
                WorkspaceHandler.SaveCurrentWorkspace(true, false, false);
                Focus();
            }
            finally
            {
                TeltaTroApplication.Instance._fromMainProRibbon = false;
            }
        }
        #endregion

        #region Setting Commands

        /// <summary>
        /// Runs before any routed command executes. For a button inside a SplitButton, it stops
        /// unless the button's command can execute: a RoutedCommand is checked against the button
        /// as target, other commands with a null parameter, and a null command stops it. When
        /// RememberLastCommand is set, the split button takes over the button's icons, data context
        /// and command, so its main part repeats the last choice.
        /// </summary>
        void PreviewCommandExecutedHandler(object target, ExecutedRoutedEventArgs e)
        {
            if (e.OriginalSource is ButtonBase)
            {
                var buttonBase = e.OriginalSource as ButtonBase;
                SplitButton splitButton = buttonBase.FindParentLogicalTree<SplitButton>();
                if (splitButton != null)
                {
                    ICommand command = buttonBase.Command;
                    if (command is RoutedCommand)
                    {
                        if (!((RoutedCommand) command).CanExecute(null, buttonBase))
                        {
                            return;
                        }
                    }
                    else if ((command == null) || !command.CanExecute(null))
                    {
                        return;
                    }
                    var rememberLastCommand = (bool)splitButton.GetValue(TeltaTroControlCustomProperties.RememberLastCommandProperty);
                    if (rememberLastCommand)
                    {
                        try
                        {
                            // Icons are read by reflection, ignoring case, because button types
                            // differ. A missing property is skipped, and any exception is
                            // swallowed so that a failed icon copy does not block the command copy
                            // below.
                            var prop = buttonBase.GetType().GetProperty("SmallIcon",
                                BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (prop != null)
                            {
                                splitButton.SmallIcon =
                                    (ImageSource)prop.GetValue(buttonBase);
                            }

                            prop = buttonBase.GetType().GetProperty("LargeIcon",
                                 BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                            if (prop != null)
                            {
                                splitButton.LargeIcon =
                                    (ImageSource)prop.GetValue(buttonBase);
                            }
                        }
                        catch
                        {
                        }

                        try
                        {
                            // The split button's DataContext becomes the command, so its bindings
                            // resolve against that command. If DataContext is itself bound, the
                            // binding target is refreshed.
                            splitButton.DataContext = buttonBase.Command;
                            splitButton
                                .GetBindingExpression(FrameworkElement.DataContextProperty)
                                ?.UpdateTarget();
                        }
                        catch
                        {
                        }
                        // For built-in buttons, the label, icon, tooltip and background bindings
                        // are refreshed from the new DataContext. User-added buttons keep the
                        // icons copied directly above.
                        var isAddInCommand = buttonBase.GetIsUserAdded();
                        if (!isAddInCommand)
                        {
                            splitButton
                                .GetBindingExpression(RibbonItemsControl.LabelProperty)
                                ?.UpdateTarget();
                            splitButton
                                .GetBindingExpression(RibbonItemsControl.SmallIconProperty)
                                ?.UpdateTarget();
                            splitButton
                                .GetBindingExpression(RibbonItemsControl.LargeIconProperty)
                                ?.UpdateTarget();
                            splitButton
                                .GetBindingExpression(FrameworkElement.ToolTipProperty)
                                ?.UpdateTarget();
                            splitButton
                                .GetBindingExpression(BackgroundProperty)
                                ?.UpdateTarget();
                        }

                        // The command is assigned after the visual update, and its parameter is
                        // copied too, so a click on the split button reproduces the same call.
                        splitButton.Command = command;
                        splitButton.CommandParameter = buttonBase.CommandParameter;
                    }
                }
            }
            else if(e.OriginalSource is MainWindow)
            {
                // A command whose source is the window itself sets _fromMainProRibbon only when
                // its Category equals the application-commands resource string; this handler does
                // not clear the flag.
                var menuCommand = e.Command as TeltaTroCommand;
                if (menuCommand != null &&
                    (menuCommand.Category == TeltaTro.Controls.Properties.Resources.Command_Category_ApplicationCommands))
                {
                    TeltaTroApplication.Instance._fromMainProRibbon = true;
                }
            }
        }

        #endregion

        /// <summary>
        /// Ignored while _ignoreRibbonSelectionChange is set. Otherwise it takes the first checked
        /// tab, names it if needed and records it as current and as the last document window's
        /// LastTab. For tracked tabs it also remembers the tab per window type.
        /// </summary>
        private void Ribbon_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (_ignoreRibbonSelectionChange)
                return;

            var currentSetTab = MainRibbon.Items.Cast<RibbonTab>().Where(item => item.IsChecked.Equals(true)).FirstOrDefault();

            if (currentSetTab != null)
            {
                if (string.IsNullOrEmpty(currentSetTab.Name))
                {
                    // A generated name is needed because the name is stored as the tab key. The
                    // "tab_" prefix and the underscores keep it a valid WPF Name, since a GUID can
                    // start with a digit and contains hyphens.
                    var name = "tab_" + Guid.NewGuid().ToString().Replace('-', '_');
                    currentSetTab.Name = name;
                }
                _currentSelectedTab = currentSetTab.Name;
                if (LastDocumentWindow != null)
                {
                    LastDocumentWindow.LastTab = currentSetTab.Name;
                    if (currentSetTab.GetIsTabTrackedProperty())
                    {
                        // LastTab is already set at this point. The switch only keeps certain tabs
                        // out of the per-type memory: Layout for Map, Layout and Browser windows;
                        // Layout and Map for BrowseAndMap; Map, Table and Spatial for Layer3D.
                        // Other window types always record. Example: picking the Layout tab over a
                        // Map window leaves _lastTabByWindowType[Map] unchanged.
                        switch (LastDocumentWindow.WindowType)
                        {
                            case WindowType.Map:
                            case WindowType.Layout:
                                {
                                    if (currentSetTab.Name == LayoutTabName)
                                        return;
                                    break;
                                }

                            case WindowType.BrowseAndMap:
                            {
                                if (currentSetTab.Name == LayoutTabName || currentSetTab.Name == MapTabName)
                                    return;
                                break;
                            }

                            case WindowType.Browser:
                                {
                                    if (currentSetTab.Name == LayoutTabName)
                                        return;
                                    break;
                                }

                            case WindowType.Layer3D:
                                {
                                    if (currentSetTab.Name == MapTabName || currentSetTab.Name == TableTabName || currentSetTab.Name == SpatialTabName)
                                        return;
                                    break;
                                }
                        }
                        _lastTabByWindowType[LastDocumentWindow.WindowType] = currentSetTab.Name;
                    }
                }
            }
        }
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI is handed to the operating system to open. The event is then
            // marked handled, so the Hyperlink does not navigate on its own.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        #region NotificationWindow Handling Events
        private void NotificationWindow_BalloonTipHiding(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Handles the Click event of the Control control.
        /// </summary>
        private void NotificationWindow_IconClick(object sender, MouseButtonEventArgs e)
        {
            // Builds a notification from the balloon's current title, text, icon (cast to
            // NotificationType) and location, and passes the routed event's name as the trigger.
            if (sender is NotifyIcon notifyIcon)
            {
                OnNotificationClicked(new
                    NotificationEventArgs(new NotificationObject()
                {
                    Title = notifyIcon.BalloonTipTitle,
                    Message = notifyIcon.BalloonTipText,
                    Type = (NotificationType)notifyIcon.BalloonTipIcon,
                    NotificationLocation = notifyIcon.BalloonTipLocation
                },
                    e.RoutedEvent.Name));
            }
        }

        private void NotificationWindow_Click(object sender, EventArgs e)
        {
            var args = e as RoutedEventArgs;
            if (sender is NotifyIcon notifyIcon)
            {
                NotificationObject notification = null;
                // A NotificationObject stored in NotificationWindow.Tag is preferred over one
                // rebuilt from the balloon's fields.
                if (NotificationWindow.Tag is NotificationObject notificationObject)
                {
                    notification = notificationObject;
                }
                else
                {
                    notification = new NotificationObject()
                    {
                        Title = notifyIcon.BalloonTipTitle,
                        Message = notifyIcon.BalloonTipText,
                        Type = (NotificationType)notifyIcon.BalloonTipIcon,
                        NotificationLocation = notifyIcon.BalloonTipLocation
                    };
                }
                // When the event args are not RoutedEventArgs, "Click" is passed as the event
                // name.
                OnNotificationClicked(new
                    NotificationEventArgs(notification,
                    args != null ? args.RoutedEvent.Name : "Click"));
            }
        }
   
         #endregion
    }
}
