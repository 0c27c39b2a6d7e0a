/*
 * Hosts the header for multi-file gridding input and opens editing panels as tabs in the enclosing
 * PropertyGrid. When its data context is a MultiFileGriddingInputVm, the control registers itself
 * as that view model's view. File selection opens a MultiFileInputGrid tab on the object from
 * CloneMultiFileGriddingInputVm, and hands that object back to the grid's IGriddingViewModel only
 * when the panel closes with ApplyOptions set. The filter button builds a new GriddingOptionsVm
 * from the GridCreationViewModel's data conditioning entries and polygon types, then opens it as a
 * GriddingOptions tab. Both handlers first collapse the footer of the RasterContainer found three
 * Parent levels above the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels.CommonVM;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;
using TeltaTro.RasterEngine.UI.Controls;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Interaction logic for MultiFileGridInputHeader.xaml
    /// </summary>
    public partial class MultiFileGridInputHeader : UserControl, IView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFileGridInputHeader"/> class.
        /// </summary>
        public MultiFileGridInputHeader()
        {
            InitializeComponent();
            Name = "pnlMultiFileInputHeader";
            // Subscribing here means the view model link is made each time a data context is
            // assigned or replaced, including one inherited from a parent element.
            DataContextChanged += MultiFileGridInputHeader_DataContextChanged;
        }

        #region IView Members 

        /// <summary>
        /// Implements IView
        /// </summary>
        void IView.CallActionInView()
        {
        }
        #endregion
        /// <summary>
        /// Handles the DataContextChanged event of the MultiFileGridInputHeader control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void MultiFileGridInputHeader_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a MultiFileGriddingInputVm gets the back-reference; any other or null context
            // is ignored.
            if (DataContext is MultiFileGriddingInputVm)
            {
                (DataContext as MultiFileGriddingInputVm).MultiFileGriddingInputView = this;
                int dummy = sender.GetHashCode();
            }
        }

        /// <summary>
        /// Handles the Click event of theSelectFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void SelectFile_Click(object sender, RoutedEventArgs e)
        {
            // Walks up from the clicked element to the outermost PropertyGrid; if the button is
            // not hosted inside one, nothing happens.
            PropertyGrid grid = PropertyGrid.FindTopmostPropertyGridInVisualTree(sender as DependencyObject);
            if (grid != null)
            {
                // The direct cast requires the footer container to sit exactly three Parent steps
                // above the grid.
                RasterContainer propertyGridTabContentContainer = (RasterContainer)((grid.Parent as FrameworkElement).Parent as FrameworkElement).Parent;
                // The footer stays hidden while the panel is open; the OK and Cancel handlers of
                // MultiFileInputGrid make it visible again.
                propertyGridTabContentContainer.FooterVisibility = Visibility.Collapsed;
                // If the grid's data context does not implement IGriddingViewModel, no tab opens,
                // though the footer is already collapsed.
                IGriddingViewModel mainWindowVm = grid.DataContext as IGriddingViewModel;
                if (mainWindowVm != null)
                {
                    // The panel edits the object returned by CloneMultiFileGriddingInputVm rather
                    // than this control's own data context, so its edits reach the main view model
                    // only through the close handler below.
                    var vm = (DataContext as MultiFileGriddingInputVm).CloneMultiFileGriddingInputVm();
                    var uc = new MultiFileInputGrid { VerticalAlignment = VerticalAlignment.Top, VerticalContentAlignment = VerticalAlignment.Top, HorizontalAlignment = HorizontalAlignment.Left, HorizontalContentAlignment = HorizontalAlignment.Left, DataContext = vm };
                    // The local handler captures mainWindowVm and uc, so each click wires its own
                    // panel to the view model that was current at that click.
                    uc.CloseMultiFileGriddingInputPanel += OmMultiFileInputGrid_CloseMultiFileGriddingInputPanel;
                    void OmMultiFileInputGrid_CloseMultiFileGriddingInputPanel(object o, ApplyOptionsEventArgs arguments)
                    {
                        // OK raises the event with ApplyOptions set to true; Cancel passes
                        // arguments without setting it, so nothing is handed back.
                        if (arguments.ApplyOptions)
                        {
                            // Reads uc.DataContext at close time, so whatever context the panel
                            // holds then is used, normally the object created on open.
                            mainWindowVm.MultiInputFileUpload = uc.DataContext as MultiFileGriddingInputVm;
                            // The as cast yields null if the panel's context is not a
                            // MultiFileGriddingInputVm, and then UpdateModelSettings is skipped.
                            if (mainWindowVm.MultiInputFileUpload != null)
                            {
                                mainWindowVm.UpdateModelSettings();
                            }
                        }
                    }

                    // The OK and Cancel handlers of the panel remove tab index 0 when it closes.
                    grid.AddTab("Intervals", uc, false);
                }
            }
        }

        // Opens Datacondition and options grid under the input intervals grid.
        private void FilterButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Any failure while building the options is logged instead of propagating; steps
            // already done, such as collapsing the footer, stay in effect.
            try
            {
                PropertyGrid grid = PropertyGrid.FindTopmostPropertyGridInVisualTree(sender as Button);
                if (grid != null)
                {
                    RasterContainer propertyGridTabContentContainer = (RasterContainer)((grid.Parent as FrameworkElement).Parent as FrameworkElement).Parent;
                    propertyGridTabContentContainer.FooterVisibility = Visibility.Collapsed;
                    // Unlike file selection, this requires the concrete GridCreationViewModel,
                    // whose OptionsVm and DataConditioningCollection are read below.
                    GridCreationViewModel mainWindowVm = grid.DataContext as GridCreationViewModel;
                    if (mainWindowVm != null)
                    {
                        var uc = new GriddingOptions { VerticalAlignment = VerticalAlignment.Top, VerticalContentAlignment = VerticalAlignment.Top, HorizontalAlignment = HorizontalAlignment.Left, HorizontalContentAlignment = HorizontalAlignment.Left };
                        // Only ApplyToAll is taken over here; everything else is copied only when
                        // a data conditioning collection exists.
                        var vm = new GriddingOptionsVm(null) { ApplyToAll = mainWindowVm.OptionsVm.ApplyToAll };

                        // Gathers one copied model per source, keyed by the source key, before
                        // they are sorted into vm.
                        var selectorVm = new KeyValueSelectorVm<string, GriddingOptionsModel>();
                        if (mainWindowVm.DataConditioningCollection != null)
                        {
                            // Each entry's settings are copied field by field into new model
                            // objects, including new invalid value and range line objects, so the
                            // options tab works on its own objects rather than on those of the
                            // main view model.
                            foreach (var dataSource in mainWindowVm.DataConditioningCollection.ItemSource)
                            {
                                var griddingOptionsModel = new GriddingOptionsModel();
                                griddingOptionsModel.IsInValidRangeSpecified = dataSource.Value.IsInValidRangeSpecified;
                                griddingOptionsModel.BandIndex = dataSource.Value.BandIndex;
                                foreach (var val in dataSource.Value.InValidValueLines)
                                {
                                    var model = new TeltaTro.RasterEngine.UI.Models.InValidValueLine();
                                    model.InvalidValue = val.InvalidValue;
                                    griddingOptionsModel.InValidValueLines.Add(model);
                                }
                                foreach (var range in dataSource.Value.InValidRangeLines)
                                {
                                    var model = new TeltaTro.RasterEngine.UI.Models.InValidRangeLine();
                                    model.LowerLimit = range.LowerLimit;
                                    model.UpperLimit = range.UpperLimit;
                                    griddingOptionsModel.InValidRangeLines.Add(model);
                                }
                                griddingOptionsModel.IsAboveCapValueSpecified = dataSource.Value.IsAboveCapValueSpecified;
                                griddingOptionsModel.AboveCapValue = dataSource.Value.AboveCapValue;
                                griddingOptionsModel.IsBelowCapValueSpecified = dataSource.Value.IsBelowCapValueSpecified;
                                griddingOptionsModel.BelowCapValue = dataSource.Value.BelowCapValue;
                                griddingOptionsModel.IsBackGroundConversionSpecified = dataSource.Value.IsBackGroundConversionSpecified;
                                griddingOptionsModel.BackGroundConversionValue = dataSource.Value.BackGroundConversionValue;
                                selectorVm.AddValue(new KeyValuePair<string, GriddingOptionsModel>(dataSource.Key, griddingOptionsModel));
                            }

                            // Sorting by BandIndex puts entries in band order; for example,
                            // sources with band indices 2, 0, 1 are listed as 0, 1, 2, and
                            // selecting index 0 makes the lowest band current.
                            vm.DataConditioningCollection.SetValue(selectorVm.ItemSource.OrderBy(x => x.Value.BandIndex));
                            vm.DataConditioningCollection.SelectedIndex = 0;

                            // The options model shown first is the one of the lowest band.
                            vm.OptionsModel = vm.DataConditioningCollection.SelectedValue.Value;
                            // Clip region and action selections are copied by index, so they match
                            // only if both lists hold the same entries in the same order.
                            vm.ClipRegionTypesVm.SelectedIndex = mainWindowVm.OptionsVm.ClipRegionTypesVm.SelectedIndex;
                            vm.ActionTypesVm.SelectedIndex = mainWindowVm.OptionsVm.ActionTypesVm.SelectedIndex;
                            vm.ClipRectangleRegionVm = mainWindowVm.OptionsVm.ClipRectangleRegionVm;
                            var polyMergeTypeCollection = new ObservableCollection<KeyValuePair<string, string>>();
                            // Union keeps the new vm's own polygon types first, then appends the
                            // main view model's entries; a pair is dropped only when both its key
                            // and value equal an earlier one.
                            foreach (KeyValuePair<string, string> type in vm.PolygonTypesVm.ItemSource.Union(mainWindowVm.OptionsVm.PolygonTypesVm.ItemSource))
                            {
                                polyMergeTypeCollection.Add(type);
                            }

                            vm.PolygonTypesVm.ItemSource = polyMergeTypeCollection;
                            // In Converter we are inputing the culture specific value. So I am selecting the polygon merge type using the  key(“selectedfile”) instead of index.
                            if (vm.PolygonTypesVm.ItemSource.Count > 0)
                            {
                                // FirstOrDefault returns a default pair with a null key when no
                                // entry matches the recent input file's selected value, and the
                                // blank-key check then skips the removal.
                                var removekey = polyMergeTypeCollection.FirstOrDefault(x => x.Key == mainWindowVm.RecentInputFileUpload.SelectedValue);
                                if (!string.IsNullOrWhiteSpace(removekey.Key))
                                {
                                    vm.PolygonTypesVm.ItemSource.Remove(removekey);
                                }

                                try
                                {
                                    // Matches the main window's selection by key rather than
                                    // index, because the merged list can differ in order and
                                    // length; if this lookup throws, the empty catch leaves the
                                    // new vm's selection unchanged.
                                    var selectedFile = mainWindowVm.OptionsVm.PolygonTypesVm.ItemSource[mainWindowVm.OptionsVm.PolygonTypesVm.SelectedIndex].Key;
                                    if (vm.PolygonTypesVm.ItemSource.Any(x => x.Key == selectedFile))
                                    {
                                        // For example, if the main list selects key B and the
                                        // merged list is A, B, C, the new vm selects index 1.
                                        vm.PolygonTypesVm.SelectedIndex =
                                            vm.PolygonTypesVm.ItemSource.IndexOf(
                                                vm.PolygonTypesVm.ItemSource.First(x => x.Key == selectedFile));
                                    }
                                    else
                                    {
                                        mainWindowVm.OptionsVm.PolygonTypesVm.SelectedIndex = 0;
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // LAS filtering and data conditioning visibility are copied so the
                            // options tab shows the same sections as the main view.
                            vm.IsLASFilteringApplicable = mainWindowVm.IslasFilteringApplicable();
                            vm.IsDataConditioningVisible = mainWindowVm.IsDataConditioningVisible;
                        }

                        uc.DataContext = vm;
                        uc.Init(null);
                        uc.Unloaded += uc_Unloaded;
                        grid.AddTab("GriddingOptions", uc, false);
                    }
                }
            }
            catch (Exception excobj)
            {
                LogUtil.WriteLog(excobj);
            }
        }

        /// <summary>
        /// Handles the Unloaded event of the uc control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void uc_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Parent != null)
                {
                    PropertyGrid grid = PropertyGrid.FindTopmostPropertyGridInVisualTree(Parent);
                }
            }
            catch (Exception excaptionInfo)
            {
                LogUtil.WriteLog(excaptionInfo);
            }
        }
    }
}
