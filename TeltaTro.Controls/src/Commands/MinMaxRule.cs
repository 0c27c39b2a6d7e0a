/*
 * Checks that a bound text value parses as an integer within the inclusive range Min to Max, and
 * picks a resource message depending on which bounds were changed from their full-range defaults.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

namespace TeltaTro.Commands
{
    public class MinMaxRule : ValidationRule
    {
        private int _min = Int32.MinValue;
        private int _max = Int32.MaxValue;

        private static readonly string _mbValueBetween = Controls.Properties.Resources.WorkspacePreferences_MsgBox_ValueBetween;
        private static readonly string _mbValueGreater = Controls.Properties.Resources.WorkspacePreferences_MsgBox_ValueGreater;
        private static readonly string _mbValueLesser = Controls.Properties.Resources.WorkspacePreferences_MsgBox_ValueLesser;

        public int Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public int Max
        {
            get { return _max; }
            set { _max = value; }
        }


        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // An empty string skips parsing and is checked as 0, while a non-string, null or
            // unparsable value is caught and reported with the exception's message.
            int i = 0;
            try
            {
                if (((string) value).Length > 0)
                {
                    i = int.Parse(value as string);
                }
            }
            catch (Exception ex)
            {
                return new ValidationResult(false, ex.Message);
            }

            // With Min left unset, only the upper bound is named; for example, Max 10 and input 12
            // give the lesser message with 10.
            if (_min == int.MinValue && i > _max)
                return new ValidationResult(false, string.Format(_mbValueLesser, Max));

            if (_max == int.MaxValue && i < _min)
                return new ValidationResult(false, string.Format(_mbValueGreater + _min));

            if (i < _min || i > _max)
                return new ValidationResult(false, string.Format(_mbValueBetween, Min, Max));

            return new ValidationResult(true, null);
        }
    }
}
