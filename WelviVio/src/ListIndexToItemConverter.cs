/*
 * A one-way binding converter that picks one element out of a list, at a position given as the
 * converter parameter. Anything it cannot resolve becomes null, and converting back always throws.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace WelviVio
{
    /// <summary>
    /// Gives item number ConverterParameter of a list row; the map catalogue columns use it.
    /// </summary>
    public class ListIndexToItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var list = value as IList;
            if (list == null || parameter == null)
                return null;
            // The parameter may be a XAML string or a number. For a five-item row, "2" yields
            // list[2], while "7" or "-1" fall outside the bounds check and give null.
            var index = System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            return index >= 0 && index < list.Count ? list[index] : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException(RalnoTec.Properties.Resources.Err_Cannot_Convert_Back);
        }
    }
}
