/*
 * Pairs a WPF colour with a display name for the colour picker's list, and builds a new solid
 * brush from the colour on every read of Brush.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;

namespace LANVARIO.MIPro
{ 
    public class ColorViewModel 
    {
        public Color Color { get; set; }

        public System.Windows.Media.Brush Brush { get { return new SolidColorBrush(this.Color); } }

        public string Name { get; set; }
    }
}
