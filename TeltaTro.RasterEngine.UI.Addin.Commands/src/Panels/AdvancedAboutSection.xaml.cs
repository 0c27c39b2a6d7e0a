using System.Reflection;
using System.Windows.Controls;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace BackStageAddIn
{
    /// <summary>
    /// The raster add-in's section on the backstage's application information tab: its name and version.
    /// </summary>
    public partial class AdvancedAboutSection : UserControl
    {
        public AdvancedAboutSection()
        {
            InitializeComponent();
            TitleText.Text = Strings.ResourceManager.GetString("Ribbon_RasterTab");
            VersionText.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
