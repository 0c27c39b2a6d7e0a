/*
 * A WPF validation rule that checks a value's text against a regular expression from a bound
 * RegExValidationRuleWrapper. A blank pattern, a null value or TurnOff all count as valid. A
 * mismatch reports the wrapper's Message, or a generated message that names the pattern when
 * Message is blank.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace TeltaTro.Controls.Dialogs
{
    public class RegExValidationRule : ValidationRule
    {
        public RegExValidationRuleWrapper RegExValidationRuleWrapper { get; set; }
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var validationResult = ValidationResult.ValidResult;
            if (RegExValidationRuleWrapper.TurnOff)
                return validationResult;
            // A null, empty or white-space pattern means no constraint, so every value is valid.
            if (!string.IsNullOrWhiteSpace(RegExValidationRuleWrapper.Pattern))
            {
                var data = value != null ? value.ToString() : null;
                // If data is null then mark as being valid -if field
                // is mandatory then add a required-field validator to it as well
                if (value != null)
                {
                    // Test pattern matching
                    Regex r = new Regex(RegExValidationRuleWrapper.Pattern);
                    // IsMatch looks for a match anywhere in the text, so without ^ and $ anchors
                    // the pattern \d accepts "a1b".
                    if (r.IsMatch(data) == false)
                    {
                        string message = RegExValidationRuleWrapper.Message;

                        // When no custom message is set, Pattern_Validation is formatted with the
                        // pattern itself.
                        if (string.IsNullOrWhiteSpace(message))
                        {
                            message = string.Format(Properties.Resources.Pattern_Validation, RegExValidationRuleWrapper.Pattern);
                        }
                        validationResult = new ValidationResult(false, message);
                    }
                }
            }
            return validationResult;
        }
    }
}
