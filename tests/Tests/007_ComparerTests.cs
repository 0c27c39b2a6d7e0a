/*
 * Sorts ArrayLists with TaskComparer and NotificationComparer in each direction and checks the
 * order. It also checks that comparing against null counts as equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using TeltaTro.Controls;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    public class TaskAndNotificationComparerTests
    {
        /// <summary>
        /// Only Name and StartTime take part in these sorts; every other member returns a constant
        /// or an empty list.
        /// </summary>
        private sealed class FakeTask : ITaskBase
        {
            /// <summary>
            /// Empty accessors, so no handler is ever stored.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public string Name { get; set; }
            public string Description => Name;
            public TaskStatus CurrentStatus { get; set; }
            public int CurrentProgress => 0;
            public int Total => 0;
            public string ProgressMessage => string.Empty;
            public DateTime StartTime { get; set; }
            public DateTime EndTime { get; set; }
            public IReadOnlyCollection<ITaskMessage> Messages => new List<ITaskMessage>();
            public IList<ITaskCommand> TaskCommands => new List<ITaskCommand>();
            public bool IsCancellationSupported => false;
            public void Start() { }
            public void Cancel() { }
        }

        [Fact]
        public void TaskComparer_SortsByName_ThenStartTime_BothDirections()
        {
            var t0 = new DateTime(2020, 1, 1);
            var a1 = new FakeTask { Name = "A", StartTime = t0.AddMinutes(1) };
            var a0 = new FakeTask { Name = "A", StartTime = t0 };
            var b = new FakeTask { Name = "B", StartTime = t0 };
            // Starts out of order, so the ascending sort has to use both the name and the start
            // time.
            var list = new ArrayList { b, a1, a0 };

            list.Sort(new TaskComparer { CurrentSort = SortColumn.TaskName, Direction = ListSortDirection.Ascending });
            // a0 and a1 share the name "A", so the earlier StartTime comes first.
            Assert.Equal(new object[] { a0, a1, b }, list.ToArray());

            list.Sort(new TaskComparer { CurrentSort = SortColumn.TaskName, Direction = ListSortDirection.Descending });
            // Descending reverses both keys: "B" first, then a1, which started later, before a0.
            Assert.Equal(new object[] { b, a1, a0 }, list.ToArray());
        }

        [Fact]
        public void NotificationComparer_NewestFirst_TiesByTitle_NullsEqual()
        {
            var t0 = new DateTime(2020, 1, 1);
            var older = new NotificationObject { Title = "Z", NotificationTime = t0 };
            var newerA = new NotificationObject { Title = "A", NotificationTime = t0.AddHours(1) };
            var newerB = new NotificationObject { Title = "B", NotificationTime = t0.AddHours(1) };
            var list = new ArrayList { older, newerA, newerB };

            var comparer = new NotificationComparer { Direction = ListSortDirection.Descending };
            list.Sort(comparer);

            // Newest first; newerA and newerB share a time, and in this direction the title tie
            // also comes out reversed, B before A.
            Assert.Equal(new object[] { newerB, newerA, older }, list.ToArray());
            // A null argument compares as 0 instead of throwing.
            Assert.Equal(0, comparer.Compare(null, older));
        }
    }
}
