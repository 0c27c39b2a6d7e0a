using System.Windows;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Interaction logic for OutputSettingAdvPanel.xaml
    /// </summary>
    public partial class OutputSettingAdvPanel
    {
        /// <summary>
        /// Initializes a new instance of the OutputSettingAdvPanel class
        /// </summary>
        /// <param name="ri">Suggested raster info</param>
        public OutputSettingAdvPanel(SuggestedRasterInfo ri)
        {
            this.InitializeComponent();
            var dynamicProperties = new OutputSettingAdvViewModel();
            // The filter is set before SelectedObject so the first layout is already filtered.
            this.propertyGrid.CustomFilter = new OutputSettingAdvPanelFilter();
            this.DataContext = dynamicProperties as OutputSettingAdvViewModel;
            this.propertyGrid.SelectedObject = dynamicProperties as OutputSettingAdvViewModel;
            // The suggested info goes to the view model, set after it is bound; the panel's own
            // SuggestedRaster_Info property is left unset.
            dynamicProperties.SuggestedRaster_Info = ri;

        }

        /// <summary>
        /// OK button Click Event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e"> routed event args</param>
        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            var pgParent = PropertyGrid.FindTopmostPropertyGridInVisualTree(e.Source as DependencyObject);
            // OK and Cancel both only close the tab, because settings are edited directly on the
            // view model.
            pgParent.RemoveTab(0);
            // Three parents up must be a RasterContainer, or parent is null and setting the footer
            // throws.
            var parent = ((((FrameworkElement)pgParent.Parent).Parent as FrameworkElement).Parent) as RasterContainer;
            parent.FooterVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Cancel button Click event
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e"> routed event args</param>
        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            PropertyGrid pgParent = PropertyGrid.FindTopmostPropertyGridInVisualTree(this);
            pgParent.RemoveTab(0);
            var parent = ((((FrameworkElement)pgParent.Parent).Parent as FrameworkElement).Parent) as RasterContainer;
            parent.FooterVisibility = Visibility.Visible;
        }

        /// <summary>
        /// Suggested Raster Info property
        /// </summary>
        public SuggestedRasterInfo SuggestedRaster_Info { get; set; }
    }
}
