/*
 * Code-behind for a gridding sub-panel shown as a tab in a PropertyGrid. Add appends the trimmed
 * text-box entry to the view model's Groups. OK copies this view model and its selected column
 * index onto the GridCreationViewModel held by the topmost PropertyGrid. OK and Cancel both finish
 * in Close, which removes tab 0 and shows the footer of the RasterContainer three parents above
 * the grid.
 */
using System.Windows;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Sub-panel of gridding that picks the column to group by and its groups; OK hands the
    /// edited grouping back to the gridding view model.
    /// </summary>
    public partial class GroupSelection : UserControl
    {
        public GroupSelection()
        {
            InitializeComponent();
        }

        private void AddGroup_OnClick(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as GroupSelectionVm;
            // Blank or whitespace-only entries are ignored and left in the box; nothing checks for
            // duplicate group names.
            if (vm != null && !string.IsNullOrWhiteSpace(NewGroupText.Text))
            {
                vm.Groups.Add(NewGroupText.Text.Trim());
                NewGroupText.Text = string.Empty;
            }
        }

        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            var grid = PropertyGrid.FindTopmostPropertyGridInVisualTree(this);
            var vm = DataContext as GroupSelectionVm;
            var gridVm = grid == null ? null : grid.SelectedObject as GridCreationViewModel;
            if (gridVm != null && vm != null)
            {
                gridVm.GroupSelectionVm = vm;
                // Only the index is copied, so it points at the right column only if
                // GriddingOutputFields lists columns in the same order as SelectedColumn.
                gridVm.GriddingGroupSelection.GriddingOutputFields.SelectedIndex = vm.SelectedColumn.SelectedIndex;
            }
            // Close runs even if either view model is missing, so OK then acts like Cancel.
            Close(grid);
        }

        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            Close(PropertyGrid.FindTopmostPropertyGridInVisualTree(this));
        }

        private static void Close(PropertyGrid grid)
        {
            if (grid == null)
                return;
            // Tab 0 is removed unconditionally, so this panel is expected to sit in the first tab.
            grid.RemoveTab(0);
            // This walks exactly three parents up; if that layout differs, the cast yields null
            // and the footer is not restored.
            var container = ((grid.Parent as FrameworkElement)?.Parent as FrameworkElement)?.Parent as RasterContainer;
            if (container != null)
                container.FooterVisibility = Visibility.Visible;
        }
    }
}
