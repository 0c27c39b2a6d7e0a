/*
 * Decides whether a tab or docked pane belongs to the window whose id is passed in, and returns a
 * boolean to the multi-binding. values[0] is the visual element, values[1] is the window id, and
 * an optional values[2] is an adorner decorator that is searched when the element has no docked
 * host above it. The window is found from the element in one of three ways: the tab item's
 * content, the docked host's hosted element, or the list box item's data context. Its WindowId is
 * then compared with the id.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Application;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Display the indicated tabitem as active.
    /// </summary>
    public class ActiveWindowCheckConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-int id, such as the unset value, stays 0, so it can only match a window whose
            // id is 0.
            int windowId = 0;
            IWindowInfo winInfo = null;
            if (values[1] is int)
            {
                windowId = (int)values[1];
            }
            var tabItem = values[0] as TabItemExt;
            if (tabItem != null)
            {
                var tcContent = tabItem.Content as ContentPresenter;
                if (tcContent != null)
                {
                    winInfo = TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);
                }
            }

            // Handles the case where values[0] is a content presenter rather than a tab item.
            var cp = values[0] as ContentPresenter;
            if (cp != null)
            {
                var dockHost = MiVisualTreeHelper.FindParent<DockedElementTabbedHost>(cp);
                if (dockHost == null)
                {
                    // A floating pane has no docked host above the presenter, so the host is
                    // searched for below the decorator passed as the third value.
                    AdornerDecorator decorator = null;
                    if (values.Length > 2)
                        decorator = values[2] as AdornerDecorator;
                    if (decorator != null)
                        dockHost = MiVisualTreeHelper.FindChild<DockedElementTabbedHost>(decorator);
                }
                if (dockHost != null)
                {
                    var hosted = dockHost.HostedElement;
                    winInfo = TeltaTroApplication.Instance.Windows.FromControl(hosted);
                }
                else
                {
                    // When there is no docked host, the presenter is taken to sit in a list box
                    // item whose data context is the window's element.
                    var item = MiVisualTreeHelper.FindParent<ListBoxItem>(cp);
                    if (item is ListBoxItem && item.DataContext != null)
                    {
                        var element = item.DataContext as FrameworkElement;
                        if (element != null)
                        {
                            winInfo = TeltaTroApplication.Instance.Windows.FromControl(element);
                        }
                    }
                }
            }
            // If no window was found, the result is false rather than a comparison against the
            // default id.
            if (winInfo != null)
                return winInfo.WindowId.Equals(windowId) ; 
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
