/*
 * Hosts the reproject tool's property grid with a ReprojectFilter and redraws the grid when its
 * view model raises "InValidate". The filter is set in the constructor and again on each
 * DataContext change, where the view model also becomes the grid's selected object. The base
 * class's data-context hook also resubscribes to the view model and subscribes to its
 * ReprojectMoreOption, whose handler does nothing.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System;
using System.ComponentModel;
using System.Windows;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>
    /// Interaction logic for Reproject.xaml.
    /// </summary>
    public partial class Reproject : Controls.PropertyGridContainer
    {
        #region Constructor

        public Reproject()
        {
            InitializeComponent();
            this.DataContextChanged += this.Reproject_DataContextChanged;
            // Set here as well, so the grid filters with ReprojectFilter before any DataContext
            // arrives.
            this._propertyGrid.CustomFilter = new ReprojectFilter();
        }

        private void Reproject_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var dataContext = this.DataContext as ViewModels.BaseVm;
            if (!(dataContext is null))
            {
                this._propertyGrid.CustomFilter = new ReprojectFilter();
                dataContext.PropertyChanged += this.ReprojectVM_PropertyChanged;
                this._propertyGrid.SelectedObject = dataContext;
            }
        }

        protected override void UserControlDataContextChanged(string processname = "")
        {
            base.UserControlDataContextChanged(processname);

            var dataContext = this.DataContext as ReprojectViewmodel;
            if (!(dataContext is null) && !(dataContext.ReprojectMoreOption is null))
            {
                // Removing the handler before adding it keeps repeated calls of this method from
                // stacking handlers on the same view model.
                dataContext.PropertyChanged -= ReprojectVM_PropertyChanged;
                dataContext.PropertyChanged += this.ReprojectVM_PropertyChanged;
                dataContext.ReprojectMoreOption.PropertyChanged += this.ReprojectMoreOption_PropertyChanged;
            }
        }

        private void ReprojectVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "InValidate")
            {
                // Synchronous Invoke on the UI thread, so the raising code waits for the redraw.
                this.Dispatcher.Invoke(
                    new Action(
                        () =>
                        {
                            this._propertyGrid.Invalidate();
                        }), System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        private void ReprojectMoreOption_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
        #endregion Constructor
    }
}
