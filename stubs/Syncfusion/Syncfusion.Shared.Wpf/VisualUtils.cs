// Stand-in for the Syncfusion WPF suite (commercial, not served): the visual-tree helpers the project calls,
// written from its callers.
using System;
using System.Windows;
using System.Windows.Media;

namespace Syncfusion.Windows.Shared
{
    public static partial class VisualUtils
    {
        /// <summary>Depth-first search below <paramref name="root"/> for the first element of the given type.</summary>
        public static Visual FindDescendant(Visual root, Type type)
        {
            if (root == null || type == null)
            {
                return null;
            }

            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                if (VisualTreeHelper.GetChild(root, i) is Visual child)
                {
                    if (type.IsInstanceOfType(child))
                    {
                        return child;
                    }

                    var found = FindDescendant(child, type);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }
    }

    public static partial class VisualTreeHelperEx
    {
        /// <summary>The nearest visual ancestor of <paramref name="element"/> of type T, or null.</summary>
        public static T FindVisualAncestorByType<T>(DependencyObject element)
            where T : DependencyObject
        {
            for (var d = element == null ? null : VisualTreeHelper.GetParent(element); d != null; d = VisualTreeHelper.GetParent(d))
            {
                if (d is T found)
                {
                    return found;
                }
            }

            return null;
        }
    }
}

namespace Syncfusion.Windows.Controls
{
    public static partial class VisualUtils
    {
        /// <summary>Depth-first search below <paramref name="root"/> for the first element of the given type.</summary>
        public static Visual FindDescendant(Visual root, Type type)
        {
            return Syncfusion.Windows.Shared.VisualUtils.FindDescendant(root, type);
        }
    }
}
