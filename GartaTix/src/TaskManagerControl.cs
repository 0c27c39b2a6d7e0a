using System.Windows.Controls;
using System.Windows.Data;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>
    /// The content of the task manager tool window: the background tasks (TeltaTroTasks) with
    /// their status and progress.
    /// </summary>
    public class TaskManagerControl : UserControl
    {
        private readonly ListView _tasks = new ListView();

        public TaskManagerControl()
        {
            var view = new GridView();
            view.Columns.Add(new GridViewColumn { Header = "Name", DisplayMemberBinding = new Binding(nameof(ITaskBase.Name)) });
            view.Columns.Add(new GridViewColumn { Header = "Status", DisplayMemberBinding = new Binding(nameof(ITaskBase.CurrentStatus)) });
            view.Columns.Add(new GridViewColumn { Header = "Progress", DisplayMemberBinding = new Binding(nameof(ITaskBase.ProgressMessage)) });
            view.Columns.Add(new GridViewColumn { Header = "Started", DisplayMemberBinding = new Binding(nameof(ITaskBase.StartTime)) });
            _tasks.View = view;
            _tasks.ItemsSource = TeltaTroTasks.InternalTaskCollection;
            Content = _tasks;
        }

        /// <summary>The preferences changed: the list is shown again.</summary>
        public void ApplyPreferences()
        {
            CollectionViewSource.GetDefaultView(_tasks.ItemsSource)?.Refresh();
        }
    }
}
