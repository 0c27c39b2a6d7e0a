using System;
using System.Globalization;
using System.Windows.Controls;
using TeltaTro.RasterEngine.UI.Models;
using TeltaTro.RasterEngine.UI.ViewModels;
using Strings = TeltaTro.RasterEngine.UI.Resources.Strings;

namespace TeltaTro.RasterEngine.UI.Controls
{
	/// <summary>
	/// Validates the Classified groups entered by the users.
	/// </summary>
	public class ValidateCreateRasterDataIntervalValue : ValidationRule
	{
		/// <summary>
        /// Validates the interval line of the edited data grid row.
        /// </summary>
        /// <param name="value">The binding group of the edited row</param>
        /// <param name="cultureInfo">The culture to use</param>
        /// <returns>The validation result</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            try
            {
                if (!(value is System.Windows.Data.BindingGroup))
                {
                    return ValidationResult.ValidResult;
                }

                // A row whose item is not an IntervalLine passes; a missing owner row throws and
                // is caught, which also passes.
                var inputIntervalLine = (((System.Windows.Data.BindingGroup)value).Owner as DataGridRow).Item as IntervalLine;
                
                if (inputIntervalLine != null)
                    {
                        // A row fails if either limit is bad or the two limits do not form a valid
                        // interval.
                        if (!inputIntervalLine.UpperLimitIsValid || !inputIntervalLine.LowerLimitIsValid || !inputIntervalLine.IsIntervalLineValid)
                        {
                            return new ValidationResult(false, Strings.ResourceManager.GetString("Classified_Options_Invalid_value"));
                        }
                    }
            }
            catch (Exception)
            {
            }

            return ValidationResult.ValidResult;
        }
    }
}
