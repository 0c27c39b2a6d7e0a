/*
 * Formats a semicolon-delimited string for display by joining its parts with the current culture's
 * list separator and a space. Null, empty and non-string values all show as an empty string.
 * Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace VelteRel
{
    public class DataFilesFormatConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Take input value (data files data) and convert to easily readable string list.
            string replaceStr = CultureInfo.CurrentCulture.TextInfo.ListSeparator + " ";


            if (value == null)
            {
                return "";
            }
            else if (value is string)
            {
                if (string.IsNullOrEmpty(value as string))
                {
                    return "";
                }
                else
                {
                    // For example, with a list separator of "," the value "a.shp;a.dbf" becomes
                    // "a.shp, a.dbf".
                    return value.ToString().Replace(";", replaceStr);
                }
            }
            else
            {
                return "";
            }
        }


        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
