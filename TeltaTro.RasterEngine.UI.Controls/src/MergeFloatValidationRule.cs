using System;
using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.RasterEngine.UI.Resources;
using System.Globalization;
using System.Threading;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// A class which provides a validation rule for a float value within the context of grid items which are to be merged.
    /// </summary>
    public class MergeFloatValidationRule : ValidationRule
    {
        /// <summary>
        /// Validates an object
        /// </summary>
        /// <param name="value">Object to be validated</param>
        /// <param name="cultureInfo">Culture information of the origin of the conversion attempt</param>
        /// <returns>Whether the Validate method succeeded or not</returns>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // This overload accepts everything. The real check is in the overload that receives
            // the binding expression.
            return new ValidationResult(true, null);
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo, BindingExpressionBase bindingExpression)
        {
            // The item being edited is the binding's resolved source. If it is not a
            // MergeGridItem, only the result is returned and no flag is set.
            MergeGridItem mergeItem = (bindingExpression as BindingExpression).ResolvedSource as MergeGridItem;
            
            try
            {
                // An empty string is rejected without changing HasError. The value is parsed with
                // the thread's current culture rather than cultureInfo, so for example "1,5" is
                // valid only where the comma is the decimal separator.
                if (((string)value).Length > 0)
                    float.Parse((string)value, Thread.CurrentThread.CurrentCulture);
                else
                    return new ValidationResult(false, Strings.ResourceManager.GetString("ErrorMessage_InvalidNumber"));
            }
            catch (Exception)
            {
                // HasError is kept on the item so the view model can see invalid rows outside the
                // binding.
                if (mergeItem != null)
                    mergeItem.HasError = true;
                return new ValidationResult(false, Strings.ResourceManager.GetString("ErrorMessage_InvalidNumber"));
            }

            if (mergeItem != null)
                mergeItem.HasError = false;

            return new ValidationResult(true, null);

        }

    }

}
