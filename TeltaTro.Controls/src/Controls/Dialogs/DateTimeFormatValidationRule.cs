/*
 * Checks a date/time format string by formatting the current time with it in the invariant
 * culture. The string is valid if that call does not throw, and the exception message becomes the
 * error text if it does.
 */
using System;
using System.Windows.Controls;

namespace TeltaTro.Controls.Dialogs
{
    public class DateTimeFormatValidationRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                if (value is string datetimeFormatString && !String.IsNullOrWhiteSpace(datetimeFormatString))
                {
                    // The formatted text is thrown away. Only whether this call throws matters,
                    // for example a FormatException for a bad pattern.
                    DateTime.Now.ToString(datetimeFormatString, System.Globalization.CultureInfo.InvariantCulture);
                    return ValidationResult.ValidResult;
                }
            }
            catch (Exception e)
            {
                return new ValidationResult(false, e.Message);
            }
            // Reached for null, non-string or whitespace-only input.
            return new ValidationResult(false, Properties.Resources.Invalid_DateTimeFormat_Error);
        }
    }
}
