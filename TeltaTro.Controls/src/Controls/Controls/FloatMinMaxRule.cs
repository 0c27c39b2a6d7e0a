using System;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Controls;
using TeltaTro.Controls.Properties;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Validation rule to validate a field in a datacontext dialog based 
    /// on a "Float" data type against a given minimum and maximum allowed value.
    /// </summary>
    public class FloatMinMaxRule : ValidationRule
    {
        public FloatMinMaxRuleWrapper FloatMinMaxRuleWrapper
        { get; set; }

        /// <summary>
        /// Couldnt use the built-in WPF ValidationRule DoubleMinMax in WPF due
        /// to the green border appearing behind combo boxes
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            double userData = 0.0;
            // G uses the current thread culture; double.MaxValue shows as 1.79769313486232E+308 in
            // en-US.
            string formattedMin = string.Format(
                "{0:G}", FloatMinMaxRuleWrapper.Min);
            string formattedMax = string.Format(
                "{0:G}", FloatMinMaxRuleWrapper.Max);

            try
            {
                string userFieldData = value?.ToString();
                if (!string.IsNullOrEmpty(userFieldData))
                {
                    // convert data to Double removing locale digit group symbols
                    // uses culture from CultureInfo passed to the Validator Control

                    userData = Double.Parse(userFieldData, NumberStyles.Any, cultureInfo);
                }
                else
                {
                    // Empty or null input is invalid and shares the parse-failure path.
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception)
            {
                // Unlike the integer rule, the parse-failure message also quotes the allowed
                // range.
                return new ValidationResult(false, string.Format(Resources.Float_Validation, formattedMin, formattedMax));
            }

            // Both bounds are inclusive; a Min above Max rejects every value.
            if (FloatMinMaxRuleWrapper.Min > userData ||
                userData > FloatMinMaxRuleWrapper.Max)
            {
                return new ValidationResult(false, string.Format(Resources.Range_Validation, formattedMin, formattedMax));
            }

            return new ValidationResult(true,
                null);
        }
    }
}
