/*
 * Chooses a tab item's background brush from four style keys. It first compares the window behind
 * the tab with the active and last active document window ids, then checks whether the tab is
 * selected. The window is found from the tab's content presenter through the application's window
 * list, and the brush is looked up against the tab itself.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.StyleResources.Converters;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    /// <summary>
    /// Provides setting the tabitem background color depending whether tabitem is active or not.
    /// </summary>
    public class TabItemBackgroundConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values as tab item, last active document window id, active window id; an id that
        /// is null or not an int, such as the unset value, becomes 0.
        /// </summary>
        public object Convert(object[] values, Type targetType,
            object parameter, CultureInfo culture)
        {
            TabItemExt tc = values[0] as TabItemExt;
            int lastActiveDocumentWinId = 0 ;
            int activeWindowId = 0;
            if (values[1] is int)
            {
                lastActiveDocumentWinId = (int)values[1];
            }
            if (values[2] is int)
            {
                activeWindowId = (int)values[2];
            }
            // Stays empty when the tab's content or its window cannot be resolved, and that empty
            // key is still passed to the brush lookup.
            string styleKey = string.Empty; 
            if (tc != null)
            {
                var tcContent = tc.Content as ContentPresenter;
                if (tcContent != null)
                {
                    var winInfo = TeltaTroApplication.Instance.Windows.FromControl(tcContent.Content as FrameworkElement);
                    
                    if (winInfo != null)
                    {
                        // Checks run in priority order: active, then last active document, then
                        // selected. For example, active 3, last 7 and a selected tab for window 7
                        // give LastDocumentWindowTabItemBackground, not the current tab key.
                        if (winInfo.WindowId.Equals(activeWindowId))
                        {
                            styleKey = "ActiveWindowHeaderBackground";
                        }
                        else if (winInfo.WindowId.Equals(lastActiveDocumentWinId))
                        {
                            styleKey = "LastDocumentWindowTabItemBackground";
                        }
                        else if(tc.IsSelected)
                        {
                            styleKey = "CurrentTabBackground";
                        }
                        else
                        {
                            styleKey = "TabItemBackground";
                        }
                    }
                }
                return StyleKeyToBrushProvider.Convert(styleKey, tc);
            }
            // Returns null when values[0] is not a tab item.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

    }
}
