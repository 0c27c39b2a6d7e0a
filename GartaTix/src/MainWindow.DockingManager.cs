/*
 * Builds and tears down the docking manager's right-click menus for each hosted window, and reacts
 * to application events by updating the ribbon, the status bar fields and the preferences of open
 * tool windows. Each custom menu item carries its WindowInfo in Tag, so the close, hide and clone
 * handlers can act on the right window; RemoveDockingManagerContextMenu must undo what
 * CustomizeDockingManagerContextMenu attached. Status bar text, visibility and the map-only popups
 * are driven by separate events, and ClearStatusBarText resets them to blank text and default
 * tooltips. Small helpers pick dock targets among visible windows, report per-type floating ribbon
 * preferences and build the projection field's tooltip.
 */
using Syncfusion.Windows.Tools.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.Application;
using TeltaTro.Types;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Controls;
using TeltaTro.Constants;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Preferences;

namespace GartaTix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow
    {
        #region Methods

        #region DockingManager

        /// <summary>
        /// Detaches the items that CustomizeDockingManagerContextMenu attached to the element,
        /// matching them by their Name. The same item instances were put in both the custom and the
        /// tab item collections, so both are walked; removing a handler that is no longer
        /// subscribed does nothing in C#. Items with other names are left untouched.
        /// </summary>
        private void RemoveDockingManagerContextMenu(FrameworkElement el)
        {
            var cmiCollection = DockingManager.GetCustomMenuItems(el);
            if (cmiCollection != null)
            {
                foreach (var item in cmiCollection)
                {
                    if (item is CustomMenuItem)
                    {
                        var customMenuItem = (CustomMenuItem)item;
                        if (customMenuItem.Name == "_closeMenuItem")
                        {
                            // Only the close item also subscribed to Loaded, so only it
                            // unsubscribes from Loaded; clearing Tag drops the item's reference to
                            // the WindowInfo.
                            customMenuItem.Click -= CloseMenuItem_Click;
                            customMenuItem.Loaded -= CloseMenuItem_Loaded;
                            customMenuItem.Tag = null;
                            customMenuItem.Dispose();
                        }
                        else if (customMenuItem.Name == "_hideMenuItem")
                        {
                            customMenuItem.Click -= HideMenuItem_Click;
                            customMenuItem.Tag = null;
                            customMenuItem.Dispose();
                        }
                        else if (customMenuItem.Name == "_cloneMenuItem")
                        {
                            customMenuItem.Click -= CloneMenuItem_Click;
                            customMenuItem.Tag = null;
                            customMenuItem.Dispose();
                        }
                    }
                }
            }

            // Second pass over the document tab context menu, which holds the same close, hide and
            // clone instances added alongside the custom menu items.
            var dtimiCollection = DockingManager.GetDocumentTabItemContextMenuItems(el);
            if (dtimiCollection != null)
            {
                foreach (var item in dtimiCollection)
                {
                    if (item is CustomMenuItem)
                    {
                        var customMenuItem = (CustomMenuItem)item;
                        if (customMenuItem.Name == "_closeMenuItem")
                        {
                            customMenuItem.Click -= CloseMenuItem_Click;
                            customMenuItem.Tag = null;
                            customMenuItem.Dispose();
                        }
                        else if (customMenuItem.Name == "_hideMenuItem")
                        {
                            customMenuItem.Click -= HideMenuItem_Click;
                            customMenuItem.Tag = null;
                            customMenuItem.Dispose();
                        }
                        else if (customMenuItem.Name == "_cloneMenuItem")
                        {
                            customMenuItem.Click -= CloneMenuItem_Click;
                            customMenuItem.Tag = null;
                            customMenuItem.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the element's header menu and document tab menu with custom items in the order
        /// close, hide, clone. Each item keeps the WindowInfo in Tag, which is the only link the
        /// click handlers use to find the window. The clone item appears only for document windows
        /// that are neither Redistricter nor LayoutDesigner windows, whatever the two flags say.
        /// </summary>
        private void CustomizeDockingManagerContextMenu(WindowInfo wi, FrameworkElement el, bool showHideMenu, bool showCloseMenu)
        {
            CustomMenuItemCollection cmiCollection = new CustomMenuItemCollection();
            DocumentTabItemMenuItemCollection dtimiCollection = new DocumentTabItemMenuItemCollection();

            if (showCloseMenu)
            {
                var closeMenuItem = new CustomMenuItem
                {
                    Header = TeltaTro.Controls.Properties.Resources.Command_CloseSelectedWindow_Label,
                    Name = "_closeMenuItem"
                };
                closeMenuItem.SetValue(TeltaTroControlCustomPropertiesExtended.ContextHelpIdProperty, TeltaTroConstants.WindowHeaderContextMenuHelpId);
                closeMenuItem.Tag = wi;
                closeMenuItem.Click += CloseMenuItem_Click;
                cmiCollection.Add(closeMenuItem);
                // Loaded is hooked so the close item's enabled state is refreshed from the docking
                // manager's CanClose value each time the item loads, rather than fixed now.
                closeMenuItem.Loaded += CloseMenuItem_Loaded;
                dtimiCollection.Add(closeMenuItem);
            }

            // The docking manager's own hide and close entries are turned off so they don't appear
            // next to the custom ones built here.
            DockingManager.SetShowHiddenMenuItem(el, false);
            DockingManager.SetShowCloseMenuItem(el, false);
            if (showHideMenu)
            {
                var hideMenuItem = new CustomMenuItem
                {
                    Header = TeltaTro.Controls.Properties.Resources.Command_HideSelectedWindow_Label,
                    Name = "_hideMenuItem"
                };
                hideMenuItem.SetValue(TeltaTroControlCustomPropertiesExtended.ContextHelpIdProperty, TeltaTroConstants.WindowHeaderContextMenuHelpId);
                hideMenuItem.Tag = wi;
                hideMenuItem.Click += HideMenuItem_Click;
                cmiCollection.Add(hideMenuItem);
                dtimiCollection.Add(hideMenuItem);
            }

            CustomMenuItem cloneMenuItem = null;
            if (wi.IsDocumentWindow && wi.WindowType != WindowType.Redistricter && wi.WindowType != WindowType.LayoutDesigner)
            {
                cloneMenuItem = new CustomMenuItem()
                {
                    Header = TeltaTro.Controls.Properties.Resources.Command_CloneSelectedWindow_Label,
                    Name = "_cloneMenuItem"
                };

                if (cloneMenuItem != null)
                {
                    cloneMenuItem.Tag = wi;
                    cloneMenuItem.Click += CloneMenuItem_Click;
                    // If the icon image can't be created from the pack URI, the exception is
                    // swallowed and the item is still added without an icon.
                    try
                    {
                        BitmapImage image = new BitmapImage();
                        System.Windows.Controls.Image imageControl = new System.Windows.Controls.Image();

                        image.BeginInit();
                        image.UriSource = new Uri("pack://application:,,,/TeltaTro.StyleResources;component/Images/Mapping/CloneMap_16x16.png", UriKind.RelativeOrAbsolute);
                        image.EndInit();

                        imageControl.Source = image;
                        cloneMenuItem.Icon = imageControl;
                        cloneMenuItem.IsCheckable = false;
                    }
                    catch (Exception)
                    {
                        cloneMenuItem.Icon = null;
                    }
                    cmiCollection.Add(cloneMenuItem);

                }
            }

            // The clone item is added to the tab menu here, after the hide item, so both menus
            // list items in the same order.
            if (cloneMenuItem != null)
            {
                dtimiCollection.Add(cloneMenuItem);
            }
            // Assigning fresh collections replaces whatever custom items the element had before;
            // RemoveDockingManagerContextMenu is what unhooks the old ones.
            DockingManager.SetCustomMenuItems(el, cmiCollection);
            DockingManager.SetDocumentTabItemContextMenuItems(el, dtimiCollection);
        }
        /// <summary>
        /// Sets the close item's enabled state from GetCanClose on the window's user control; with
        /// no WindowInfo in Tag or no user control, the state is left as it was.
        /// </summary>
        private void CloseMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (e?.OriginalSource is CustomMenuItem)
            {
                CustomMenuItem cmi = (CustomMenuItem)e.OriginalSource;
                WindowInfo wi = cmi.Tag as WindowInfo;
                if (wi != null && wi.UserControl != null)
                {
                    cmi.IsEnabled = DockingManager.GetCanClose(wi.UserControl);
                }
            }

        }
        /// <summary>
        /// Asks the WindowInfo stored in the clicked item's Tag to clone itself; an item without a
        /// WindowInfo does nothing.
        /// </summary>
        private void CloneMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (e?.OriginalSource is CustomMenuItem)
            {
                CustomMenuItem cmi = (CustomMenuItem)e.OriginalSource;
                WindowInfo wi = cmi.Tag as WindowInfo;
                wi?.Clone();
            }
        }

        /// <summary>
        /// Hides the window rather than closing it, by setting Visible to false on the WindowInfo
        /// taken from Tag.
        /// </summary>
        private void HideMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (e?.OriginalSource is CustomMenuItem)
            {
                CustomMenuItem cmi = (CustomMenuItem)e.OriginalSource;
                WindowInfo wi = cmi.Tag as WindowInfo;
                if (wi != null)
                {
                    wi.Visible = false;
                }
            }
        }

        /// <summary>
        /// CanClose is checked again at click time, since the enabled state was only set when the
        /// item loaded; the window is closed only when its user control exists and allows closing.
        /// </summary>
        private void CloseMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (e?.OriginalSource is CustomMenuItem)
            {
                CustomMenuItem cmi = (CustomMenuItem)e.OriginalSource;
                WindowInfo wi = cmi.Tag as WindowInfo;
                if (wi != null)
                {
                    if (wi.UserControl != null && DockingManager.GetCanClose(wi.UserControl))
                        wi.Close(false);
                }
            }
        }

        /// <summary>
        /// Keeps the docking manager in step with WindowInfo changes. A new caption becomes the
        /// dock header and marks the workspace dirty; a change to IsHideOnCloseButton is passed on
        /// as a WinInfoShowHideChanged notification.
        /// </summary>
        private void WinInfo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            WindowInfo wi = sender as WindowInfo;
            if (wi != null)
            {
                if (e.PropertyName == "Caption")
                {
                    DockingManager.SetHeader(wi.UserControl, wi.Caption);
                    WorkspaceHandler.SetWorkSpaceDirty(wi);
                }
                if (e.PropertyName == "IsHideOnCloseButton")
                {
                    OnPropertyChanged("WinInfoShowHideChanged");
                }
            }
        }
        #endregion DockingManager

        /// <summary>
        /// Makes WPF re-query the CanExecute state of commands, so ribbon buttons follow the new
        /// selection.
        /// </summary>
        private void Events_SelectionChanged(object sender, TeltaTro.Types.SelectionChangedEventArgs e)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Reloads tab tracking and key tip settings, then pushes the new preferences into every
        /// open window whose content is one of five control types. Each loop filters
        /// Application.Windows by window type and acts only when the user control is a
        /// ToolWindowContainer whose DocumentContent has the expected type. The workspace handler
        /// is updated last.
        /// </summary>
        private void Events_PreferencesChanged(object sender, EventArgs e)
        {
            _tabTracking = (TabTrackingType)TeltaTroPreferenceProperties.TabTrackingType;
            MainRibbon.AllowKeyTip = !TeltaTroPreferenceProperties.HideKeyTip;
            foreach (var element in
                Application.Windows.Select(iwi => iwi as WindowInfo).
                    Where(wi => wi.WindowType == WindowType.Browser).
                    Select(wi => wi.UserControl))
            {
                var docControl = element as ToolWindowContainer;
                if (docControl != null)
                {
                    if (docControl.DocumentContent != null && docControl.DocumentContent is WorkspaceExplorer)
                    {
                        (docControl.DocumentContent as WorkspaceExplorer)
                            .ApplyPreferences(false);
                    }
                }
            }

            // Same pattern for MapBasic windows, whose content control takes no argument.
            foreach (var element in
                Application.Windows.Select(iwi => iwi as WindowInfo).
                    Where(wi => wi.WindowType == WindowType.MapBasic).
                    Select(wi => wi.UserControl))
            {
                var docControl = element as ToolWindowContainer;
                if (docControl != null)
                {
                    if (docControl.DocumentContent != null && docControl.DocumentContent is MapBasicUserControl)
                    {
                        (docControl.DocumentContent as MapBasicUserControl)
                            .ApplyPreferences();
                    }
                }
            }

            foreach (var element in
               Application.Windows.Select(iwi => iwi as WindowInfo).
                   Where(wi => wi.WindowType == WindowType.WindowsList).
                   Select(wi => wi.UserControl))
            {
                var docControl = element as ToolWindowContainer;
                if (docControl != null)
                {
                    if (docControl.DocumentContent != null && docControl.DocumentContent is WindowListControl)
                    {
                        (docControl.DocumentContent as WindowListControl)
                            .ApplyPreferences();
                    }
                }
            }

            // Task manager and query builder windows use null-conditional casts, so content of
            // another type is skipped just as in the loops above.
            foreach (var element in
               Application.Windows.Select(iwi => iwi as WindowInfo).
                   Where(wi => wi.WindowType == WindowType.TaskManager).
                   Select(wi => wi.UserControl))
            {
                var docControl = element as ToolWindowContainer;
                if (docControl?.DocumentContent != null)
                {
                    (docControl.DocumentContent as TaskManagerControl)?.ApplyPreferences();
                }
            }
            foreach (var element in
                Application.Windows.Select(iwi => iwi as WindowInfo).
                    Where(wi => wi.WindowType == WindowType.SqlQueryBuilder).
                    Select(wi => wi.UserControl))
            {
                var queryBuilderControl = element as ToolWindowContainer;
                if (queryBuilderControl?.DocumentContent != null)
                {
                    (queryBuilderControl.DocumentContent as SqlQueryBuilder)?.ApplyPreferences();
                }
            }
            WorkspaceHandler.UpdatePreferences();
        }

        /// <summary>
        /// Recomputes three layer flags from the selected items, where each item is a key and value
        /// pair passed to GetLayerType. A single theme layer sets the theme flag; two theme layers
        /// don't. The gridline flag needs at least one item, because All is true on an empty
        /// sequence. Layers count as selected only when some item has a value of 0 or more and the
        /// selection isn't all gridlines; the ribbon tab is then chosen from these flags.
        /// </summary>
        private void Events_LayerSelectionChanged(object sender, LayerSelectionEventArgs e)
        {
            _themeLayerSelcted = (e.Items.Count() == 1) && e.Items.All(x => MICore.Instance.CoreController.GetLayerType(x.Key, x.Value) == LayerType.Theme);
            _gridlineSelected = (e.Items.Count() > 0) && e.Items.All(x => MICore.Instance.CoreController.GetLayerType(x.Key, x.Value) == LayerType.GridLine);
            _selectedLayers = e.Items.Any(x => x.Value >= 0) && !_gridlineSelected;
            // The layer style tab is in the Layer Tools group, which shows while layers are selected.
            LayerTools.IsGroupVisible = _selectedLayers;
            SetRibbonTab();
        }

        /// <summary>
        /// Routes incoming text to the status bar field it names. Fields not listed fall to the
        /// default case, which also turns off the status bar popup and blanks every field before
        /// writing the text into the mapper view field.
        /// </summary>
        private void Events_SetStatusFieldTextChanged(object sender, StatusFieldTextEventArgs e)
        {
            StatusFields fieldType = e.Field;
            switch (fieldType)
            {
                case StatusFields.MapperView:
                    StMapperView.Text = e.StatusFieldText;
                    break;
                case StatusFields.MapperLayer:
                    StMapperLayer.Text = e.StatusFieldText;
                    break;
                case StatusFields.MapperSelected:
                    StSelected.Text = e.StatusFieldText;
                    break;
                case StatusFields.Digitizer:
                    StDigitizer.Text = e.StatusFieldText;
                    break;
                case StatusFields.Snap:
                    StSnap.Text = e.StatusFieldText;
                    break;
                case StatusFields.AutoTrace:
                    StAutotrace.Text = e.StatusFieldText;
                    break;
                case StatusFields.AutoNode:
                    StAutonode.Text = e.StatusFieldText;
                    break;
                case StatusFields.MapperProjection:
                    // Projection text comes as a name and detail joined by "##"; for example
                    // "Name##Detail" shows "Name" and puts "Detail" in the tooltip and in Tag,
                    // which ComputeAutoTooltip reads. Empty parts are dropped, so "Name##" yields
                    // one part and the field keeps its previous text.
                    var projectionValueArray = e.StatusFieldText.Split(new string[] { "##" },
                                                                            StringSplitOptions.
                                                                                RemoveEmptyEntries);
                    if (projectionValueArray.Length != 2)
                    {
                        return;
                    }
                    StProjection.Text = projectionValueArray[0]; //get Coordinate Name
                    StProjection.ToolTip = projectionValueArray[1]; //get Coordinate Info
                    StProjection.Tag = projectionValueArray[1]; // get Coordinate Info
                    break;
                case StatusFields.MiniToolBarCustomizations:
                    StMiniToolbarCustomizations.Text = e.StatusFieldText;
                    break;
                default:
                    CanStatusBarPopupShow = false;
                    ClearStatusBarText();
                    StMapperView.Text = e.StatusFieldText;
                    break;
            }
        }

        /// <summary>
        /// Map windows enable the status bar popups and the three popup icons, and show the current
        /// mini toolbar name when one is reported; any other window type disables popups and clears
        /// all field text.
        /// </summary>
        private void Events_ConfigureStatusField(object sender, StatusFieldConfigureEventArgs e)
        {
            if (e.WinType == WindowType.Map)
            {
                CanStatusBarPopupShow = true;
                StEditLayerPopUpImage.Visibility = Visibility.Visible;
                StMapperPopUpImage.Visibility = Visibility.Visible;
                var c = Application.ContextMenus as NativeContextMenus;
                if(c != null)
                {
                    var miniTbName = c.GetCurrentMiniToolbarName();
                    if (!string.IsNullOrEmpty(miniTbName))
                    {
                        StMiniToolbarCustomizations.Text = miniTbName;
                    }
                }
                StMiniToolbarPopUpImage.Visibility = Visibility.Visible;
            }
            else
            {
                CanStatusBarPopupShow = false;
                ClearStatusBarText();
            }
        }

        /// <summary>
        /// Sets the visibility of the element the field names. MapperWidth and MapLocation share
        /// the mapper view element. The two popup cases only set a flag and leave the element null,
        /// so no visibility changes; fields not listed do nothing.
        /// </summary>
        private void Events_SetStatusFieldVisibilityChanged(object sender, StatusFieldVisibilityEventArgs e)
        {
            Visibility visibility = e.Show ? Visibility.Visible : Visibility.Collapsed;
            FrameworkElement visibleElement = null;

            switch (e.Field)
            {
                case StatusFields.MapperView:
                case StatusFields.MapperWidth:
                case StatusFields.MapLocation:
                    visibleElement = StMapperView;
                    break;
                case StatusFields.MapperLayer:
                    visibleElement = StMapperLayer;
                    break;
                case StatusFields.MapperSelected:
                    visibleElement = StSelected;
                    break;
                case StatusFields.Digitizer:
                    visibleElement = StDigitizer;
                    break;
                case StatusFields.Snap:
                    visibleElement = StSnap;
                    break;
                case StatusFields.AutoTrace:
                    visibleElement = StAutotrace;
                    break;
                case StatusFields.AutoNode:
                    visibleElement = StAutonode;
                    break;
                case StatusFields.MapperProjection:
                    visibleElement = StProjection;
                    break;
                case StatusFields.StatusBar:
                    visibleElement = MainWinStatusBar;
                    break;
                case StatusFields.ViewPopup:
                    ViewDisplayPopupVisible = e.Show;
                    break;
                case StatusFields.EditLayerPopup:
                    EditLayerPopupVisible = e.Show;
                    break;
            }

            if (visibleElement != null)
            {
                visibleElement.Visibility = visibility;
            }
        }

        /// <summary>
        /// IsApplicationClosing guards against running twice, as Close can lead back into quit
        /// handling. The interactive flag and the closing source are stored before Close so the
        /// window's closing logic can read them.
        /// </summary>
        private void Events_ApplicationQuit(object sender, ApplicationQuitEventArgs e)
        {
            if (IsApplicationClosing)
            {
                return;
            }

            IsApplicationClosing = true;
            _closeInteractive = e.Interactive;
            _isMbClose = true;
            Close();

        }

        /// <summary>
        /// Only an interactive close-all prompts to save the workspace; choosing Cancel in that
        /// prompt cancels the whole close-all.
        /// </summary>
        private void Events_CloseAllExecutedForWorkspace(object sender, CloseAllEventArgs args)
        {
            if (args.Interactive && (WorkspaceHandler.SaveCurrentWorkspace(false, args.Interactive, true) == System.Windows.Forms.DialogResult.Cancel))
            {
                args.Cancel = true;
            }
        }
        #endregion Methods

        #region Utility Methods
        // utility functions
        private FrameworkElement FindOneOf(FrameworkElement thisWindow, IEnumerable<WindowType> types, bool docked = true)
        {
            foreach (WindowType type in types)
            {
                foreach (WindowInfo wi in Application.Windows)
                {
                    if (wi.Visible && wi.WindowType == type &&
                        !wi.IsReparented && !wi.IsEmbedded && !Equals(wi.UserControl, thisWindow))
                    {
                        if (!docked || DockingManager.GetState(wi.UserControl) == DockState.Dock)
                        {
                            return wi.UserControl;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a docked window of one of the given types to dock next to. With no match it
        /// returns false, a null target and the requested side unchanged; with a match the target
        /// is that element's Name and the side is either the requested side or Tabbed when tabbed
        /// is true.
        /// </summary>
        private bool GetDockTarget(FrameworkElement thisWindow,
            DockSide side,
            bool tabbed,
            out DockSide sideOut,
            out string targetOut,
            params WindowType[] types)
        {
            FrameworkElement targetElement = FindOneOf(thisWindow, types);
            targetOut = null;
            if (targetElement == null)
            {
                sideOut = side;
                return false;
            }
            else if (tabbed)
            {
                targetOut = targetElement.Name;
                sideOut = DockSide.Tabbed;
            }
            else
            {
                targetOut = targetElement.Name;
                sideOut = side;
            }

            return true;
        }

        /// <summary>
        /// Reads the show-ribbon-when-floating preference for map, info, redistricter and layout
        /// windows; every other window type reports false.
        /// </summary>
        private static bool IsFloatingWindowRibbonOn(WindowType winType)
        {
            switch (winType)
            {
                case WindowType.Map:
                    return ProPrefs.MapWindow.ShowRibbonInFloatingMode;
                case WindowType.Info:
                    return ProPrefs.BrowserWindow.ShowRibbonInFloatingMode;
                case WindowType.Redistricter:
                    return ProPrefs.RedistricterWindow.ShowRibbonInFloatingMode;
                case WindowType.Layout:
                    return ProPrefs.LayoutWindow.ShowRibbonInFloatingMode;
                default:
                    return false;
            }
        }
        #endregion Utility Methods

        /// <summary>
        /// The base handler runs first, so Escape is passed to the interop check only when nothing
        /// else handled the key, and is then marked handled.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled && e.Key == Key.Escape)
            {
                InteropUtility.CheckEsc();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the running tasks message from the count, using the plural word above one: 0
        /// gives an empty string, 1 the singular word and 3 the plural word.
        /// </summary>
        public string BgTaskStatusBarMessage => _runningTasksCount == 0
                                                    ? ""
                                                    : string.Format(Properties.Resources.Status_Field_Num_RunningTasks, 
                                                        _runningTasksCount, 
                                                        _runningTasksCount > 1
                                                            ? Properties.Resources.PluralTaskString
                                                            : Properties.Resources.SingularTaskString);

        private void ClearStatusBarText()
        {
            // If the map document is closed before the map execution loop has finished executing then
            // we need to clear the boilerplate text
            StMapperView.Text = "";
            StMapperLayer.Text = "";
            StSelected.Text = "";
            StDigitizer.Text = "";
            StSnap.Text = "";
            StAutonode.Text = "";
            StAutotrace.Text = ""; 
            StProjection.Text = ""; 
            StProjection.ToolTip = ""; 
            // Tooltips go back to their resource defaults while the text is blank, and the popup
            // icons are collapsed until a map window configures the status bar again.
            StSelected.ToolTip= Properties.Resources.StatusBar_Mapper_Selected_ToolTip_Text;
            StMapperLayer.ToolTip = Properties.Resources.StatusBar_Mapper_Layer_ToolTip_Text;
            StMapperView.ToolTip = Properties.Resources.StatusBar_Mapper_View_ToolTip_Text;
            StProjection.ToolTip = Properties.Resources.StatusBar_Mapper_Projection_ToolTip_Text;
            StEditLayerPopUpImage.Visibility = Visibility.Collapsed;
            StMapperPopUpImage.Visibility = Visibility.Collapsed;
            StMiniToolbarCustomizations.Text = "";
            StMiniToolbarCustomizations.ToolTip = Properties.Resources.StatusBar_MiniToolbar_ToolTip_Text;
            StMiniToolbarPopUpImage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Calls a non-public TextBlock method by reflection with five empty arguments and reads
        /// the fifth result as a number. When it is above zero, the tooltip becomes the Tag string
        /// followed by the text on a new line; otherwise, or when the method can't be found, the
        /// tooltip is just the Tag.
        /// </summary>
        private void ComputeAutoTooltip(System.Windows.Controls.TextBlock textBlock)
        {
            var mi = typeof(System.Windows.Controls.TextBlock).GetMethod("GetLineDetails", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (mi != null)
            {
                var ret = new object[5];
                mi.Invoke(textBlock, ret);
                if ((int)ret[4] > 0)
                {
                    var tooltip = textBlock.Tag as string;
                    if (!string.IsNullOrWhiteSpace(textBlock.Text))
                        tooltip += "\n" + textBlock.Text;
                    System.Windows.Controls.ToolTipService.SetToolTip(textBlock, tooltip);
                    return;
                }
            }

            System.Windows.Controls.ToolTipService.SetToolTip(textBlock, textBlock.Tag);
        }

        /// <summary>
        /// Opens the projection dialog only while the mini toolbar popup icon is visible, which
        /// Events_ConfigureStatusField sets for map windows and ClearStatusBarText collapses.
        /// </summary>
        private void OnProjectionLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {           
            if (StMiniToolbarPopUpImage.Visibility == System.Windows.Visibility.Collapsed) return;
            TeltaTroCore.ShowProjectionDlg();
        }

        /// <summary>
        /// Recomputes the tooltip whenever the text block resizes, so it follows the current layout
        /// of the text.
        /// </summary>
        private void OnTextBlockSizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            var textBlock = sender as System.Windows.Controls.TextBlock;
            ComputeAutoTooltip(textBlock);
        }

    }
}
