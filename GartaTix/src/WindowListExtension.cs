/*
 * Extension methods that let code holding an IWindowList look up a window by id or by control
 * through the concrete WindowList; any other implementation yields null without a lookup.
 */
using TeltaTro.Controls;
using TeltaTro.Types;
using System.Windows;

namespace GartaTix
{
    static class WindowListExtension
    {
        internal static IWindowInfo FromId(this IWindowList windowList, int windowId)
        {
            var impl = windowList as WindowList;
            if (impl == null)
            {
                return null;
            }
            return impl.FromId(windowId);
        }

        internal static IWindowInfo FromControl(this IWindowList windowList, FrameworkElement userControl)
        {
            var impl = windowList as WindowList;
            if (impl == null)
            {
                return null;
            }
            return impl.FromControl(userControl);
        }
    }
}
