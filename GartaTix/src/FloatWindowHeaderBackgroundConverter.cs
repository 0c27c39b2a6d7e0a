/*
 * Chooses the header brush of a floating window from four style keys. It compares the window's id
 * with the active window id and the last active document window id. values are the floating
 * window's adorner decorator, the last active document id, the active id and the Window used for
 * the style lookup. The hosted window is found by searching below the decorator for the docked
 * host; if anything along that path is missing, the plain window header brush is returned.
 */
using TeltaTro.Application;
using TeltaTro.StyleResources.Converters;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using TeltaTro.MelsaNex.Controls;

namespace GartaTix
{
    /// <summary>
    /// Provides setting the header color of the floating window depending whether the window is active or not.
    /// </summary>
    public class FloatWindowHeaderBackgroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
            object parameter, CultureInfo culture)
        {
            var floatWindow = values[0] as AdornerDecorator;
            // Ids that are not int, such as the unset value, stay 0.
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
            if (floatWindow != null)
            {
                var dockHost = floatWindow.FindChild<DockedElementTabbedHost>();
                if (dockHost != null)
                {
                    var hosted = dockHost.HostedElement;
                    IWindowInfo winInfo = TeltaTroApplication.Instance.Windows.FromControl(hosted);
                    if (winInfo != null)
                    {
                        // Exactly one of four keys is chosen; a non-document window that is
                        // neither active nor last active gets the same key as the fallback below.
                        string styleKey;
                        // The active check comes first, so a window that is both active and the
                        // last active document gets the active header; for example, active 5, last
                        // 5 and window 5 give ActiveWindowHeaderBackground.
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
                        return StyleKeyToBrushProvider.Convert(styleKey, values[3] as Window);
                    }
                }
            }
            // Reached when the decorator, the host or the window info is missing.
            return StyleKeyToBrushProvider.Convert("WindowHeaderBackground", values[3] as Window);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
