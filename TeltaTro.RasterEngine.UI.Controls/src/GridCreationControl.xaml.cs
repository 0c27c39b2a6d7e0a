/*
 * Hosts a property-grid editor for gridding settings whose data context is a
 * GridCreationViewModel. The constructor registers templates for field, group and LAS filter rule
 * properties. When the data context changes, one handler is subscribed to many nested option
 * objects so that selected property changes re-lay out the grid. Buttons and a combo box inside
 * the templates open extra tabs (group selection, LAS filter rules, gridding options) on the
 * topmost property grid, each built on a clone, a copy or a new view model. A mouse press while
 * the window is not active refreshes the list of files opened in the mapper.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.Controls.Gridding;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.Resources;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.RasterEngine.OM;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;
using System.IO;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Interaction logic for GridCreationControl.xaml
    /// </summary>
    public partial class GridCreationControl : PropertyGridContainer
    {
        public GridCreationControl()
        {
            InitializeComponent();

            _propertyGrid.CustomFilter = new HeatmapCustomFilter();

            // Each editor maps a property type to a DataTemplate from this control's resources.
            // FindResource throws if a key is missing, and the as cast gives null if the resource
            // is not a DataTemplate.
            _propertyGrid.Editors.AddRange(new List<CustomTypeEditor>()
            {
                new CustomTypeEditor()
                {
                     EditorTemplate =  this.FindResource("SelectedFields") as DataTemplate,
                     ElementType = typeof(SelectedFields),
                     PanelType = ItemDisplayPanelType.Child,
                },
                new CustomTypeEditor()
                {
                     EditorTemplate =  this.FindResource("SelectedGroups") as DataTemplate,
                     ElementType = typeof(SelectedGroups),
                     PanelType = ItemDisplayPanelType.Child,
                },
                new CustomTypeEditor()
                {
                     EditorTemplate =  this.FindResource("SelectLasFilterRule") as DataTemplate,
                     ElementType = typeof(SelectLasFilterRule),
                     PanelType = ItemDisplayPanelType.Child,
                },
            });
        }

        /// <summary>
        /// The base handling runs first, so anything it sets up exists before the subscriptions
        /// below are added.
        /// </summary>
        protected override void UserControlDataContextChanged(string processname = "")
        {
            base.UserControlDataContextChanged(processname);

            GridCreationViewModel vm = this.DataContext as GridCreationViewModel;
            // A data context of any other type gets no subscriptions, and the grid is then never
            // re-laid out by vm_PropertyChanged.
            if (vm != null)
            {
                // Every nested options object, clipping object and coincident-point list is routed
                // to the same handler, which filters by property name. The sender only matters in
                // the multi-file case. No handler is removed here, so a second call with the same
                // view model subscribes again, and the handler then runs once per subscription.
                vm.IdwMethodOptions.IdwModels.PropertyChanged += vm_PropertyChanged;
                vm.GriddingMethods.PropertyChanged += vm_PropertyChanged;
                vm.IdwMethodOptions.PropertyChanged += vm_PropertyChanged;
                vm.MinimumCurvatureMethodOptions.PropertyChanged += vm_PropertyChanged;
                vm.MinimumCurvatureMethodOptions.StampingMethod.PropertyChanged += vm_PropertyChanged;
                vm.PropertyChanged += vm_PropertyChanged;

                vm.GriddingSelectedFields.GriddingOutputFields.PropertyChanged += vm_PropertyChanged;

                vm.MinimumCurvatureMethodOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                vm.TriangulationMethodOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                vm.NaturalNeighbourMethodOptions.PropertyChanged += vm_PropertyChanged;
                vm.NaturalNeighbourMethodOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                vm.NearestlNeighbourMethodOptions.PropertyChanged += vm_PropertyChanged;
                vm.NearestlNeighbourMethodOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                vm.DataPointSeparationMethodOptions.PropertyChanged += vm_PropertyChanged;
                vm.DataPointSeparationMethodOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                vm.IdwMethodOptions.Clipping.PropertyChanged += vm_PropertyChanged;
                vm.ParameterUnitTypes.PropertyChanged += vm_PropertyChanged;
                vm.GriddingSearchModes.PropertyChanged += vm_PropertyChanged;

                vm.IdwMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.DataDensityMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.DataPointSeparationMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.MinimumCurvatureMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.TriangulationMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.NearestlNeighbourMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.NaturalNeighbourMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
                vm.StampingMethodOptions.CoincidentPointMethods.PropertyChanged += vm_PropertyChanged;
            }
        }

        /// <summary>
        /// Reacts only to the property names listed below. Any other change, from any subscribed
        /// object, is ignored.
        /// </summary>
        private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "SelectedIndex") || string.Equals(e.PropertyName, "Tapper")
                || string.Equals(e.PropertyName, "DefineMaxSideLength") || string.Equals(e.PropertyName, "Clipping")
                || string.Equals(e.PropertyName, "StampingMethod") || string.Equals(e.PropertyName, "Nugget")
                || string.Equals(e.PropertyName, "SelectedItems") || string.Equals(e.PropertyName, "ClipDataOption")
                || string.Equals(e.PropertyName, "GaussianDistanceWeighted") || string.Equals(e.PropertyName, "AutoGaussianRange")
                || string.Equals(e.PropertyName, "ApplySectorSupport") || string.Equals(e.PropertyName, "UseNearestPoints")|| string.Equals(e.PropertyName, "MultiInputFileUpload"))
            {

                var vm = this.DataContext as GridCreationViewModel;

                // A new selection index clears the view model's error state before the grid is
                // re-laid out.
                if (vm != null && string.Equals(e.PropertyName, "SelectedIndex"))
                {
                    vm.ResetHasError();
                }
                if (vm != null)
                {
                    // With single-file input, every matching change re-expands and invalidates the
                    // grid. With multi-file input, changes sent by the output-fields list or the
                    // output settings object are skipped, and all other senders still trigger the
                    // refresh.
                    if (!vm.IsMultiFileInputGridding)
                    {
                        // The expansion flag is set before Invalidate so that the refreshed grid
                        // can pick it up.
                        ExpandRasterGeometryMoreOptions(_propertyGrid);
                        _propertyGrid.Invalidate();
                    }
                    else if (!(sender == vm.GriddingSelectedFields.GriddingOutputFields || sender == vm.OutputSettings))
                    {
                        ExpandRasterGeometryMoreOptions(_propertyGrid);
                        _propertyGrid.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Works on _propertyGrid rather than the argument. It finds the grid-geometry category by
        /// its label, then the child whose property type has the given full name, and returns
        /// quietly if either is absent. Renaming that label or that view model type therefore turns
        /// this method into a no-op.
        /// </summary>
        private void ExpandRasterGeometryMoreOptions(DependencyObject v)
        {
            PropertyGridItem gridGeometry = _propertyGrid.ObjectProperties.FirstOrDefault(x => x.PropertyLabel == "Category_Gridding_GridGeometry");

            if (gridGeometry == null)
                return;


            PropertyGridItem geometryOptions = gridGeometry.Children.FirstOrDefault(x => x.PropertyType.ToString() == "TeltaTro.RasterEngine.UI.ViewModels.GridCreationGeometryMoreOptionsVM");

            if (geometryOptions == null)
                return;



            // GetExtension returns null for a null path and an empty string for a name without a
            // dot, and both skip the check below. For example, "survey.LAZ" becomes ".laz" after
            // ToLower and matches.
            string extn = Path.GetExtension((_propertyGrid.SelectedObject as GridCreationViewModel).RecentInputFileUpload.SelectedValue)?.ToLower();

            if (!string.IsNullOrEmpty(extn))
            {
                if (extn.Equals(".laz") || extn.Equals(".las"))
                {
                    // Only LAS/LAZ input sets the flag. Nothing here sets it back to false, so a
                    // later non-LAS input leaves an earlier expansion in place.
                    geometryOptions.IsExpandedByDefault = true;
                }
            }
        }

        /// <summary>
        /// The refresh and the base handling both run only when the window is not active. When it
        /// is active, the press is not passed to the base class at all.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (!MiMapBasicUtility.IsUserControlActive(WindowId))
            {
                try
                {
                    IGriddingViewModel vm = this.DataContext as IGriddingViewModel;

                    if (vm != null)
                    {
                        // The selection info comes from a static call, so it does not depend on
                        // this control's view model.
                        string info = GridCreationViewModel.GetSelectionInfo();
                        // With no selection info the search text is "Selection". Otherwise it is
                        // the info with its last five characters dropped, so a 12-character info
                        // keeps its first 7. Info shorter than five characters makes Substring
                        // throw, and the catch below swallows that.
                        string partName = string.IsNullOrEmpty(info) ? "Selection" : info.Substring(0, info.Length - 5);
                        // Every entry containing the search text (case-sensitive) is removed.
                        // ToList copies the matches first so the collection is not changed while
                        // it is being enumerated.
                        vm.MultiInputFileUpload.OpenedFilesInMapper.Where(v => v.Contains(partName)).ToList().ForEach(x => vm.MultiInputFileUpload.OpenedFilesInMapper.Remove(x));

                        // When there is no current selection, the old entries are removed and
                        // nothing is added.
                        if (!string.IsNullOrEmpty(info))
                        {
                            vm.MultiInputFileUpload.OpenedFilesInMapper.Add(info);
                        }

                        (vm as GridCreationViewModel)?.ClipDataBound.FillRectangleRegionDetails(0, "");
                    }
                }

                catch (Exception)
                {

                }

                // Runs after the try/catch, so the base handler still gets the press when the
                // refresh throws.
                base.OnPreviewMouseLeftButtonDown(e);
            }
        }

        /// <summary>
        /// Gives the LAS filter tab a clone of the main view model's filter rules when they exist,
        /// and a new rule set otherwise. The tab therefore does not edit the main object directly.
        /// </summary>
        private UserControl CreateLasFilterControl(GridCreationViewModel mainWindowVm)
        {
            LasFilterRuleVM vm = null;

            if (mainWindowVm.LasFilterVM != null)
            {
                // If Clone returns something other than a LasFilterRuleVM, the cast gives null and
                // the control is bound to null.
                vm = mainWindowVm.LasFilterVM.Clone() as LasFilterRuleVM;
            }
            else
            {
                vm = new LasFilterRuleVM();
            }

            var uc = new LasFilterRuleControl();
            uc.VerticalAlignment = VerticalAlignment.Stretch;
            uc.VerticalContentAlignment = VerticalAlignment.Stretch;
            uc.HorizontalAlignment = HorizontalAlignment.Stretch;
            uc.HorizontalContentAlignment = HorizontalAlignment.Stretch;
            uc.DataContext = vm;
            uc.Unloaded += uc_Unloaded;

            return uc;
        }

        /// <summary>
        /// The button's data context picks the tab: SelectedGroups opens group selection,
        /// SelectLasFilterRule opens LAS filters, and anything else opens the gridding options. Any
        /// exception is logged and not rethrown.
        /// </summary>
        private void FilterButton_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                Button button = sender as Button;
                // The tab is added to the outermost property grid above the button, not
                // necessarily to this control's own grid.
                PropertyGrid propGrid = PropertyGrid.FindTopmostPropertyGridInVisualTree(button);

                ((RasterContainer)((FrameworkElement)((FrameworkElement)propGrid.Parent).Parent).Parent).FooterVisibility = Visibility.Collapsed;

                if (propGrid != null)
                {
                    GridCreationViewModel mainWindowVm = (propGrid.DataContext as GridCreationViewModel);
                    if (mainWindowVm != null)
                    {
                        UserControl control = null;
                        // Each branch creates its control, and AddTab then registers it under a
                        // fixed tab key.
                        if (button.DataContext is SelectedGroups)
                        {
                            control = CreateGroupSelectionControl(mainWindowVm);
                            propGrid.AddTab("GriddingGroups", control, false);
                        }
                        else if (button.DataContext is SelectLasFilterRule)
                        {
                            control = CreateLasFilterControl(mainWindowVm);
                            propGrid.AddTab("GriddingLasFilters", control, false);
                        }
                        else
                        {
                            // The options control is created in any case, but its tab is added
                            // only when the main view model has a data-conditioning collection.
                            control = new GriddingOptions();
                            control.VerticalAlignment = VerticalAlignment.Top;
                            control.VerticalContentAlignment = VerticalAlignment.Top;
                            control.HorizontalAlignment = HorizontalAlignment.Left;
                            control.HorizontalContentAlignment = HorizontalAlignment.Left;

                            var griddingOptionsVm = new GriddingOptionsVm(null);
                            // ApplyToAll is copied by value, so changing it in the tab does not
                            // change the main options.
                            griddingOptionsVm.ApplyToAll = mainWindowVm.OptionsVm.ApplyToAll;

                            var dataCondVm = new KeyValueSelectorVm<string, GriddingOptionsModel>();

                            

                            if (mainWindowVm.DataConditioningCollection != null)
                            {
                                // Each entry is rebuilt field by field, so the tab edits copies.
                                // This covers the range flag, the band index, every invalid value
                                // and range line, the above/below caps and the background
                                // conversion. Keys are kept unchanged.
                                foreach (KeyValuePair<string, GriddingOptionsModel> item in mainWindowVm.DataConditioningCollection.ItemSource)
                                {
                                    GriddingOptionsModel gridOptionsModel = new GriddingOptionsModel();
                                    gridOptionsModel.IsInValidRangeSpecified = item.Value.IsInValidRangeSpecified;
                                    gridOptionsModel.BandIndex = item.Value.BandIndex;

                                    foreach (var invalidValue in item.Value.InValidValueLines)
                                    {
                                        InValidValueLine inValidValue = new InValidValueLine();
                                        inValidValue.InvalidValue = invalidValue.InvalidValue;
                                        gridOptionsModel.InValidValueLines.Add(inValidValue);
                                    }

                                    foreach (var invalidRangeValue in item.Value.InValidRangeLines)
                                    {
                                        InValidRangeLine invalidRange = new InValidRangeLine();
                                        invalidRange.LowerLimit = invalidRangeValue.LowerLimit;
                                        invalidRange.UpperLimit = invalidRangeValue.UpperLimit;
                                        gridOptionsModel.InValidRangeLines.Add(invalidRange);
                                    }

                                    gridOptionsModel.IsAboveCapValueSpecified = item.Value.IsAboveCapValueSpecified;
                                    gridOptionsModel.AboveCapValue = item.Value.AboveCapValue;

                                    gridOptionsModel.IsBelowCapValueSpecified = item.Value.IsBelowCapValueSpecified;
                                    gridOptionsModel.BelowCapValue = item.Value.BelowCapValue;

                                    gridOptionsModel.IsBackGroundConversionSpecified = item.Value.IsBackGroundConversionSpecified;
                                    gridOptionsModel.BackGroundConversionValue = item.Value.BackGroundConversionValue;

                                    dataCondVm.AddValue(new KeyValuePair<string, GriddingOptionsModel>(item.Key, gridOptionsModel));
                                }

                                
                                // Entries are ordered by band index before they are set, so bands
                                // 2, 0, 1 become 0, 1, 2. Index 0 then selects the lowest band.
                                griddingOptionsVm.DataConditioningCollection.SetValue(dataCondVm.ItemSource.OrderBy(x => x.Value.BandIndex).ToList());
                                griddingOptionsVm.DataConditioningCollection.SelectedIndex = 0;
                                // An empty collection gets a fresh model. Otherwise the model of
                                // the first selected entry is edited.
                                griddingOptionsVm.OptionsModel = griddingOptionsVm.DataConditioningCollection.ItemSource.Count == 0 ? new GriddingOptionsModel() : griddingOptionsVm.DataConditioningCollection.SelectedValue.Value;
                                // The range control is built over the selected model's own lists,
                                // so its edits land in that copied model.
                                griddingOptionsVm.InValidRange = new RangeControlVM("", griddingOptionsVm.OptionsModel.InValidRangeLines, griddingOptionsVm.OptionsModel.InValidValueLines);

                                
                                // The clip-region and action types are copied by index. The
                                // rectangle region and polygon types are assigned by reference and
                                // stay shared with the main options.
                                griddingOptionsVm.ClipRegionTypesVm.SelectedIndex = mainWindowVm.OptionsVm.ClipRegionTypesVm.SelectedIndex;
                                griddingOptionsVm.ActionTypesVm.SelectedIndex = mainWindowVm.OptionsVm.ActionTypesVm.SelectedIndex;
                                griddingOptionsVm.ClipRectangleRegionVm = mainWindowVm.OptionsVm.ClipRectangleRegionVm;
                                griddingOptionsVm.PolygonTypesVm = mainWindowVm.OptionsVm.PolygonTypesVm;

                                if (griddingOptionsVm.PolygonTypesVm.ItemSource.Any(x => x.Key == mainWindowVm.RecentInputFileUpload.SelectedValue))
                                {
                                    // Takes out the polygon entry keyed by the current input file
                                    // so it is not offered as its own clip polygon. Nothing is
                                    // removed when no entry has that key. The
                                    // PolygonTypesVm object is shared with the main options, so
                                    // the removal changes the main list as well.
                                    griddingOptionsVm.PolygonTypesVm.ItemSource.Remove(griddingOptionsVm.PolygonTypesVm.ItemSource.First(x => x.Key == mainWindowVm.RecentInputFileUpload.SelectedValue));
                                }

                                // The LAS-filter and data-conditioning visibility come from the
                                // main view model's current state when the tab opens.
                                griddingOptionsVm.IsLASFilteringApplicable = mainWindowVm.IslasFilteringApplicable();
                                griddingOptionsVm.IsDataConditioningVisible = mainWindowVm.IsDataConditioningVisible;
                                // The data context is set before Init runs, and the Unloaded hook
                                // is added before the tab is shown.
                                control.DataContext = griddingOptionsVm;
                                (control as GriddingOptions).Init(null);
                                control.Unloaded += uc_Unloaded;
                                propGrid.AddTab("GriddingOptions", control, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
            }
        }

        /// <summary>
        /// Runs when the group-by combo box closes. Index 0 is treated as having no grouping
        /// column, and any change that would drop or replace an existing grouping asks the user
        /// first.
        /// </summary>
        private void ComboBox_DropDownClosed(object sender, EventArgs e)
        {
            GridCreationViewModel mainWindowVm = this.DataContext as GridCreationViewModel;

            if (mainWindowVm != null)
            {
                // Nothing happens when index 0 is chosen and no grouping exists. Nothing happens
                // either when the chosen value equals the grouping's current column value.
                if ((mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex == 0 && mainWindowVm.GroupSelectionVm == null) ||
                  (mainWindowVm.GroupSelectionVm != null && mainWindowVm.GroupSelectionVm.SelectedColumn != null
                  && mainWindowVm.GroupSelectionVm.SelectedColumn.SelectedValue.Equals(mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedValue)))
                { return; }

                // Choosing index 0 with an existing grouping asks for removal. OK clears the
                // grouping; Cancel puts the combo back on the grouping's column index. No tab
                // opens in either case.
                if (mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex == 0)
                {
                    if (MessageBoxResult.OK == System.Windows.MessageBox.Show(Strings.Gridding_Grouping_RemoveGroupingValidation, Strings.Gridding_Grouping_GroupbyFeatureInGridding, MessageBoxButton.OKCancel))
                    {
                        mainWindowVm.GroupSelectionVm = null;
                    }
                    else
                    {
                        mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex = mainWindowVm.GroupSelectionVm.SelectedColumn.SelectedIndex;
                    }
                    return;
                }
                else
                {
                    // Choosing a different column with an existing grouping asks for confirmation.
                    // OK clears the grouping and continues to open a new group tab; Cancel
                    // restores the index and stops.
                    if (mainWindowVm.GroupSelectionVm != null && mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex != mainWindowVm.GroupSelectionVm.SelectedColumn.SelectedIndex)
                    {
                        if (MessageBoxResult.OK == System.Windows.MessageBox.Show(Strings.Gridding_Grouping_GroupingLostValidation, Strings.Gridding_Grouping_GroupbyFeatureInGridding, MessageBoxButton.OKCancel))
                        {
                            mainWindowVm.GroupSelectionVm = null;
                        }
                        else
                        {
                            mainWindowVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex = mainWindowVm.GroupSelectionVm.SelectedColumn.SelectedIndex;
                            return;
                        }
                    }


                    // By this point the grouping is either null or matches the selection. The
                    // group tab is opened on the outermost property grid, as the filter button
                    // does.
                    PropertyGrid propGrid = PropertyGrid.FindTopmostPropertyGridInVisualTree(sender as ComboBox);

                    ((RasterContainer)((FrameworkElement)((FrameworkElement)propGrid.Parent).Parent).Parent).FooterVisibility = Visibility.Collapsed;

                    UserControl control = null;
                    // When the grouping was just cleared, CreateGroupSelectionControl builds a new
                    // GroupSelectionVm for the newly chosen column.
                    control = CreateGroupSelectionControl(mainWindowVm);
                    propGrid.AddTab("GriddingGroups", control, false);
                }

                

            }
        }

        /// <summary>
        /// Binds the group tab to a clone of the existing grouping, or to a new GroupSelectionVm
        /// built from the main view model. Edits in the tab do not touch the main grouping object
        /// directly.
        /// </summary>
        private UserControl CreateGroupSelectionControl(GridCreationViewModel mainWindowVm)
        {
            var control = new GroupSelection();
            control.VerticalAlignment = VerticalAlignment.Stretch;
            control.VerticalContentAlignment = VerticalAlignment.Stretch;
            control.HorizontalAlignment = HorizontalAlignment.Stretch;
            control.HorizontalContentAlignment = HorizontalAlignment.Stretch;

            GroupSelectionVm vm = null;

            if (mainWindowVm.GroupSelectionVm != null)
            {
                // As with the LAS filter clone, a Clone of any other type gives a null data
                // context.
                vm = mainWindowVm.GroupSelectionVm.Clone() as GroupSelectionVm;
            }
            else
            {
                vm = new GroupSelectionVm(mainWindowVm);
            }

            control.DataContext = vm;
            // Every tab control built in this class shares this Unloaded handler.
            control.Unloaded += uc_Unloaded;

            return control;
        }

        /// <summary>
        /// Runs when any tab control created here unloads. Exceptions from the visual-tree lookup
        /// are logged instead of being raised out of the Unloaded event.
        /// </summary>
        private void uc_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.Parent != null)
                {
                    PropertyGrid propGrid = PropertyGrid.FindTopmostPropertyGridInVisualTree(this.Parent);
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
            }
        }

    }
}
