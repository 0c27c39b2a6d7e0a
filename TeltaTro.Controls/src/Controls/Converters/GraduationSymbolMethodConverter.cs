/*
 * Works like the bar converter, but for ThemeSymbolCommand. It gives true when the command's
 * symbol-method ID matches the GraduatedMethodVaryBy named in the parameter. Other values, a null
 * or unparseable parameter, or an ID that is not one of the three symbol-method IDs all give
 * false.
 */
namespace TeltaTro.Controls.Converters
{
    using TeltaTro.Commands;
    using TeltaTro.MelsaNex.Dialogs;
    using System;
    using System.Globalization;
    using System.Windows.Data;

    public class GraduationSymbolMethodConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,  CultureInfo culture)
        {
            if (value is ThemeSymbolCommand command && parameter != null && Enum.TryParse(parameter.ToString(), out GraduatedMethodVaryBy graduateMethod))
            {
                // Each symbol-method command ID stands for one enum member. Example: a
                // ThmSymbolMethodSquareRoot command with parameter "SquareRoot" gives true, and
                // any other parameter gives false.
                switch (command.ThemeCommandId)
                {
                    case ThemeCommandId.ThmSymbolMethodConstant:
                        return graduateMethod.Equals(GraduatedMethodVaryBy.Constant);
                    case ThemeCommandId.ThmSymbolMethodLog:
                        return graduateMethod.Equals(GraduatedMethodVaryBy.Log);
                    case ThemeCommandId.ThmSymbolMethodSquareRoot:
                        return graduateMethod.Equals(GraduatedMethodVaryBy.SquareRoot);
                    default:
                        return false;
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
