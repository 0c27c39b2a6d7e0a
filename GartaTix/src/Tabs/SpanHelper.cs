/*
 * Turns a TimeSpan into a fractional count of the chosen unit, using fixed day counts for weeks,
 * months, years and longer rather than calendar lengths.
 */
using System;
using TeltaTro.Types.Data;

namespace GartaTix.Tabs
{
    static class SpanHelper
    {
        public static double Age(this TimeSpan span, DateTimeUnit unit)
        {
            // Stays 0.0 for any unit not matched below, so an unlisted unit reads as zero age.
            double result = 0.0;
            if (unit == DateTimeUnit.Second)
            {
                result = span.TotalSeconds;
            }
            else if (unit == DateTimeUnit.Minute)
            {
                result = span.TotalMinutes;
            }
            else if (unit == DateTimeUnit.Hour)
            {
                result = span.TotalHours;
            }
            else if (unit == DateTimeUnit.Day)
            {
                result = span.TotalDays;
            }
            else if (unit == DateTimeUnit.Week)
            {
                result = span.TotalDays / 7;
            }
            else if (unit == DateTimeUnit.Month)
            {
                // Months are fixed at 30 days, so 45 days gives 1.5.
                result = span.TotalDays / 30;
            }
            else if (unit == DateTimeUnit.Year)
            {
                result = span.TotalDays / 365;
            }
            else if (unit == DateTimeUnit.Decade)
            {
                // A decade counts as 3650 days, so 730 days gives 0.2.
                result = span.TotalDays / 365 / 10;
            }
            else if (unit == DateTimeUnit.Century)
            {
                result = span.TotalDays / 365 / 100;
            }
            return result;
        } 
    }
}
