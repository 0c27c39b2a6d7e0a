/*
 * A one-way WPF converter that turns a coordinate-system string into a display name. It evaluates
 * a CoordSysName$ expression through CommandController and falls back to the raw text if
 * evaluation throws. A null input gives null, and ConvertBack always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using static TeltaTro.Commands.MapBasicCommand;

namespace TeltaTro.Controls.Dialogs
{
    public class CoordSysStringToName : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {

                try
                {
                    // Embedded double quotes are doubled before the text is wrapped in quotes, so
                    // a"b becomes "a""b" and stays a single string literal in the expression.
                    return CommandController.EvalMapBasicCommand($"CoordSysName$(\"{value.ToString().Replace("\"", "\"\"")}\")", false, false, exprInfo: null);
                }
                catch (Exception )
                {
                   return value.ToString();
                }
           
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
