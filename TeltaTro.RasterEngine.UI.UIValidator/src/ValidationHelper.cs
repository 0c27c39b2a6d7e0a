using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace TeltaTro.RasterEngine.UI.UIValidator
{
    public class ValidationHelper
    {
        private Dictionary<string, string> _validationErrors;
        private Dictionary<string, List<Func<ValidationResult>>> _validationRules;
        #region Initialize

        /// <summary>
        /// Initializes a new instance of the ValidationHelper class.
        /// </summary>
        public ValidationHelper()
        {
            _validationErrors = new Dictionary<string, string>();
            _validationRules = new Dictionary<string, List<Func<ValidationResult>>>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Error message.
        /// </summary>
        public string Error
        {
            get
            {
                // Gives only a fixed text; the per-field messages come from GetError.
                if (_validationErrors.Count == 0)
                    return string.Empty;
                return "Error";
            }
        }
        public bool HasValidationErrors
        {
            get
            {
                return _validationErrors.Count > 0;
            }
        }
        #endregion
        #region Publics

        /// <summary>
        /// Add a validation rule for a specific property.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="validateDelegate">Validation method.</param>
        public void AddRule(string propertyName, Func<ValidationResult> validateDelegate)
        {
            // Rules accumulate per field, and adding the same delegate twice runs it twice.
            if (_validationRules.ContainsKey(propertyName))
                _validationRules[propertyName].Add(validateDelegate);
            else
                _validationRules.Add(propertyName, new List<Func<ValidationResult>>() { validateDelegate });
        }

        /// <summary>
        /// List of validation methods for a specific property.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        public List<Func<ValidationResult>> GetRules(string propertyName)
        {
            // Returns the live list, so changes to it alter the rules used by Validate.
            if (_validationRules.Count == 0 || !_validationRules.ContainsKey(propertyName))
                return null;
            return _validationRules[propertyName];
        }

        /// <summary>
        /// Validate a specific property.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        public string Validate(string propertyName)
        {
            // Null means no rules are registered, so nothing is checked and any stored message
            // stays.
            List<Func<ValidationResult>> RulesList = GetRules(propertyName);
            bool hasValidationErrorOccured = false;
            if (RulesList != null)
            {
                foreach (var item in RulesList)
                {
                    // Rules run in the order they were added; a rule that throws stops validation
                    // and leaves the stored message unchanged.
                    ValidationResult result = item();
                    if (!result.IsValid)
                    {
                        hasValidationErrorOccured = true;
                        if (_validationErrors.ContainsKey(propertyName))
                        {
                            //override the message if a new message comes for the same property.
                            _validationErrors[propertyName] = result.ErrorContent.ToString();
                        }
                        else
                            _validationErrors.Add(propertyName, result.ErrorContent.ToString());

                        // Only the first failing rule's message is kept, so later rules are not
                        // run for this field.
                        break;
                    }
                }
                // The field's message is removed only after every rule has passed.
                if (!hasValidationErrorOccured && _validationErrors.ContainsKey(propertyName))
                    _validationErrors.Remove(propertyName);
            }
            // Always empty whatever the outcome; read the message through GetError.
            return string.Empty;
        }

        /// <summary>
        /// Gets the error message from validation list.
        /// </summary>
        public string GetError(string propertyName)
        {
            // Fields that never failed, or have since passed, give an empty string.
            if (_validationErrors.ContainsKey(propertyName))
                return _validationErrors[propertyName];
            return string.Empty;
        }

        /// <summary>
        /// List of validation errors after validating all the rules.
        /// </summary>
        public Dictionary<string, string> ValidationErrors
        {
            get
            {
                return _validationErrors;
            }
            set
            {
                // Replaces the whole map, so HasValidationErrors and GetError read the new one.
                _validationErrors = value;
            }
        }
        #endregion
    }
}
