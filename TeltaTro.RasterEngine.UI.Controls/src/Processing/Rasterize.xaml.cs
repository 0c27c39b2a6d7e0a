/*
 * Hosts the rasterize tool's property grid with a RasterizeOptionsFilter and a custom editor
 * template for GriddingRasterBoundVm values. When the base class reports a data-context change,
 * the control subscribes to the RasterizeViewModel's notifications. Three property names redraw
 * the grid so the filter re-evaluates, and "ResetOutputGridTypeOptionToNumeric" selects the
 * numeric output grid type. A left mouse press on an inactive user control resets the clip
 * rectangle details.
 */
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>
    /// Interaction logic for Rasterize.xaml.
    /// </summary>
    public partial class Rasterize : PropertyGridContainer
    {
        #region Constructor

        public Rasterize()
        {
            this.InitializeComponent();
            this.LoadResourceDictionary("GriddingTemplateDictionary.xaml");
            this._propertyGrid.CustomFilter = new RasterizeOptionsFilter();

            // Values of type GriddingRasterBoundVm are edited with the "GriddingRasterBoundVm"
            // template from the dictionary loaded just above, so that dictionary must be loaded
            // first.
            this._propertyGrid.Editors.Add(new CustomTypeEditor()
            {
                EditorTemplate = this.FindResource("GriddingRasterBoundVm") as System.Windows.DataTemplate,
                ElementType = typeof(GriddingRasterBoundVm)
            }
            );
        }

        protected override void UserControlDataContextChanged(string processname = "")
        {
            base.UserControlDataContextChanged(processname);

            var vm = this.DataContext as RasterizeViewModel;
            if (!(vm is null))
            {
                vm.PropertyChanged += this.ViewModel_PropertyChanged;

                var moreOptions = vm.MoreRasterizeOptions;

            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RasterizeViewModel vm = this.DataContext as RasterizeViewModel;
            if (!(vm is null))
            {
                if (e.PropertyName == "OverlayValueType" || e.PropertyName == "ShowCellAssignment" || e.PropertyName == "ClipDataBound")
                {
                    // BeginInvoke queues the redraw rather than waiting, so the notifying code
                    // returns before the grid updates.
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                    {
                        this._propertyGrid.Invalidate();
                    }));
                }

                if (e.PropertyName == "ResetOutputGridTypeOptionToNumeric")
                {
                    // The value and the index are set together in one queued callback at Render
                    // priority.
                    this.Dispatcher.InvokeAsync(new Action(() =>
                    {
                        // Matches the item whose Key equals the localized "Rasterize_Numeric"
                        // resource string; if none matches, SelectedValue becomes null.
                        var numericValue = vm.MoreRasterizeOptions.OutputGridTypeOption.ItemSource.FirstOrDefault(v => v.Key == TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Rasterize_Numeric"));
                        vm.MoreRasterizeOptions.OutputGridTypeOption.SelectedValue = numericValue;
                        vm.MoreRasterizeOptions.OutputGridTypeOption.SelectedIndex = vm.MoreRasterizeOptions.OutputGridTypeOption.ItemSource.IndexOf(numericValue);
                    }), System.Windows.Threading.DispatcherPriority.Render);
                }
            }

        }
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // Any failure, such as a context that is not a RasterizeViewModel, is swallowed,
                // and the press still goes to the base handler.
                if (!MiMapBasicUtility.IsUserControlActive(WindowId))
                    (this.DataContext as RasterizeViewModel).MoreRasterizeOptions.ClipDataBound.FillRectangleRegionDetails(0, "");
            }
            catch (Exception)
            { }
            base.OnPreviewMouseLeftButtonDown(e);
        }
        #endregion Constructor
    }
}
