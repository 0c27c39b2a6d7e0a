/*
 * Picks the border brush for a docked tab host. A floating host whose hosted window matches the
 * given id gets the ribbon title background; every other case gets the document window header
 * background. values are the window id, the host, its dock state and the Window used for the style
 * lookup. Any exception, such as a failed cast of the id or the dock state, falls back to a white
 * brush.
 */
using System;
using System.Windows.Media;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Application;
using TeltaTro.Types;
using TeltaTro.StyleResources.Converters;

namespace GartaTix
{
    public class DockedElementTabbedHostBorderBrushConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
            object parameter, CultureInfo culture)
        {
            try
            {
                string styleKey = "DocumentWindowHeaderBackground";
                // The unset value appears while a binding has not yet resolved; skipping it keeps
                // the cast to DockState from running on it.
                if (values[2] != null && values[2] != DependencyProperty.UnsetValue)
                {
                    if ((DockState)values[2] == DockState.Float && values[1] != null)
                    {
                        var winId = (int)values[0];
                        var dockHost = values[1] as DockedElementTabbedHost;
                        if (dockHost != null)
                        {
                            IWindowInfo winInfo = TeltaTroApplication.Instance.Windows.FromControl(dockHost.HostedElement);
                            if (winInfo != null && winInfo.WindowId == winId)
                            {
                                styleKey = "RibbonWindowTitleBackground";
                            }
                        }
                    }
                }
                // The brush is looked up by key against the Window in values[3], which is null
                // when that value is not a Window.
                return StyleKeyToBrushProvider.Convert(styleKey, values[3] as Window);
            }
            catch
            {
                // ignore
            }

            return Brushes.White;
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
