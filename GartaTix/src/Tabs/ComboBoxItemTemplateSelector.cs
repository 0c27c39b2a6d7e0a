/*
 * Chooses one of two settable templates for a combo box item, depending on whether its container
 * sits inside a RibbonComboBoxItem.
 */
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types;
using System.Windows;
using System.Windows.Controls;

namespace GartaTix.Tabs
{
    public class ComboBoxItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SelectedTemplate { get; set; }

        public DataTemplate DropDownTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item,
            DependencyObject container)
        {
            // A null lookup means no enclosing RibbonComboBoxItem, which is treated as the
            // selected-value display rather than a drop-down entry.
            if (container.FindParent<RibbonComboBoxItem>() == null)
            {
                return SelectedTemplate;
            }
            return DropDownTemplate;
        }
    }
}
