using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.IO;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using System.Windows.Threading;

namespace TeltaTro.RasterEngine.UI.Controls
{
	/// <summary>
	/// Provides options for creating a Grid Command. It also provides the capaility to perform Data Conditioning. Options to select Input and Output interval type and intervals can be provided. It also provides options
	/// for "In Valid Rnage", "Background Values", Above Cap Values and "Below Cap Values"
	/// </summary>
	/// <remarks>
    /// To use the "Raster" namespace types it is required to add a project reference to TeltaTro.RasterEngine.IO.dll
    /// </remarks>
	public partial class GriddingOptions
	{
		#region Constructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		public GriddingOptions()
		{
			// The Name is replaced after InitializeComponent, so this value wins over any name set
			// in the markup.
			this.InitializeComponent();
			this.Name = "pnlGriddingFilterOpions";
			// Each new DataContext re-runs Init, so the property grid follows whichever view model
			// is bound.
			this.DataContextChanged += this.GriddingOptions_DataContextChanged;
		}
		#endregion

		#region Event Handler

        /// <summary>
		/// Executes when the DatacontextChanged event is called
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void GriddingOptions_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.Init();
        }
		#endregion

        #region Methods

        /// <summary>
		/// Initialization method for the Data Conditioning panel.
		/// </summary>
		/// <param name="options_vm">A Griddingoptions view model instance</param>
		public void Init(GriddingOptionsVm options_vm = null)
        {
            // An explicit view model passed in takes precedence over the DataContext; with neither
            // present the method does nothing.
            GriddingOptionsVm vm = this.DataContext as GriddingOptionsVm;
            if (options_vm != null)
            {
                vm = options_vm;
            }
            GriddingOptionsFilter dynamicProperties = new GriddingOptionsFilter();

            if (vm != null)
            {
                this.propertyGrid.CustomFilter = dynamicProperties as IDataFilter;
                // Handlers are added on every call and never removed, so repeated Init calls on
                // the same view model raise ViewModel_PropertyChanged once per subscription.
                vm.PropertyChanged += this.ViewModel_PropertyChanged;
                vm.ClipRegionTypesVm.PropertyChanged += this.ViewModel_PropertyChanged;
                // The range editor is rebuilt only when the model already holds invalid values or
                // ranges; when both lists are empty the existing InValidRange is kept.
                if ((vm.OptionsModel.InValidValueLines.Count != 0) || (vm.OptionsModel.InValidRangeLines.Count != 0))
                {
                    vm.InValidRange = new RangeControlVM(string.Empty, vm.OptionsModel.InValidRangeLines, vm.OptionsModel.InValidValueLines);
                }

                // SelectedObject is set last so the grid first reads the filter and the rebuilt
                // InValidRange.
                this.propertyGrid.SelectedObject = vm;
            }
        }

        #endregion

        #region EventHandler Methods

