/*
 * Hosts a property grid for a heatmap density estimate view model and keeps the grid in step with
 * it. The constructor installs a custom filter that decides which grid rows are shown, then
 * listens for data context changes. When the context is a HeatmapDensityEstimateVm, both the view
 * model and its HeatmapSettingsVM report to one handler, which refreshes the grid on an
 * "Invalidate" notification. A left mouse press on an inactive control first sets the polygon file
 * from the view model's polygon types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Gridding
{
    /// <summary>
    /// Interaction logic for HeatmapDensityEstimate
    /// </summary>
    public partial class HeatmapDensityEstimate : PropertyGridContainer
    {
        #region Constructors
        public HeatmapDensityEstimate()
        {
            InitializeComponent();
            // The filter is assigned after InitializeComponent because _propertyGrid is only
            // created by that call.
            _propertyGrid.CustomFilter = new HeatmapDensityEstimateCustomFilter();
            DataContextChanged += HeatmapDensityEstimate_DataContextChanged;
        }

        private void HeatmapDensityEstimate_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            HeatmapDensityEstimateVm vm = DataContext as HeatmapDensityEstimateVm;
            if (vm != null)
            {
                // Both objects share one handler, so an "Invalidate" raised by either refreshes
                // the grid.
                vm.PropertyChanged += ViewModel_PropertyChanged;
                vm.HeatmapSettingsVM.PropertyChanged += ViewModel_PropertyChanged;
            }
        }
        #endregion

        #region Methods

        protected override void UserControlDataContextChanged(string processname = "")
        {
            base.UserControlDataContextChanged(processname);
        }

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                // Only when the control with this WindowId is not active is the polygon file set,
                // before the press is passed on.
                if (!MiMapBasicUtility.IsUserControlActive(WindowId))
                {
                    HeatmapDensityEstimateVm vm = DataContext as HeatmapDensityEstimateVm;
                    if (vm != null)
                    {
                        vm.SetPolygonFile(vm.PolygonTypesVm);
                    }
                }

                // Any exception from SetPolygonFile or the base handler is caught and ignored.
                base.OnPreviewMouseLeftButtonDown(e);
            }
            catch (Exception)
            {
            }
        }

        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (DataContext is HeatmapDensityEstimateVm && e.PropertyName == "Invalidate")
            {
                // BeginInvoke queues the refresh on the control's UI thread without waiting, so a
                // notification raised elsewhere can still reach the grid.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(
                                                                           () =>
                                                                               {
                                                                                   _propertyGrid.Invalidate();
                                                                               }));
            }
        }
        #endregion
    }
}
