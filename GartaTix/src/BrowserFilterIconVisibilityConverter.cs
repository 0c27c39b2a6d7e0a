/*
 * Shows a filter icon on a browser window's tab or header when the table behind that browser is a
 * filter. Convert finds the window info from values[0] in one of three ways. IsFilterBrowser then
 * runs two expression queries through the command controller: first the window's table alias, then
 * whether that table is a filter. Any exception in either method leaves the icon collapsed, so the
 * converter does not throw into the binding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Display the Filter icon in browser window when a sql filter associated with browser
    /// </summary>
    public class BrowserFilterIconVisibilityConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns true only for browser windows whose table reports the filter flag as "T",
        /// compared ignoring case; other window types skip both queries.
        /// </summary>
        private bool IsFilterBrowser(IWindowInfo win)
        {
            if (win != null && win.WindowType == WindowType.Browser)
            {
                try
                {
                    // Asks for the table alias bound to the window by its id; an empty or
                    // whitespace answer means there is no table, and the result is false.
                    var tableAlias = ((ICommandController)MICore.Instance.CoreController).EvalMapBasicCommand($"WindowInfo({win.WindowId}, WIN_INFO_TABLE)");
                    if (!string.IsNullOrWhiteSpace(tableAlias))
                    {
                        // Each double quote in the alias is doubled so the alias stays inside the
                        // quoted string of the expression; for example, My"Tab becomes "My""Tab".
                        var isFilterString = ((ICommandController)MICore.Instance.CoreController).EvalMapBasicCommand("TableInfo(\"" + tableAlias.Replace("\"", "\"\"") + "\", TAB_INFO_ISFILTER)");
                        return string.Compare(isFilterString, "T", StringComparison.CurrentCultureIgnoreCase) == 0;
                    }
                }
                catch
                {
                    // Ignore any errors
                }
            }
            return false;
        }
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed is the result on every path that does not find a filtered browser,
            // including null or empty values.
            var visibility = Visibility.Collapsed;
            try
            {
                if(values != null && values.Length > 0)
                { 
                    TabItemExt tabItem = values[0] as TabItemExt;
                    if (tabItem != null)
                    {
                        var tcContent = tabItem.Content as ContentPresenter;
                        if (tcContent != null)
                        {
                            var winInfo = TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);

                            if (winInfo != null && IsFilterBrowser(winInfo))
                            {
                                visibility = Visibility.Visible;
                            }
                        }
                        // A tab item returns here whether or not its content was resolved, so the
                        // content presenter paths below are never tried for it.
                        return visibility;
                    }

                    var contentPresenter = values[0] as ContentPresenter;
                    if (contentPresenter != null)
                    {
                        var dockHost = MiVisualTreeHelper.FindParent<DockedElementTabbedHost>(contentPresenter);
                        // Video Docking uses a different parent
                        if (dockHost == null)
                        {
                            AdornerDecorator decorator = null;
                            // Here the decorator is read from the second value, not the third; a
                            // floating pane's host is searched for beneath it.
                            if (values.Length > 1)
                                decorator = values[1] as AdornerDecorator;
                            if (decorator != null)
                                dockHost = MiVisualTreeHelper.FindChild<DockedElementTabbedHost>(decorator);
                        }
                        if (dockHost != null)
                        {
                            var hosted = dockHost.HostedElement;
                            var window = TeltaTroApplication.Instance.Windows.FromControl(hosted);
                            
                            if (window != null && IsFilterBrowser(window))
                            {
                                visibility = Visibility.Visible;
                            }
                        }
                        else // In this case we are dealing with a child of a floating window - i.e. a document browser window
                        {
                            // Only a data context of the document window container type is
                            // resolved; any other list box item leaves the icon collapsed.
                            var listBoxItemParent = MiVisualTreeHelper.FindParent<ListBoxItem>(contentPresenter);
                            if (listBoxItemParent != null && listBoxItemParent.DataContext != null)
                            {
                                var wpfWindow = listBoxItemParent.DataContext as DocumentWindowContainer;
                                if (wpfWindow != null)
                                {
                                    var window = TeltaTroApplication.Instance.Windows.FromControl(wpfWindow);
                                    if (window != null && IsFilterBrowser(window))
                                    {
                                        visibility = Visibility.Visible;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return visibility;           
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
