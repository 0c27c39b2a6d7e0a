/*
 * A one-way converter that reduces a file path to its bare file name. For example,
 * "C:\data\roads.tab" becomes "roads".
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace TeltaTro.Controls
{
    public class MbxNameConverterFromPath : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var mbxName = string.Empty;
            // Null or any non-string value skips this step, so the result is an empty string,
            // never null.
            if(value is string)
            {
                mbxName = System.IO.Path.GetFileNameWithoutExtension(value as string);
            }
            return mbxName;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
