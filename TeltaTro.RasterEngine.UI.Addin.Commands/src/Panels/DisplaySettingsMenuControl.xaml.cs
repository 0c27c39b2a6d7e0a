using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TeltaTro.RasterEngine.UI.ViewModels.Styles;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// The display template menu of the Raster tab: loads a template for the active raster or saves its settings as
    /// one (DisplaySettingsViewModel).
    /// </summary>
    public partial class DisplaySettingsMenuControl : UserControl
    {
        public DisplaySettingsMenuControl()
        {
            InitializeComponent();
            LoadButton.Content = Strings.ResourceManager.GetString("Ribbon_LoadDisplaySettings_TooltipText");
            SaveButton.Content = Strings.ResourceManager.GetString("Ribbon_SaveDisplaySettings");
        }

        /// <summary>Opens the popup, or closes it when it is open (or when <paramref name="close"/> is true).</summary>
        public void ToggleColorPopup(bool close)
        {
            TemplatePopup.IsOpen = !close && !TemplatePopup.IsOpen;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            TemplatePopup.IsOpen = false;
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            TemplatePopup.IsOpen = false;
            var viewModel = DataContext as DisplaySettingsViewModel;
            if (viewModel == null)
                return;
            var dialog = new SaveFileDialog { Filter = "Display template (*.xml)|*.xml", DefaultExt = ".xml" };
            if (dialog.ShowDialog() == true)
                viewModel.SaveTemplate(dialog.FileName);
        }
    }
}
