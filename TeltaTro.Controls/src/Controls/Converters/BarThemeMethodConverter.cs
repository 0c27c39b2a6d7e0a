/*
 * Converts a bar theme command into a bool that says whether the command's graduation method
 * matches the GraduatedMethodVaryBy named in the converter parameter. Any value that is not a
 * ThemeBarCommand, a null or unparseable parameter, or a command ID outside the three method cases
 * gives false.
 */
namespace TeltaTro.Controls.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using TeltaTro.Commands;
    using TeltaTro.MelsaNex.Dialogs;

    public class BarThemeMethodConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Enum.TryParse here is case-sensitive and also accepts a numeric string, so the
            // parameter can be a member name or its number.
            if (value is ThemeBarCommand command && parameter != null && Enum.TryParse(parameter.ToString(), out GraduatedMethodVaryBy graduateMethod))
            {
                // Example: a ThmBarMethodLog command with parameter "Log" gives true, and the same
                // command with "Constant" gives false.
                switch (command.ThemeCommandId)
                {
                    case ThemeCommandId.ThmBarMethodConstant:
                        return graduateMethod.Equals(GraduatedMethodVaryBy.Constant);
                    case ThemeCommandId.ThmBarMethodLog:
                        return graduateMethod.Equals(GraduatedMethodVaryBy.Log);
                    case ThemeCommandId.ThmBarMethodSquareRoot:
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
