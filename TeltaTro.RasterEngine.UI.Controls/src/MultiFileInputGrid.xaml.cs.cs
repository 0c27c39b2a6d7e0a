using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels;
using TeltaTro.RasterEngine.UI.ViewModels.Gridding;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Interaction logic for MultiFileInputGrid.xaml
    /// </summary>
    public partial class MultiFileInputGrid : PropertyGridContainer
    {
        /// <summary>
        /// The no preview files types
        /// </summary>
        private List<RasterInterpolationInputFileType> NoPreviewFilesTypes = new List<RasterInterpolationInputFileType>() { RasterInterpolationInputFileType.LAS, RasterInterpolationInputFileType.RASTER };

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFileInputGrid"/> class.
        /// </summary>
        public MultiFileInputGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Occurs when [close om multi file grid panel].
        /// </summary>
        public event EventHandler<ApplyOptionsEventArgs> CloseMultiFileGriddingInputPanel;

        /// <summary>
        /// Handles the Click event of the ok control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void OK_OnClick(object sender, RoutedEventArgs e)
        {
            // The tab is removed and the footer restored before the event is raised. Handlers
            // therefore run with the container's layout already back in place.
            PropertyGrid grid = PropertyGrid.FindTopmostPropertyGridInVisualTree((DependencyObject)e.Source);

            grid.RemoveTab(0);
            RasterContainer propertyGridTabContentContainer = (RasterContainer)((grid.Parent as FrameworkElement).Parent as FrameworkElement).Parent;
            propertyGridTabContentContainer.FooterVisibility = Visibility.Visible;
            // ApplyOptions set to true tells the subscriber to commit the edited view model.
            // Cancel raises the same event without setting it.
            CloseMultiFileInputPanel(sender, new ApplyOptionsEventArgs() { ApplyOptions = true });
        }

        /// <summary>
        /// Handles the Click event of the Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Cancel_OnClick(object sender, RoutedEventArgs e)
        {
            PropertyGrid grid = PropertyGrid.FindTopmostPropertyGridInVisualTree(this);

            grid.RemoveTab(0);
            RasterContainer propertyGridTabContentContainer = (RasterContainer)((grid.Parent as FrameworkElement).Parent as FrameworkElement).Parent;
            propertyGridTabContentContainer.FooterVisibility = Visibility.Visible;
            CloseMultiFileInputPanel(sender, new ApplyOptionsEventArgs());
        }

        /// <summary>
        /// Close the Multi File Input Panel.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ApplyOptionsEventArgs"/> instance containing the event data.</param>
        private void CloseMultiFileInputPanel(object sender, ApplyOptionsEventArgs e)
        {
            // With no subscriber, closing the panel raises nothing.
            CloseMultiFileGriddingInputPanel?.Invoke(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the Cancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void PopupCancel_OnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the KeyDown event of the ListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void ListBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Unselects the items from other groups.
        /// </summary>
        private void UnselectItemsFromOtherGroups()
        {
            foreach (object item in GroupListBox.Items)
            {
                // Every group needs a generated container here. A null container fails on the cast
                // check or on IsSelected.
                ListBoxItem lsItem = (ListBoxItem)GroupListBox.ItemContainerGenerator.ContainerFromItem(item);

                //ignore the selected groups.
                if (lsItem.IsSelected)
                {
                    continue;
                }

                ContentPresenter cp = FindVisualChild<ContentPresenter>(lsItem);
                // The DataGrid is looked up by its template name inside the item's content
                // presenter.
                DataGrid dg = (DataGrid)cp.ContentTemplate.FindName("groupListView", cp);
                // The handler is detached while the selection is cleared. Otherwise the clearing
                // would re-enter GroupListView_OnSelectionChanged and select this group again.
                dg.SelectionChanged -= GroupListView_OnSelectionChanged;
                dg.SelectedItems.Clear();
                dg.SelectionChanged += GroupListView_OnSelectionChanged;
            }
        }

        /// <summary>
        /// Finds the visual child.
        /// </summary>
        /// <typeparam name="TchildItem">The type of the child item.</typeparam>
        /// <param name="obj">The object.</param>
        /// <returns>The visual child.</returns>
        private TchildItem FindVisualChild<TchildItem>(DependencyObject obj)
            where TchildItem : DependencyObject
        {
            //Search immediate children first 
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                var child = VisualTreeHelper.GetChild(obj, i);

                // The search is depth-first. A child is tested before its own children, so the
                // first match in child order wins. The method returns null when there is no match.
                if (child != null && child is TchildItem)
                {
                    return (TchildItem)child;
                }

                TchildItem childOfChild = FindVisualChild<TchildItem>(child);

                if (childOfChild != null)
                {
                    return childOfChild;
                }
            }

            return null;
        }

        /// <summary>
        /// Groups the columns list on selection changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The e.</param>
        private void GroupListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var data = (sender as ItemsControl)?.DataContext as MultiFileInputGroup;
            // Selecting rows in one group's DataGrid makes that group the selected item and clears
            // row selections in all other groups. Only one group holds selected files at a time.
            if (data != null && GroupListBox.SelectedItem != data)
            {
                GroupListBox.SelectedItem = data;
                UnselectItemsFromOtherGroups();
            }

            // Preview applies only to file types other than LAS and RASTER. The OriginalSource
            // check limits it to selection changes raised by a DataGrid. Groups of other types are
            // expected to carry AsciiGroupProperties.
            if (!NoPreviewFilesTypes.Contains((GroupListBox.SelectedItem as MultiFileInputGroup).FileType) && e.OriginalSource is DataGrid &&
                e.AddedItems.Count > 0)
            {
                var item = (GroupListBox.SelectedItem as MultiFileInputGroup).GroupProperty as AsciiGroupProperties;

                // Only the first newly added file is previewed. Its chunks are loaded before it
                // becomes the selected file and before the display chunks are reset.
                item.GetFileChunks(e.AddedItems[0] as RasterInterpolationInputFileDetails);
                item.SelectedFileDetails = e.AddedItems[0] as RasterInterpolationInputFileDetails;
                item.ResetDisplayChunks(false);
            }
        }

        /// <summary>
        /// Handles the DataContextChanged event of the GroupListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void GroupListBox_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb?.Items != null && e.NewValue != null)
            {
                // CurrentPosition is -1 before the first item and equals Count after the last one.
                // Those values are excluded so the indexer stays in range.
                if (lb != null && lb.Items != null && lb.Items.Count > lb.Items.CurrentPosition && lb.Items.CurrentPosition >= 0)
                {
                    lb.ScrollIntoView(lb.Items[lb.Items.CurrentPosition]);
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the Button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Button_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
