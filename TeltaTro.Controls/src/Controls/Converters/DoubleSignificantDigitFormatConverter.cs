    /*
     * Formats a number so that it shows about the requested count of significant digits, using "N"
     * formatting. The digit count comes from the converter parameter and must be at most 10. The
     * number of decimals is the smaller of the digits still free after the integer part and the
     * decimals the value actually has. Values or parameters that do not parse give null.
     */
    using System;
    using System.Globalization;
    using System.Windows.Data;

    namespace TeltaTro.Controls.Converters
    {
        public class DoubleSignificantDigitFormatConverter : IValueConverter
        {
            /// <param name="value">Double value</param>
            /// <param name="parameter">Significant Digit in Int32</param>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Both inputs are parsed from their ToString text in the current culture, so the
                // parameter may be an int or a string.
                if (double.TryParse(value.ToString(), out var fltValue) &&
                    double.TryParse(parameter.ToString(), out double significantDigit))
                {
                    if (significantDigit > 10)
                        throw new Exception("Significant Digits more than 10 are not supported.");

                    var absValue = Math.Abs(fltValue);
                    var floorvalue = Math.Floor(absValue);
                    // Number of digits in the integer part, or 0 when the absolute value is below
                    // 1.
                    var numberOfIntZero = floorvalue > 0
                        ? floorvalue.ToString(CultureInfo.InvariantCulture).Length
                        : 0;
                    // Counts the value's real decimals, up to 10, by removing the integer digits
                    // and the separator from the formatted text; a leading "0" is also removed
                    // when the integer part is zero. Example: 12.3456 gives 7 − 2 − 1 = 4, and 0.5
                    // gives 3 − 0 − 1 − 1 = 1.
                    var numberOfDecimalZero = absValue.ToString("#0.##########").Length - numberOfIntZero -
                                              1 - ((numberOfIntZero == 0) ? 1 : 0);

                    numberOfDecimalZero = Math.Max(numberOfDecimalZero, 0);
                    var numberOfDecimalZeroAfterSigDigit   = Math.Max(    significantDigit - numberOfIntZero, 0);
                        // Example with 4 significant digits: 12.3456 leaves 2 digits after the
                        // integer part, min(2, 4) = 2, so "N2" gives 12.35. A value such as
                        // 12345.6 already has 5 integer digits, so it falls through to "N0" and is
                        // rounded.
                        if (numberOfIntZero < significantDigit)
                        return fltValue.ToString("N" + Math.Min(numberOfDecimalZeroAfterSigDigit, numberOfDecimalZero));

                    return fltValue.ToString("N0");
                }

                return null;
            }

            /// <inheritdoc />
            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value;
            }
        }
    }
