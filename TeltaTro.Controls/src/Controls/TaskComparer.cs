/*
 * Orders task objects for a sorted list view. CurrentSort picks the primary key and Direction its
 * order; both must be set before sorting, since Compare reads them on every call. When the first
 * key ties, each column falls back to a second key, mostly start time, so equal names or durations
 * still get a definite order. Status sorting goes through SortByCurrentStatus, which ranks
 * statuses in a fixed order and breaks ties by start time.
 */
using System;
using System.Collections;
using System.ComponentModel;
using TeltaTro.Types;

namespace TeltaTro.Controls
{
    /// <summary>
    /// Class Name: TaskComparer
    /// Parent Class: IComparer
    /// Purpose: This is a class to Compare Tasks or elements in a list to sort them
    /// </summary>
    public class TaskComparer : IComparer
    {
        public SortColumn CurrentSort;
        public ListSortDirection Direction;

        /// <summary>
        /// The casts happen before the try, so an item that is not an ITaskBase throws. Only a
        /// failure while reading Name or StartTime, such as a null item, is swallowed and reported
        /// as equal (0).
        /// </summary>
        public int Compare(object x, object y)
        {
            var task1 = (ITaskBase)x;
            var task2 = (ITaskBase)y;
            int result = 0;
            string name1;
            string name2;
            DateTime time1;
            DateTime time2;
            try
            {
                name1 = task1.Name;
                name2 = task2.Name;
                time1 = task1.StartTime;
                time2 = task2.StartTime;
            }
            catch
            {
                return 0;
            }

            // A CurrentSort value with no case here leaves result at 0, so every pair compares
            // equal.
            switch (CurrentSort)
            {
                case SortColumn.TaskName:
                    result = Direction == ListSortDirection.Descending ? string.Compare(name2, name1, StringComparison.Ordinal) : string.Compare(name1, name2, StringComparison.Ordinal);
                    if (result == 0)
                    {
                        result = Direction == ListSortDirection.Descending ? DateTime.Compare(time2, time1) : DateTime.Compare(time1, time2);
                    }
                    break;

                case SortColumn.StartTime:
                    result = Direction == ListSortDirection.Descending ? DateTime.Compare(time2, time1) : DateTime.Compare(time1, time2);
                    if (result == 0)
                    {
                        result = Direction == ListSortDirection.Descending ? string.Compare(name2, name1, StringComparison.Ordinal) : string.Compare(name1, name2, StringComparison.Ordinal);
                    }
                    break;

                case SortColumn.EndTime:
                    result = Direction == ListSortDirection.Descending ? DateTime.Compare(task2.EndTime, task1.EndTime) : DateTime.Compare(task1.EndTime, task2.EndTime);
                    if (result == 0)
                    {
                        result = Direction == ListSortDirection.Descending ? DateTime.Compare(time2, time1) : DateTime.Compare(time1, time2);
                    }
                    break;

                // If both tasks implement ITimedTask, their own ElapsedTime values are compared.
                // If either does not, both fall back to EndTime minus StartTime; for example,
                // 10:00 to 10:05 gives five minutes. Ties are then broken by start time.
                case SortColumn.TimeElapsed:
                    var t1 = task1 as ITimedTask;
                    var t2 = task2 as ITimedTask;
                    if (t1 == null || t2 == null)
                    {
                        result = Direction == ListSortDirection.Ascending
                            ? TimeSpan.Compare(task1.EndTime.Subtract(time1), task2.EndTime.Subtract(time2))
                            : TimeSpan.Compare(task2.EndTime.Subtract(time2), task1.EndTime.Subtract(time1));
                    }
                    else
                    {
                        result = Direction == ListSortDirection.Ascending
                            ? TimeSpan.Compare(t1.ElapsedTime, t2.ElapsedTime)
                            : TimeSpan.Compare(t2.ElapsedTime, t1.ElapsedTime);

                    }

                    if (result == 0)
                    {
                        result = Direction == ListSortDirection.Descending ? DateTime.Compare(time2, time1) : DateTime.Compare(time1, time2);
                    }
                    break;

                case SortColumn.CurrentStatus:
                    // Descending swaps the arguments, which reverses the status ranking so
                    // Completed comes first and Executing last. The direction is still passed in
                    // so the tie-break can use it.
                    result = Direction == ListSortDirection.Descending ? SortByCurrentStatus(task2, task1, Direction) : SortByCurrentStatus(task1, task2, Direction);
                    break;

            }

            return result;
        }

        /// <summary>
        /// Ranks Executing, Paused, Unknown, None, Cancelled, Cancelling, Completed, and returns -1
        /// when x ranks higher. Equal statuses are ordered by start time. Because the caller has
        /// already swapped x and y for Descending, both branches put the later-started task first.
        /// </summary>
        private static int SortByCurrentStatus(ITaskBase x, ITaskBase y, ListSortDirection direction)
        {
            var status1 = x.CurrentStatus;
            var status2 = y.CurrentStatus;
            if (status1 == status2)
            {
                return direction == ListSortDirection.Descending ? DateTime.Compare(x.StartTime, y.StartTime) : DateTime.Compare(y.StartTime, x.StartTime);
            }

            // Executing on top
            if (status1 == TaskStatus.Executing) { return -1; }
            if (status2 == TaskStatus.Executing) { return 1; }

            // Paused second
            if (status1 == TaskStatus.Paused) { return -1; }
            if (status2 == TaskStatus.Paused) { return 1; }

            // Unknown third
            if (status1 == TaskStatus.Unknown) { return -1; }
            if (status2 == TaskStatus.Unknown) { return 1; }

            // Not started fourth
            if (status1 == TaskStatus.None) { return -1; }
            if (status2 == TaskStatus.None) { return 1; }

            // Cancelled fifth
            if (status1 == TaskStatus.Cancelled) { return -1; }
            if (status2 == TaskStatus.Cancelled) { return 1; }

            // Cancelling sixth
            if (status1 == TaskStatus.Cancelling) { return -1; }
            if (status2 == TaskStatus.Cancelling) { return 1; }

            // Completed last
            if (status1 == TaskStatus.Completed) { return -1; }
            if (status2 == TaskStatus.Completed) { return 1; }

            // Reached only when the statuses differ and neither is one of the seven ranked above.
            return 0;


        }
    }
}
