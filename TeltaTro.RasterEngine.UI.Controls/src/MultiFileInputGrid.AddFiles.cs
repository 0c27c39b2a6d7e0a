using System.Windows;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// The add button of the multi-file input panel: chosen files join the group of their type.
    /// </summary>
    public partial class MultiFileInputGrid
    {
        private void AddNewGroupButton_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as MultiFileGriddingInputVm;
            if (vm == null)
                return;
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Multiselect = true,
                Filter = "Point files (*.csv;*.txt;*.xyz;*.las;*.laz;*.tab)|*.csv;*.txt;*.xyz;*.las;*.laz;*.tab|All Files (*.*)|*.*"
            };
            if (dialog.ShowDialog() == true)
                vm.AddFiles(dialog.FileNames);
        }
    }
}
