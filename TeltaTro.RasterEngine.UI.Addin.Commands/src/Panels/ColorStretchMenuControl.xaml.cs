using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// The colour stretch menu of the Raster tab: the share of the value range below and above which cells take the
    /// colour table's end colours (ColorViewModel).
    /// </summary>
    public partial class ColorStretchMenuControl : UserControl
    {
        public ColorStretchMenuControl()
        {
            InitializeComponent();
        }

        public void ToggleColorStretchPopup()
        {
            StretchPopup.IsOpen = !StretchPopup.IsOpen;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            StretchPopup.IsOpen = false;
        }
    }
}
