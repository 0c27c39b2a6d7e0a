/*
 * Code-behind for a user control whose constructor only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Controls.Custom_Control
{
    /// <summary>
    /// Interaction logic for DisplaySettingsTemplateEditor.xaml
    /// </summary>
    public partial class DisplaySettingsTemplateEditor : UserControl
    {
        public DisplaySettingsTemplateEditor()
        {
            InitializeComponent();
        }
    }
}
