/*
 * Produces the close button tooltip for a tab or floating pane. It returns the hide text when the
 * window is set to hide on close, and the close text otherwise. values[0] may be a tab item, a
 * dock header presenter or the adorner decorator of a floating pane. Each is resolved to a window
 * through the window list and passed to ToolTipValue.
 */
using TeltaTro.Application;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Types;
using GartaTix.Properties;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace GartaTix
{
    public class WindowToolTipConverter : IMultiValueConverter

    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object val = values[0];
            // The close text is the default and is kept when nothing resolves to a window.
            string ttip = Resources.Window_Close_Tooltip;
            var tabItem = val as TabItemExt;
            if (tabItem != null)
            {
                var tcContent = tabItem.Content as ContentPresenter;
                if (tcContent != null)
                {
                    var window = TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);
                    ttip = ToolTipValue(window);
                }
            }
            else
            {
                var dhHeader = val as DockHeaderPresenter;
                DockedElementTabbedHost dockHost = null;
                if (dhHeader != null)
                {
                    dockHost = MiVisualTreeHelper.FindParent<DockedElementTabbedHost>(dhHeader);
                }
                if (dockHost == null)
                {
                    // When the header has no docked host above it, or values[0] is not a header,
                    // the value is treated as a decorator and searched downward.
                    dockHost = MiVisualTreeHelper.FindChild<DockedElementTabbedHost>(val as AdornerDecorator);
                }
                if (dockHost != null)
                {
                    // Falls back to the host's tab parent when the host has no element of its own.
                    var hosted = dockHost.HostedElement ?? dockHost.TabParent;
                    var window = TeltaTroApplication.Instance.Windows.FromControl(hosted);
                    if (window != null)
                    {
                        ttip = ToolTipValue(window);
                    }
                }
            }
            
            return ttip;
        }

        private static string ToolTipValue(IWindowInfo wi)
        {
            // A null window gives the close text, so the tab item path can pass an unresolved
            // window straight in.
            return wi != null && wi.IsHideOnCloseButton ? Resources.Window_Hide_Tooltip : Resources.Window_Close_Tooltip;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
