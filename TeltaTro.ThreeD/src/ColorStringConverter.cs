using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace TeltaTro.ThreeD
{
    /// <summary>
    /// Lets the layer panel's colour pickers edit the model's colours, which are kept as text:
    /// decimal red, green and blue joined by commas, such as "255,128,0" (the form the page writers
    /// put into the page and ColorPicker_SelectedColorChanged writes). Alpha is not kept.
    /// </summary>
    public class ColorStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parts = (value as string)?.Split(',');
            if (parts != null && parts.Length >= 3
                && byte.TryParse(parts[0].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var r)
                && byte.TryParse(parts[1].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var g)
                && byte.TryParse(parts[2].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var b))
            {
                return Color.FromRgb(r, g, b);
            }
            // No colour set (or not in this form): the picker keeps its own colour.
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Color color)
                return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", color.R, color.G, color.B);
            return DependencyProperty.UnsetValue;
        }
    }
}
