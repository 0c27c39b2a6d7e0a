/*
 * Formats dates for WPF bindings: DateTime values and date strings become text in the format given
 * as the converter parameter, or in a default format. Strings are parsed with the invariant
 * culture, first in general form and then as compact yyyyMMdd. Text that neither parse accepts is
 * returned as is. TimeConverter reuses all of this and only changes the default format.
 * ConvertBack parses text back to a DateTime, or returns UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SchemaProviderCommon.Converters
{
    [ValueConversion(typeof(DateTime), typeof(string))] 
    public class DateConverter : IValueConverter
    {
        /// <summary>
        /// Standard short-date format. It is protected so a subclass can swap it in its
        /// constructor.
        /// </summary>
        protected string defaultFormatString = "d";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value yields an empty string; values that are neither string nor DateTime are returned
            // as their ToString text.
            string formattedValue = value == null ? string.Empty : value.ToString();

            if (value is string)
            {
                if (!string.IsNullOrEmpty(value.ToString()))
                {
                    DateTime dateValue;
                    bool bSuccess = false;
                    
                    // Only if the general invariant parse fails is the text tried as exactly eight
                    // digits in year, month, day order.
                    if (DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out dateValue))
                    {
                        bSuccess = true;
                    }
                    else if (DateTime.TryParseExact(value.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.None, out dateValue))
                    {
                        bSuccess = true;
                    }
                    
                    if (bSuccess)
                    {
                        if (parameter != null && parameter is string)
                        {
                            // Any string parameter is used as a .NET format string, and a
                            // malformed one makes ToString throw FormatException. Output follows
                            // the current thread culture, not the culture argument.
                            formattedValue = dateValue.ToString(parameter as string);
                        }
                        else
                        {
                            formattedValue = dateValue.ToString(defaultFormatString);
                        }
                    }
                }
            }
            else if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                if (parameter != null && parameter is string)
                {
                    formattedValue = dt.ToString(parameter as string);
                }
                else
                {
                    formattedValue = dt.ToString(defaultFormatString);
                }
            }

            return formattedValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime result;
            // TryParse uses the current culture. A non-string value becomes null through "as", the
            // parse fails, and UnsetValue tells the binding that no value was produced.
            if (DateTime.TryParse(value as string, out result))
            {
                return result;
            }
            return System.Windows.DependencyProperty.UnsetValue;
        }

    }

    [ValueConversion(typeof(DateTime), typeof(string))] 
    public class TimeConverter : DateConverter
    {
        public TimeConverter()
        {
            // "T" is the long-time standard format, so the only difference from DateConverter is
            // the default.
            defaultFormatString = "T";
        }
    }
}
