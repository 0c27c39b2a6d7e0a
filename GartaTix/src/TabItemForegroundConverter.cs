/*
 * Chooses a tab item's foreground brush with the same priority as the background, using the
 * matching Foreground style keys: active window, then last active document window, then selected
 * tab, then the plain tab key. values are the tab item, the last active document window id and the
 * active window id; ids that are not int become 0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Provides setting the tabitem foreground color depending whether tabitem is active or not.
    /// </summary>
    public class TabItemForegroundConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            TabItemExt tc = values[0] as TabItemExt;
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
            // Left empty when the tab's window cannot be resolved, and the lookup is still made
            // with it.
            string styleKey = string.Empty;
            if (tc != null)
            {
                var tcContent = tc.Content as ContentPresenter;
                if (tcContent != null)
                {
                    var winInfo = TeltaTro.Application.TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);

                    if (winInfo != null)
                    {
                        // A missing id defaults to 0, so it can only match a window whose id is 0.
                        if (winInfo.WindowId.Equals(activeWindowId))
                        {
                            styleKey = "ActiveWindowHeaderForeground";
                        }
                        else if (winInfo.WindowId.Equals(lastActiveDocumentWinId))
                        {
                            styleKey = "LastDocumentWindowTabItemForeground";
                        }
                        else if(tc.IsSelected)
                        {
                            styleKey = "CurrentTabForeground";
                        }
                        else
                        {
                            styleKey = "TabItemForeground";
                        }
                    }
                }
                return TeltaTro.StyleResources.Converters.StyleKeyToBrushProvider.Convert(styleKey, tc);
            }
            // Values that are not tab items produce null.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
