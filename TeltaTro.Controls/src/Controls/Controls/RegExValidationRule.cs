using TeltaTro.Controls.Properties;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace TeltaTro.Controls.Controls
{
    /// <summary>
    /// Validation rule to validate a field in a datacontext dialog based 
    /// form against a given regular expression
    /// </summary>
    public class RegExValidationRule : ValidationRule
    {
        /// <summary>
        /// Validation object that is bound to.
        /// Has Pattern and Matching Message to return info.
        /// </summary>
        public RegExValidationRuleWrapper RegExValidationRuleWrapper
        { get; set; }

        /// <summary>
        /// Overriden Validate routine uses Regular Expression Pattern to verify user input is valid
        /// and returns an error message based on RegExValidationRuleWrapers Pattern and Mesage properties
        /// if it fails.
        /// </summary>
        /// <param name="value">User input data as a string</param>
        /// <param name="cultureInfo">Culture of the user.</param>
        /// <returns><see cref="ValidationResult"/></returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Starts valid; only a non-null value that fails the pattern replaces this result.
            ValidationResult result = new ValidationResult(true, null);

            string userFieldData = value?.ToString();

            // IsMatch succeeds on a match anywhere in the text, so a pattern needs ^ and $ to
            // constrain the whole entry. The Regex is rebuilt on each call, so Pattern changes
            // apply at once.
            if (value != null && !new Regex(RegExValidationRuleWrapper.Pattern).IsMatch(userFieldData))
            {
                string message = RegExValidationRuleWrapper.Message;
                // Whitespace-only Message counts as unset.
                if (string.IsNullOrWhiteSpace(message))
                {
                    message = string.Format(Resources.Pattern_Validation, RegExValidationRuleWrapper.Pattern);
                }

                result = new ValidationResult(false, message);
            }

            return result;
        }
    }
}
