using System.Windows;
using System.Windows.Controls;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Controls.SymbolProperties;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Class Name: SymbolViewTemplateSelector
    /// Parent Class: DataTemplateSelector
    /// Purpose: This is a class to select a particular FontTemplate or EffTemplate for displaying items.
    /// </summary>
    public class SymbolViewTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FontTemplate { get; set; }
        public DataTemplate EffTemplate { get; set; }

        /// <summary>
        /// Returns FontTemplate for font symbols, EffTemplate for effect symbols, and null for any
        /// other type or a null item. The cast throws if the item is not a Symbol.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var data = (Symbol)item;

            if (data != null)
            {
                if (data.Type == SymbolType.Font)
                {
                    return FontTemplate;
                }
                else if (data.Type == SymbolType.Effect) return EffTemplate;
            }

            return null;
        }
    }
}
