using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Markup;

namespace TeltaTro.RasterEngine.UI.Controls.BrushEditor
{
    /// <summary>
    /// This class makes opposite value of boolean
    /// </summary>
    public class BoolToOppositeConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// One shared instance serves every XAML use of the extension, since the converter keeps no
        /// state.
        /// </summary>
        private static IValueConverter _converter;

        /// <summary>
        /// This method returns converter instance
        /// </summary>
        /// <returns>
        /// Instance of the converter
        /// </returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_converter == null)
            {
                _converter = new BoolToOppositeConverter();
            }

            return _converter;
        }

        /// <summary>
        /// This method does the convertion
        /// </summary>
        /// <param name="value">
        /// Value to convert
        /// </param>
        /// <param name="targetType">
        /// Target Type  
        /// </param>
        /// <param name="parameter">
        /// Converter parameter
        /// </param>
        /// <param name="culture">
        /// Culture
        /// </param>
        /// <returns>
        /// Value converted
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool; a null or non-bool value makes the unboxing throw.
            return !(bool)value;
        }

        /// <summary>
        /// This method does the convertion
        /// </summary>
        /// <param name="value">
        /// Value to convert
        /// </param>
        /// <param name="targetType">
        /// Target Type  
        /// </param>
        /// <param name="parameter">
        /// Converter parameter
        /// </param>
        /// <param name="culture">
        /// Culture
        /// </param>
        /// <returns>
        /// Value converted
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Uses the same inversion as Convert, so two-way bindings round-trip: true shows as
            // false and writes back as true.
            return !(bool)value;
        }
    }
}
