/*
 * Converts a MapBasic value into display text according to the column type of the paired
 * SelectByAttributeVariable. Date, date-time and time values are formatted by evaluating a
 * MapBasic expression through CommandController, integer and decimal values are reformatted in
 * .NET with the current culture, and float values go back through MapBasic with a computed width.
 * Whenever no branch returns or anything throws, the raw first value is returned unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using static TeltaTro.Commands.MapBasicCommand;
using TeltaTro.Controls.Models;
using TeltaTro.Types.Data;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Used to convert a string representing a numeric value in MapBasic to a string that is
    /// formatted as is required
    /// </summary>
    public class MapBasicStringToFormattedStringConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[0] to be the raw value and values[1] to be the SelectByAttributeVariable
        /// describing its column; any other shape falls through to returning values[0].
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[1] is SelectByAttributeVariable scVariable && values[0] != null)
                {
                    if (scVariable.ColumnType == ColumnType.Date)
                    {
                        return CommandController.EvalMapBasicCommand($"FormatDate$(\"{values[0]}\")",
                            false);
                    }
                    if (scVariable.ColumnType == ColumnType.DateTime)
                    {
                        return CommandController.EvalMapBasicCommand($"FormatDateTime$(\"{values[0]}\")",
                            false);
                    }
                    if (scVariable.ColumnType == ColumnType.Time)
                    {
                        return CommandController.EvalMapBasicCommand($"FormatTime$(\"{values[0]}\", \"\")", false);
                    }
                    if (scVariable.ColumnType == ColumnType.Integer || scVariable.ColumnType == ColumnType.LongInt ||
                             scVariable.ColumnType == ColumnType.SmallInt)
                    {
                        // Integers are parsed with the invariant culture, so "1,234" parses as
                        // 1234 and is shown with "N0" in the current culture's grouping; text that
                        // fails to parse falls through to the raw value.
                        if(long.TryParse(values[0].ToString(), NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out long longValue))
                        {
                            return longValue.ToString("N0",CultureInfo.CurrentCulture);
                        }
                    }
                    else if (scVariable.ColumnType == ColumnType.Float)
                    {
                        if (double.TryParse(values[0].ToString(), NumberStyles.Float| NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double floatValue))
                        {
                            // A value of zero keeps -1 as the width passed to FormatNumber$.
                            int sizeWidth = -1;

                            if (floatValue != 0)
                            {
                                // Width is the integer digit count plus 3, clamped to 6 when out
                                // of range: 12345.6 gives (int)4.09 + 3 = 7, 5 gives 0 + 3 = 3
                                // which becomes 6, and 1e15 gives 18 which also becomes 6.
                                sizeWidth = (int)Math.Log10(Math.Abs(floatValue)) + 3;
                                if (sizeWidth < 6 || sizeWidth > 14)
                                {
                                    sizeWidth = 6;
                                }
                            }
                          
                            // The number is written with the invariant culture so the MapBasic
                            // expression always uses a dot as its decimal separator.
                            return CommandController.EvalMapBasicCommand(
                                $"FormatNumber$({floatValue.ToString(CultureInfo.InvariantCulture)}, {sizeWidth})", false);
                            
                        } 
                    }
                    else if (scVariable.ColumnType == ColumnType.Decimal)
                    {
                        // The format string follows the column's declared decimal places, so a
                        // column with 2 places uses "N2".
                        var numberString = "N" + scVariable.Column.Column.DecimalPlaces.ToString();
                        if (decimal.TryParse(values[0].ToString(), NumberStyles.Number,CultureInfo.CurrentCulture, out decimal decimalValue))
                        {
                            return decimalValue.ToString(numberString,CultureInfo.CurrentCulture);
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including from the MapBasic evaluation, degrades to showing the
                // unformatted value.
                return values[0];
            }

            // Return default value if none of the above applies
            return values[0];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
