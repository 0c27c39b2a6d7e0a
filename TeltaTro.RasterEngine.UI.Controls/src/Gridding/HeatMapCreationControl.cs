/*
 * Hosts the property grid used for heatmap and grid-creation settings. The constructor installs a
 * custom filter and two row editors, then listens for DataContextChanged. When the context is a
 * HeatMapInterpolationViewModel or GridCreationViewModel, vm_PropertyChanged is attached to it and
 * to its nested option objects, and any listed property name invalidates the grid. The filter
 * buttons and the output-field combo box open a group-selection or LAS-filter tab on the topmost
 * property grid. Each tab is backed by a copy of the matching view model, or by a new one. A
 * preview left click refreshes the mapper's opened-file list with the current selection and resets
 * the clip rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using TeltaTro.RasterEngine.IO;
using System.ComponentModel;
namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
    /// <summary>
    /// Interaction logic for HeatmapCreationControl.xaml
    /// </summary>
    public partial class HeatmapCreationControl : PropertyGridContainer
    {
        public HeatmapCreationControl()
        {
            // Must come first: the resources looked up with FindResource below are loaded from the
            // markup here, and FindResource throws when a key is missing.
            InitializeComponent();
            // Creating list of custom filters that are to be applied on the properties grid
            _propertyGrid.CustomFilter = new HeatmapCustomFilter();
            // Rows whose value is a SelectedGroups or a NumberWithUnit are drawn with the matching
            // data template in a custom row panel instead of the grid's default editor.
            _propertyGrid.Editors.AddRange(new List<CustomTypeEditor>
            {
                new CustomTypeEditor
                {
                    EditorTemplate = this.FindResource("SelectedGroups") as DataTemplate,
                    ElementType = typeof(SelectedGroups),
                    PanelType = ItemDisplayPanelType.CustomRowPanel
                },
                new CustomTypeEditor
                {
                    EditorTemplate = this.FindResource("NumberWithUnit") as DataTemplate,
                    ElementType = typeof(NumberWithUnit),
                    PanelType = ItemDisplayPanelType.CustomRowPanel
                }
            });
            // View-model subscriptions are made per DataContext, so they are set up in this
            // handler rather than in the constructor.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(HeatmapCreationControl_DataContextChanged);
        }

        private void HeatmapCreationControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each cast is tested on its own, so a context matching both types gets both sets of
            // subscriptions.
            var heatmapVm = this.DataContext as HeatMapInterpolationViewModel;
            if (heatmapVm != null)
            {
                // The nested option objects raise their own PropertyChanged events, so each one is
                // hooked separately; a change to, for example, the clipping options would
                // otherwise not reach vm_PropertyChanged.
                heatmapVm.DataDensityMethodOptions.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                heatmapVm.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                heatmapVm.HeatmapMethods.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                heatmapVm.DataDensityMethodOptions.Clipping.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
            }

            // Grid creation has more nested option sets than the heatmap, so it gets extra hooks
            // for coincident-point methods, gridding methods, parameter units and search modes.
            var gridCreationVm = this.DataContext as GridCreationViewModel;
            if (gridCreationVm != null)
            {
                gridCreationVm.DataDensityMethodOptions.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                gridCreationVm.DataDensityMethodOptions.CoincidentPointMethods.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                gridCreationVm.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                gridCreationVm.GriddingMethods.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                gridCreationVm.ParameterUnitTypes.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                gridCreationVm.GriddingSearchModes.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
                gridCreationVm.DataDensityMethodOptions.Clipping.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
            }
        }
              

        private void FilterButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Button selectedButton = sender as Button;
                // Walks up the visual tree from the clicked button to the outermost property grid,
                // which is where the new tab is added.
                PropertyGrid selectedGrid = PropertyGrid.FindTopmostPropertyGridInVisualTree(selectedButton);
                // Hide the Reset/Helpbutton footer
                ((RasterContainer)((selectedGrid.Parent as FrameworkElement).Parent as FrameworkElement).Parent).FooterVisibility = Visibility.Collapsed;
                
                if (selectedGrid != null)
                {
                    GridCreationViewModel ViewModel = (selectedGrid as FrameworkElement).DataContext as GridCreationViewModel;
                    if (ViewModel != null)
                    {
                        UserControl nextLevelUC = null;
                        // The button's DataContext picks the tab: a SelectedGroups opens group
                        // selection, a SelectLasFilterRule opens the LAS filter, and any other
                        // type adds nothing.
                        if (selectedButton.DataContext is SelectedGroups)
                        {
                            nextLevelUC = CreateGroupSelectionControl(ViewModel);
                            selectedGrid.AddTab("GriddingGroups", nextLevelUC, false);
                        }
                        else if (selectedButton.DataContext is SelectLasFilterRule)
                        {
                            nextLevelUC = CreateLasFilterControl(ViewModel);
                            selectedGrid.AddTab("GriddingLasFilters", nextLevelUC, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged rather than rethrown, so a failed click leaves the current
                // tab as it was.
                LogUtil.WriteLog(ex);
            }
        }
        /// <summary>
        /// Handling DropDownClosed event for Output Field Combobox. If selected Output Field is Default,
        /// Equal, Not Equal, Greater Than and so on the group will be removed. Else group select panel will be shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            var ViewModel = this.DataContext as GridCreationViewModel;
            if (ViewModel != null)
            {
                // Nothing to do when the default field (index 0) is chosen and there is no
                // grouping, or when the chosen value equals the column the existing grouping
                // already uses.
                if ((ViewModel.GriddingGroupSelection.GriddingOutputFields.SelectedIndex == 0 &&
                    ViewModel.GroupSelectionVm == null) || ((ViewModel.GroupSelectionVm != null) &&
                    ViewModel.GroupSelectionVm.SelectedColumn != null &&
                    ViewModel.GroupSelectionVm.SelectedColumn.SelectedValue.Equals(ViewModel.GriddingGroupSelection.GriddingOutputFields.SelectedValue)))
                {
                    return;
                }
                else
                {
                    // Because the first test failed, index 0 here means a grouping exists, so
                    // GroupSelectionVm is non-null in both branches below.
                    if (ViewModel.GriddingGroupSelection.GriddingOutputFields.SelectedIndex == 0)
                    {
                        // OK discards the grouping. Cancel restores the combo box to the
                        // grouping's column, undoing the user's choice.
                        if (MessageBoxResult.OK == MessageBox.Show(UI.Resources.Strings.ResourceManager.GetString("Gridding_Grouping_RemoveGroupingValidation"), UI.Resources.Strings.ResourceManager.GetString("Gridding_Grouping_GroupbyFeatureInGridding"), MessageBoxButton.OKCancel))
                        {
                            ViewModel.GroupSelectionVm = null;
                            return;
                        }
                        else
                        {
                            ViewModel.GriddingGroupSelection.GriddingOutputFields.SelectedIndex = ViewModel.GroupSelectionVm.SelectedColumn.SelectedIndex;
                            return;
                        }
                    }
                    else
                    {
                        // With no existing grouping this test fails and control falls through to
                        // open the group tab directly.
                        if (ViewModel.GroupSelectionVm != null && ViewModel.GriddingGroupSelection.GriddingOutputFields.SelectedIndex !=
                            ViewModel.GroupSelectionVm.SelectedColumn.SelectedIndex)
                        {
                            if (MessageBoxResult.OK == MessageBox.Show(UI.Resources.Strings.ResourceManager.GetString("Gridding_Grouping_GroupingLostValidation"), UI.Resources.Strings.ResourceManager.GetString("Gridding_Grouping_GroupbyFeatureInGridding"), MessageBoxButton.OKCancel))
                            {
                                ViewModel.GroupSelectionVm = null;
                            }
                            else
                            {
                                // Restores the previous column so the combo box and grouping stay
                                // in step. The return keeps the group tab from opening.
                                ViewModel.GriddingGroupSelection.GriddingOutputFields.SelectedIndex = ViewModel.GroupSelectionVm.SelectedColumn.SelectedIndex;
                                // Handling Not to proceed for the next step
                                return;
                            }
                        }
                    }
                    // Reached when a non-default field is chosen and either no grouping existed or
                    // the user agreed to drop it. The footer is hidden the same way as in the
                    // filter button handler.
                    PropertyGrid selectedGrid = PropertyGrid.FindTopmostPropertyGridInVisualTree(sender as ComboBox);
                    ((RasterContainer)((selectedGrid.Parent as FrameworkElement).Parent as FrameworkElement).Parent).FooterVisibility = Visibility.Collapsed;
                    UserControl nextLevelUC = null;
                    nextLevelUC = CreateGroupSelectionControl(ViewModel);
                    selectedGrid.AddTab("GriddingGroups", nextLevelUC, false);
                }
            }
        }

        /// <summary>
        /// The tab edits a copy, or a fresh LasFilterRuleVM, so changes made in the tab do not
        /// touch the main view model's LasFilterVM directly.
        /// </summary>
        private UserControl CreateLasFilterControl(GridCreationViewModel mainWindowVm)
        {
            LasFilterRuleVM tempVm = null;
            if (mainWindowVm.LasFilterVM != null)
            {
                tempVm = mainWindowVm.LasFilterVM.Clone() as LasFilterRuleVM;
            }
            else
            {
                tempVm = new LasFilterRuleVM();
            }
            LasFilterRuleControl control = new LasFilterRuleControl
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                DataContext = tempVm
            };
            // uc_Unloaded runs when the tab's control leaves the tree.
            control.Unloaded += new RoutedEventHandler(uc_Unloaded);
            return control;
        }

        /// <summary>
        /// Builds the group-selection tab the same way as the LAS filter tab. After clearing
        /// (GroupSelectionVm set to null) the next call starts from a new GroupSelectionVm tied to
        /// the main view model.
        /// </summary>
        private UserControl CreateGroupSelectionControl(GridCreationViewModel mainWindowVm)
        {
            var groupingSelectionDisplay = new GroupSelection
            {
                VerticalAlignment = VerticalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
            };
            //New Instance creation only while adding a new UC
            ViewModels.Gridding.GroupSelectionVm tempVM = null;
            // Once a grouping exists, later calls edit a clone, so the stored grouping keeps its
            // values while the tab is open.
            if (mainWindowVm.GroupSelectionVm != null)
            {
                // Clone Vm for subsequent calls
                tempVM = mainWindowVm.GroupSelectionVm.Clone() as ViewModels.Gridding.GroupSelectionVm;
            }
            else
            {
                tempVM = new ViewModels.Gridding.GroupSelectionVm(mainWindowVm);
            }
            groupingSelectionDisplay.DataContext = tempVM;
            groupingSelectionDisplay.Unloaded += new RoutedEventHandler(uc_Unloaded);
            return groupingSelectionDisplay;
        }

        /// <summary>
        /// Handles PreviewMouseLeftButtonDown event.
        /// Refreshes the current selection in the list of files opened in the mapper
        /// and resets the clip region.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Every exception in this block is swallowed, so a failed refresh never stops the
            // click from being handled.
            try
            {
                // Checking to identify whether user control a tab is selected currently or not
                if (MiMapBasicUtility.IsUserControlActive(WindowId))
                    return;
                var vm = this.DataContext as IGriddingViewModel;
                if (vm != null)
                {
                    // An empty or null result means there is no selection file; the generic name
                    // "Selection" is then used for matching.
                    string selectionFileName = GridCreationViewModel.GetSelectionInfo();
                    // Drops the last five characters of the selection name and keeps the prefix
                    // for matching. For example, a 12-character name keeps its first 7 characters.
                    string partName = string.IsNullOrEmpty(selectionFileName) ? "Selection" : selectionFileName.Substring(0, selectionFileName.Length - 5); //removing extension
                    // Every opened-file entry containing the prefix is collected first and removed
                    // afterwards, because the list cannot be changed while the Where query is
                    // still reading it.
                    var tableList = vm.MultiInputFileUpload.OpenedFilesInMapper.Where(v => v.Contains(partName)).ToList();
                    tableList.ForEach(x => vm.MultiInputFileUpload.OpenedFilesInMapper.Remove(x));
                    // The current selection file is added back only when one exists, leaving at
                    // most the fresh entry for this selection.
                    if (!string.IsNullOrEmpty(selectionFileName))
                    {
                        vm.MultiInputFileUpload.OpenedFilesInMapper.Add(selectionFileName);
                    }
                    (vm as GridCreationViewModel)?.ClipDataBound.FillRectangleRegionDetails(0, "");
                }
            }
            // Swallowing the exception silently
            catch (Exception)
            {
            }

            // Runs after the try block whether or not it threw, but not after the early return for
            // an active user-control tab.
            base.OnPreviewMouseLeftButtonDown(e);
        }

        private void uc_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var controlOwner = this.Parent;
                if (controlOwner != null)
                {
                    // The lookup result is stored locally and not used afterwards. Lookup failures
                    // are logged.
                    PropertyGrid thisPropertyGrid = PropertyGrid.FindTopmostPropertyGridInVisualTree(this.Parent);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
            }
        }
              

        /// <summary>
        /// Only the listed property names, raised by the view model or any hooked option object,
        /// cause a refresh. Names are compared exactly and are case-sensitive.
        /// </summary>
        private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((string.Equals(e.PropertyName, "SelectedIndex")) || (string.Equals(e.PropertyName, "Tapper")) ||
                (string.Equals(e.PropertyName, "DefineMaxSideLength")) || (string.Equals(e.PropertyName, "Clipping")) ||
                (string.Equals(e.PropertyName, "StampingMethod")) || (string.Equals(e.PropertyName, "Nugget")) ||
                (string.Equals(e.PropertyName, "SelectedItems")) || (string.Equals(e.PropertyName, "ClipDataOption")) ||
                string.Equals(e.PropertyName, "GaussianDistanceWeighted") || string.Equals(e.PropertyName, "AutoGaussianRange") ||
                string.Equals(e.PropertyName, "ApplySectorSupport") || string.Equals(e.PropertyName, "UseNearestPoints") ||
                string.Equals(e.PropertyName, "MultiInputFileUpload"))
            {
                // Invalidating lets the custom filter re-evaluate which rows to show for the new
                // option values. The type check ignores events that arrive after the DataContext
                // has changed to another type.
                if (this.DataContext is HeatMapInterpolationViewModel || this.DataContext is GridCreationViewModel)
                {
                    _propertyGrid.Invalidate();
                }
            }
        }
    }
}
