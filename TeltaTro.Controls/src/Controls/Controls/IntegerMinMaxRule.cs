using System;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Controls;
using TeltaTro.Controls.Properties;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Validation rule to validate a field in a datacontext dialog based 
    /// on an "Integer" data type against a given minimum and maximum allowed value.
    /// </summary>
    public class IntegerMinMaxRule : ValidationRule
    {
        /// <summary>
        /// Wrapper containing Min and Max integer values.
        /// </summary>
        public IntegerMinMaxRuleWrapper IntegerMinMaxRuleWrapper
        { get; set; }

        /// <summary>
        /// <remarks>Couldnt use the built-in WPF ValidationRule IntInt in WPF due
        /// to the green border appearing behind combo boxes</remarks>
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cultureInfo"></param>
        /// <returns></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            Int64 userIntegerValue = 0;

            // N0 uses the current thread culture, not cultureInfo; e.g. a Max of 4294967295 shows
            // as 4,294,967,295 in en-US.
            string formattedMin = string.Format("{0:N0}", IntegerMinMaxRuleWrapper.Min);
            string formattedMax = string.Format("{0:N0}", IntegerMinMaxRuleWrapper.Max);

            try
            {
                string userFieldData = value?.ToString();
                if (!string.IsNullOrEmpty(userFieldData))
                {
                    // convert data to Integer removing locale digit group symbols.
                    // uses culture from CultureInfo passed to the Validator Control

                    userIntegerValue = Int64.Parse(userFieldData, NumberStyles.Any, cultureInfo);
                }
                else
                {
                    // Empty or null input is invalid; throwing routes it to the same message as
                    // unparseable text.
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception)
            {
                // Any parse failure, including values beyond Int64 range, gives the argument-free
                // Integer_Validation text.
                return new ValidationResult(false, string.Format(Resources.Integer_Validation));
            }

            // Both bounds are inclusive; a Min above Max rejects every value.
            if (IntegerMinMaxRuleWrapper.Min > userIntegerValue ||
                userIntegerValue > IntegerMinMaxRuleWrapper.Max)
            {
                return new ValidationResult(false, string.Format(Resources.Range_Validation, formattedMin, formattedMax));
            }

            return new ValidationResult(true,
                null);
        }
    }
}
