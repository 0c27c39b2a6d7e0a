/*
 * A WPF validation rule that accepts text parsing as a long within the inclusive Min to Max range
 * of a bound IntegerMinMaxRuleWrapper. For date and time column types, the bounds are stored as
 * packed digit numbers and are rendered as dates or times only for the error message. Comparison
 * always uses the raw long values. TurnOff on the wrapper skips every check.
 */
using TeltaTro.Types.Data;
using TeltaTro.Controls.ViewModels;
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.Controls.Dialogs
{
    public class IntegerMinMaxRule : ValidationRule
    {
        /// <summary>
        /// Without an explicit setting the rule treats its column as Integer, so the date branch is
        /// skipped. The setter is internal, so only this assembly can change the type.
        /// </summary>
        public IntegerMinMaxRule()
        {
            ColumnType = ColumnType.Integer;
        }
        public ColumnType ColumnType { get; internal set; }
        public IntegerMinMaxRuleWrapper IntegerMinMaxRuleWrapper { get; set; }

        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
           
            if (IntegerMinMaxRuleWrapper.TurnOff)
                return new ValidationResult(true, null);

            long val = 0;
            // N0 adds group separators and no decimals, so 1234567 shows as "1,234,567" in en-US.
            string min = string.Format("{0:N0}", IntegerMinMaxRuleWrapper.Min);
            string max = string.Format("{0:N0}", IntegerMinMaxRuleWrapper.Max);
           

            // For date-like columns the bounds are read as packed digits and rebuilt as readable
            // text: Date uses yyyyMMdd, DateTime uses yyyyMMddHHmmssfff, and Time uses HHmmssfff.
            if (ColumnHelper.IsDateTime(ColumnType))
            {
                try
                {
                    min = $"{IntegerMinMaxRuleWrapper.Min}";
                    max = $"{IntegerMinMaxRuleWrapper.Max}";

                    if (ColumnType == ColumnType.Date)
                    {
                        min = DateTime.ParseExact(min, "yyyyMMdd", CultureInfo.CurrentCulture).ToShortDateString();
                        max = DateTime.ParseExact(max, "yyyyMMdd", CultureInfo.CurrentCulture).ToShortDateString();
                    }
                    else if (ColumnType == ColumnType.DateTime)
                    {
                        min = DateTime.ParseExact(min, "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture).ToString();
                        max = DateTime.ParseExact(max, "yyyyMMddHHmmssfff", CultureInfo.CurrentCulture).ToString();
                    }
                    else if (ColumnType == ColumnType.Time)
                    {                        
                        // Only max is converted in the Time case, so min stays as its plain
                        // digits.
                        max = DateTime.ParseExact(max, "HHmmssfff", CultureInfo.CurrentCulture).ToLongTimeString();
                        
                    }
                }
                catch
                {
                    // Any parse failure, such as a default long.MinValue that is not a valid date,
                    // resets both bounds to their plain digits. This also undoes a min that was
                    // already converted.
                    min = $"{IntegerMinMaxRuleWrapper.Min}";
                    max = $"{IntegerMinMaxRuleWrapper.Max}";
                }
            }

            try
            {
                var data = value != null ? value.ToString() : null;
                if (!string.IsNullOrEmpty(data))
                {
                    // Leading and trailing white space, a sign and thousands separators are
                    // allowed, so "1,234" gives 1234 in en-US. A decimal point, or a value outside
                    // the long range, throws and lands in the catch.
                    val = long.Parse(data, NumberStyles.Integer | NumberStyles.AllowThousands, System.Globalization.CultureInfo.CurrentCulture.NumberFormat);
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception)
            {
                return new ValidationResult(false, string.Format(Properties.Resources.Integer_Validation));
            }

            // The bounds are inclusive and compared as raw longs, so for date columns the typed
            // value must also be in the packed digit form.
            if ((IntegerMinMaxRuleWrapper.Min > val || val > IntegerMinMaxRuleWrapper.Max))
            {

                return new ValidationResult(false, string.Format(Properties.Resources.Range_Validation, min, max));
            }

            return new ValidationResult(true, null);
        }
    }
}
