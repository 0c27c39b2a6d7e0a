/*
 * Maps a count to Visibility for the tool manager.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace TeltaTro.Controls
{
    public class ToolManagerItemCountToVisibilityConverter : IValueConverter
    {
        public object
            Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed int exactly equal to 1 shows the element. A count of 0 or 2, and any
            // other type such as a long or a string, collapses it.
            if (value is int && (int)value == 1)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
