using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// The RGB band mapping menu of the Raster tab: the bands drawn as red, green and blue (RgbBandMappingVm).
    /// </summary>
    public partial class ColorBandMapping : UserControl
    {
        public ColorBandMapping()
        {
            InitializeComponent();
        }

        /// <summary>Opens the popup, or closes it when it is open (or when <paramref name="close"/> is true).</summary>
        public void ToggleColorPopup(bool close)
        {
            BandPopup.IsOpen = !close && !BandPopup.IsOpen;
        }
    }
}
