/*
 * A two-way WPF converter for input-dialog values, driven by the variable held in its wrapper.
 * Convert formats non-empty values through a Format$ expression evaluated by CommandController
 * when the variable is an InputDialogVariable or SelectByAttributeVariable with a NumberFormat.
 * ConvertBack parses text back to a double or int depending on the variable's Type. In both
 * directions, every failure is swallowed and the incoming value is returned unchanged.
 */
using TeltaTro.Controls.Models;
using static TeltaTro.Commands.MapBasicCommand;
using System;
using System.Globalization;
using System.Windows.Data;

namespace TeltaTro.Controls.Dialogs
{
    public class StringFormatConverter : IValueConverter
    {

        /// <summary>
        /// A plain property cannot hold a binding, so the variable is supplied through this
        /// DependencyObject wrapper, which can.
        /// </summary>
        public VariableConverterWrapper StringFormatConverterWrapper
        {
            get;
            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // With no wrapper, both directions pass the value through untouched.
            if (StringFormatConverterWrapper != null)
            {
                // Formatting applies only when NumberFormat has visible text, so a variable
                // without a format shows its raw value.
                if (StringFormatConverterWrapper.Variable is InputDialogVariable inputDialogVariable && !string.IsNullOrWhiteSpace(inputDialogVariable.NumberFormat))
                {
                    try
                    {
                        if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        {
                            // Quotes in the value and in the format are doubled so each stays one
                            // string literal. For example, value 1234.5 with format #,##0.00
                            // becomes Format$("1234.5", "#,##0.00").
                            return CommandController.EvalMapBasicCommand($"Format$(\"{value.ToString().Replace("\"", "\"\"")}\", " + $"\"{inputDialogVariable.NumberFormat.Replace("\"", "\"\"")}\")", false, false, exprInfo: null);
                        }
                    }
                    catch
                    { }
                }
                // If the first branch throws or is skipped, control falls through to this check
                // and then to returning the value unchanged.
                if (StringFormatConverterWrapper.Variable is SelectByAttributeVariable selectByAttributeVariable && !string.IsNullOrWhiteSpace(selectByAttributeVariable.NumberFormat))
                {
                    try
                    {
                        if (value != null && !string.IsNullOrEmpty(value.ToString()))
                        {
                            return CommandController.EvalMapBasicCommand($"Format$(\"{value.ToString().Replace("\"", "\"\"")}\", " + $"\"{selectByAttributeVariable.NumberFormat.Replace("\"", "\"\"")}\")", false, false, exprInfo: null);
                        }
                    }
                    catch { }
                }
            }

            // Null, empty and unformatted values reach the binding target as they came in.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (StringFormatConverterWrapper != null)
            {
                if (StringFormatConverterWrapper.Variable is InputDialogVariable inputDialogVariable)
                {
                    try
                    {
                        // A Type starting with "float", in any letter case, parses to double, and
                        // every other Type parses to int. A null Type throws inside the try, so
                        // the text is returned as it came in.
                        if (inputDialogVariable.Type.ToLower().StartsWith("float"))
                        {
                            if (value != null)
                            {
                                // NumberStyles.Any with the binding's culture allows currency
                                // symbols, separators and exponents, so "1,234.50" gives 1234.5 in
                                // en-US.
                                return double.Parse(value.ToString(), NumberStyles.Any, culture);
                            }
                        }
                        else
                        {
                            if (value != null)
                            {
                                // int.Parse accepts "12.0" as 12 but throws for "12.5" or values
                                // beyond int range, so such text goes back unchanged.
                                return int.Parse(value.ToString(), NumberStyles.Any, culture);
                            }
                        }
                    }
                    catch { }
                }

                if (StringFormatConverterWrapper.Variable is SelectByAttributeVariable selectByAttributeVariable)
                {
                    try
                    {
                        if (selectByAttributeVariable.Type.ToLower().StartsWith("float"))
                        {
                            if (value != null)
                            {
                                return double.Parse(value.ToString(), NumberStyles.Any, culture);
                            }
                        }
                        else
                        {
                            if (value != null)
                            {
                                return int.Parse(value.ToString(), NumberStyles.Any, culture);
                            }
                        }
                    }
                    catch { }
                }
            }

            // Text that fails to parse, or a null, is handed back as is, so the source receives
            // the raw value instead of a number.
            return value;
        }
    }
}
