using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Popup content listing a raster's basic information (GridsToMergeControl's info button).
    /// </summary>
    public partial class RasterBasicInfo : UserControl
    {
        public RasterBasicInfo()
        {
            InitializeComponent();
        }

        private void Close_OnClick(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window != null)
                window.Close();
        }
    }
}
