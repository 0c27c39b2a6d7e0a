/*
 * Passes a value only when its text parses as an Int32 and, if a ValidRange is set, lies between
 * that range's Minimum and Maximum inclusive. With no range, any integer passes.
 */
using System.Globalization;
using System.Windows.Controls;

namespace WelviVio
{
    public class MinMaxValidationRule : ValidationRule
    {
        private Int32RangeChecker validRange;
        public Int32RangeChecker ValidRange
        {
            get { return validRange; }
            set { validRange = value; }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            int nCheckValue = int.MinValue;
            // Text such as 3.5 or 2147483648 fails to parse, and the range test cannot rescue the
            // result. Failures carry no error content.
            bool bIsInteger = int.TryParse(value.ToString(), out nCheckValue);

            bool bIsBetweenRange = true;
            if (null == this.validRange)
            {
                bIsBetweenRange = true;
            }
            else
            {
                bIsBetweenRange = (nCheckValue >= validRange.Minimum) && (nCheckValue <= validRange.Maximum);
            }

            return new ValidationResult(bIsInteger && bIsBetweenRange, null);
        }
    }
}
