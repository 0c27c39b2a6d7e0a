// Stand-in for the host's micore_ux assembly: the Explorer's layer control (LcControl_Ux) and table list
// (TlvControl_Ux), on standard WPF controls, with the members 007's WorkspaceExplorer calls (the layer control's controller is in LayerControlController.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.MelsaNex.Dialogs
{
    /// <summary>The tree of maps and their layers; filtering hides the items whose header holds none of the terms.</summary>
    public class LcLayerContainer : TreeView
    {
        public void FilterItems(List<string> searchTerms)
        {
            foreach (var item in Items.OfType<TreeViewItem>())
            {
                var header = Convert.ToString(item.Header) ?? string.Empty;
                bool show = searchTerms == null || searchTerms.Count == 0 ||
                            searchTerms.Any(t => !string.IsNullOrWhiteSpace(t) && header.ToLower().Contains(t.ToLower()));
                item.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }

    /// <summary>The Explorer's layer control: the layer tree and the add/remove/move buttons.</summary>
    public partial class LcControl_Ux : UserControl
    {
        public readonly Button buttonAddLayer = new Button();
        public readonly Button buttonRemoveLayer = new Button();
        public readonly Button buttonMoveUp = new Button();
        public readonly Button buttonMoveDown = new Button();

        public LcControl_Ux()
        {
            LcLayerContainer = new LcLayerContainer();
            Content = LcLayerContainer;
            buttonRemoveLayer.IsEnabled = buttonMoveUp.IsEnabled = buttonMoveDown.IsEnabled = false;
            LcLayerContainer.SelectedItemChanged += (s, e) => LayersSelected?.Invoke(this,
                (e.NewValue as TreeViewItem)?.Tag is KeyValuePair<int, int> pair ? new List<KeyValuePair<int, int>> { pair } : new List<KeyValuePair<int, int>>());
            var events = TeltaTro.Types.GartaTixApplication.ApplicationInstance?.Events;
            if (events != null)
            {
                events.LayerSelectionChanged += OnLayerSelectionChanged;
            }
        }

        public LcLayerContainer LcLayerContainer { get; }

        /// <summary>Raised with the selected item's map window and layer id (-1 for a map; none when nothing is selected).</summary>
        public event EventHandler<IList<KeyValuePair<int, int>>> LayersSelected;

        /// <summary>Raised when a layer button is pressed; the core does the layer work.</summary>
        public event EventHandler<string> LayerCommand;

        public void buttonAddLayer_Click(object sender, RoutedEventArgs e) => LayerCommand?.Invoke(this, "Add");

        public void buttonRemoveLayer_Click(object sender, RoutedEventArgs e) => LayerCommand?.Invoke(this, "Remove");

        public void buttonMoveUp_Click(object sender, RoutedEventArgs e) => LayerCommand?.Invoke(this, "MoveUp");

        public void buttonMoveDown_Click(object sender, RoutedEventArgs e) => LayerCommand?.Invoke(this, "MoveDown");

        public void button_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }

    /// <summary>An open table as the table list shows it.</summary>
    public class TlvTableDefinition
    {
        public string Name { get; set; }

        public string Path { get; set; }
    }

    /// <summary>The Explorer's table list, filtered by the text of its search box.</summary>
    public class TlvControl_Ux : UserControl
    {
        public readonly TextBox tbTableSearch = new TextBox();
        private readonly ListBox _list = new ListBox { DisplayMemberPath = "Name" };

        public TlvControl_Ux()
        {
            var panel = new StackPanel();
            panel.Children.Add(_list);
            Content = panel;
            tbTableSearch.TextChanged += (s, e) =>
            {
                var text = tbTableSearch.Text ?? string.Empty;
                _list.Items.Filter = o => text.Length == 0 || ((o as TlvTableDefinition)?.Name ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
            };
        }

        public IEnumerable<TlvTableDefinition> Tables
        {
            get => _list.ItemsSource as IEnumerable<TlvTableDefinition>;
            set => _list.ItemsSource = value;
        }
    }
}
