/*
 * Lets the user pick a map and tick layers from it, with OK enabled only while at least one listed
 * layer is selected. Choosing a map or changing a filter asks the view model to repopulate layers
 * from that map's window id, then revalidates. Window position and size are saved in static fields
 * on closing and restored on every later load in the process. The first load keeps the layout's
 * own bounds.
 */
using TeltaTro.Engine;
using TeltaTro.Geometry;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaTro.ThreeD.Dialogs
{
    /// <summary>
    /// Interaction logic for AddLayersDialog.xaml
    /// </summary>
    public partial class AddLayersDialog
    {
        /// <summary>
        /// Static, so the saved bounds below are shared by every instance of this dialog rather
        /// than kept per window.
        /// </summary>
        private static bool _wndInitDefault = false;
        private static double _windowTop;
        private static double _windowLeft;
        private static double _windowHeight;
        private static double _windowWidth;
        public AddLayersDialog()
        {
            InitializeComponent();
            // The list is usually still empty here, so the loop finds nothing and OK starts
            // disabled.
            ValidateInput();
        }

        private void ValidateInput()
        {
            // we need to check at least one item is selected if so we're ok else we're not!
            bool anySelected = false;
            // Each item is cast to LayerSelectionModel; any other item type would throw here.
            foreach (object item in LayersListView.Items)
            {
                if (((LayerSelectionModel)item).IsSelected)
                {
                    anySelected = true;
                    break;
                }
            }

            OkButton.IsEnabled = anySelected;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void LayersListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (this.LayersListView.SelectedItem is LayerSelectionModel focusLayer)
                {
                    // The new state comes from the focused row alone and is applied to all
                    // highlighted rows. For example, if the focused row is ticked, every
                    // highlighted row becomes unticked, whatever its own state was.
                    bool isSelected = !focusLayer.IsSelected;
                    foreach (LayerSelectionModel vlsm in this.LayersListView.SelectedItems)
                    {
                        vlsm.IsSelected = isSelected;
                    }
                }
            }
        }

        private void ComboBoxMap_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Layers are only loaded while a map is selected; otherwise this just re-validates OK.
            if (this.DataContext is LayerSelectionDialogViewModel viewModel && ComboBoxMap.SelectedItem is MapViewModel map)
                viewModel.PopulateLayersFromMap(map.WindowId);
            ValidateInput();
        }

        private void CheckBoxSelectAll_OnChecked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox cbSelectAll)
            {
                // A null, indeterminate IsChecked counts as unchecked, so every row is cleared.
                bool isSelected = cbSelectAll.IsChecked.HasValue && cbSelectAll.IsChecked.Value;

                foreach (object item in LayersListView.Items)
                {
                    ((LayerSelectionModel)item).IsSelected = isSelected;
                }
            }
        }

        private void CbLayerVisible_OnChecked(object sender, RoutedEventArgs e)
        {
            ValidateInput();
        }


        private void AddLayersDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The first load has no saved bounds yet, so it only records that a load has happened.
            if (!_wndInitDefault)
            {
                _wndInitDefault = true;
            }
            else
            {
                this.Top = _windowTop;
                this.Left = _windowLeft;
                this.Height = _windowHeight;
                this.Width = _windowWidth;
            }
            ValidateInput();
        }

        private void AddLayersDialog_OnClosing(object sender, CancelEventArgs e)
        {
            // Closing fires while the window still exists, so these reads return the user's final
            // bounds.
            _windowTop = this.Top;
            _windowLeft = this.Left;
            _windowHeight = this.Height;
            _windowWidth = this.Width;
        }

        private void Filter_OnChanged(object sender, RoutedEventArgs e)
        {
            // Null event args are passed because that handler never reads them.
            ComboBoxMap_SelectionChanged(sender, null);
        }

        private void HelpButton_OnClick(object sender, RoutedEventArgs e)
        {
            AlvoMex_Addin.OpenHelp("addmaplayers");
        }
    }
}
