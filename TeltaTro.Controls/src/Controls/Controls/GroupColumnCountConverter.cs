using System;
using System.Globalization;
using System.Windows.Data;
using TeltaTro.Controls.Properties;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Used to convert from 2 inputs to a string used to represent the group column suffix in the Select By Attribute UI
    /// </summary>
    public class GroupColumnCountConverter : IMultiValueConverter
    {
        /// <summary>
        /// The label is built only when exactly two non-null values arrive. Otherwise, or when
        /// formatting fails, the first value is returned as it stands.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values.Length == 2 && values[0] != null && values[1] != null)
                {
                    // The resource string needs placeholders {0} and {1}. A placeholder above {1}
                    // makes string.Format throw, and the catch then falls back to values[0].
                    return string.Format(Resources.SelectByAttribute_GroupColumn_Format, values[0], values[1]);
                }
            }
            catch
            {
                return values[0];
            }

            // Return default value if none of the above applies
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
