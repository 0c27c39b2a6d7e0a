using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// The colour table menu of the Raster tab: a popup listing the colour tables; choosing one applies it to the
    /// active raster (ColorViewModel).
    /// </summary>
    public partial class ColorMenuControl : UserControl
    {
        public ColorMenuControl()
        {
            InitializeComponent();
        }

        /// <summary>Opens the popup, or closes it when it is open (or when <paramref name="close"/> is true).</summary>
        public void ToggleColorPopup(bool close)
        {
            ColorPopup.IsOpen = !close && !ColorPopup.IsOpen;
        }

        private void ColorTableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewModel = DataContext as ColorViewModel;
            if (viewModel == null || ColorTableList.SelectedItem == null || ColorTableList.SelectedItem == viewModel.ActiveColorTable)
                return;
            viewModel.ApplyColorTableCommand.Execute(ColorTableList.SelectedItem);
            ColorPopup.IsOpen = false;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            ColorPopup.IsOpen = false;
        }
    }
}
