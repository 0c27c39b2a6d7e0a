// The shell's background picture of its start windows (the XAML named it in miui, which the repo lacks).
using System.Windows.Controls;
using System.Windows.Media;

namespace TeltaTro.MelsaNex.Controls
{
  /// <summary>Fills its area with the window's background image, cropped to fill.</summary>
  public class GartaTixBackGroundImage : Image
  {
    public GartaTixBackGroundImage()
    {
      Stretch = Stretch.UniformToFill;
      IsHitTestVisible = false;
    }
  }
}
