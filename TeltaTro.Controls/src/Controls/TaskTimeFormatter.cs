/*
 * Turns a TimeSpan into a short, readable duration, choosing the unit by size, for display through
 * a one-way value converter.
 */
using System;
using System.Windows.Data;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Class Name: TaskTimeFormatter
    /// Parent Class: IValueConverter
    /// Purpose: This is a class to Convert task time to a string value
    /// </summary>
    public sealed class TaskTimeFormatter : IValueConverter
    {
        /// <summary>
        /// Anything that is not a boxed TimeSpan, null included, makes the unboxing throw, and an
        /// empty string is shown.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                return FriendlyTimeFormat((TimeSpan)value);
            }
            catch
            {
                return "";
            }
        }

        public object ConvertBack(object value, System.Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Thresholds are checked smallest first, each number followed by its resource unit. For
        /// example, 250 ms gives 250 milliseconds, 1234 ms gives 1.2 seconds, 75 s gives 75
        /// seconds, exactly 90 minutes still uses minutes, 91 minutes gives 1.52 hours and 48 hours
        /// gives 2 days. Numbers are formatted with the current culture, not the culture argument.
        /// </summary>
        public static string FriendlyTimeFormat(TimeSpan ts)
        {
            if (ts.TotalMilliseconds < 500)
            {
                return $"{Math.Round(ts.TotalMilliseconds)} {Properties.Resources.TimeUnit_Milliseconds}";
            }
            if (ts.TotalMilliseconds < 5000)
            {
                return $"{Math.Round(ts.TotalMilliseconds / 1000, 1)} {Properties.Resources.TimeUnit_Second}";
            }
            if (ts.TotalSeconds < 120)
            {
                return $"{Math.Round(ts.TotalSeconds)} {Properties.Resources.TimeUnit_Seconds}";
            }
            if (ts.TotalMinutes <= 90)
            {
                return $"{Math.Round(ts.TotalMinutes, 1)} {Properties.Resources.TimeUnit_Minutes}";
            }
            if (ts.TotalHours < 48)
            {
                return $"{Math.Round(ts.TotalHours, 2)} {Properties.Resources.TimeUnit_Hours}";
            }
            return $"{Math.Round(ts.TotalDays, 2)} {Properties.Resources.TimeUnit_Days}";
        }
    }
}
