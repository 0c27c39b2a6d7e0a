/*
 * Picks the header brush for a docked pane. It climbs from the header to its docked tabbed host
 * and maps the hosted element to a window. It then chooses a style key, which
 * StyleKeyToBrushProvider resolves against the window passed in values[3]. values[1] carries the
 * last active document id and values[2] the active window id.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Application;
using TeltaTro.Types;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.StyleResources.Converters;

namespace GartaTix
{
    /// <summary>
    /// Provides setting the docking header background color depending whether it is active or not.
    /// </summary>
    public class DockheaderBackgroundConverter : IMultiValueConverter
    {
        /// <summary>
        /// values[3] is the window whose resources resolve the brush; a header that maps to no
        /// window gets the plain header background.
        /// </summary>
        public object Convert(object[] values, Type targetType,
            object parameter, CultureInfo culture)
        {
            var dhHeader = values[0] as DockHeaderPresenter;
            // Both ids default to 0 when their bound value is null, unset or not an int. With a
            // default of 0, a window whose id is 0 would take the active brush.
            int lastActiveDocumentWinId = 0;
            int activeWindowId = 0;
            if (values[1] is int)
            {
                lastActiveDocumentWinId = (int)values[1];
            }
            if (values[2] is int)
            {
                activeWindowId = (int)values[2];
            }
            if (dhHeader != null)
            {
                // The search walks up from the header, so a header outside any docked host falls
                // through to the plain background.
                var dockHost = MiVisualTreeHelper.FindParent<DockedElementTabbedHost>(dhHeader);
                if(dockHost != null)
                { 
                    // When the host has no hosted element, its tab parent is used to find the
                    // window.
                    var hosted = dockHost.HostedElement ?? dockHost.TabParent;
                    IWindowInfo winInfo = TeltaTroApplication.Instance.Windows.FromControl(hosted);
                    if (winInfo != null)
                    {
                        // For example, with active id 5 and last document id 7, window 7 gets
                        // LastDocumentWindowTabItemBackground and a document window 9 gets
                        // DocumentWindowHeaderBackground.
                        string styleKey;
                        // Precedence: active window, then last active document, then document
                        // versus other window.
                        if (winInfo.WindowId.Equals(activeWindowId))
                        {
                            styleKey = "ActiveWindowHeaderBackground";
                        }
                        else if (winInfo.WindowId.Equals(lastActiveDocumentWinId))
                        {
                            styleKey = "LastDocumentWindowTabItemBackground";
                        }
                        else if (winInfo.IsDocumentWindow)
                        {
                            styleKey = "DocumentWindowHeaderBackground";
                        }
                        else
                        {
                            styleKey = "WindowHeaderBackground";
                        }
                        // values[3] is cast with as, so a value that is not a Window passes null
                        // as the resource source.
                        return StyleKeyToBrushProvider.Convert(styleKey, values[3] as Window);
                    }
                }
            }
            return StyleKeyToBrushProvider.Convert("WindowHeaderBackground", values[3] as Window);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only one-way binding is supported; writing back throws.
            throw new NotImplementedException();
        }

    }
}
