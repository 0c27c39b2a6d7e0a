using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.IO;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System.Windows.Threading;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>
    /// Interaction logic for MergeRasters.xaml
    /// </summary>
    public partial class MergeRasters : PropertyGridContainer
    {
        /// <summary>
        /// Property-grid filter and the expander editor for MultiGridSelectVM items are registered
        /// once here; the template must be loaded before FindResource can resolve
        /// "MergeGridDisplay".
        /// </summary>
        public MergeRasters()
        {
            InitializeComponent();
            //// Load the template 
            this.LoadResourceDictionary("MergeGridTemplateDictionary.xaml");
            // Creating list of custom filters that are to be applied on the properties grid
            _propertyGrid.CustomFilter = new MergeOptionsFilter();
            _propertyGrid.Editors.Add(new CustomTypeEditor
            {
                EditorTemplate = this.FindResource("MergeGridDisplay") as DataTemplate,
                ElementType = typeof(MultiGridSelectVM),
                PanelType = ItemDisplayPanelType.ExpanderPanel
            });
            // Subscriptions are made when a MergeViewModel arrives as DataContext; nothing here
            // unsubscribes from an earlier view model.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(MergeRasters_DataContextChanged);
        }

        private void MergeRasters_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            MergeViewModel mvVM = this.DataContext as MergeViewModel;
            if (mvVM != null)
            {
                mvVM.PropertyChanged += new PropertyChangedEventHandler(Vm_PropertyChanged);
                mvVM.MergeRegionTypesVm.PropertyChanged += new PropertyChangedEventHandler(MergeRegionTypesVm_PropertyChanged);
                // MergeGridMoreOptions may be null, so its IsMRTOutput changes are only tracked
                // when it exists at DataContext change time.
                if (mvVM.MergeGridMoreOptions != null)
                {
                    mvVM.MergeGridMoreOptions.PropertyChanged += new PropertyChangedEventHandler(MergeGridMoreOptions_PropertyChanged);
                }
            }
        }

        /// <summary>
        /// "InValidate" is a signal name raised by the view model, not a real property; the grid
        /// refresh is marshalled to the UI thread because the event may arrive from another thread.
        /// </summary>
        private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "InValidate")
            {
                this.Dispatcher.Invoke((Action)(() =>
                {
                    _propertyGrid.Invalidate();

                }), DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Handling property change of SelectedIndex property in Merge Region Types view model. If SelectedIndex is changed 
        /// invalidating the property grid to make sure the respective custom filtering will be triggered so that the intended 
        /// destination options are shown on the property grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MergeRegionTypesVm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIndex")
            {
                _propertyGrid.Invalidate();
            }
        }
        /// <summary>
        /// Handles PreviewMouseLeftButtonDown event.
        /// Fills the merge region details from the selected raster
        /// according to the selected merge region type.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {   
                // Region details are filled only when passive selection handling is on and no tab
                // of this window is active, so clicks inside an open subpanel do not overwrite the
                // region.
                if (MiProAddInBase.PassiveSelectionEventHandlingEnabled && !MiMapBasicUtility.IsUserControlActive(WindowId))
                {
                    var mainWindowVm = this.DataContext as MergeViewModel;
                    if (mainWindowVm != null)
                    {
                        if (mainWindowVm.SelectedRaster == null)
                            return;

                        // SelectedValue 1 fills a rectangle region from the raster's coordinate
                        // string; 2 fills map-extent details using the file name as well. Other
                        // values leave the region untouched.
                        if (mainWindowVm.MergeRegionTypesVm.SelectedValue.Value == 1 && mainWindowVm.SelectedRaster != null)
                        {
                            mainWindowVm.MergeTypeRectRegion.FillRectangleRegionDetails(0,
                                mainWindowVm.SelectedRaster.RasterCoordinateString);                     
                        }

                        if (mainWindowVm.MergeRegionTypesVm.SelectedValue.Value == 2 && mainWindowVm.SelectedRaster != null)
                        {
                            mainWindowVm.MergeTypeRectRegion.FillMapExtentDetails(mainWindowVm.SelectedRaster.FileName, mainWindowVm.SelectedRaster.RasterCoordinateString);
                        }
                    }
                }
            }
            // Swallowing the exception silently
            catch (Exception)
            {
            }
            // The base handler always runs, even after an early return is skipped by the catch, so
            // the click still reaches the control.
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Toggling IsMRTOutput changes which options the custom filter shows, so the grid is
        /// rebuilt.
        /// </summary>
        void MergeGridMoreOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsMRTOutput")
            {
                _propertyGrid.Invalidate();
            }
        }
    }
}
