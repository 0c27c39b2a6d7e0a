// Stand-in for the Syncfusion WPF suite (commercial, not served): members the 031 shell calls.
using System.Linq;
using System.Windows.Controls;

namespace Syncfusion.Windows.Tools.Controls
{
    public partial class RibbonTab
    {
        /// <summary>The contextual tab group of the owning ribbon that holds this tab; null when none does.</summary>
        public ContextTabGroup ContextTabGroup
        {
            get
            {
                var ribbon = ItemsControl.ItemsControlFromItemContainer(this) as Ribbon ?? Parent as Ribbon;
                return ribbon?.ContextTabGroups.FirstOrDefault(g => g.Items.Contains(this));
            }
        }
    }
}

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>The title strip of a ribbon window, when its template uses one.</summary>
    public partial class TitleBar : ContentControl
    {
    }
}

namespace Syncfusion.Windows.Tools.Controls
{
    using System.Windows;

    public partial class ListViewItem
    {
        /// <summary>The key tip of the item (its shortcut key while key tips show).</summary>
        public static readonly DependencyProperty KeyTipProperty = DependencyProperty.Register(
            nameof(KeyTip), typeof(string), typeof(ListViewItem), new PropertyMetadata(null));

        public string KeyTip
        {
            get { return (string)GetValue(KeyTipProperty); }
            set { SetValue(KeyTipProperty, value); }
        }
    }
}
