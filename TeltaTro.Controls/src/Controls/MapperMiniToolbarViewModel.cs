/*
 * Builds the two-row tree shown when customizing the map mini toolbar, from one of three sources:
 * the live toolbar in the application's context menus, a saved customization file, or the default
 * layout. Each builder makes a first-row root and a second-row root, fills them with built-in
 * items, and stores where the built-in items end in FirstRowInsertIndex and SecondRowInsertIndex.
 * It then deals extension items alternately between the rows. Reading the live toolbar refills the
 * shared extension list, which the file and default builders reuse. The class also yields default
 * item states without extension items and adds a custom control group to the command groups.
 */
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Supplies the map-specific answers to the overridable hooks of
    /// MiniToolBarCustomizationViewModel. Most hooks write their result into inherited members such
    /// as SelectedItemTreeItemsSource, the two insert indexes, GroupDictionary and
    /// CommandGroupsItemsSource rather than returning it; only the system default states are
    /// returned.
    /// </summary>
    public class MapperMiniToolbarViewModel : MiniToolBarCustomizationViewModel
    {
        /// <summary>
        /// Name prefix that marks a stack panel on the live toolbar as a runtime panel. It is
        /// matched with StartsWith, so any panel name that begins with it counts. Such panels are
        /// read row by row with GetDynamicallyCreatedItems instead of only being searched for
        /// extension items.
        /// </summary>
        private readonly string RuntimePanelName = "MapperMiniToolbarCustomizationPanel";
        /// <summary>
        /// Extension items found on the live toolbar, shared by all three tree builders. Only
        /// GetPresentMiniToolbarItems replaces and fills it. Until that method runs the list is
        /// empty, so the file and default builders append no extension items.
        /// </summary>
        private List<MiniToolBarItem> _mapperMiniToolBarControlsAddedByAddIn = new List<MiniToolBarItem>();
        /// <summary>
        /// The customization type is kept so that CreateGroups and GetItemsFromMiniToolBarControl
        /// can ask DefaultMiniToolBarInstanceProvider for the matching default layout.
        /// </summary>
        public MapperMiniToolbarViewModel(MiniToolBarCustomizationType customizationType) : base()
        {
            this.CustomizationType = customizationType;
        }

        /// <summary>
        /// The default tree comes from the default layout and ends each row with the extension
        /// items gathered by the latest live read.
        /// </summary>
        protected override void GetDefaultMinToolbarItems()
        {
            SelectedItemTreeItemsSource = GetItemsFromMiniToolBarControl(); 
        }

        /// <summary>
        /// Rebuilds the tree from the toolbar currently in the context menus. It first decides
        /// whether the toolbar carries a customized layout. It then reads either runtime panels and
        /// grids or the plain stack panels, and finally appends the extension items to the two
        /// rows.
        /// </summary>
        protected override void GetPresentMiniToolbarItems(){

            // The extension list is rebuilt on each read so items from an earlier read are not
            // repeated; the saved-customization and default paths later reuse this list.
            _mapperMiniToolBarControlsAddedByAddIn = new List<MiniToolBarItem>();

            ObservableCollection<MtbTreeItem> items = new ObservableCollection<MtbTreeItem>();
            // Wraps the application's mini toolbar so its children can be walked as
            // ITeltaTroControl wrappers through Controls.
            TeltaTro.Types.MapMiniToolBar miniToolBar = new TeltaTro.Types.MapMiniToolBar(TeltaTroApplication.ContextMenus.MapMiniToolBar as MiniToolbar);
            // Root nodes carry Index 0 and 1. GetSystemDefaultMiniToolBarItemStates later stores a
            // child's root Index as its row, so these values become the saved row numbers.
            MtbTreeItem firstRowitems = new MtbTreeItem(Properties.Resources.MinitoolbarCustomization_FirstRow_Header, null)
            { Index = 0, IsRoot = true, IsExpanded = true };
            MtbTreeItem secondRowitems = new MtbTreeItem(Properties.Resources.MinitoolbarCustomization_SecondRow_Header, null)
            { Index = 1, IsRoot = true, IsExpanded = true };

            // Running positions for each row's children. They are passed by ref into
            // GetDynamicallyCreatedItems, so numbering continues across several runtime panels and
            // the grid loop instead of restarting at zero for each.
            int firstRowIndex = 0, secondRowIndex = 0;


            // Items from non-runtime panels in a customized layout. After the loop, only their
            // extension items survive the filter.
            List<MiniToolBarItem> secondRowMapperMiniToolBarControls = new List<MiniToolBarItem>();
            
            //Check to  find out whether customization was done for the page, if not code needs to search diffrently.
            bool wasCustomizationDoneEarlier = false;
            // Only the first stack panel or grid in the toolbar decides the mode, because each
            // branch breaks. For example, if the first stack panel is not a runtime panel, the
            // flag stays false even when a grid follows. If neither a stack panel nor a grid
            // appears, the default path runs.
            foreach (TeltaTro.Types.ITeltaTroControl control in miniToolBar.Controls)
            {
                if (control is TeltaTro.Types.TeltaTroStackPanel)
                {
                    // A stack panel counts as customized only when its name begins with the
                    // runtime prefix.
                    wasCustomizationDoneEarlier = ((TeltaTro.Types.TeltaTroStackPanel)control).ActualControl.Name.StartsWith(RuntimePanelName); 
                    break;
                }
                else if (((control as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is Grid)
                {
                    // Any grid met before a stack panel marks the layout as customized, whatever
                    // the grid's name.
                    wasCustomizationDoneEarlier = true; 
                    break;
                }
            }
                       //In case some customization was already performed
            if (wasCustomizationDoneEarlier)
            {
                // Second pass over all top-level controls. Anything that is neither a stack panel
                // nor a wrapped grid is ignored.
                foreach (TeltaTro.Types.ITeltaTroControl control in miniToolBar.Controls)
                {

                    TeltaTro.Types.TeltaTroStackPanel panel = control as TeltaTro.Types.TeltaTroStackPanel;
                    if (panel != null)
                    {
                        if (panel.ActualControl.Name.StartsWith(RuntimePanelName))
                        {
                            // Runtime panels are read row by row through their orientation;
                            // extension items are collected separately instead of placed in a row.
                            GetDynamicallyCreatedItems(panel, firstRowitems, secondRowitems, _mapperMiniToolBarControlsAddedByAddIn, ref firstRowIndex, ref secondRowIndex);
                        }
                        else
                        {
                            // Other panels are only searched for extension items; their built-in
                            // items are not added to either row here.
                            foreach (TeltaTro.Types.ITeltaTroControl item in panel.Controls)
                            {
                                GetMapperMiniToolBarControls(item, secondRowMapperMiniToolBarControls);
                            }
                        }
                    }
                    else if (((control as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is Grid)
                    {
                        // The wrapper check just above guarantees that ActualControl is a Grid, so
                        // this cast does not yield null here.
                        Grid grid = ((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl) as Grid;
                        // A grid with no column definitions yields no items, even if it has
                        // children.
                        int colCount = grid.ColumnDefinitions.Count;
                        // Each grid column is read at row zero for the first toolbar row and row
                        // one for the second. A cell may hold a stack panel of several items or
                        // one item.
                        for (int i = 0; i < colCount; i++)
                        {
                            // GetGridItem returns the first child placed in the cell, or null for
                            // an empty cell, and a null cell is skipped for that row.
                            UIElement control1row = GetGridItem(grid, 0, i);
                            UIElement control2row = GetGridItem(grid, 1, i);
                            // A stack panel in a cell contributes each of its children in order. A
                            // child that is not a UIElement becomes null through the cast,
                            // ConvertToMiniToolBarItem returns null for it, and the child is
                            // skipped.
                            if (control1row != null && control1row is StackPanel)
                            {
                                foreach (var item in (control1row as StackPanel).Children)
                                {
                                    MiniToolBarItem miniToolBarItemFromGrid = ConvertToMiniToolBarItem(item as UIElement);
                                    // Items that cannot be converted return null and are skipped.
                                    if (miniToolBarItemFromGrid != null && !miniToolBarItemFromGrid.IsAddedByAddIn)
                                    {
                                        // Built-in items get the next first-row position and the
                                        // first-row menu header.
                                        firstRowitems.Children.Add(new MtbTreeItem(miniToolBarItemFromGrid.Label, miniToolBarItemFromGrid) { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                                    }
                                    else if (miniToolBarItemFromGrid != null && miniToolBarItemFromGrid.IsAddedByAddIn)
                                    {
                                        // Extension items are collected in column order, with row
                                        // zero before row one within each column. Their final row
                                        // is decided later by the alternating deal, not by the
                                        // cell they sat in.
                                        _mapperMiniToolBarControlsAddedByAddIn.Add(miniToolBarItemFromGrid);
                                    }
                                }
                            }
                            else if (control1row != null)
                            {
                                // A single element in the cell follows the same rules as a child
                                // of a stack panel.
                                MiniToolBarItem miniToolBarItemFromGrid = ConvertToMiniToolBarItem(control1row);
                                {
                                    if (miniToolBarItemFromGrid != null && !miniToolBarItemFromGrid.IsAddedByAddIn)
                                    {
                                        firstRowitems.Children.Add(new MtbTreeItem(miniToolBarItemFromGrid.Label, miniToolBarItemFromGrid) { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                                    }
                                    else if (miniToolBarItemFromGrid != null && miniToolBarItemFromGrid.IsAddedByAddIn)
                                    {
                                        _mapperMiniToolBarControlsAddedByAddIn.Add(miniToolBarItemFromGrid);
                                    }
                                }
                            }
                            // The second-row cell of the same column is read after the first-row
                            // cell, and the two row positions advance independently of each other.
                            if (control2row != null && control2row is StackPanel)
                            {
                                foreach (var item in (control2row as StackPanel).Children)
                                {
                                    MiniToolBarItem miniToolBarItemFromGrid = ConvertToMiniToolBarItem(item as UIElement);
                                    if (miniToolBarItemFromGrid != null && !miniToolBarItemFromGrid.IsAddedByAddIn)
                                    {
                                        secondRowitems.Children.Add(new MtbTreeItem(miniToolBarItemFromGrid.Label, miniToolBarItemFromGrid) { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                                    }
                                    else if (miniToolBarItemFromGrid != null && miniToolBarItemFromGrid.IsAddedByAddIn)
                                    {
                                        _mapperMiniToolBarControlsAddedByAddIn.Add(miniToolBarItemFromGrid);
                                    }
                                }
                            }
                            else if (control2row != null)
                            {
                                MiniToolBarItem miniToolBarItemFromGrid = ConvertToMiniToolBarItem(control2row);
                                if (miniToolBarItemFromGrid != null && !miniToolBarItemFromGrid.IsAddedByAddIn)
                                {
                                    secondRowitems.Children.Add(new MtbTreeItem(miniToolBarItemFromGrid.Label, miniToolBarItemFromGrid) { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                                }
                                else if (miniToolBarItemFromGrid != null && miniToolBarItemFromGrid.IsAddedByAddIn)
                                {
                                    _mapperMiniToolBarControlsAddedByAddIn.Add(miniToolBarItemFromGrid);
                                }

                            }

                        }
                    }

                }
                // From those other panels only the extension items are kept, and they are appended
                // after any extension items found in runtime panels or grids.
                for (int i = 0; i < secondRowMapperMiniToolBarControls.Count; i++)
                {
                    if (secondRowMapperMiniToolBarControls[i].IsAddedByAddIn)
                        _mapperMiniToolBarControlsAddedByAddIn.Add(secondRowMapperMiniToolBarControls[i]);
                }
            }
            //Customization needs to be searched diffrently
            else
            {
                // Without earlier customization, each stack panel child is sorted by its position:
                // position zero is the first row and later positions are the second row.
                List<MiniToolBarItem> firstRowMapperMiniToolBarControls = new List<MiniToolBarItem>();
                // Both lists gather built-in and extension items together; the two loops below
                // split them apart.
                List<MiniToolBarItem> secondRowMapperMiniToolBarControlsS = new List<MiniToolBarItem>();

                // Only top-level stack panels are read in this path; any other top-level control
                // contributes nothing.
                foreach (TeltaTro.Types.ITeltaTroControl control in miniToolBar.Controls)
                {
                    TeltaTro.Types.TeltaTroStackPanel panel = control as TeltaTro.Types.TeltaTroStackPanel;
                    if (panel != null)
                    {
                        // Each position of the panel is handed over separately so the callee can
                        // pick the row from it. For example, a panel with children X, Y and Z
                        // sends X to the first-row list and Y and Z to the second-row list.
                        for (int i = 0; i < panel.Controls.Count; i++)
                        {
                            GetMapperMiniToolBarControls(panel, i, firstRowMapperMiniToolBarControls, secondRowMapperMiniToolBarControlsS);
                        }
                    }
                }
                //Put first and second row items filtering out the internal items
                for (int i = 0; i < firstRowMapperMiniToolBarControls.Count; i++)
                {
                    // Built-in items keep their collection order and get consecutive positions
                    // from zero. Extension items are moved to the shared list instead.
                    if (firstRowMapperMiniToolBarControls[i].IsAddedByAddIn)
                        _mapperMiniToolBarControlsAddedByAddIn.Add(firstRowMapperMiniToolBarControls[i]);
                    else
                    {
                        firstRowitems.Children.Add(new MtbTreeItem(firstRowMapperMiniToolBarControls[i].Label, firstRowMapperMiniToolBarControls[i])
                        { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                    }
                }
                for (int i = 0; i < secondRowMapperMiniToolBarControlsS.Count; i++)
                {
                    if (secondRowMapperMiniToolBarControlsS[i].IsAddedByAddIn)
                        _mapperMiniToolBarControlsAddedByAddIn.Add(secondRowMapperMiniToolBarControlsS[i]);
                    else
                    {
                        secondRowitems.Children.Add(new MtbTreeItem(secondRowMapperMiniToolBarControlsS[i].Label, secondRowMapperMiniToolBarControlsS[i])
                        { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                    }
                }                
            }
            // The insert indexes are taken before extension items are appended, so they mark where
            // built-in items end and extension items begin in each row.
            FirstRowInsertIndex = firstRowitems.Children.Count;
            SecondRowInsertIndex = secondRowitems.Children.Count;
            // In the customized path the extension list holds items from runtime panels and grids
            // first, then those from other panels. In the default path it holds first-row items
            // before second-row items.
            for (int i = 0; i < _mapperMiniToolBarControlsAddedByAddIn.Count; i++)
            {
                // Extension items are dealt out alternately: even positions go to the first row,
                // odd positions to the second. For example, five extension items put items 0, 2
                // and 4 in the first row and items 1 and 3 in the second.
                if (i % 2 == 0)
                {
                    // Extension items get no menu header, unlike the built-in items added above.
                    firstRowitems.Children.Add(new MtbTreeItem(_mapperMiniToolBarControlsAddedByAddIn[i].Label, _mapperMiniToolBarControlsAddedByAddIn[i])
                    { IsRoot = false, Index = firstRowIndex++ });
                }
                else
                {
                    secondRowitems.Children.Add(new MtbTreeItem(_mapperMiniToolBarControlsAddedByAddIn[i].Label, _mapperMiniToolBarControlsAddedByAddIn[i])
                    { IsRoot = false, Index = secondRowIndex++ });
                }
            }
            // The first-row root is added before the second-row root, so the collection order
            // matches the root Index values 0 and 1.
            items.Add(firstRowitems);
            items.Add(secondRowitems);
            // Assigning a new collection replaces the whole tree rather than updating the old one.
            SelectedItemTreeItemsSource = items;
        }

        /// <summary>
        /// Rebuilds the tree from a saved customization. Saved items are placed by their stored
        /// row, and the extension items from the latest live read are appended afterwards.
        /// </summary>
        protected override void GetMiniToolBarItemsFromCustomization(string fileName)
        {
            ObservableCollection<MtbTreeItem> items = new ObservableCollection<MtbTreeItem>();

            // The serializer is reached through its Instance accessor and returns the saved
            // selections for the given file name.
            var selections = MiniToolbarCustomizationSerializer.Instance().GetMiniToolBarSelections(fileName);
            // When no saved selections are returned, the tree and insert indexes are left
            // unchanged.
            if (selections == null)
            {
                return;
            }

            MtbTreeItem firstRowitems = new MtbTreeItem(Properties.Resources.MinitoolbarCustomization_FirstRow_Header, null)
            { Index = 0, IsRoot = true, IsExpanded = true };
            MtbTreeItem secondRowitems = new MtbTreeItem(Properties.Resources.MinitoolbarCustomization_SecondRow_Header, null)
            { Index = 1, IsRoot = true, IsExpanded = true };

            int firstRowIndex = 0, secondRowIndex = 0;
            // Selections are placed in the order they were returned, and each one becomes a new
            // MiniToolBarItem built from the selection.
            foreach (var selection in selections)
            {
                // Any row index other than zero is placed in the second row, so values above one
                // do not create further rows.
                if (selection.RowIndex == 0)
                    firstRowitems.Children.Add(new MtbTreeItem() { Name = selection.Label, CurrentItem = new MiniToolBarItem(selection), IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                else
                    secondRowitems.Children.Add(new MtbTreeItem() { Name = selection.Label, CurrentItem = new MiniToolBarItem(selection), IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
            }

            //This takes care of all the add -in items loaded and placed by commands at runtime

            FirstRowInsertIndex = firstRowitems.Children.Count; 
            // For example, with three saved first-row items and two saved second-row items,
            // FirstRowInsertIndex is 3 and SecondRowInsertIndex is 2.
            SecondRowInsertIndex = secondRowitems.Children.Count; 
            // Extension items are dealt alternately, starting with the first row, whatever the
            // saved layout held. Their row can therefore differ from where they sat on the live
            // toolbar.
            for (int i = 0; i < _mapperMiniToolBarControlsAddedByAddIn.Count; i++)
            {
                if (i % 2 == 0)
                {
                    firstRowitems.Children.Add(new MtbTreeItem(_mapperMiniToolBarControlsAddedByAddIn[i].Label, _mapperMiniToolBarControlsAddedByAddIn[i]) { IsRoot = false, Index = firstRowIndex++ });
                }
                else
                {
                    secondRowitems.Children.Add(new MtbTreeItem(_mapperMiniToolBarControlsAddedByAddIn[i].Label, _mapperMiniToolBarControlsAddedByAddIn[i]) { IsRoot = false, Index = secondRowIndex++ });
                }
            }

            items.Add(firstRowitems);
            items.Add(secondRowitems);
            // The saved layout replaces the current tree only after both rows are complete.
            SelectedItemTreeItemsSource = items;
        }

        /// <summary>
        /// Returns the built-in items of the default layout as item states, row by row. It does not
        /// replace SelectedItemTreeItemsSource, but the call below does overwrite both insert
        /// indexes.
        /// </summary>
        protected override MiniToolBarItemStates GetSystemDefaultMiniToolBarItemStates()
        {
            MiniToolBarItemStates miniToolBarItemStates = new MiniToolBarItemStates();

            // Passing false keeps extension items out of the tree. The flag check below also drops
            // any default-layout item that carries the extension flag.
            var treeItems = GetItemsFromMiniToolBarControl(false);
            foreach (MtbTreeItem mtbTreeItem in treeItems)
            {
                foreach (MtbTreeItem childTreeItem in mtbTreeItem.Children)
                {
                    // Extension items are skipped so that system default states hold only built-in
                    // items. The child's parent root index, zero or one, is stored as the row.
                    if (!childTreeItem.CurrentItem.IsAddedByAddIn)
                    {
                        // A missing small icon is stored as an empty string rather than null.
                        MiniToolBarItemState miniToolBarItemState = new MiniToolBarItemState(childTreeItem.CurrentItem.Name, childTreeItem.CurrentItem.Category, mtbTreeItem.Index, childTreeItem.CurrentItem.Label, childTreeItem.CurrentItem.SmallIcon?.ToString() ?? string.Empty);
                        // States are added in tree order, so all first-row states come before all
                        // second-row states.
                        miniToolBarItemStates.Add(miniToolBarItemState);
                    }
                }
            }
            // An empty default layout yields an empty state collection, not null.
            return miniToolBarItemStates;

        }

        /// <summary>
        /// Adds the custom control group only when the default layout has core controls, and places
        /// a separator before it in the combo list.
        /// </summary>
        protected override void CreateGroups()
        {
            //Add the base groups which is common;
            ObservableCollection<string> groups = CreateBaseGroups();

            // The core controls of the default layout for this customization type become the items
            // of the custom control group.
            List<MiniToolBarItem> items = (new DefaultMiniToolBarInstanceProvider())
              .GetInstance(CustomizationType, TeltaTroApplication)
              .GetCoreControls();

            // With no core controls, the combo list holds only the base groups and no separator.
            if (items.Count > 0)
            {

                // The separator is added before the header, so it sits between the base groups and
                // the custom group. The same header string serves both as the dictionary key and
                // as the combo entry.
                groups.Add(this.ComboItemSeperator);
                GroupDictionary.Add(TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header, items);
                groups.Add(TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header);
            }

            // The finished list replaces the command groups source in one assignment.
            CommandGroupsItemsSource = groups;
        }

        /// <summary>
        /// Builds the default-layout tree. Both insert indexes are overwritten on every call, even
        /// when extension items are excluded.
        /// </summary>
        private ObservableCollection<MtbTreeItem> GetItemsFromMiniToolBarControl(bool includeItemsAddedByAddIn = true)
        {
            ObservableCollection<MtbTreeItem> items = new ObservableCollection<MtbTreeItem>();
            // The provider's instance must be a MapperMiniToolbarLayout, because
            // GetDefaultControls is reached through that type below.
            ICustomizableMiniToolBar miniToolBarControl = (new DefaultMiniToolBarInstanceProvider()).GetInstance(CustomizationType, TeltaTroApplication);
            MtbTreeItem firstRowitems = new MtbTreeItem(Properties.Resources.MinitoolbarCustomization_FirstRow_Header, null)
            { Index = 0, IsRoot = true, IsExpanded = true };
            MtbTreeItem secondRowitems = new MtbTreeItem(Properties.Resources.MinitoolbarCustomization_SecondRow_Header, null)
            { Index = 1, IsRoot = true, IsExpanded = true };

            int firstRowIndex = 0, secondRowIndex = 0;
            // The default layout is a list of rows; the first list fills the first row and every
            // later list is appended to the second row.
            List<List<MiniToolBarItem>> allitems = (miniToolBarControl as MapperMiniToolbarLayout).GetDefaultControls();
            // For example, default lists [A, B], [C] and [D, E] give a first row A, B at positions
            // 0 and 1, and a second row C, D, E at positions 0, 1 and 2.
            for (int i = 0; i < allitems.Count; i++)
            {
                List<MiniToolBarItem> items1 = allitems[i];
                for (int j = 0; j < items1.Count; j++)
                {
                    if (i == 0)
                        firstRowitems.Children.Add(new MtbTreeItem(items1[j].Label, items1[j]) { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                    else
                        secondRowitems.Children.Add(new MtbTreeItem(items1[j].Label, items1[j]) { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                }


            }


            // Captured before extension items are added, so each insert index equals the number of
            // built-in items in that row.
            FirstRowInsertIndex = firstRowitems.Children.Count;
            SecondRowInsertIndex = secondRowitems.Children.Count;
            // Extension items are left out when building system default states, so only built-in
            // items are saved as defaults.
            if (includeItemsAddedByAddIn)
            {
                // Alternating deal as in the other builders: extension position 0 goes to the
                // first row, position 1 to the second row, position 2 to the first row, and so on.
                for (int i = 0; i < _mapperMiniToolBarControlsAddedByAddIn.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        firstRowitems.Children.Add(new MtbTreeItem(_mapperMiniToolBarControlsAddedByAddIn[i].Label, _mapperMiniToolBarControlsAddedByAddIn[i])
                        { IsRoot = false, Index = firstRowIndex++ });
                    }
                    else
                    {
                        secondRowitems.Children.Add(new MtbTreeItem(_mapperMiniToolBarControlsAddedByAddIn[i].Label, _mapperMiniToolBarControlsAddedByAddIn[i])
                        { IsRoot = false, Index = secondRowIndex++ });
                    }
                }
            }

            items.Add(firstRowitems);
            items.Add(secondRowitems);

            // The caller receives the two roots in row order; nothing is assigned to
            // SelectedItemTreeItemsSource here.
            return items;
        }

        /// <summary>
        /// Returns the first grid child whose attached Row and Column match, or null when the cell
        /// is empty.
        /// </summary>
        private UIElement GetGridItem(Grid grid, int rowPosition, int colPosition)
        {
            UIElement retControl = null;
            // The whole child collection is scanned on each call, so reading a grid costs one scan
            // per cell looked up.
            int childCount = grid.Children.Count;
            for (int i = 0; i < childCount; i++)
            {

                // A child without an explicit Grid.Row or Grid.Column reports the default of 0, so
                // it matches row 0, column 0.
                int rowindex = (int)grid.Children[i].GetValue(Grid.RowProperty);
                int columnindex = (int)grid.Children[i].GetValue(Grid.ColumnProperty);
                if (rowPosition == rowindex && colPosition == columnindex)
                {
                    retControl = grid.Children[i];
                    // Stopping at the first match means only one element per cell is read; a
                    // second child placed in the same cell is not returned.
                    break;
                }
            }
            // Null here tells the caller that the cell is empty.
            return retControl;
        }

        /// <summary>
        /// Walks a runtime panel recursively. A child goes to the first row only when it is the
        /// first child of a vertical panel; every other child goes to the second row. Extension
        /// items go to the given extension list instead of a row.
        /// </summary>
        private void GetDynamicallyCreatedItems(TeltaTro.Types.TeltaTroStackPanel panel, MtbTreeItem firstRowitems,
            MtbTreeItem secondRowitems, List<MiniToolBarItem> addInItems, ref int firstRowIndex, ref int secondRowIndex)
        {
            // Positions are this panel's own child positions, and i is compared with zero to
            // choose the first row.
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                TeltaTro.Types.ITeltaTroControl control = panel.Controls[i];
                // Each child is tested as a split button, a nested stack panel, a ribbon button,
                // then a wrapped combo box or button. Only the first matching branch runs, and any
                // other control type is skipped.
                TeltaTro.Types.TeltaTroSplitButton control1 = control as TeltaTro.Types.TeltaTroSplitButton;
                TeltaTro.Types.TeltaTroRibbonButton ribbonButton = control as TeltaTro.Types.TeltaTroRibbonButton;
                if (control1 != null)
                {
                    // A color palette split button becomes one custom-control item labelled with
                    // the font color description, whatever its name is.
                    if (control1.ActualControl is ColorPaletteSplitButton)
                    {
                        MiniToolBarItem miniToolBarItem = new MiniToolBarItem(control1.ActualControl);

                        // The color picker gets a fixed name, icon and icon path so it matches the
                        // same item built from the default layout.
                        if (control1.ActualControl.Name == "ColorPickerSplitButton")
                        {
                            miniToolBarItem.Name = "ColorPickerSplitButton";
                            miniToolBarItem.SmallIcon = new BitmapImage(new Uri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/fontColor_16x16.png", UriKind.RelativeOrAbsolute));
                            miniToolBarItem.IconPath = miniToolBarItem.SmallIcon.ToString();
                        }
                        miniToolBarItem.Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header;
                        miniToolBarItem.Label = Properties.Resources.MapperMiniToolBar_FontColor_ToolTip_Description;

                        // Example: in a vertical panel the child at position 0 goes to the first
                        // row, but in a horizontal panel even the child at position 0 goes to the
                        // second row.
                        if (i == 0 && panel.Orientation == Orientation.Vertical)
                        {
                            firstRowitems.Children.Add(new MtbTreeItem(miniToolBarItem.Label, miniToolBarItem)
                            { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                        }
                        else
                        {
                            secondRowitems.Children.Add(new MtbTreeItem(miniToolBarItem.Label, miniToolBarItem)
                            { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                        }
                    }
                    else
                    {
                        // Any other split button is kept only when it has the selection tools name
                        // and a drop-down group holds a ribbon button; otherwise it adds nothing.
                        foreach (TeltaTro.Types.ITeltaTroControl control2 in control1.Controls)
                        {
                            TeltaTro.Types.TeltaTroDropDownMenuGroup menuGroup = control2 as TeltaTro.Types.TeltaTroDropDownMenuGroup;
                            if (menuGroup != null)
                            {
                                foreach (TeltaTro.Types.ITeltaTroControl control3 in menuGroup.Controls)
                                {

                                    // The split button is kept once, when it has this name and at
                                    // least one ribbon button in a drop-down group; the break
                                    // stops further buttons in that group from adding duplicates.
                                    if (control3 is TeltaTro.Types.TeltaTroRibbonButton && control.Name == "MapSelectionToolsSplitButton")
                                    {
                                        // The item is built from the split button itself, not from
                                        // the ribbon button found in its group.
                                        MiniToolBarItem miniToolBarItem = new MiniToolBarItem(control1.ActualControl)
                                        {
                                            Label = Properties.Resources.MinitoolbarCustomization_SelectionDropdown_Header,
                                            Name = "MapSelectionToolsSplitButton",
                                            Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header,
                                            SmallIcon = new BitmapImage(new Uri(TeltaTro.Commands.ToolCommands.Select.SmallIcon, UriKind.RelativeOrAbsolute))
                                        };
                                        if (i == 0 && panel.Orientation == Orientation.Vertical)
                                        {
                                            firstRowitems.Children.Add(new MtbTreeItem(miniToolBarItem.Label, miniToolBarItem)
                                            { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                                            break;
                                        }
                                        else
                                        {
                                            secondRowitems.Children.Add(new MtbTreeItem(miniToolBarItem.Label, miniToolBarItem)
                                            { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                else if (control is TeltaTro.Types.TeltaTroStackPanel)
                {
                    // The nested panel is read with its own orientation and positions. The same
                    // counters are passed by ref, so row positions keep counting across panels.
                    GetDynamicallyCreatedItems(control as TeltaTro.Types.TeltaTroStackPanel, firstRowitems, secondRowitems, addInItems, ref firstRowIndex, ref secondRowIndex);
                }
                else if (ribbonButton != null)
                {
                    // Buttons bound to an application command take their label and name from the
                    // item constructor; other buttons use the screen tip description as the label
                    // and the button name.
                    if ((((ribbonButton as TeltaTro.Types.TeltaTroRibbonButton).ActualControl)).Command is TeltaTro.Commands.TeltaTroCommand)
                    {
                        // The extension flag is read from the custom property on the underlying
                        // control, and it then decides between the extension list and a row.
                        MiniToolBarItem items = new MiniToolBarItem((ribbonButton as TeltaTro.Types.TeltaTroRibbonButton).ActualControl as UIElement) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((ribbonButton as TeltaTro.Types.TeltaTroRibbonButton).ActualControl) };

                        // Extension items are taken out before the row check, so an extension item
                        // at position 0 of a vertical panel still goes to the extension list.
                        if (items.IsAddedByAddIn)
                        {
                            addInItems.Add(items);
                        }
                        else if (i == 0 && panel.Orientation == Orientation.Vertical)
                        {
                            firstRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                            { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                        }
                        else
                        {
                            secondRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                            { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                        }
                    }
                    else
                    {
                        // For buttons without an application command, the name is always set here
                        // from the button, and the label only when a screen tip is present. Both
                        // override whatever the item constructor assigned.
                        RibbonButton button = ((ribbonButton as TeltaTro.Types.TeltaTroRibbonButton).ActualControl) as RibbonButton;

                        MiniToolBarItem items = new MiniToolBarItem(button as UIElement) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header };
                        // Without a ScreenTip tooltip, the label stays as the item constructor
                        // left it.
                        ScreenTip tip = button.ToolTip as ScreenTip;
                        if (tip != null)
                        {
                            items.Label = tip.Description;
                        }
                        items.Name = button.Name;
                        items.IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(button);

                        if (items.IsAddedByAddIn)
                        {
                            addInItems.Add(items);
                        }
                        else if (i == 0 && panel.Orientation == Orientation.Vertical)
                        {
                            firstRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                            { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });

                        }
                        else
                        {
                            secondRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                            { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                        }
                    }
                }
                else if (((control as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is ComboBox)
                {
                    // Combo boxes take their name from the control and are placed by their
                    // position and the panel's orientation.
                    MiniToolBarItem items = new MiniToolBarItem(((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl)) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header };
                    items.Name = ((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl).Name;
                    items.IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl);

                    if (i == 0 && panel.Orientation == Orientation.Vertical)
                    {
                        firstRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                        { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                    }
                    else
                    {
                        secondRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                        { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                    }

                }
                else if (((control as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is Button)
                {
                    // Wrapped plain buttons take their name and extension flag from the item
                    // constructor alone.
                    MiniToolBarItem items = new MiniToolBarItem((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl);
                    // Hidden placeholder buttons are never collected as extension items or shown
                    // in the first row.
                    if (items.IsAddedByAddIn && !items.Name.StartsWith("dummyInvisibleControl"))
                    {
                        addInItems.Add(items);
                    }
                    else if (i == 0 && panel.Orientation == Orientation.Vertical)
                    {
                        if (!items.Name.StartsWith("dummyInvisibleControl"))
                        {
                            firstRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                            { IsRoot = false, Index = firstRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_FirstRowMenuHeader });
                        }
                    }
                    else
                    {
                        secondRowitems.Children.Add(new MtbTreeItem(items.Label, items)
                        { IsRoot = false, Index = secondRowIndex++, MenuItemHeader = Properties.Resources.MinitoolbarCustomization_SecondRowMenuHeader });
                    }
                }
            }
        }
        /// <summary>
        /// Converts one grid cell element to a toolbar item, or returns null for types that are not
        /// handled, for a split button other than the color picker or selection tools, and for a
        /// hidden placeholder button.
        /// </summary>
        private MiniToolBarItem ConvertToMiniToolBarItem(UIElement teltaTroControl)
        {
            // Types are tested in this order and the first match wins, so a control matching
            // several of these types is handled by the earliest branch.
            if (teltaTroControl is ComboBox)
            {

                return new MiniToolBarItem(teltaTroControl) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header, Name = (teltaTroControl as ComboBox).Name, IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(teltaTroControl) };
            }
            else if (teltaTroControl is RibbonButton)
            {
                // Buttons bound to an application command rely on the item constructor for their
                // label and name; only the extension flag is set here.
                if (((teltaTroControl as RibbonButton)).Command is TeltaTro.Commands.TeltaTroCommand)
                {
                    return new MiniToolBarItem(teltaTroControl) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(teltaTroControl) };
                }
                // Other ribbon buttons are built as custom controls. The name always comes from
                // the button, and the label comes from its screen tip description when one is
                // present.
                RibbonButton button = teltaTroControl as RibbonButton;
                MiniToolBarItem items = new MiniToolBarItem(button as UIElement) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header, IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(button) };
                ScreenTip tip = button.ToolTip as ScreenTip;
                if (tip != null)
                {
                    items.Label = tip.Description;
                }
                items.Name = button.Name;
                return items;

            }
            else if (teltaTroControl is SplitButton)
            {

                var control = teltaTroControl as SplitButton;
                // Color palette split buttons are matched by type, so any name is accepted. Only
                // the color picker name also gets the fixed icon and its icon path.
                if (control is ColorPaletteSplitButton)
                {
                    MiniToolBarItem items = new MiniToolBarItem(control as UIElement) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(teltaTroControl) };
                    if (control.Name == "ColorPickerSplitButton")
                    {
                        items.Name = "ColorPickerSplitButton";
                        items.SmallIcon = new BitmapImage(new Uri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/fontColor_16x16.png", UriKind.RelativeOrAbsolute));
                        items.IconPath = items.SmallIcon.ToString();
                    }
                    items.Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header;
                    items.Label = Properties.Resources.MapperMiniToolBar_FontColor_ToolTip_Description;
                    return items;
                }
                else if (control.Name == "MapSelectionToolsSplitButton")
                {
                    // Here the selection split button is recognised by its name alone.
                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem(control as UIElement)
                    {
                        Label = Properties.Resources.MinitoolbarCustomization_SelectionDropdown_Header,
                        Name = "MapSelectionToolsSplitButton",
                        SmallIcon = new BitmapImage(new Uri(TeltaTro.Commands.ToolCommands.Select.SmallIcon, UriKind.RelativeOrAbsolute))
                    };
                    miniToolBarItem.Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header;

                    return miniToolBarItem;
                }
            }
            else if (teltaTroControl is Button)
            {
                // Plain buttons keep the extension flag read from the control's custom property.
                MiniToolBarItem items = new MiniToolBarItem(teltaTroControl) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(teltaTroControl) };
                // Hidden placeholder buttons return null so callers skip them.
                if (items.Name.StartsWith("dummyInvisibleControl"))
                    return null;
                return items;

            }
            // Types not handled above, including split buttons with other names, yield null.
            return null;
        }
        /// <summary>
        /// Collects every item under the control into one list without placing it in a row. Nested
        /// stack panels are searched recursively.
        /// </summary>
        private void GetMapperMiniToolBarControls(TeltaTro.Types.ITeltaTroControl teltaTroControl, List<MiniToolBarItem> items)
        {
            // Unlike the overload below, this one places nothing in a row. Every item goes to the
            // single list, and the caller keeps only the extension items.
            if (teltaTroControl is TeltaTro.Types.TeltaTroSplitButton)
            {
                // The color palette item gets its own control name, the font color label and the
                // fixed icon, with IconPath taken from that icon's string form.
                if ((teltaTroControl as TeltaTro.Types.TeltaTroSplitButton).ActualControl is ColorPaletteSplitButton)
                {
                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem((teltaTroControl as TeltaTro.Types.TeltaTroSplitButton).ActualControl as UIElement)
                    { Name = (teltaTroControl as TeltaTro.Types.TeltaTroSplitButton).ActualControl.Name, Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header, Label = Properties.Resources.MapperMiniToolBar_FontColor_ToolTip_Description, SmallIcon = new BitmapImage(new Uri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/fontColor_16x16.png", UriKind.RelativeOrAbsolute)) };
                    miniToolBarItem.IconPath = miniToolBarItem.SmallIcon.ToString();
                    items.Add(miniToolBarItem);
                }
                else
                {
                    // Only drop-down groups inside the split button are searched; its other
                    // children are ignored.
                    foreach (TeltaTro.Types.ITeltaTroControl control1 in (teltaTroControl as TeltaTro.Types.TeltaTroSplitButton).Controls)
                    {
                        TeltaTro.Types.TeltaTroDropDownMenuGroup menuGroup = control1 as TeltaTro.Types.TeltaTroDropDownMenuGroup;
                        if (menuGroup != null)
                        {
                            foreach (TeltaTro.Types.ITeltaTroControl control2 in menuGroup.Controls)
                            {
                                // The name tested is the wrapper's Name, not the underlying
                                // control's name.
                                if (control2 is TeltaTro.Types.TeltaTroRibbonButton && teltaTroControl.Name == "MapSelectionToolsSplitButton")
                                {
                                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem((teltaTroControl as TeltaTro.Types.TeltaTroSplitButton).ActualControl as UIElement)
                                    {
                                        Label = Properties.Resources.MinitoolbarCustomization_SelectionDropdown_Header,
                                        Name = teltaTroControl.Name,
                                        Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header,
                                        SmallIcon = new BitmapImage(new Uri(TeltaTro.Commands.ToolCommands.Select.SmallIcon, UriKind.RelativeOrAbsolute))
                                    };
                                    miniToolBarItem.IconPath = miniToolBarItem.SmallIcon.ToString();
                                    items.Add(miniToolBarItem);
                                    // Adds the selection split button only once, even when its
                                    // drop-down group holds several ribbon buttons.
                                    break;
                                }
                            }
                        }
                    }
                }

            }
            else if (teltaTroControl is TeltaTro.Types.TeltaTroRibbonButton)
            {
                // Command-bound buttons set only the extension flag; their label and name come
                // from the item constructor.
                if ((teltaTroControl as TeltaTro.Types.TeltaTroRibbonButton).ActualControl.Command is TeltaTro.Commands.TeltaTroCommand)
                {
                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem((teltaTroControl as TeltaTro.Types.TeltaTroRibbonButton).ActualControl as UIElement) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((teltaTroControl as TeltaTro.Types.TeltaTroRibbonButton).ActualControl) };
                    items.Add(miniToolBarItem);
                }
                else
                {
                    // Other ribbon buttons get the custom-control category, the screen tip
                    // description as label when present, the button's name and the flag from its
                    // custom property.
                    RibbonButton button = (teltaTroControl as TeltaTro.Types.TeltaTroRibbonButton).ActualControl as RibbonButton;

                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem(button as UIElement) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header };
                    ScreenTip tip = button.ToolTip as ScreenTip;
                    if (tip != null)
                    {
                        miniToolBarItem.Label = tip.Description;
                    }
                    miniToolBarItem.Name = button.Name;
                    miniToolBarItem.IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(button);
                    items.Add(miniToolBarItem);
                }
            }
            else if (((teltaTroControl as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is ComboBox)
            {
                // Combo boxes get the custom-control category, the control's name and the
                // extension flag from the control's custom property.
                MiniToolBarItem miniToolBarItem = new MiniToolBarItem(((teltaTroControl as TeltaTro.Types.TeltaTroUnknownControl).ActualControl)) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header };
                miniToolBarItem.Name = ((teltaTroControl as TeltaTro.Types.TeltaTroUnknownControl).ActualControl).Name;
                miniToolBarItem.IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((teltaTroControl as TeltaTro.Types.TeltaTroUnknownControl).ActualControl);
                items.Add(miniToolBarItem);
            }
            else if (((teltaTroControl as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is Button)
            {
                // No extension flag is set here, so whether the caller keeps this item depends on
                // what the MiniToolBarItem constructor sets.
                MiniToolBarItem miniToolBarItem = new MiniToolBarItem((teltaTroControl as TeltaTro.Types.TeltaTroUnknownControl).ActualControl);
                items.Add(miniToolBarItem);
            }
            else if (teltaTroControl is TeltaTro.Types.TeltaTroStackPanel)
            {
                // Nested panels are flattened into the same list in child order.
                foreach (TeltaTro.Types.ITeltaTroControl control in (teltaTroControl as TeltaTro.Types.TeltaTroStackPanel).Controls)
                {
                    GetMapperMiniToolBarControls(control, items);
                }
            }
            else if (teltaTroControl is TeltaTro.Types.TeltaTroRibbonToolButton)
            {
                // Ribbon tool buttons are kept with their extension flag. This type is handled
                // only by the two panel readers named GetMapperMiniToolBarControls, not by
                // ConvertToMiniToolBarItem or GetDynamicallyCreatedItems.
                MiniToolBarItem miniToolBarItem = new MiniToolBarItem((teltaTroControl as TeltaTro.Types.TeltaTroRibbonToolButton).ActualControl as UIElement) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((teltaTroControl as TeltaTro.Types.TeltaTroRibbonToolButton).ActualControl) };
                items.Add(miniToolBarItem);
            }
        }
        /// <summary>
        /// Sorts the child at the given position of a stack panel into the first-row list when the
        /// position is zero and into the second-row list otherwise. Nested stack panels recurse
        /// with their own positions.
        /// </summary>
        private void GetMapperMiniToolBarControls(TeltaTro.Types.TeltaTroStackPanel teltaTroStackPanel, int index,
            List<MiniToolBarItem> firstRowList, List<MiniToolBarItem> secondRowList)
        {
            // The position must lie within the panel's Controls; both callers loop it from zero to
            // Count minus one.
            TeltaTro.Types.ITeltaTroControl control = teltaTroStackPanel.Controls[index];
            if (control is TeltaTro.Types.TeltaTroSplitButton)
            {
                // The color palette item is built the same way as in the single-list overload;
                // only its row choice is added here.
                if ((control as TeltaTro.Types.TeltaTroSplitButton).ActualControl is ColorPaletteSplitButton)
                {
                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem((control as TeltaTro.Types.TeltaTroSplitButton).ActualControl as UIElement)
                    { Name = (control as TeltaTro.Types.TeltaTroSplitButton).ActualControl.Name, Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header, Label = Properties.Resources.MapperMiniToolBar_FontColor_ToolTip_Description, SmallIcon = new BitmapImage(new Uri(@"pack://application:,,,/TeltaTro.StyleResources;component/Images/Layout/fontColor_16x16.png", UriKind.RelativeOrAbsolute)) };
                    miniToolBarItem.IconPath = miniToolBarItem.SmallIcon.ToString();
                    // Position zero in the panel is treated as the first row; every later position
                    // is the second row.
                    if (index == 0)
                        firstRowList.Add(miniToolBarItem);
                    else
                        secondRowList.Add(miniToolBarItem);
                }
                else
                {
                    // Only drop-down groups inside the split button are searched, and only a split
                    // button with the selection tools name can produce an item.
                    foreach (TeltaTro.Types.ITeltaTroControl control1 in (control as TeltaTro.Types.TeltaTroSplitButton).Controls)
                    {
                        TeltaTro.Types.TeltaTroDropDownMenuGroup menuGroup = control1 as TeltaTro.Types.TeltaTroDropDownMenuGroup;
                        if (menuGroup != null)
                        {
                            foreach (TeltaTro.Types.ITeltaTroControl control2 in menuGroup.Controls)
                            {
                                if (control2 is TeltaTro.Types.TeltaTroRibbonButton && control.Name == "MapSelectionToolsSplitButton")
                                {
                                    MiniToolBarItem miniToolBarItem = new MiniToolBarItem((control as TeltaTro.Types.TeltaTroSplitButton).ActualControl as UIElement)
                                    {
                                        Label = Properties.Resources.MinitoolbarCustomization_SelectionDropdown_Header,
                                        Name = control.Name,
                                        Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header,
                                        SmallIcon = new BitmapImage(new Uri(TeltaTro.Commands.ToolCommands.Select.SmallIcon, UriKind.RelativeOrAbsolute))
                                    };
                                    miniToolBarItem.IconPath = miniToolBarItem.SmallIcon.ToString();
                                    if (index == 0)
                                        firstRowList.Add(miniToolBarItem);
                                    else
                                        secondRowList.Add(miniToolBarItem);
                                    // Stops after the first ribbon button, so the split button is
                                    // added once per drop-down group.
                                    break;
                                }
                            }
                        }
                    }

                }

            }
            else if (control is TeltaTro.Types.TeltaTroRibbonButton)
            {
                // Command-bound ribbon buttons set only the extension flag before being placed by
                // row.
                if ((control as TeltaTro.Types.TeltaTroRibbonButton).ActualControl.Command is TeltaTro.Commands.TeltaTroCommand)
                {
                    MiniToolBarItem items = new MiniToolBarItem((control as TeltaTro.Types.TeltaTroRibbonButton).ActualControl as UIElement) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((control as TeltaTro.Types.TeltaTroRibbonButton).ActualControl) };
                    // Items inside a panel with this name always go to the second row, even at
                    // position zero, before the usual position rule is applied.
                    if (teltaTroStackPanel.Name == "FontSizeChildrenPanel")
                    {
                        secondRowList.Add(items);
                    }
                    else if (index == 0)
                        firstRowList.Add(items);
                    else
                        secondRowList.Add(items);
                }
                else
                {
                    // Other ribbon buttons take the screen tip description as label when present,
                    // plus the button's name and extension flag, before the row is chosen.
                    RibbonButton button = (control as TeltaTro.Types.TeltaTroRibbonButton).ActualControl as RibbonButton;

                    MiniToolBarItem items = new MiniToolBarItem(button as UIElement) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header };
                    ScreenTip tip = button.ToolTip as ScreenTip;
                    if (tip != null)
                    {
                        items.Label = tip.Description;
                    }
                    items.Name = button.Name;
                    items.IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded(button);
                    // Custom ribbon buttons inside a panel with this name always go to the second
                    // row, even at position zero.
                    if (teltaTroStackPanel.Name == "FontButtonPanel")
                    {
                        secondRowList.Add(items);
                    }
                    else if (index == 0)
                        firstRowList.Add(items);
                    else
                        secondRowList.Add(items);
                }
            }
            else if (((control as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is ComboBox)
            {
                // Combo boxes follow only the position rule; the two named-panel exceptions above
                // apply to ribbon buttons only.
                MiniToolBarItem items = new MiniToolBarItem(((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl)) { Category = TeltaTro.Controls.Properties.Resources.MinitoolbarCustomization_CustomControls_Header };
                items.Name = ((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl).Name;
                items.IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl);
                if (index == 0)
                    firstRowList.Add(items);
                else
                    secondRowList.Add(items);
            }
            else if (((control as TeltaTro.Types.TeltaTroUnknownControl)?.ActualControl) is Button)
            {
                // Wrapped plain buttons are placed by position, with the extension flag left to
                // the item constructor.
                MiniToolBarItem items = new MiniToolBarItem((control as TeltaTro.Types.TeltaTroUnknownControl).ActualControl);
                if (index == 0)
                    firstRowList.Add(items);
                else
                    secondRowList.Add(items);
            }
            else if (control is TeltaTro.Types.TeltaTroStackPanel)
            {
                for (int i = 0; i < (control as TeltaTro.Types.TeltaTroStackPanel).Controls.Count; i++)
                {
                    // Recursion passes the nested panel's own child positions, so only the nested
                    // panel's first child counts as first row; its other children go to the second
                    // row whatever the outer position was.
                    GetMapperMiniToolBarControls(control as TeltaTro.Types.TeltaTroStackPanel, i, firstRowList, secondRowList);
                }
            }
            else if (control is TeltaTro.Types.TeltaTroRibbonToolButton)
            {
                // Ribbon tool buttons follow the plain position rule, like combo boxes.
                MiniToolBarItem items = new MiniToolBarItem((control as TeltaTro.Types.TeltaTroRibbonToolButton).ActualControl as UIElement) { IsAddedByAddIn = TeltaTro.Types.TeltaTroControlCustomProperties.GetIsUserAdded((control as TeltaTro.Types.TeltaTroRibbonToolButton).ActualControl) };
                if (index == 0)
                    firstRowList.Add(items);
                else
                    secondRowList.Add(items);

            }
        }
    }
}
