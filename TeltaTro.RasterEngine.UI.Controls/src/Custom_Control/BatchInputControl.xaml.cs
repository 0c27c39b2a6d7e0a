/*
 * A sub-panel whose DataContext is expected to be a BatchInputVm. Add appends the rasters chosen
 * in a multi-select file dialog to the selector's list, and Remove deletes the rasters selected in
 * FileList. OK and Cancel both go through Close, differing only in the ApplyOptions flag they
 * report. Close removes the first tab of the topmost property grid above this control and shows
 * the enclosing RasterContainer's footer again before raising CloseMultiFileGriddingInputPanel.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.Helpers;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Processing;

namespace TeltaTro.RasterEngine.UI.Controls.Custom_Control
{
    /// <summary>
    /// Sub-panel listing the rasters of a batch run; OK or Cancel closes it and tells the owner.
    /// </summary>
    public partial class BatchInputControl : UserControl
    {
        public BatchInputControl()
        {
            InitializeComponent();
        }

        public event EventHandler<ApplyOptionsEventArgs> CloseMultiFileGriddingInputPanel;

        private void AddFiles_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as BatchInputVm;
            if (vm == null)
                return;
            string filter;
            // The filter string comes back through the out parameter, and the method's return
            // value is not used.
            RasterFileDriverUtil.GetAllReadFormatsDrivers(out filter);
            var dialog = new Microsoft.Win32.OpenFileDialog { Multiselect = true, Filter = filter };
            if (dialog.ShowDialog() == true)
            {
                // Every chosen file becomes a new RasterViewModel, with no check against files
                // already in the list.
                foreach (var file in dialog.FileNames)
                    vm.RasterInputSelector.SelectedRasters.Add(new RasterViewModel(file));
                // A first item is selected only when nothing is selected yet, so an existing
                // selection survives adding more files.
                if (vm.RasterInputSelector.SelectedRaster == null)
                    vm.RasterInputSelector.SelectedRaster = vm.RasterInputSelector.SelectedRasters.FirstOrDefault();
            }
        }

        private void Remove_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as BatchInputVm;
            if (vm == null)
                return;
            // ToList copies the selection first, because removing items from the bound list
            // changes SelectedItems while it would still be enumerated.
            foreach (var raster in FileList.SelectedItems.Cast<RasterViewModel>().ToList())
                vm.RasterInputSelector.SelectedRasters.Remove(raster);
        }

        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            Close(true);
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close(false);
        }

        private void Close(bool apply)
        {
            var grid = PropertyGrid.FindTopmostPropertyGridInVisualTree(this);
            if (grid != null)
            {
                // Tab 0 is removed whatever it holds, so this panel has to be the grid's first
                // tab.
                grid.RemoveTab(0);
                // The code walks exactly three Parent levels up from the grid. With any other
                // nesting, container is null and the footer is left as it is.
                var container = ((grid.Parent as FrameworkElement)?.Parent as FrameworkElement)?.Parent as RasterContainer;
                if (container != null)
                    container.FooterVisibility = Visibility.Visible;
            }
            // This is raised even when no property grid was found.
            CloseMultiFileGriddingInputPanel?.Invoke(this, new ApplyOptionsEventArgs { ApplyOptions = apply });
        }
    }
}
