/*
 * Builds the two-row tree used to customize the layout mini toolbar. The tree can come from the
 * live toolbar in the application's context menus, from a saved customization file, or from the
 * default toolbar instance. Each result is a pair of root MtbTreeItems with indices 0 and 1,
 * assigned to SelectedItemTreeItemsSource, and FirstRowInsertIndex and SecondRowInsertIndex are
 * set to the position just past the non-add-in items. Only GetPresentMiniToolbarItems fills the
 * two add-in lists, and the file and default builders loop over them, so those builders rely on it
 * having run first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TeltaTro.Commands;
using TeltaTro.Types;
using TeltaTro.Controls.Properties;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Controls
{
	public class LayoutMiniToolbarViewModel : MiniToolBarCustomizationViewModel
	{
		public LayoutMiniToolbarViewModel(MiniToolBarCustomizationType customizationType)
		{
			CustomizationType = customizationType;
		}
		/// <summary>
		/// Rows are read only when a panel carries the expected name, so a toolbar laid out
		/// differently yields empty rows instead of wrong ones.
		/// </summary>
		private const string Row1PanelName = "LayoutToolBarRow1";
		private const string Row2PanelName = "LayoutToolBarRow2";

		private const int Row1ControlsCount = 6; //there are 6 controls available for row1
		private const int Row2ControlsCount = 6; //there are 6 controls available for row2

		/// <summary>
		/// These stay null until GetPresentMiniToolbarItems runs and are then rebuilt on every
		/// call.
		/// </summary>
		private List<MiniToolBarItem> _addinControlsFirstRow; //to hold add in controls for first row
		private List<MiniToolBarItem> _addinControlsSecondRow; //to hold add in controls for second row
		
		protected override void GetDefaultMinToolbarItems()
		{
			SelectedItemTreeItemsSource = GetItemsFromMiniToolBarControl();
		}

		protected override void GetPresentMiniToolbarItems()
		{
			// Reset because the counters track how many non-add-in items have been inserted so
			// far.
			FirstRowInsertIndex = 0;
			SecondRowInsertIndex = 0;
			var mtbTreeItems = new ObservableCollection<MtbTreeItem>();
			var row1 = new MtbTreeItem(Resources.MinitoolbarCustomization_FirstRow_Header)
			{
				Index = 0,
				IsRoot = true,
				IsExpanded = true
			};
			var row2 = new MtbTreeItem(Resources.MinitoolbarCustomization_SecondRow_Header)
			{
				Index = 1,
				IsRoot = true,
				IsExpanded = true
			};
			// Each early return leaves SelectedItemTreeItemsSource as it was.
			var miniToolbar = TeltaTroApplication.ContextMenus.LayoutMiniToolBar as MiniToolbar;
			if (miniToolbar == null)
			{
				return;
			}
			if (miniToolbar.Items.Count == 0)
			{
				return;
			}
			// The first toolbar item must be both the ICustomizableMiniToolBar and a StackPanel
			// whose first child holds the two row panels.
			var layoutToolbar = miniToolbar.Items[0] as ICustomizableMiniToolBar;
			var mainPanel = miniToolbar.Items[0] as StackPanel;
			if (mainPanel == null || mainPanel.Children.Count == 0)
			{
				return;
			}
			var innerPanel = mainPanel.Children[0] as StackPanel;
			if (layoutToolbar == null || innerPanel == null || innerPanel.Children.Count < 2)
			{
				return;
			}

			var coreControls = layoutToolbar.GetCoreControls();
		
			var firstRow = innerPanel.Children[0] as StackPanel;
			if (firstRow != null && firstRow.Name == Row1PanelName)
			{
				var firstRowItems = GetRowItems(firstRow,coreControls);	
				_addinControlsFirstRow = new List<MiniToolBarItem>();
				foreach (var control in firstRowItems)
				{
					var header = new MtbTreeItem
					{
						Name = control.Label,
						CurrentItem = control,
						IsRoot = false,
						MenuItemHeader = Resources.MinitoolbarCustomization_FirstRowMenuHeader
					};
					// Non-add-in items are inserted at the running counter, which keeps them ahead
					// of any add-in items already appended. For example, core A, add-in X, core B
					// gives A at 0, X appended at 1, then B inserted at 1, so the final order is
					// A, B, X.
					if (!control.IsAddedByAddIn)
					{
						header.Index = FirstRowInsertIndex++;
						row1.Children.Insert(header.Index, header);
					}
					else
					{
						// 100 marks an add-in entry rather than a position in the row.
						header.Index =100;
						row1.Children.Add(header);
						_addinControlsFirstRow.Add(control);
					}
				}
			}

			var secondRow = innerPanel.Children[1] as StackPanel;
			if (secondRow != null && secondRow.Name == Row2PanelName)
			{
				var secondRowItems = GetRowItems(secondRow,coreControls);
				_addinControlsSecondRow= new List<MiniToolBarItem>();
				foreach (var control in secondRowItems)
				{
					var header = new MtbTreeItem
					{
						Name = control.Label,
						CurrentItem = control,
						IsRoot = false,
						MenuItemHeader = Resources.MinitoolbarCustomization_SecondRowMenuHeader
					};
					//if this is add-in button added to teltatro control bar then show it at the bottom of the second row
					if (!control.IsAddedByAddIn)
					{
						header.Index = SecondRowInsertIndex++;
						row2.Children.Insert(header.Index, header);
					}
					else
					{
						header.Index = 100;
						row2.Children.Add(header);
						_addinControlsSecondRow .Add(control);
					}
				}
			}
			mtbTreeItems.Add(row1);
			mtbTreeItems.Add(row2);
			SelectedItemTreeItemsSource = mtbTreeItems;
		}

		protected override void GetMiniToolBarItemsFromCustomization(string fileName)
		{
		
			var mtbTreeItems = new ObservableCollection<MtbTreeItem>();
			// Saved states with RowIndex 0 go to the first row, and any other RowIndex goes to the
			// second.
			var miniToolBarItemsStates = MiniToolbarCustomizationSerializer.Instance().GetMiniToolBarSelections(fileName);
			var row1 = new MtbTreeItem(Resources.MinitoolbarCustomization_FirstRow_Header)
			{
				Index = 0,
				IsRoot = true,
				IsExpanded = true
			};
			var row2 = new MtbTreeItem(Resources.MinitoolbarCustomization_SecondRow_Header)
			{
				Index = 1,
				IsRoot = true,
				IsExpanded = true
			};
			var index1 = 0;
			var index2 = 0;
			foreach (var item in miniToolBarItemsStates)
			{
				if (item.RowIndex == 0)
				{
					row1.Children.Add(new MtbTreeItem()
					{
						Name = item.Label,
						CurrentItem = new MiniToolBarItem(item),
						IsRoot = false,
						Index = index1++,
						MenuItemHeader = Resources.MinitoolbarCustomization_FirstRowMenuHeader
					});
				}
				else
				{
					row2.Children.Add(new MtbTreeItem()
					{
						Name = item.Label,
						CurrentItem = new MiniToolBarItem(item),
						IsRoot = false,
						Index = index2++,
						MenuItemHeader = Resources.MinitoolbarCustomization_SecondRowMenuHeader
					});
				}
			}

			// Set before the add-ins are appended, so new items land after the saved ones and
			// ahead of the add-ins.
			FirstRowInsertIndex = row1.Children.Count;
			SecondRowInsertIndex = row2.Children.Count;
			// Unlike the other builders, add-ins here get indices that continue after the saved
			// items, and they have no MenuItemHeader.
			foreach (var addin in _addinControlsFirstRow)
			{
				row1.Children.Add(new MtbTreeItem(addin.Label, addin)
				{
					IsRoot = false,
					Index = index1++
				});
			}
			foreach (var addin in _addinControlsSecondRow)
			{
				row2.Children.Add(new MtbTreeItem(addin.Label, addin)
				{
					IsRoot = false,
					Index = index2++
				});
			}
			mtbTreeItems.Add(row1);
			mtbTreeItems.Add(row2);
			SelectedItemTreeItemsSource = mtbTreeItems;
		}

		public override string MiniToolBarCustomizationHeader
		{
			get { return Resources.LayoutMinitoolbarCustomization_Header; }
		}

		/// <summary>
		/// The default state list leaves out add-in items and records each item's row as its root's
		/// Index, 0 or 1.
		/// </summary>
		protected override MiniToolBarItemStates GetSystemDefaultMiniToolBarItemStates()
		{
			var itemsStates = new MiniToolBarItemStates();
			var rootNodes = GetItemsFromMiniToolBarControl();
			foreach (var root in rootNodes)
			{
				var childNodes = root.Children;
				foreach (var child in childNodes)
				{
					if (child.CurrentItem.IsAddedByAddIn)
					{
						continue;
					}
					else
					{
						var mtbItemState = new MiniToolBarItemState(child.CurrentItem.Name,
							child.CurrentItem.Category, root.Index, child.CurrentItem.Label,
							child.CurrentItem.SmallIcon?.ToString() ?? string.Empty);
						itemsStates.Add(mtbItemState);
					}
				}
			}
			return itemsStates;
		}
		protected override void CreateGroups()
		{
			// A Custom Controls group, preceded by a separator entry, is added only when the
			// default toolbar reports at least one core control.
			var comboItemsSource = CreateBaseGroups();
			//Append CustomControls group
			var instance = new DefaultMiniToolBarInstanceProvider();
			var layoutMiniToolBar = instance.GetInstance(CustomizationType, TeltaTroApplication);
			var coreControls = layoutMiniToolBar.GetCoreControls();
			if (coreControls.Count > 0)
			{
				comboItemsSource.Add(ComboItemSeperator);
				GroupDictionary.Add(Resources.MinitoolbarCustomization_CustomControls_Header, coreControls);
				comboItemsSource.Add(Resources.MinitoolbarCustomization_CustomControls_Header);
			}
			CommandGroupsItemsSource = comboItemsSource;
		}

		/// <summary>
		/// Builds one row's items in panel order, skipping separators. Core controls are matched by
		/// element name and copied with their own name, label and category; other buttons bound to
		/// an TeltaTroCommand keep their command data; anything else takes its label from a ScreenTip
		/// description when there is one.
		/// </summary>
		private List<MiniToolBarItem> GetRowItems(StackPanel panel, IReadOnlyCollection<MiniToolBarItem> coreControls)
		{
			var controls = new List<MiniToolBarItem>();
			
			// The loop's cast to Control throws InvalidCastException if a row panel holds any
			// child that is not a Control.
			foreach (Control control in panel.Children)
			{
				if (control is RibbonSeparator)
				{
					continue;
				}

				// The first core control with the same element name wins, and it is copied so the
				// row item does not share the core control's instance.
				var ci = coreControls.FirstOrDefault(c => c.Name == control.Name);
				if (ci != null)
				{
					var item = new MiniToolBarItem(ci.SourceElement as UIElement) {Name = ci.Name, Label = ci.Label,Category=ci.Category};
					controls.Add(item);
				}
				else
				{
					var button = control as ButtonBase;
					// Command buttons keep the data MiniToolBarItem reads from the button, and
					// only the user-added flag is set on top.
					if (button?.Command is TeltaTroCommand)
					{
						var item = new MiniToolBarItem(button)
						{
							IsAddedByAddIn = TeltaTroControlCustomProperties.GetIsUserAdded(button)
						};
						controls.Add(item);
					}
					else
					{
						var item = new MiniToolBarItem(control);
						// Without a ScreenTip, the label is whatever MiniToolBarItem derived from
						// the control.
						var screenTip = control.ToolTip as ScreenTip;
						if (screenTip != null)
						{
							item.Label = screenTip.Description;
						}
						item.Name = control.Name;
						item.IsAddedByAddIn = TeltaTroControlCustomProperties.GetIsUserAdded(control);
						controls.Add(item);
					}
				}
			}
			return controls;
		}

		private ObservableCollection<MtbTreeItem> GetItemsFromMiniToolBarControl()
		{
			var mtbTreeItems = new ObservableCollection<MtbTreeItem>();
			var instance = new DefaultMiniToolBarInstanceProvider();
			var ltb = instance.GetInstance(CustomizationType, TeltaTroApplication);
			var items = ltb?.GetAllControls();
			// The default layout must have exactly 12 controls. Any other count, or no instance at
			// all, returns an empty collection with no row roots.
			if (items == null || items.Count != (Row1ControlsCount + Row2ControlsCount))
			{
				return mtbTreeItems;
			}

			var row1 = new MtbTreeItem(Resources.MinitoolbarCustomization_FirstRow_Header)
			{
				Index = 0,
				IsRoot = true,
				IsExpanded = true
			};
			var row2 = new MtbTreeItem(Resources.MinitoolbarCustomization_SecondRow_Header)
			{
				Index = 1,
				IsRoot = true,
				IsExpanded = true
			};
			// Controls 0 to 5 fill the first row with indices 0 to 5.
			for (var i = 0; i < Row1ControlsCount; i++)
			{
				var ci = items[i];
				var header = new MtbTreeItem()
				{
					Name = ci.Label,
					CurrentItem = ci,
					IsRoot = false,
					Index = i,
					MenuItemHeader = Resources.MinitoolbarCustomization_FirstRowMenuHeader
				};
				row1.Children.Add(header);
			}
			// Controls 6 to 11 fill the second row, and subtracting the first row's size restarts
			// their indices at 0, so control 8 gets index 2.
			for (var i = Row1ControlsCount; i < Row1ControlsCount + Row2ControlsCount; i++)
			{
				var ci = items[i];
				var header = new MtbTreeItem()
				{
					Name = ci.Label,
					CurrentItem = ci,
					IsRoot = false,
					Index = (i - Row1ControlsCount),
					MenuItemHeader = Resources.MinitoolbarCustomization_SecondRowMenuHeader
				};
				row2.Children.Add(header);
			}
			// Add-ins recorded from the live toolbar are appended after the defaults with the
			// marker index 100.
			foreach (var addin in _addinControlsFirstRow)
			{
				var header = new MtbTreeItem()
				{
					Name = addin.Label,
					CurrentItem = addin,
					IsRoot = false,
					Index = 100,
					MenuItemHeader = Resources.MinitoolbarCustomization_FirstRowMenuHeader
				};
				row1.Children.Add(header);
			}
			foreach (var addin in _addinControlsSecondRow)
			{
				var header = new MtbTreeItem()
				{
					Name = addin.Label,
					CurrentItem = addin,
					IsRoot = false,
					Index = 100,
					MenuItemHeader = Resources.MinitoolbarCustomization_SecondRowMenuHeader
				};
				row2.Children.Add(header);
			}
			mtbTreeItems.Add(row1);
			mtbTreeItems.Add(row2);
			// Each insert point is set to 6, just past the default items and ahead of the appended
			// add-ins.
			FirstRowInsertIndex = Row1ControlsCount;
			SecondRowInsertIndex = Row2ControlsCount;
			return mtbTreeItems;
		}
	}
}
