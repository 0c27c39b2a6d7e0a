using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// The hillshade menu of the Raster tab: sun azimuth, altitude and strength of the active raster's hillshade
    /// (HillShadeMenuVm).
    /// </summary>
    public partial class HillShadeMenu : UserControl
    {
        public HillShadeMenu()
        {
            InitializeComponent();
        }

        public void ToggleHillShadePopup()
        {
            HillShadePopup.IsOpen = !HillShadePopup.IsOpen;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            HillShadePopup.IsOpen = false;
        }
    }
}
