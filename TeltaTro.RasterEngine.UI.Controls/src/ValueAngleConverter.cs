/*
 * Multi-value converter turning a value into a sweep angle in degrees relative to the size of a
 * min-max range; converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace TeltaTro.RasterEngine.UI.Controls
{
    public class ValueAngleConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects three boxed doubles: value, min, max. Example: 25 over 0..100 gives 90. The
        /// value is not offset by min, so 35 over 10..110 gives 126.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double dblValue = (double)values[0];
            double dblMin = (double)values[1];
            double dblMax = (double)values[2];
            return (dblValue / (dblMax - dblMin)) * 360.0;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
