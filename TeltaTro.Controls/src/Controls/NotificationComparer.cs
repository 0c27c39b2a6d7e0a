/*
 * Supplies two helpers for notification lists. NotificationComparer orders notifications by time
 * and then by title in the chosen direction, and DateTimeFormatter turns a notification time into
 * a short relative label. Direction is read on every comparison, so it should be set before the
 * comparer is handed to a view.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Data;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// This class compare Notification used for
    /// Sorting Notifications
    /// </summary>
    public class NotificationComparer : IComparer
    {
        public ListSortDirection Direction;
        /// <summary>
        /// Compare method to compare objects
        /// </summary>
        /// <param name="x">First item to compare</param>
        /// <param name="y">Second item to compare</param>
        /// <returns>result of comparison</returns>
        public int Compare(object x, object y)
        {
            var first = (INotification)x;
            var second = (INotification)y;
            var compResult = 0;
            try
            {
                // If either item is null the pair compares equal; any exception inside the
                // comparison also yields 0.
                if (first != null && second != null)
                {
                    var xt = first.NotificationTime;
                    var yt = second.NotificationTime;

                    compResult = Direction == ListSortDirection.Descending ? DateTime.Compare(yt, xt) : DateTime.Compare(xt, yt);

                    // When both items are added at the same time, sort by title
                    if (compResult == 0)
                    {
                        string xtitle = first.Title;
                        string ytitle = second.Title;

                        // Ties on time are broken by ordinal title comparison, reversed for
                        // descending, so two notifications from the same instant still get a fixed
                        // order; when descending, "B" sorts before "A".
                        compResult = Direction == ListSortDirection.Descending ? string.Compare(ytitle, xtitle, StringComparison.Ordinal) : string.Compare(xtitle, ytitle, StringComparison.Ordinal);
                    }
                }
            }
            catch
            {
                return 0;
            }
            return compResult;
        }
    }

    internal sealed class DateTimeFormatter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // For notification list display, events happening same day should just show time
                return value != null ? FriendlyDateTimeFormat((DateTime)value) : string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts from the generic date-and-time format and replaces it for recent days. Today or
        /// yesterday gets its own label with only the time, and a date exactly seven days before
        /// today gets the weekday name and time. For example, if today is Wednesday, last
        /// Wednesday's date shows the weekday, while last Thursday's shows the full date.
        /// </summary>
        public static string FriendlyDateTimeFormat(DateTime dt)
        {
            var now = DateTime.Now;
            var friendlyDateTime = string.Format(TeltaTro.Controls.Properties.Resources.Notifications_ShortDateTime_Format, dt.ToShortDateString(), dt.ToShortTimeString());
            if (dt.Date == now.Date)
                friendlyDateTime = string.Format(TeltaTro.Controls.Properties.Resources.Notifications_Today_Label, dt.ToShortTimeString());
            else if (dt.Date == now.Date.AddDays(-1))
                friendlyDateTime = string.Format(TeltaTro.Controls.Properties.Resources.Notifications_Yesterday_Label, dt.ToShortTimeString());
            else if (dt.Date == now.Date.AddDays(-7))
                friendlyDateTime = string.Format(TeltaTro.Controls.Properties.Resources.Notifications_DayOfWeek_Label, dt.ToString("dddd"), dt.ToShortTimeString());
            return friendlyDateTime;
        }
    }
}
