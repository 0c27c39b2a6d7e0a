/*
 * A WPF validation rule that accepts a value only if its text parses as a double in the current
 * culture and lies within the inclusive Min to Max range. The range comes from a bound
 * FloatMinMaxRuleWrapper. Setting TurnOff on that wrapper skips every check.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.Controls.Dialogs
{
    public class FloatMinMaxRule : ValidationRule
    {
        public FloatMinMaxRuleWrapper FloatMinMaxRuleWrapper { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {            
            // The wrapper is read with no null check, so it must be assigned before validation
            // runs.
            if (FloatMinMaxRuleWrapper.TurnOff)
                return new ValidationResult(true, null);

            double val = 0.0;
            // The bounds are formatted with G only for the messages. If they are left at their
            // defaults, the full double.MinValue and double.MaxValue text appears.
            string min = string.Format("{0:G}", FloatMinMaxRuleWrapper.Min);
            string max = string.Format("{0:G}", FloatMinMaxRuleWrapper.Max);
           

            try
            {
                var data = value != null ? value.ToString() : null;
                if (!string.IsNullOrEmpty(data))
                {
                    // NumberStyles.Number allows a sign, thousands separators and a decimal point
                    // but not an exponent, so in en-US "1,234.5" gives 1234.5 while "1e3" fails.
                    val = double.Parse(data, NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture);
                }
                else
                {
                    // Empty or null input is thrown into the same catch as bad text, so blank
                    // input reports Float_Validation rather than a range error.
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception)
            {
                return new ValidationResult(false, string.Format(Properties.Resources.Float_Validation, min, max));
            }

            // Both bounds are inclusive. With Min 0 and Max 10, the value 10 passes and 10.5
            // fails.
            if (FloatMinMaxRuleWrapper.Min > val || val > FloatMinMaxRuleWrapper.Max)
            {
                return new ValidationResult(false, string.Format(Properties.Resources.Range_Validation, min, max));
            }

            return new ValidationResult(true, null);
        }
    }
}
