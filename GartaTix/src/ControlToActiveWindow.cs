/*
 * Maps a tab item or native floating window to the application's window info and compares that
 * window's id with a bound window id. The result is a boolean for a multi-binding: a tab item is
 * resolved through its content presenter's content, and a floating window through the docked
 * tabbed host found beneath it.
 */
using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Types;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Returns true when the tab item or native floating window hosts the window whose id is in
    /// values[1]; any other element gives false.
    /// </summary>
    public class ControlToActiveWindow : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var tabItem = values[0];
            // An id that is null, unset or not an int becomes 0, so a window whose id is 0 then
            // compares as active.
            var windowId = 0;
            if (values[1] is int)
                windowId = (int)values[1];

            if (tabItem is TabItemExt)
            {
                var tcContent = ((TabItemExt)tabItem).Content as ContentPresenter;
                if (tcContent != null)
                {
                    // Tab content that is not a framework element reaches FromControl as null.
                    var window = TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);
                    if (window != null)
                    {
                        return window.WindowId.Equals(windowId);
                    }
                }
            }
            else
            {
                if (tabItem is NativeFloatWindow)
                {
                    // The search goes down from the floating window for a docked tabbed host.
                    var dockHost = (tabItem as NativeFloatWindow)?.FindChild<DockedElementTabbedHost>();
                    if (dockHost != null)
                    {
                        // A host without a hosted element falls back to its tab parent.
                        var hosted = dockHost.HostedElement ?? dockHost.TabParent;
                        var window = TeltaTroApplication.Instance.Windows.FromControl(hosted);
                        if (window != null)
                        {
                            return window.WindowId.Equals(windowId);
                        }
                    }
                }

            }


            // Also reached when a tab or host maps to no known window, so unmapped elements never
            // report as active.
            return false;
        }

        /// <summary>
        /// Only one-way binding is supported; writing back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
