/*
 * Builds and drives the popups that open above the main window's status bar fields, reports the
 * text of those fields on request, and keeps the notification bubble and running-task count
 * current. InitializeStatusBarPopUp creates four popups: map view display mode, layer editability,
 * mini toolbar and current workspace. It also subscribes to the shared task and notification
 * collections, so it must run before any click handler, because those handlers dereference the
 * popup fields. The click handlers query the map engine through TeltaTroCore, store the answer in
 * window state such as MapperInfoDisplay or pass it on as a window handle, and then open the
 * popup. DeInitializeStatusBarPopUp removes the collection handlers that initialization added.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Controls.Controls;
using TeltaTro.Geometry;
using TeltaTro.StyleResources.Converters;
using TeltaTro.Types;
using GartaTix.Properties;
using Syncfusion.Windows.Tools.Controls;
using ApplicationCommands = TeltaTro.Commands.ApplicationCommands;
using SizeForm = Syncfusion.Windows.Tools.SizeForm;
using TaskStatus = TeltaTro.Types.TaskStatus;

namespace GartaTix
{
    public partial class MainWindow : INotifyPropertyChanged
    {
        /// <summary>
        /// Opens the view display popup only when that popup is enabled, status bar popups are
        /// allowed and it is not already open. Before opening, it asks the map engine for the front
        /// window's display mode and stores the parsed number in MapperInfoDisplay, which the four
        /// buttons' IsSelected bindings read.
        /// </summary>
        private void StMapperView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (ViewDisplayPopupVisible && CanStatusBarPopupShow)
            {
                if (!_mapperStPopup.IsOpen)
                {
                    int tmpMapperInfoDisplay;
                    // The second argument is true here, as in every EvalMapBasicCommand call in
                    // this file; the expression's exact meaning belongs to the map engine.
                    var info = TeltaTroCore.EvalMapBasicCommand("MapperInfo(frontwindow(),15)", true);
                    // If the engine returns text that is not an integer, such as an empty string
                    // when no map window is in front, MapperInfoDisplay keeps its previous value
                    // and the popup still opens.
                    var canConvert = int.TryParse(info, out tmpMapperInfoDisplay);
                    if (canConvert)
                    {
                        MapperInfoDisplay = tmpMapperInfoDisplay;
                    }

                    // Walks the Border, then the ScrollViewer, then the StackPanel tree that
                    // InitializeStatusBarPopUp builds for this popup; if that shape changes, panel
                    // stays null and the icon reset below is skipped without error.
                    StackPanel panel = null;
                    var border = _mapperStPopup.Child as Border;
                    if (border != null)
                    {
                        var viewer = border.Child as ScrollViewer;
                        if (viewer != null)
                        {
                            panel = viewer.Content as StackPanel;
                        }
                    }

                    // The foreach casts every child to RibbonButton, so every child of this panel
                    // must be a RibbonButton or the cast throws InvalidCastException.
                    if (panel != null)
                        foreach (RibbonButton child in panel?.Children)
                        {
                            // Re-hides the small icon on each open, matching the
                            // IsSmallImageVisible false and empty BitmapImage set when the buttons
                            // are created.
                            child.IsSmallImageVisible = false;
                        }
                    _mapperStPopup.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// The layer popup's content depends on the window in front, so the handler fetches the
        /// front window handle first and fills the popup for it. If the result does not parse as an
        /// integer, the popup stays closed.
        /// </summary>
        private void StMapperLayer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (EditLayerPopupVisible && CanStatusBarPopupShow)
            {
                int handle;
                var evalStr = TeltaTroCore.EvalMapBasicCommand("frontwindow()", true);
                var canConvert = int.TryParse(evalStr, out handle);
                if (!_mapperLayerStPopup.IsOpen && canConvert)
                {
                    // The popup's StackPanel starts empty at initialization; content exists only
                    // after this call fills it for the given handle.
                    UpdateStatusBarLayerPopup(handle);
                    _mapperLayerStPopup.IsOpen = true;
                }
            }
        }

        /// <summary>
        /// Unlike the view and layer popups, this one checks no visibility flag or
        /// CanStatusBarPopupShow; it refreshes its content and opens whenever it is closed.
        /// </summary>
        private void StMiniToolbar_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!_mapperMiniToolbarStPopup.IsOpen)
            {
                UpdateStatusBarMiniToolbarPopup();
                _mapperMiniToolbarStPopup.IsOpen = true;
            }
        }

        /// <summary>
        /// Maps a status field to the status bar element that shows it, returns that element's
        /// current text through fieldValue, and returns whether the element is visible.
        /// </summary>
        private bool GetStatusFieldInternal(StatusFields field, out string fieldValue)
        {
            switch (field)
            {
                // These three values share one element, so they return the same text and
                // visibility.
                case StatusFields.MapScale:
                case StatusFields.ApproxReadableScale:
                case StatusFields.MapperViewHistoricalNote:
                    fieldValue = StMapperView.Text;
                    return StMapperView.IsVisible;

                case StatusFields.LayerEditability:
                    fieldValue = StMapperLayer.Text;
                    return StMapperLayer.IsVisible;
                
                case StatusFields.SelectedQuery:
                    fieldValue = StSelected.Text;
                    return StSelected.IsVisible;

                case StatusFields.Digitizer:
                    fieldValue = StDigitizer.Text;
                    return StDigitizer.IsVisible;

                case StatusFields.Snap:
                    fieldValue = StSnap.Text;
                    return StSnap.IsVisible;

                case StatusFields.AutoTrace:
                    fieldValue = StAutotrace.Text;
                    return StAutotrace.IsVisible;

                case StatusFields.AutoNode:
                    fieldValue = StAutonode.Text;
                    return StAutonode.IsVisible;

                case StatusFields.Projection:
                    fieldValue = StProjection.Text;
                    return StProjection.IsVisible;

                case StatusFields.MiniToolbarCustomizations:
                    fieldValue = StMiniToolbarCustomizations.Text;
                    return StMiniToolbarCustomizations.IsVisible;

                // Any value not listed, including an out-of-range number cast from
                // GetStatusFieldTextInternal, yields an empty string and false.
                default:
                    fieldValue = "";
                    return false;
            }
        }

        /// <summary>
        /// With field -1, returns the texts of the visible fields only, in a fixed order: scale,
        /// layer, selection, digitizer, snap, autotrace, autonode, projection, mini toolbar. Hidden
        /// fields are skipped, so positions shift; if only the view and snap fields are visible,
        /// the result has two entries, with the view text first. Any other value is cast to
        /// StatusFields and returns exactly one entry, whether or not that field is visible; an
        /// unknown number returns a single empty string.
        /// </summary>
        public string[] GetStatusFieldTextInternal(int field)
        {
            var fieldList = new List<string>();
            string statusBarText = string.Empty;
            if (field == -1)
            {
                if (GetStatusFieldInternal(StatusFields.MapScale, out statusBarText))
                    fieldList.Add(statusBarText);
                if (GetStatusFieldInternal(StatusFields.LayerEditability, out statusBarText))
                    fieldList.Add(statusBarText);
                if (GetStatusFieldInternal(StatusFields.SelectedQuery, out statusBarText))
                    fieldList.Add(statusBarText);

                if (GetStatusFieldInternal(StatusFields.Digitizer, out statusBarText))
                    fieldList.Add(statusBarText);

                if (GetStatusFieldInternal(StatusFields.Snap, out statusBarText))
                    fieldList.Add(statusBarText);

                if (GetStatusFieldInternal(StatusFields.AutoTrace, out statusBarText))
                    fieldList.Add(statusBarText);

                if (GetStatusFieldInternal(StatusFields.AutoNode, out statusBarText))
                    fieldList.Add(statusBarText);

                if (GetStatusFieldInternal(StatusFields.Projection, out statusBarText))
                    fieldList.Add(statusBarText);
                if (GetStatusFieldInternal(StatusFields.MiniToolbarCustomizations, out statusBarText))
                    fieldList.Add(statusBarText);
            }
            else
            {
                // The visibility result is ignored here, so a hidden field's text is still
                // returned.
                GetStatusFieldInternal((StatusFields)field, out statusBarText);
                fieldList.Add(statusBarText);
            }

            return fieldList.ToArray();
        }

        /// <summary>
        /// Creates all four status bar popups and wires notification and task tracking. It sets
        /// ViewDisplayPopupVisible and EditLayerPopupVisible to true, and the click handlers check
        /// these flags. Each popup has StaysOpen false so an outside click closes it, and Placement
        /// Top with its status bar element as target so it opens directly above that field.
        /// </summary>
        private void InitializeStatusBarPopUp()
        {
            // Runs the map engine's "StatusBar Show" command before the popups are built.
            TeltaTroCore.RunMapBasicCommand("StatusBar Show", false, true);
            ViewDisplayPopupVisible = true;

            _mapperStPopup = new Popup();
            _mapperStPopup.AllowsTransparency = true;
            _mapperStPopup.PopupAnimation = PopupAnimation.Slide;
            _mapperStPopup.StaysOpen = false;
            _mapperStPopup.Placement = PlacementMode.Top;
            _mapperStPopup.PlacementTarget = StMapperView;
            AutomationProperties.SetAutomationId(_mapperStPopup, "MapperStPopup");

            // DataContext is the window so that the buttons' bindings to the MapperInfoDisplay
            // path resolve against this class, whose INotifyPropertyChanged updates keep
            // IsSelected current.
            StackPanel stackPanelField = new StackPanel
            {
                Background = new SolidColorBrush(Colors.White),
                MaxHeight = 200,
                DataContext = this
            };
            AutomationProperties.SetAutomationId(stackPanelField, "MapperStfieldPanel");

            // The buttons' commands route up to the bindings on this panel, and this shared
            // handler receives them. Only commands that are MapBasicCommand instances are
            // executed, and only those close the popup; any other command routed here does
            // nothing.
            ExecutedRoutedEventHandler executedRoutedEventHandler = (o, e) =>
            {
                MapBasicCommand mapBasicCommand = e.Command as MapBasicCommand;
                if (mapBasicCommand != null)
                {
                    mapBasicCommand.Execute(o, e);
                    _mapperStPopup.IsOpen = false;
                }
            };

            stackPanelField.CommandBindings.Add(new CommandBinding(MapSetCommands.SetMapDisplayZoom, executedRoutedEventHandler));
            stackPanelField.CommandBindings.Add(new CommandBinding(MapSetCommands.SetMapDisplayScale, executedRoutedEventHandler));
            stackPanelField.CommandBindings.Add(new CommandBinding(MapSetCommands.SetMapDisplayCartographic, executedRoutedEventHandler));
            stackPanelField.CommandBindings.Add(new CommandBinding(MapSetCommands.SetMapDisplayPosition, executedRoutedEventHandler));

            RibbonButton zoomBtn = new RibbonButton()
            {
                Name = "ZoomDisp",
                Label = MapSetCommands.SetMapDisplayZoom.Text,
                ToolTip = MapSetCommands.SetMapDisplayZoom.ToolTipText,
                Command = MapSetCommands.SetMapDisplayZoom,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            // IsSelected follows MapperInfoDisplay through IntToBooleanConverter. The parameter
            // differs per button: zoom 1, scale 0, position 2, cartographic 3.
            zoomBtn.SetBinding(RibbonButton.IsSelectedProperty, new System.Windows.Data.Binding()
            {
                Path = new PropertyPath("MapperInfoDisplay"),
                Converter = new IntToBooleanConverter(),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ConverterParameter = 1
            });

            RibbonButton scaleBtn = new RibbonButton()
            {
                Name = "ScaleDisp",
                Label = MapSetCommands.SetMapDisplayScale.Text,
                ToolTip = MapSetCommands.SetMapDisplayScale.ToolTipText,
                Command = MapSetCommands.SetMapDisplayScale,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            TextOptions.SetTextFormattingMode(scaleBtn, TextFormattingMode.Display);
            scaleBtn.SetBinding(RibbonButton.IsSelectedProperty, new System.Windows.Data.Binding()
            {
                Path = new PropertyPath("MapperInfoDisplay"),
                Converter = new IntToBooleanConverter(),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ConverterParameter = 0
            });

            RibbonButton cartographicBtn = new RibbonButton()
            {
                Name = "CartographicDisp",
                Label = MapSetCommands.SetMapDisplayCartographic.Text,
                ToolTip = MapSetCommands.SetMapDisplayCartographic.ToolTipText,
                Command = MapSetCommands.SetMapDisplayCartographic,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            TextOptions.SetTextFormattingMode(cartographicBtn, TextFormattingMode.Display);
            cartographicBtn.SetBinding(RibbonButton.IsSelectedProperty, new System.Windows.Data.Binding()
            {
                Path = new PropertyPath("MapperInfoDisplay"),
                Converter = new IntToBooleanConverter(),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ConverterParameter = 3
            });

            RibbonButton positionBtn = new RibbonButton()
            {
                Name = "PositionDisp",
                Label = MapSetCommands.SetMapDisplayPosition.Text,
                ToolTip = MapSetCommands.SetMapDisplayPosition.ToolTipText,
                Command = MapSetCommands.SetMapDisplayPosition,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            TextOptions.SetTextFormattingMode(positionBtn, TextFormattingMode.Display);
            positionBtn.SetBinding(RibbonButton.IsSelectedProperty, new System.Windows.Data.Binding()
            {
                Path = new PropertyPath("MapperInfoDisplay"),
                Converter = new IntToBooleanConverter(),
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ConverterParameter = 2
            });

            // Insertion order sets the visual order (zoom, scale, cartographic, position), which
            // does not follow the converter parameter order.
            stackPanelField.Children.Add(zoomBtn);
            stackPanelField.Children.Add(scaleBtn);
            stackPanelField.Children.Add(cartographicBtn);
            stackPanelField.Children.Add(positionBtn);


            // CanContentScroll makes the StackPanel scroll item by item once its 200 pixel
            // MaxHeight is exceeded. Horizontal scrolling is disabled here but Auto in the layer
            // and mini toolbar popups.
            var scrollView = new ScrollViewer()
            {
                CanContentScroll = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
                Content = stackPanelField
            };

            Border childBorder = new Border
            {
                Background = new SolidColorBrush(Colors.LightGray),
                BorderThickness = new Thickness(2),
                BorderBrush = new SolidColorBrush(Colors.LightGray),
                Child = scrollView
            };

            _mapperStPopup.Child = childBorder;

            // The layer popup is built empty apart from its command bindings;
            // UpdateStatusBarLayerPopup supplies its items on each click.
            EditLayerPopupVisible = true;

            _mapperLayerStPopup = new Popup();
            _mapperLayerStPopup.AllowsTransparency = true;
            _mapperLayerStPopup.PopupAnimation = PopupAnimation.Slide;
            _mapperLayerStPopup.StaysOpen = false;
            _mapperLayerStPopup.Placement = PlacementMode.Top;
            _mapperLayerStPopup.PlacementTarget = StMapperLayer;
            AutomationProperties.SetAutomationId(_mapperLayerStPopup, "MapperLayerStPopup");

            var editStackPanelField = new StackPanel
            {
                Background = new SolidColorBrush(Colors.White),
                MaxHeight = 200,
                DataContext = this
            };

            var editScrollView = new ScrollViewer()
            {
                CanContentScroll = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = editStackPanelField
            };

            // Same pattern as the view popup handler: it executes MapBasicCommand instances from
            // the layer items and then closes this popup.
            ExecutedRoutedEventHandler executedEditRoutedEventHandler = (o, e) =>
            {
                MapBasicCommand mapBasicCommand = e.Command as MapBasicCommand;
                if (mapBasicCommand != null)
                {
                    mapBasicCommand.Execute(o, e);
                    _mapperLayerStPopup.IsOpen = false;
                }
            };

            // Both editability commands go to the same handler; the handler tells them apart only
            // through the command object it executes.
            editStackPanelField.CommandBindings.Add(new CommandBinding(LayerEditCommands.LayerEditableOff, executedEditRoutedEventHandler));
            editStackPanelField.CommandBindings.Add(new CommandBinding(LayerEditCommands.LayerEditableOn, executedEditRoutedEventHandler));

            Border editChildBorder = new Border
            {
                Background = new SolidColorBrush(Colors.LightGray),
                BorderThickness = new Thickness(2),
                BorderBrush = new SolidColorBrush(Colors.LightGray),
                Child = editScrollView
            };
            _mapperLayerStPopup.Child = editChildBorder;

            // Create the status bar mini toolbar popup
            _mapperMiniToolbarStPopup = new Popup();
            // The mini toolbar popup gets no command bindings here, and its panel stays empty
            // until UpdateStatusBarMiniToolbarPopup fills it.
            _mapperMiniToolbarStPopup.AllowsTransparency = true;
            _mapperMiniToolbarStPopup.PopupAnimation = PopupAnimation.Slide;
            _mapperMiniToolbarStPopup.StaysOpen = false;
            _mapperMiniToolbarStPopup.Placement = PlacementMode.Top;
            _mapperMiniToolbarStPopup.PlacementTarget = this.StMiniToolbarCustomizations;
            AutomationProperties.SetAutomationId(_mapperMiniToolbarStPopup, "MapperMiniToolbarStPopup");

            var stackPanelMiniToolbarField = new StackPanel
            {
                Background = new SolidColorBrush(Colors.White),
                MaxHeight = 200,
                DataContext = this
            };

            var scrollViewMiniToolbar = new ScrollViewer()
            {
                CanContentScroll = true,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                Content = stackPanelMiniToolbarField
            };

            Border miniToolbarChildBorder = new Border
            {
                Background = new SolidColorBrush(Colors.LightGray),
                BorderThickness = new Thickness(2),
                BorderBrush = new SolidColorBrush(Colors.LightGray),
                Child = scrollViewMiniToolbar
            };

            _mapperMiniToolbarStPopup.Child = miniToolbarChildBorder;

            #region Create StatusBar Current Workspace Popup

            // The workspace popup puts its StackPanel straight into the Border without a
            // ScrollViewer, so its three buttons are never scrolled.
            _currentWrkSpcStPopup = new Popup();
            _currentWrkSpcStPopup.AllowsTransparency = true;
            _currentWrkSpcStPopup.PopupAnimation = PopupAnimation.Slide;
            _currentWrkSpcStPopup.StaysOpen = false;
            _currentWrkSpcStPopup.Placement = PlacementMode.Top;
            _currentWrkSpcStPopup.PlacementTarget = StCurrentWrkSpc;
            AutomationProperties.SetAutomationId(_currentWrkSpcStPopup, "CurrentWrkSpcStPopup");


            var stackPanelNetworkingField = new StackPanel
            {
                Background = new SolidColorBrush(Colors.White),
                MaxHeight = 200,
                DataContext = this
            };
            // Copying runs later through Dispatcher.InvokeAsync; the finally block closes the
            // popup even when SetDataObject throws, but the exception still surfaces in that
            // dispatcher operation.
            stackPanelNetworkingField.CommandBindings.Add(new CommandBinding(CopyWorkspacePathToClipboardCommand,
                (o, e) =>
                {
                    System.Windows.Application.Current.Dispatcher.InvokeAsync(() =>
                    {
                        try
                        {
                            System.Windows.Clipboard.SetDataObject(WorkspaceHandler.CurrentWorkspaceFullPath);
                        }
                        finally
                        {
                            _currentWrkSpcStPopup.IsOpen = false;
                        }
                    });
                },
                (o, e) =>
                    {
                        // Copying and opening the folder are enabled only when a workspace is open
                        // and it is neither one of several open workspaces nor unnamed, so
                        // CurrentWorkspaceFullPath refers to a single file.
                        e.CanExecute = WorkspaceHandler.IsWorkSpaceAlreadyOpen && !WorkspaceHandler.IsMoreThanOneWorkspaceOpenedOrUnNamedWorOpen;
                    }));

            stackPanelNetworkingField.CommandBindings.Add(new CommandBinding(OpenFolderInFileExplorerCommand,
                (o, e) =>
                {
                    try
                    {
                        // A blank path starts nothing, but the finally block still closes the
                        // popup.
                        if (!string.IsNullOrWhiteSpace(WorkspaceHandler.CurrentWorkspaceFullPath))
                        {
                            // Builds Explorer switches that open a window with the file selected.
                            // For a path D:\Work\city.wor the arguments become /e, /select,
                            // "D:\Work\city.wor". The quotes keep paths that contain spaces
                            // together.
                            string arg = "/e, /select, \"" + WorkspaceHandler.CurrentWorkspaceFullPath + "\"";
                            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                            {
                                FileName = "explorer",
                                Arguments = arg
                            });
                        }
                    }
                    finally
                    {
                        _currentWrkSpcStPopup.IsOpen = false;
                    }
                },
                (o, e) =>
                    {
                        e.CanExecute = WorkspaceHandler.IsWorkSpaceAlreadyOpen && !WorkspaceHandler.IsMoreThanOneWorkspaceOpenedOrUnNamedWorOpen;
                    }));

            stackPanelNetworkingField.CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveCurrentWorkspace,
                (o, e) =>
                {
                    // Saves with the three flags shown, closes the popup, and calls Focus to
                    // return keyboard focus to the window after the popup button had it.
                    // Enablement comes from SaveCurrentWorkspaceCommand_OnCanExecute.
                    WorkspaceHandler.SaveCurrentWorkspace(true, false, false);
                    _currentWrkSpcStPopup.IsOpen = false;
                    Focus();
                },
                SaveCurrentWorkspaceCommand_OnCanExecute));

            // This and the two workspace buttons below are built like the view popup buttons. They
            // have no IsSelected binding because they trigger one-off actions.
            RibbonButton saveWrkSpcBtn = new RibbonButton()
            {
                Name = "SaveWrkSpc",
                Label = ApplicationCommands.SaveCurrentWorkspace.Text,
                ToolTip = ApplicationCommands.SaveCurrentWorkspace.ToolTipText,
                Command = ApplicationCommands.SaveCurrentWorkspace,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            TextOptions.SetTextFormattingMode(saveWrkSpcBtn, TextFormattingMode.Display);

            RibbonButton copyWrkSpcPathBtn = new RibbonButton()
            {
                Name = "CopyWrkSpc",
                Label = CopyWorkspacePathToClipboardCommand.Text,
                ToolTip = CopyWorkspacePathToClipboardCommand.ToolTipText,
                Command = CopyWorkspacePathToClipboardCommand,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            TextOptions.SetTextFormattingMode(copyWrkSpcPathBtn, TextFormattingMode.Display);

            RibbonButton openWrkSpcFolderBtn = new RibbonButton()
            {
                Name = "OpenWrkSpcFolder",
                Label = OpenFolderInFileExplorerCommand.Text,
                ToolTip = OpenFolderInFileExplorerCommand.ToolTipText,
                Command = OpenFolderInFileExplorerCommand,
                SizeForm = SizeForm.Small,
                SmallIcon = new BitmapImage(),
                IsSmallImageVisible = false,
                Style = FindResource("DefaultOffice2013RibbonButtonStyle") as Style,
                UseLayoutRounding = true,
            };
            TextOptions.SetTextFormattingMode(openWrkSpcFolderBtn, TextFormattingMode.Display);

            stackPanelNetworkingField.Children.Add(saveWrkSpcBtn);
            stackPanelNetworkingField.Children.Add(copyWrkSpcPathBtn);
            stackPanelNetworkingField.Children.Add(openWrkSpcFolderBtn);

            Border networkingChildBorder = new Border
            {
                Background = new SolidColorBrush(Colors.LightGray),
                BorderThickness = new Thickness(2),
                BorderBrush = new SolidColorBrush(Colors.LightGray),
                Child = stackPanelNetworkingField
            };
            _currentWrkSpcStPopup.Child = networkingChildBorder;

            #endregion

            // Each field's Tag holds its tooltip text from the localized resources.
            StSelected.Tag = Properties.Resources.StatusBar_Mapper_Selected_ToolTip_Text;
            StMapperLayer.Tag = Properties.Resources.StatusBar_Mapper_Layer_ToolTip_Text;
            StMapperView.Tag = Properties.Resources.StatusBar_Mapper_View_ToolTip_Text;
            StMiniToolbarCustomizations.Tag = Properties.Resources.StatusBar_MiniToolbar_ToolTip_Text;

            // Subscriptions happen only if the collections already exist at this point; a
            // collection that is null now is not watched later.
            if (TeltaTroTasks.InternalTaskCollection != null)
            {
                TeltaTroTasks.InternalTaskCollection.ItemPropertyChanged += InternalTaskCollection_ItemPropertyChanged;
                TeltaTroTasks.InternalTaskCollection.ItemRemoved += InternalTaskCollection_ItemRemoved;
            }

            if (TeltaTroNotifications.InternalNotificationCollection != null)
            {
                TeltaTroNotifications.InternalNotificationCollection.CollectionChanged += InternalNotificationCollectionOnCollectionChanged;
                TeltaTroNotifications.InternalNotificationCollection.ItemPropertyChanged += InternalNotificationCollectionOnItemPropertyChanged;
            }

            // The adorner layer can be null if StNotifications has no adorner layer above it yet.
            // The adorner is then created and its MouseUp hooked but never added, and
            // SetNotificationCount still updates its text.
            var layer = AdornerLayer.GetAdornerLayer(StNotifications);
            _notificationAdorner =
                new CircleAdorner(StNotifications);

            if (_notificationAdorner != null)
            {
                layer?.Add(_notificationAdorner);
                _notificationAdorner.MouseUp += NotificationAdornerOnMouseUp;
            }
            // Sets the bubble for notifications that already exist before any change event
            // arrives.
            SetNotificationCount();
        }

        private void InternalNotificationCollectionOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetNotificationCount();
        }

        private void InternalNotificationCollectionOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SetNotificationCount();
        }

        /// <summary>
        /// Clicking the bubble behaves exactly like clicking the notifications field it sits on.
        /// </summary>
        private void NotificationAdornerOnMouseUp(object sender, MouseButtonEventArgs e)
        {
            StNotifications_OnMouseLeftButtonUp(sender, e);
        }

        /// <summary>
        /// Counts unread notifications and shows that number in the bubble. With 3 unread the
        /// bubble reads "3" and is visible; with 0 it is Hidden, which keeps its layout space. Any
        /// exception is swallowed, for example when the collection is null. The count is assigned
        /// only after Count succeeds, so a failure leaves the previous count and bubble unchanged.
        /// </summary>
        private void SetNotificationCount()
        {
            try
            {
                _unreadNotificationCount =
                    TeltaTroNotifications.InternalNotificationCollection.Count(x => x.Unread);

                if (_notificationAdorner != null)
                {
                    _notificationAdorner.BubbleText = _unreadNotificationCount.ToString();
                    _notificationAdorner.Visibility = _unreadNotificationCount > 0
                        ? Visibility.Visible
                        : Visibility.Hidden;
                    // Forces the adorner layer to re-render so the new text and visibility show at
                    // once.
                    System.Windows.Documents.AdornerLayer.GetAdornerLayer(StNotifications)?.Update();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Reverses the four collection subscriptions made in InitializeStatusBarPopUp, with the
        /// same null checks so a collection that was null at init is skipped again.
        /// </summary>
        private void DeInitializeStatusBarPopUp()
        {
            if (TeltaTroTasks.InternalTaskCollection != null)
            {
                TeltaTroTasks.InternalTaskCollection.ItemPropertyChanged -= InternalTaskCollection_ItemPropertyChanged;
                TeltaTroTasks.InternalTaskCollection.ItemRemoved -= InternalTaskCollection_ItemRemoved;
            }


            if (TeltaTroNotifications.InternalNotificationCollection != null)
            {
                TeltaTroNotifications.InternalNotificationCollection.CollectionChanged -= InternalNotificationCollectionOnCollectionChanged;
                TeltaTroNotifications.InternalNotificationCollection.ItemPropertyChanged -= InternalNotificationCollectionOnItemPropertyChanged;

            }
        }

        /// <summary>
        /// When a task is removed, recounts the tasks still Running and raises a change for
        /// BgTaskStatusBarMessage so bindings re-read the message. Exceptions are swallowed and
        /// leave the previous count in place.
        /// </summary>
        private void InternalTaskCollection_ItemRemoved(object sender, EventArgs e)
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
    }
}
