/*
 * Returns true when the element in values[0] belongs to the document window that was last active,
 * so its tab or header can show a marker icon. values[1] holds that window's id, and an optional
 * values[2] holds the adorner decorator of a floating pane. A tab item is resolved through its
 * content. A content presenter is resolved through its docked host or, when there is none, through
 * the document window container held by the enclosing list box item.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.MelsaNex.Interop;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Display the last document icon in the window that was the last active document window
    /// </summary>
    public class LastDocumentIconVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            TabItemExt tc = values[0] as TabItemExt;
            int lastActiveDocumentWinId = 0;
            // Only null and the unset value are screened out; any other value is cast directly, so
            // once resolved the binding has to supply an int.
            if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
            {
                lastActiveDocumentWinId = (int)values[1];
            }

            // The tab item path and the content presenter path are exclusive: a tab item never
            // falls through to the presenter checks.
            if(tc != null)
            { 
                var tcContent = tc.Content as ContentPresenter;
                if (tcContent != null)
                {
                    var window = TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);

                    // Non-document windows never show the icon, even when their id matches.
                    if (window != null && window.IsDocumentWindow)
                    {
                        if (window.WindowId.Equals(lastActiveDocumentWinId))
                        {
                            return true;
                        }
                    }
                }
            }
            else
            {
                var contentPresenter = values[0] as ContentPresenter;
                if (contentPresenter != null)
                {
                    var dockHost = MiVisualTreeHelper.FindParent<DockedElementTabbedHost>(contentPresenter);
                    // Video Docking uses a different parent
                    if (dockHost == null)
                    {
                        // A floating pane keeps its host below the decorator instead of above the
                        // presenter, so the search goes downward from the third value.
                        AdornerDecorator decorator = null;
                        if (values.Length > 2)
                            decorator = values[2] as AdornerDecorator;
                        if (decorator != null)
                            dockHost = MiVisualTreeHelper.FindChild<DockedElementTabbedHost>(decorator);
                    }
                    if (dockHost != null)
                    {
                        var hosted = dockHost.HostedElement;
                        var window = TeltaTroApplication.Instance.Windows.FromControl(hosted);

                        if (window != null && window.IsDocumentWindow)
                        {
                            if (window.WindowId.Equals(lastActiveDocumentWinId))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        // In this case we are dealing with a child of a floating window - i.e. a document window
                        var listBoxItemParent = MiVisualTreeHelper.FindParent<ListBoxItem>(contentPresenter);
                        // Used when there is no docked host: the presenter sits in a list box item
                        // whose data context is the document window container.
                        if (listBoxItemParent != null && listBoxItemParent.DataContext != null)
                        {
                            var wpfWindow = listBoxItemParent.DataContext as DocumentWindowContainer;
                            if (wpfWindow != null)
                            {
                                var window = TeltaTroApplication.Instance.Windows.FromControl(wpfWindow);
                                if (window != null && window.IsDocumentWindow)
                                {
                                    if (window.WindowId.Equals(lastActiveDocumentWinId))
                                    {
                                        return true;
                                    }
                                }

                                // When the first check did not return true, a second match is
                                // tried on the id of the native host control in the container's
                                // content panel. This check skips the document window test, so it
                                // can match even when the window list lookup found nothing.
                                var win = wpfWindow.DocumentWindowContentPanel.Content as XvtHwndHost;
                                if (win != null)
                                {
                                    if (win.WindowId.Equals(lastActiveDocumentWinId))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            // Every path that does not match ends here with false.
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
