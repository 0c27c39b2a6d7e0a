/*
 * WPF user control code-behind whose constructor only loads the content defined in its XAML.
 */
using System.Windows.Controls;

namespace GartaTix
{
    public partial class GartaTixBackStageImage : UserControl
    {
        public GartaTixBackStageImage()
        {
            InitializeComponent();
        }
    }
}
