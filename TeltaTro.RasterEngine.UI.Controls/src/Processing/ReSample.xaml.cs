/*
 * Hosts the resample tool's property grid. Whenever the DataContext becomes a BaseVm, the grid
 * gets a FieldBandCustomFilter, the view model becomes the selected object, and the control
 * listens for its PropertyChanged. An "InValidate" notification from a ReSampleViewModel redraws
 * the grid so the filter re-evaluates which rows show.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System.ComponentModel;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>
    /// Interaction logic for ReSample.xaml.
    /// </summary>
    public partial class ReSample : Controls.PropertyGridContainer
    {
        #region Constructor

        public ReSample()
        {
            InitializeComponent();
            this.DataContextChanged += Resample_DataContextChanged;
        }

        private void Resample_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var dataContext = this.DataContext as ViewModels.BaseVm;
            if (dataContext != null)
            {
                this._propertyGrid.CustomFilter = new FieldBandCustomFilter();
                dataContext.PropertyChanged += this.ViewModel_PropertyChanged;
                this._propertyGrid.SelectedObject = dataContext;
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ReSampleViewModel vm = this.DataContext as ReSampleViewModel;
            if (vm != null)
            {
                if (e.PropertyName == "InValidate")
                {
                    // Invoke blocks the raising thread until the redraw has run on the UI thread.
                    this.Dispatcher.Invoke(
                    new System.Action(
                        () =>
                        {
                            this._propertyGrid.Invalidate();
                        }), System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
        }

        /// <summary>
        /// Redraws the grid only when the sender reports a SelectedIndex change.
        /// </summary>
        private void RecentInputFileUpload_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
            {
                this._propertyGrid.Invalidate();
            }
        }
        #endregion Constructor
    }
}