        /// <summary>
		/// Updates the PropertyGrid instance when the view model raises the PropertyChanged event
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are ignored unless the control is still bound to a GriddingOptionsVm, even
            // when the sender is the clip region view model.
            if (this.DataContext is GriddingOptionsVm)
            {
                // Only these properties decide which rows GriddingOptionsFilter hides, so only
                // they force a refresh of the grid.
                if (e.PropertyName == "IsInValidRangeSpecified"
                    || e.PropertyName == "IsBackGroundConversionSpecified"
                    || e.PropertyName == "IsAboveCapValueSpecified"
                    || e.PropertyName == "IsBelowCapValueSpecified"
                    || e.PropertyName == "SelectedOptionsModelChanged"
                    || e.PropertyName == "ApplyToAll"
                    || e.PropertyName == "SelectedRegionType"
                    || e.PropertyName == "LasFilterRule" || e.PropertyName == "LasIntensityFilterRule" || e.PropertyName == "LasReturnFilterRule")
                {
                    // Invoke runs the refresh on the UI thread and blocks the raising thread until
                    // it finishes.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        this.propertyGrid.Invalidate();
                    }), DispatcherPriority.Normal);
                }
            }
        }

        /// <summary>
		/// Executes when the OK button is clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            // The topmost property grid is the host whose first tab holds this panel, and its
            // SelectedObject is the grid creation view model.
            var pgParent = PropertyGrid.FindTopmostPropertyGridInVisualTree(e.Source as DependencyObject);
            var gridVM = pgParent.SelectedObject as GridCreationViewModel;
            // The sender's DataContext is cast directly, so the button must inherit a
            // GriddingOptionsVm or the cast throws.
            var dataconditioningList = ((GriddingOptionsVm)((FrameworkElement)sender).DataContext).DataConditioningCollection;
            if ((gridVM != null) && (dataconditioningList != null))
            {
                gridVM.OptionsVm = (GriddingOptionsVm)((FrameworkElement)sender).DataContext;
                // When ApplyToAll is set, the per-band collection is hidden by the filter, so the
                // shared options are copied to every band before the collection is handed over.
                if (gridVM.OptionsVm.ApplyToAll)
                {
                    gridVM.OptionsVm.ApplySameOptionsToAllBands();
                }

                gridVM.DataConditioningCollection = dataconditioningList;
            }

            // The tab is closed and the footer restored even when nothing was copied back, so OK
            // never leaves the panel open.
            pgParent.RemoveTab(0);
            // Three parents up from the property grid is expected to be a RasterContainer; any
            // other layout makes parent null and the next line throws.
            var parent = ((((FrameworkElement)pgParent.Parent).Parent as FrameworkElement).Parent) as RasterContainer;
            parent.FooterVisibility = Visibility.Visible;
        }

        /// <summary>
		/// Executes when the Cancel button is clicked
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Cancel removes the tab without copying anything back, so edits stay only on the
            // options view model.
            PropertyGrid pgParent = PropertyGrid.FindTopmostPropertyGridInVisualTree(this);
            pgParent.RemoveTab(0);
            var parent = ((((FrameworkElement)pgParent.Parent).Parent as FrameworkElement).Parent) as RasterContainer;
            parent.FooterVisibility = Visibility.Visible;
        }

		/// <summary>
		/// Executes when the cell edit process has completed in InValid Values Datagrid
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void DataGridValues_OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var gridoptionsVm = this.DataContext as GriddingOptionsVm;
            // The host property grid's DataContext, not its SelectedObject, supplies the grid
            // creation view model here.
            var pgParent = PropertyGrid.FindTopmostPropertyGridInVisualTree(this.Parent);
            if (pgParent == null)
            {
                return;
            }

            var gridVM = ((FrameworkElement)pgParent).DataContext as GridCreationViewModel;
            if (gridVM == null)
            {
                return;
            }

            if (gridoptionsVm == null)
            {
                return;
            }

            // Only the first column holds a number to check.
            if (e.Column.DisplayIndex == 0)
            {
                // Empty text counts as valid, so a cleared cell never blocks the form.
                string editedText = ((TextBox)e.EditingElement).Text;
                decimal result;
                if (decimal.TryParse(editedText, out result))
                {
                    gridVM.OptionsVm.IsValid = true;
                    gridoptionsVm.IsValid = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(editedText))
                    {
                        // Bad text marks both view models invalid unless the edit is being
                        // cancelled, because a cancelled edit discards the text.
                        gridVM.OptionsVm.IsValid = e.EditAction == DataGridEditAction.Cancel;
                        gridoptionsVm.IsValid = gridVM.OptionsVm.IsValid;
                        return;
                    }

                    gridVM.OptionsVm.IsValid = true;
                    gridoptionsVm.IsValid = true;
                }
            }
        }

		/// <summary>
		/// Executes when the cell edit process has completed in Ranges Datagrid
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void DataGridRanges_OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            var gridoptionsVm = this.DataContext as GriddingOptionsVm;

            decimal result;
            var pgParent = PropertyGrid.FindTopmostPropertyGridInVisualTree(this.Parent);
            if (pgParent == null)
            {
                return;
            }

            var gridVM = ((FrameworkElement)pgParent).DataContext as GridCreationViewModel;
            if (gridVM == null)
            {
                return;
            }

            if (gridoptionsVm == null)
            {
                return;
            }

            // Both range columns, lower and upper, are checked with the same rule as the values
            // grid.
            if (e.Column.DisplayIndex == 0)
            {
                string editedText = ((TextBox)e.EditingElement).Text;
                if (decimal.TryParse(editedText, out result))
                {
                    gridVM.OptionsVm.IsValid = true;
                    gridoptionsVm.IsValid = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(editedText))
                    {
                        gridVM.OptionsVm.IsValid = e.EditAction == DataGridEditAction.Cancel;
                        gridoptionsVm.IsValid = gridVM.OptionsVm.IsValid;
                    }
                    else
                    {
                        gridVM.OptionsVm.IsValid = true;
                        gridoptionsVm.IsValid = true;
                    }
                }
            }

            // A valid upper column sets IsValid back to true even if the lower column failed
            // earlier, so validity reflects the last edited cell.
            if (e.Column.DisplayIndex == 1)
            {
                string editedText = ((TextBox)e.EditingElement).Text;
                if (decimal.TryParse(editedText, out result))
                {
                    gridVM.OptionsVm.IsValid = true;
                    gridoptionsVm.IsValid = true;
                }
                else
                {
                    if (!string.IsNullOrEmpty(editedText))
                    {
                        gridVM.OptionsVm.IsValid = e.EditAction == DataGridEditAction.Cancel;
                        gridoptionsVm.IsValid = gridVM.OptionsVm.IsValid;
                    }
                    else
                    {
                        gridVM.OptionsVm.IsValid = true;
                        gridoptionsVm.IsValid = true;
                    }
                }
            }
        }

		/// <summary>
		/// Executes when a keyboard key is released in InValid Values Datagrid
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void InValidValuesDataGrid_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab commits the pending cell so the CellEditEnding checks run before focus
                // leaves the grid.
                if (e.Key == Key.Tab)
                {
                    DataGrid invalidDatagrid = sender as DataGrid;
                    if (invalidDatagrid != null)
                    {
                        invalidDatagrid.CommitEdit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

		/// <summary>
		/// Executes when a keyboard key is released in Ranges Datagrid
		/// </summary>
		/// <param name="sender">sender object</param>
		/// <param name="e">event argument</param>
        private void InValidRangeDataGrid_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Tab)
                {
                    DataGrid invalidDatagrid = sender as DataGrid;
                    if (invalidDatagrid != null)
                    {
                        invalidDatagrid.CommitEdit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Overrides the OnPreviewMouseLeftButtonDown event to execute the Setting polygon File Logic or recet the Rectangle values.
        /// </summary>
        /// <param name="e">event argument</param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // Clicks anywhere in the panel refresh the clip inputs for the chosen region type
                // before the click is handled.
                var gridOptionsvm = this.DataContext as GriddingOptionsVm;
                if (gridOptionsvm != null)
                {
                    if (gridOptionsvm.ClipRegionTypesVm.SelectedValue.Value.Equals(Strings.Clip_Regn))
                    {
                        gridOptionsvm.SetPolygonFile();
                    }

                    if (gridOptionsvm.ClipRegionTypesVm.SelectedValue.Value.Equals(Strings.Clip_Rect))
                    {
                        gridOptionsvm.ClipRectangleRegionVm.FillRectangleRegionDetails();
                    }
                }
            }
            catch (Exception)
            {
            }

            // The base call runs after the catch, so normal mouse handling happens even if the
            // refresh throws.
            base.OnPreviewMouseLeftButtonDown(e);
        }
        #endregion
    }
}
