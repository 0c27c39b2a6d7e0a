/*
 * Hosts a DataGrid, draggableGrid, bound to a MultiGridSelectVM, whose rows are MergeGridItem
 * entries that the user can reorder by drag and drop, remove, or inspect. A press on the first
 * displayed column records the row in _selectedRowForDrag and rowIndex. A mouse move with the
 * button held starts the drag, and Drop moves that row to the row under the cursor. The row
 * button, Delete key, context menu and group header button all remove items from GridsToMerge.
 * They shift the view model's primary index down when a row above the primary goes, and mark the
 * first remaining row primary when the primary row itself is removed. The info button fills one
 * borderless window, kept in _infoWindow and reused until it closes.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;
using System.ComponentModel;
using System.IO;
using TeltaTro.RasterEngine.UI.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// A control to select a number of grids to be mosaiced
    /// </summary>
    public partial class GridsToMergeControl : UserControl
    {

        /// <summary>
        /// Item pressed in the drag-handle column; non-null means a mouse move with the left button
        /// held starts a drag. It is cleared on button up or on a press in any other column.
        /// </summary>
        private MergeGridItem _selectedRowForDrag;
        /// <summary>
        /// Source row of the pending drag as set by the last press in the first column, or -1 when
        /// that press hit no row; Drop ignores a drop while it is negative.
        /// </summary>
        private int rowIndex = -1;
        /// <summary>
        /// Single reusable info window; infoWindow_Closing resets it to null so the next info
        /// request builds a new one.
        /// </summary>
        private Window _infoWindow = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public GridsToMergeControl()
        {
            InitializeComponent();

            // The preview (tunneling) press fires before the DataGrid's own bubbling handlers, so
            // the pressed row is recorded before the grid processes the click.
            draggableGrid.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(draggableGrid_PreviewMouseLeftButtonDown); ;
            draggableGrid.MouseMove += new MouseEventHandler(draggableGrid_MouseMove);
            draggableGrid.Drop += new DragEventHandler(draggableGrid_Drop);
            draggableGrid.MouseLeftButtonUp += new MouseButtonEventHandler(draggableGrid_MouseLeftButtonUp);

        }

        private void RemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MultiGridSelectVM context = (MultiGridSelectVM)draggableGrid.DataContext;
                Button button = sender as Button;
                if (button != null)
                {
                    // The row button's DataContext is the MergeGridItem of the row it sits in.
                    MergeGridItem deleteItem = button.DataContext as MergeGridItem;
                    bool resetPrimaryGrid = false;

                    // The item is still in the list here, so Count is at least one and this
                    // reduces to whether the deleted row is the primary one.
                    if (deleteItem.IsPrimary && context.GridsToMerge.Count > 0)
                        resetPrimaryGrid = true;

                    if (!resetPrimaryGrid)
                    {
                        // A row removed above the primary shifts the primary down by one: primary
                        // at 3, remove row 1, and the same item ends up at index 2.
                        int listIndexofDeletedItem = context.GridsToMerge.IndexOf(deleteItem);
                        if (listIndexofDeletedItem < context.PrimaryGridIndex)
                            context.SetPrimaryGridIndex(context.PrimaryGridIndex - 1);
                    }
                    else
                    {
                        // Deleting the only row, which is the primary, takes the index from 0 to
                        // -1 so it no longer points into an empty list.
                        if (context.GridsToMerge.Count == 1) //Single Delete
                         context.SetPrimaryGridIndex(context.PrimaryGridIndex - 1);
                    }
                    // Removal happens after the index adjustment because IndexOf needs the item
                    // still present.
                    context.GridsToMerge.Remove(deleteItem);

                    // The IsPrimary flag of the first remaining row is set only after the old
                    // primary is gone.
                    if(resetPrimaryGrid && context.GridsToMerge.Count > 0)
                        context.GridsToMerge[0].IsPrimary = true; // if primary row is deleted, set the first row to become primary

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
           
        }

        /// <summary>
        /// Show the info for the current images
        /// </summary>
        private void InfoButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model's native owner handle is only a fallback for the info window when no
            // WPF window contains this control.
            MultiGridSelectVM context = (MultiGridSelectVM)draggableGrid.DataContext;
            IntPtr owner = IntPtr.Zero;

            if (context != null)
            {
                owner = context.NativeOwner;
            }

            Button button = sender as Button;
            if (button != null)
            {
                MergeGridItem imageRow = button.DataContext as MergeGridItem;
                this.ShowBasicInfo(imageRow.GridFileName, owner);
            }
        }

        void draggableGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _selectedRowForDrag = null;
        }

        /// <summary>
        /// Starts the drag once the pointer moves with the left button still down over a row picked
        /// in the first column.
        /// </summary>
        void draggableGrid_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    if (_selectedRowForDrag != null)
                    {
                        DragDropEffects operation = DragDropEffects.Move;
                        // DoDragDrop blocks until the drop finishes (Drop has already reordered
                        // the list by then), and on any accepted result the moved item is selected
                        // again.
                        if (DragDrop.DoDragDrop(draggableGrid, _selectedRowForDrag, operation) != DragDropEffects.None)
                        {
                            draggableGrid.SelectedItem = _selectedRowForDrag;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Moves the row recorded at press time to the row under the drop point; drops outside any
        /// realized row or back onto the same row change nothing.
        /// </summary>
        void draggableGrid_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (rowIndex < 0)
                    return;

                int index = this.GetCurrentRowIndex(e.GetPosition);
                if (index < 0)
                    return;
                if (index == rowIndex)
                    return;

                MultiGridSelectVM context = (MultiGridSelectVM)draggableGrid.DataContext;
                // The view model's CollectionChanged handler is detached so that the
                // RemoveAt/Insert pair making up one move is not reported to it as a separate
                // removal and addition.
                context.GridsToMerge.CollectionChanged -= context.GridsToMerge_CollectionChanged;

                // The primary item is captured before the move so its new position can be found
                // afterwards: primary at 0, row 0 dropped on row 2, and IndexOf then gives 2.
                MergeGridItem primaryImage = context.GridsToMerge[context.PrimaryGridIndex];
                MergeGridItem dataUpdate = context.GridsToMerge[rowIndex];

                context.GridsToMerge.RemoveAt(rowIndex);
                context.GridsToMerge.Insert(index, dataUpdate);

                if (primaryImage != null)
                    context.PrimaryGridIndex = context.GridsToMerge.IndexOf(primaryImage);

                context.GridsToMerge.CollectionChanged += context.GridsToMerge_CollectionChanged;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Looks up a static non-public field named CollectionChanged and uses its value as a key
        /// into the non-public Events handler list, then removes whatever handler is stored under
        /// that key.
        /// </summary>
        private void RemoveCollectionChangedEvent(ObservableCollection<MergeGridItem> pOc)
        {
            FieldInfo f = typeof(ObservableCollection<MergeGridItem>)
                .GetField("CollectionChanged", BindingFlags.Static | BindingFlags.NonPublic);
            var v = f.GetValue(pOc);

            PropertyInfo p = pOc.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
            var l = (EventHandlerList)p.GetValue(pOc, null);

            l.RemoveHandler(v, l[v]);
        }

        /// <summary>
        /// Only column display index 0 acts as the drag handle; a press in any other column clears
        /// the pending drag item.
        /// </summary>
        void draggableGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                int col = this.GetColumnIndex((DependencyObject)e.OriginalSource);
                if (col == 0)
                {
                    rowIndex = this.GetCurrentRowIndex(e.GetPosition);
                    if (rowIndex < 0)
                        return;
                    // The pressed row is selected so the row being dragged shows as selected.
                    draggableGrid.SelectedIndex = rowIndex;
                    _selectedRowForDrag = draggableGrid.Items[rowIndex] as MergeGridItem;
                }
                else
                    _selectedRowForDrag = null;
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Gets the column index that is located under Mouse cursor
        /// </summary>
        private int GetColumnIndex(DependencyObject dep)
        {
            // Walks up the visual tree from the clicked element to its enclosing cell or column
            // header; a header or no match at all gives -1.
            while (dep != null && !(dep is DataGridCell) && !(dep is DataGridColumnHeader))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep == null)
                return -1;
            if (dep is DataGridCell)
            {
                var cell = dep as DataGridCell;
                if (cell != null)
                {
                    // DisplayIndex is the column's current on-screen position, so a reordered
                    // column counts by where it is shown.
                    return cell.Column.DisplayIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Hit-tests the pointer against a row: the position is taken relative to the row and
        /// compared with the bounds of its visual descendants; a null row, meaning no container, is
        /// never a hit.
        /// </summary>
        private bool GetMouseTargetRow(Visual theTarget, GetPosition position)
        {
            if (theTarget == null) return false;
            Rect rect = VisualTreeHelper.GetDescendantBounds(theTarget);
            Point point = position((IInputElement)theTarget);
            return rect.Contains(point);
        }

        private DataGridRow GetRowItem(int index)
        {
            // Row containers can only be queried once the generator has finished; until then, and
            // for rows with no realized container, the result is null.
            if (draggableGrid.ItemContainerGenerator.Status != GeneratorStatus.ContainersGenerated)
                return null;
            return draggableGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
        }

        /// <summary>
        /// Linear scan returning the first row whose bounds contain the pointer, or -1 when none
        /// does.
        /// </summary>
        private int GetCurrentRowIndex(GetPosition pos)
        {
            int curIndex = -1;
            for (int i = 0; i < draggableGrid.Items.Count; i++)
            {
                DataGridRow itm = GetRowItem(i);
                if (GetMouseTargetRow(itm, pos))
                {
                    curIndex = i;
                    break;
                }
            }
            return curIndex;
        }

        private int GetCurrentColumnIndex(GetPosition pos)
        {
            int curIndex = -1;
            for (int i = 0; i < draggableGrid.Columns.Count; i++)
            {
                DataGridRow itm = GetRowItem(i);
                if (GetMouseTargetRow(itm, pos))
                {
                    curIndex = i;
                    break;
                }
            }
            return curIndex;
        }

        /// <summary>
        /// Matches the GetPosition method of both MouseButtonEventArgs and DragEventArgs, so either
        /// can be passed as a method group.
        /// </summary>
        public delegate Point GetPosition(IInputElement element);

        /// <summary>
        /// An empty or null file name does nothing; otherwise the window shell is built once and
        /// its content is replaced on every call.
        /// </summary>
        private void ShowBasicInfo(string fileName, IntPtr owner)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                if (_infoWindow == null)
                {
                    // Centered on the primary screen: on 1920 by 1080 the window sits at Left 785
                    // and Top 390.
                    _infoWindow = new Window
                    {
                        WindowStyle = WindowStyle.None,
                        SnapsToDevicePixels = true,
                        UseLayoutRounding = true,
                        ResizeMode = ResizeMode.CanResizeWithGrip,
                        AllowsTransparency = true,
                        Width = 350,
                        Height = 300,
                        Owner = Window.GetWindow(this),
                        Left = (SystemParameters.PrimaryScreenWidth - 350) / 2,
                        Top = (SystemParameters.PrimaryScreenHeight - 300) / 2
                    };

                    _infoWindow.Closing += infoWindow_Closing;

                    // Falls back to the native handle when GetWindow found no WPF window, so the
                    // popup is still owned by the host window.
                    if (_infoWindow.Owner == null && owner != IntPtr.Zero)
                    {
                        WindowInteropHelper owningWindowHelper = new WindowInteropHelper(_infoWindow);
                        owningWindowHelper.Owner = owner;
                    }

                    // The grid's first child is the border that later code looks up by index 0 to
                    // swap in new info content.
                    Grid windowGrid = new Grid();
                    _infoWindow.Content = windowGrid;
                    Border policyBorder = new Border
                    {
                        Background = Brushes.WhiteSmoke,
                        BorderBrush = Brushes.Silver,
                        BorderThickness = new Thickness(1),
                        Name = "InfoPopup"
                    };
                    windowGrid.Children.Add(policyBorder);
                }

                try
                {
                    // Builds a new info view model and control for each request, so a reused
                    // window always shows the latest file.
                    RasterBasicInfoVM rasterInfoVM = new RasterBasicInfoVM(fileName);
                    RasterBasicInfo rasterBasicInfoControl = new RasterBasicInfo();
                    // The control inherits this control's DataContext, while the property grid
                    // itself displays the raster info view model.
                    rasterBasicInfoControl.DataContext = this.DataContext;

                    rasterBasicInfoControl.InfoPopupHeader.Text = TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("Info") + " " + Path.GetFileNameWithoutExtension(fileName);
                    rasterBasicInfoControl.rasterPropertyGrid.SelectedObject = rasterInfoVM;

                    Grid infoWindowGrid = _infoWindow.Content as Grid;
                    if (infoWindowGrid != null)
                    {
                        Border m_policyBorder = infoWindowGrid.Children[0] as Border;
                        if (m_policyBorder != null)
                            m_policyBorder.Child = rasterBasicInfoControl as UserControl; ;
                    }

                    _infoWindow.Show();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, TeltaTro.RasterEngine.UI.Resources.Strings.ResourceManager.GetString("TeltaTro_Raster_Title"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// A closed WPF Window cannot be shown again, so the reference is dropped and the next
        /// request creates a fresh window.
        /// </summary>
        private void infoWindow_Closing(object sender, CancelEventArgs e)
        {
            _infoWindow = null;
        }

        private void Thumb_DragDelta(object sender, DragDeltaEventArgs e)
        {
            try
            {
                // Resizes the grid by the thumb's vertical drag; exceptions here, such as those
                // from a height below zero, are swallowed.
                this.draggableGrid.Height = this.draggableGrid.ActualHeight + e.VerticalChange;
            }
            catch (Exception)
            { }
        }

        private void draggableGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
                DeleteSelectedGridItems();
        }

        private void Context_Delete(object sender, RoutedEventArgs e)
        {
            DeleteSelectedGridItems();
        }

        /// <summary>
        /// Removes each selected row one at a time through the grid's current SelectedItem, using
        /// the selection count taken before the loop as the number of passes.
        /// </summary>
        private void DeleteSelectedGridItems()
        {
            bool resetPrimaryGrid = false;
            MultiGridSelectVM context = (MultiGridSelectVM)draggableGrid.DataContext;

            int selIndex = draggableGrid.SelectedItems.Count;
            for (int i = 0; i < selIndex; i++)
            {
                if (draggableGrid.SelectedIndex >= 0)
                {
                    int mergeItemIndex = context.GridsToMerge.IndexOf(draggableGrid.SelectedItem as MergeGridItem);
                    if ((mergeItemIndex < context.GridsToMerge.Count) &&
                        context.GridsToMerge[mergeItemIndex].IsPrimary)
                    {
                        resetPrimaryGrid = true;
                    }

                    // Each removal above the primary shifts the primary index down by one, keeping
                    // it on the same item.
                    if (mergeItemIndex < context.PrimaryGridIndex)
                        context.SetPrimaryGridIndex(context.PrimaryGridIndex - 1);
                    context.GridsToMerge.RemoveAt(mergeItemIndex);
                }
            }
            // Promotion happens once, after all removals, so the first remaining row becomes
            // primary.
            if (resetPrimaryGrid && context.GridsToMerge.Count > 0)
                context.GridsToMerge[0].IsPrimary = true;
        }

        /// <summary>
        /// Deletes selected rows from the end of the selection, holding back the primary row so the
        /// index adjustments for the others are made while it is still in the list.
        /// </summary>
        private void DraggableGrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                try
                {
                    bool resetPrimaryGrid = false;
                    MultiGridSelectVM context = (MultiGridSelectVM) draggableGrid.DataContext;
                    var selCount = draggableGrid.SelectedItems.Count;
                    MergeGridItem primaryGridItem = null;
                    while (selCount != 0)
                    {
                        // Example: primary at 4 and rows 1, 2 and 4 selected; removing 2 moves the
                        // primary to 3, removing 1 moves it to 2, then the primary item is removed
                        // and row 0 is promoted.
                        MergeGridItem mergeItem = (MergeGridItem)draggableGrid.SelectedItems[selCount - 1];
                        if (mergeItem.IsPrimary)
                        {
                            resetPrimaryGrid = true;
                            primaryGridItem = mergeItem;
                            selCount--;
                            continue; // the primary item is removed after the others
                        }
                        
                        int mergeItemIndex = context.GridsToMerge.IndexOf(mergeItem);
                        if (mergeItemIndex < context.PrimaryGridIndex)
                            context.SetPrimaryGridIndex(context.PrimaryGridIndex - 1);
                        context.GridsToMerge.Remove(mergeItem);
                        selCount--;
                    }

                    if (primaryGridItem != null)
                        context.GridsToMerge.Remove(primaryGridItem);


                    if (resetPrimaryGrid && context.GridsToMerge.Count > 0)
                        context.GridsToMerge[0].IsPrimary = true; // if primary row is deleted, set the first row to become primary
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Removes every item of the group whose header button was clicked, with the same
        /// primary-index adjustment and promotion as the other delete paths.
        /// </summary>
        private void ExpRemoveBtn_Click(object sender, RoutedEventArgs e)
        {
            var selectedGroup = (CollectionViewGroup)(sender as Control).DataContext;

            if (selectedGroup != null && selectedGroup.Items?.Any() == true)
            {
                bool resetPrimaryGrid = false;
                MultiGridSelectVM context = (MultiGridSelectVM)draggableGrid.DataContext;
                // The group's items are copied to a list first because removing from GridsToMerge
                // changes the group's Items during enumeration.
                foreach (MergeGridItem gridItem in selectedGroup.Items.Cast<MergeGridItem>().ToList())
                {
                    // Each item has its own try block, so a failure on one item does not stop
                    // removal of the rest.
                    try
                    {
                        int mergeItemIndex = context.GridsToMerge.IndexOf(gridItem);
                        if ((mergeItemIndex < context.GridsToMerge.Count) &&
                            context.GridsToMerge[mergeItemIndex].IsPrimary)
                        {
                            resetPrimaryGrid = true;
                        }

                        if (mergeItemIndex < context.PrimaryGridIndex)
                            context.SetPrimaryGridIndex(context.PrimaryGridIndex - 1);
                        context.GridsToMerge.RemoveAt(mergeItemIndex);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (resetPrimaryGrid && context.GridsToMerge.Count > 0)
                    context.GridsToMerge[0].IsPrimary = true;
            }
        }
    }
}
