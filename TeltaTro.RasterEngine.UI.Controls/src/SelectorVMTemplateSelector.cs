/*
 * Chooses the data template for a string selector view model by its selection mode. It looks up
 * the multi- or single-selection template by resource key, starting from the container and going
 * upward.
 */
using TeltaTro.RasterEngine.UI.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// Selector for Single/Multi Item    
    /// </summary>
    public class  SelectorVmTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;
            var selectorVm = item as SelectorVM<string>;
            // Returns null for other items or for containers that are not framework elements.
            // FindResource throws when the keyed template is not in scope.
            if (element != null && selectorVm != null)
            {
                if (selectorVm.IsMultiSelectionMode)
                {
                    return element.FindResource("MultiSelectionModeSelector") as DataTemplate;
                }
                else
                {
                    return element.FindResource("SingleSelectionModeSelector") as DataTemplate;
                }
            }
            return null;
        }
    }
}
