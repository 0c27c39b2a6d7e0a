/*
 * Reports whether the bound content presenter has a ListBoxItem ancestor in the visual tree: true
 * when one is found, false otherwise.
 */
using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.MelsaNex.Controls;
using TeltaTro.StyleResources.Converters;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GartaTix
{
    public class ListViewItemCheckConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MiVisualTreeHelper.FindParent<ListBoxItem>(value as ContentPresenter) != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back returns null instead of throwing, unlike the multi-value converters
            // here.
            return null;
        }
    }
}
