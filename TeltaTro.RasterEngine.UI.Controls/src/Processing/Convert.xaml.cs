/*
 * Hosts the convert tool's property grid and keeps it in step with its view model. When the
 * DataContext becomes a BaseVm, the grid gets a ConvertFilter, the view model becomes the selected
 * object, and the control subscribes to its PropertyChanged. Two notifications redraw the grid so
 * the filter re-evaluates which rows show. An "OpenAdvSettingPanel" notification swaps which
 * button set is visible and collapses the enclosing container's footer. It then adds an output
 * settings tab built from the suggested raster.
 */
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace TeltaTro.RasterEngine.UI.Controls.Processing
{
    /// <summary>
    /// Interaction logic for Convert.xaml.
    /// </summary>
    public partial class Convert : Controls.PropertyGridContainer
    {
        #region Constructor

        public Convert()
        {
            InitializeComponent();
            this.DataContextChanged += Convert_DataContextChanged;
        }

        private void Convert_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Any BaseVm is accepted here, while the property-changed handler acts only when the
            // context is a ConvertViewModel.
            var dataContext = this.DataContext as ViewModels.BaseVm;
            if (!(dataContext is null))
            {
                this._propertyGrid.CustomFilter = new ConvertFilter();
                dataContext.PropertyChanged += this.ViewModel_PropertyChanged;
                this._propertyGrid.SelectedObject = dataContext;
            }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ConvertViewModel dataContext = this.DataContext as ConvertViewModel;
            if (!(dataContext is null))
            {
                if (e.PropertyName == "InValidate" || e.PropertyName == "IsConvertFieldTypeOptionVisible")
                {
                    // Invalidate makes the grid rerun ConvertFilter, which reads
                    // IsConvertFieldTypeOptionVisible, so raising that property shows or hides the
                    // output field type row. Invoke runs synchronously on the UI thread, so the
                    // notifying code waits until the grid is refreshed.
                    this.Dispatcher.Invoke(
                    new Action(
                        () =>
                        {
                            this._propertyGrid.Invalidate();
                        }), System.Windows.Threading.DispatcherPriority.Normal);
                }

                if (e.PropertyName == "OpenAdvSettingPanel")
                {
                    // A null selector and a false flag both skip the panel.
                    if (dataContext.RasterOutputSelector?.OpenAdvSettingPanel ?? false)
                    {
                        this.AddOutputAdvPanel();
                    }
                }
            }
        }
        private void AddOutputAdvPanel()
        {
            try
            {
                var grid = this._propertyGrid;
                // Runs before the null check below; ToggleApplyButton returns early by itself for
                // a null grid or a grid without a parent.
                ToggleApplyButton(grid);

                if (!(grid is null))
                {
                    var viewModel = (grid as FrameworkElement).DataContext as ConvertViewModel;

                    // Without a selected raster nothing is added, and the footer and tabs stay as
                    // they are.
                    if (viewModel.SelectedRaster is null)
                        return;

                    (((grid.Parent as FrameworkElement).Parent as FrameworkElement).Parent as Controls.RasterContainer).FooterVisibility = Visibility.Collapsed;

                    // The suggested raster must be initialised before the panel is built, because
                    // the panel is constructed from SuggestedRaster_Info.
                    viewModel.InitSuggestedRaster();

                    if (!(viewModel is null))
                    {
                        var outputAdvPanel = new OutputSettingAdvPanel(viewModel.SuggestedRaster_Info);
                        ((OutputSettingAdvViewModel)outputAdvPanel.DataContext).CheckProps();

                        // The panel is added as a tab named "Intervals". Any exception in this
                        // sequence, including a broken parent chain, is swallowed.
                        this._propertyGrid.AddTab("Intervals", outputAdvPanel, false);
                        outputAdvPanel.propertyGrid.Invalidate();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Scans the grid parent's direct visual children and checks every locally set property
        /// value by its string form. A child with a local value reading "MainButtons" is hidden,
        /// and one reading "LocalButtons" is shown. SetCurrentValue changes visibility without
        /// replacing any binding on it.
        /// </summary>
        private static void ToggleApplyButton(PropertyGrid grid)
        {
            try
            {
                if (grid is null || grid.Parent is null)
                {
                    return;
                }

                var childCount = VisualTreeHelper.GetChildrenCount(grid.Parent);

                for (int i = 0; i < childCount; i++)
                {
                    var child = VisualTreeHelper.GetChild(grid.Parent, i);
                    var localValues = child.GetLocalValueEnumerator();

                    while (localValues.MoveNext())
                    {
                        if (localValues.Current.Value.ToString().Equals("MainButtons"))
                        {
                            child.SetCurrentValue(UIElement.VisibilityProperty, Visibility.Hidden);
                        }

                        if (localValues.Current.Value.ToString().Equals("LocalButtons"))
                        {
                            child.SetCurrentValue(UIElement.VisibilityProperty, Visibility.Visible);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteLog(ex);
            }
        }
        #endregion Constructor
    }
}
