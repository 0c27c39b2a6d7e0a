using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace TeltaTro.StyleResources.Converters
{
    /// <summary>
    /// Gives the color of a style key: the value the style provider holds for it, read as a color.
    /// </summary>
    public static class StyleKeyToMediaColorProvider
    {
        /// <summary>The color of <paramref name="styleKey"/>, or DependencyProperty.UnsetValue when it has none.</summary>
        public static object Convert(string styleKey)
        {
            var value = StyleProvider.GetStyleValue(styleKey);
            if (string.IsNullOrWhiteSpace(value))
            {
                return DependencyProperty.UnsetValue;
            }
            try
            {
                return ColorConverter.ConvertFromString(value);
            }
            catch (FormatException)
            {
                return DependencyProperty.UnsetValue;
            }
        }
    }

    /// <summary>
    /// Gives the brush of a style key: a brush resource of that key found from the element, else a solid
    /// brush of the style provider's color.
    /// </summary>
    public static class StyleKeyToBrushProvider
    {
        public static object Convert(string styleKey, FrameworkElement element = null)
        {
            if (element != null && styleKey != null && element.TryFindResource(styleKey) is Brush resourceBrush)
            {
                return resourceBrush;
            }
            var color = StyleKeyToMediaColorProvider.Convert(styleKey);
            if (color is Color c)
            {
                var brush = new SolidColorBrush(c);
                brush.Freeze();
                return brush;
            }
            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// True gives Collapsed, false gives Visible.
    /// </summary>
    public class BoolToInvertedVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility v && v != Visibility.Visible;
        }
    }
}
