/*
 * Opens a batch input panel as a new "Intervals" tab in the enclosing property grid when the
 * select-file button is clicked. The click handler finds the topmost PropertyGrid above the
 * sender, collapses the footer of the RasterContainer that hosts it, and reads an
 * IBatchProcessable from the grid's DataContext. It builds a BatchInputControl bound to that
 * model's MultiInputFileUpload and waits for the panel's close event. When the panel closes with
 * ApplyOptions set, UpdateModelSettings copies the batch input's selected raster into the main
 * raster selector, or clears the main selection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Custom_Control
{
    /// <summary>
    /// Interaction logic for BatchInputSelector.xaml
    /// </summary>
    public partial class BatchInputSelector : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BatchInputSelector"/> class.
        /// </summary>
        public BatchInputSelector()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The select file button is clicked
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void SelectFile_Click(object sender, RoutedEventArgs e)
        {
            // The search starts from the clicked element, and if no property grid is found above
            // it the click does nothing.
            PropertyGrid parent = PropertyGrid.FindTopmostPropertyGridInVisualTree(sender as DependencyObject);
            // The cast chain below requires the grid to sit exactly three logical parents below a
            // RasterContainer; any other nesting throws instead of hiding the footer.
            if (parent != null)
            {
                // Hide the footer of the hosting raster container
                ((RasterContainer)((FrameworkElement)((FrameworkElement)parent.Parent).Parent).Parent)
                    .FooterVisibility = Visibility.Collapsed;
                var mainWindowVm = parent.DataContext as IBatchProcessable;

                if (mainWindowVm != null)
                {
                    var vm = mainWindowVm.MultiInputFileUpload;
                    var view = new BatchInputControl
                    {
                        VerticalAlignment = VerticalAlignment.Top,
                        VerticalContentAlignment = VerticalAlignment.Top,
                        HorizontalAlignment = HorizontalAlignment.Left,
                        HorizontalContentAlignment = HorizontalAlignment.Left,
                        DataContext = vm
                    };
                    // The handler captures mainWindowVm, so a close without ApplyOptions leaves
                    // the main selection exactly as it was.
                    view.CloseMultiFileGriddingInputPanel += delegate(object o, ApplyOptionsEventArgs arguments)
                    {
                        if (arguments.ApplyOptions)
                        {
                            this.UpdateModelSettings(mainWindowVm);
                        }
                    };
                    parent.AddTab("Intervals", view, false);
                }
            }
        }

        /// <summary>
        /// Count change is raised first so bindings refresh; with Count at zero the main selector
        /// is left untouched rather than cleared.
        /// </summary>
        private void UpdateModelSettings(IBatchProcessable batchVm)
        {
            batchVm.MultiInputFileUpload.NotifyPropertyChanged(nameof(batchVm.MultiInputFileUpload.Count));
            {
                if (batchVm.MultiInputFileUpload.Count > 0)
                {
                    if (batchVm.MultiInputFileUpload.RasterInputSelector != null
                        && batchVm.MultiInputFileUpload.RasterInputSelector.SelectedRasters.Any())
                    {
                        // The guard checks that SelectedRasters has any item, but the value copied
                        // across is the single SelectedRaster.
                        batchVm.RasterInputSelector.SelectedRaster = batchVm.MultiInputFileUpload.RasterInputSelector.SelectedRaster;
                    }
                    else
                    {
                        batchVm.RasterInputSelector.SelectedRaster = null;
                    }
                }
            }
        }
    }
}
