using TeltaTro.Controls.Models;
using System;
using System.Globalization;
using System.Windows.Data;
using TeltaTro.Commands;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Helper class to allow per variable based converters
    /// to enable the formatting of the data the user specified
    /// i.e The user can enter FORMAT$ in MapBasic to override the data
    /// when it is pushed back to MapBasic from the InputDialog command
    /// </summary>
    public class StringFormatConverter : IValueConverter
    {
        /// <summary>
        /// The variable that is bound to this converter.
        /// </summary>
        public VariableConverterWrapper StringFormatConverterWrapper { get; set; }

        /// <summary>
        /// Converter implementation for WPF binding to the user inputs.
        /// </summary>
        /// <param name="value">A generic object representing the value passed in by the WPF framework</param>
        /// <param name="targetType">The type of the passed back value which the converter will try to convert.</param>
        /// <param name="parameter">The parameters that can be passed in from the binding string in XAML</param>
        /// <param name="culture">Culture of the user</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Formatting applies only when the wrapper holds an InputDialogVariable with a
            // non-blank NumberFormat and the value has text; every other case returns the value
            // untouched.
            if (StringFormatConverterWrapper != null)
            {
                if (StringFormatConverterWrapper.Variable is InputDialogVariable inputDialogVariable)
                {
                    if (!string.IsNullOrWhiteSpace(inputDialogVariable.NumberFormat))
                    {
                        try
                        {
                            // Exception here can be ignored, CommandController couldnt possibly have been intialiased.
                            // Trap anyway. 
                            if (value != null && !string.IsNullOrEmpty(value.ToString()))
                            {
                                // Double quotes are doubled so the value stays one MapBasic string
                                // literal, e.g. 12"x becomes 12""x.
                                string escapedValue = value.ToString().Replace("\"", "\"\"");
                                // Builds an expression such as Format$("1234.5", "#,##0.00") for
                                // MapBasic to evaluate.
                                string inputString = $"Format$(\"{escapedValue}\", " + "\"" + inputDialogVariable.NumberFormat + "\")";
                                // Its imperative to pass explicitFormat: false otherwise circular dependency will result.
                                return MapBasicCommand.CommandController.EvalMapBasicCommand(inputString, false, false);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Also reached when evaluation throws, since the catch is empty.
            return value;
        }

        /// <summary>
        /// Converter implementation for backwards WPF binding to the user inputs.
        /// Not really used as we dont push data back into the inputs hence it just
        /// passes the value through.
        /// </summary>
        /// <param name="value">A generic object representing the value passed in by the WPF framework</param>
        /// <param name="targetType">The type of the passed back value which the converter will try to convert.</param>
        /// <param name="parameter">The parameters that can be passed in from the binding string in XAML</param>
        /// <param name="culture">Culture of the user</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (StringFormatConverterWrapper != null)
            {
                if (StringFormatConverterWrapper.Variable is InputDialogVariable inputDialogVariable)
                {
                    try
                    {
                        // Type is matched case-insensitively by prefix: anything starting with
                        // "float" becomes a double, every other type an int.
                        if (inputDialogVariable.Type.ToLower().StartsWith("float"))
                        {
                            if (value != null)
                            {
                                // NumberStyles.Any accepts group separators, currency symbols and
                                // exponents in the binding culture, so "1,234.5" parses to 1234.5
                                // in en-US.
                                return double.Parse(value.ToString(), NumberStyles.Any, culture);
                            }
                        }
                        else
                        {
                            if (value != null)
                            {
                                // Text that does not parse, or lies outside Int32 range, throws
                                // and is caught, so the raw value goes back unchanged.
                                return int.Parse(value.ToString(), NumberStyles.Any, culture);
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return value;
        }
    }
}
