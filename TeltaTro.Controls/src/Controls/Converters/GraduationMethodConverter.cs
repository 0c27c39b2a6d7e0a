/*
 * Multi-binding converter that gives true only when a layer-enabled flag is true and the selected
 * graduation method number equals the GraduatedMethodVaryBy named by the parameter. It needs
 * exactly two values, a bool and a value whose text parses as an int. Every other case gives
 * false, including any exception from casting or from a null second value.
 */
namespace TeltaTro.Controls.Converters
{
    using TeltaTro.MelsaNex.Dialogs;
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class GraduationMethodConverter : IMultiValueConverter
    {
        /// <summary>
        /// Multilevel converter to ensure that only one radio button is enabled for each graduation method.
        /// values[0] - IsLayerEnabled
        /// values[1] - Selected Graduation method
        /// </summary>
        /// <param name="values">
        /// values[0] - IsLayerEnabled
        /// values[1] - Selected Graduation method
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values == null || parameter == null)
                    return false;

                if (values.Length != 2)
                    return false;

                // An unset binding source gives false here instead of failing the bool cast below.
                if (values[0] == DependencyProperty.UnsetValue)
                    return false;

                if (!(bool)values[0])
                    return false;

                var graduateMethodValue = values[1];

                // The parameter is read as an enum name or number and compared through its
                // underlying int. Example: parameter "Log" and a selected value equal to
                // (int)GraduatedMethodVaryBy.Log give true.
                if (Enum.TryParse(parameter.ToString(), out GraduatedMethodVaryBy graduateMethod) &&
                    Int32.TryParse(graduateMethodValue.ToString(), out int themeGraduateMethod))
                {
                    return (int)graduateMethod == themeGraduateMethod;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
