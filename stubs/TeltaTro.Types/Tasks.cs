// Stand-in for the host's TeltaTro.Types object model (served by the native engine): tasks (background jobs the
// task manager shows) and the task contracts. TaskBase runs its work on a BackgroundWorker.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TeltaTro.Types
{
    /// <summary>A task as the task manager sees it.</summary>
    public partial interface ITaskBase : INotifyPropertyChanged
    {
        string Name { get; }
        string Description { get; }
        TaskStatus CurrentStatus { get; }
        int CurrentProgress { get; }
        int Total { get; }
        string ProgressMessage { get; }
        DateTime StartTime { get; }
        DateTime EndTime { get; }
        IReadOnlyCollection<ITaskMessage> Messages { get; }
        IList<ITaskCommand> TaskCommands { get; }
        bool IsCancellationSupported { get; }
        void Start();
        void Cancel();
    }

    /// <summary>A task that reports its running time itself.</summary>
    public partial interface ITimedTask
    {
        TimeSpan ElapsedTime { get; }
    }

    /// <summary>A message a task logged.</summary>
    public partial interface ITaskMessage
    {
        MessageSeverity Severity { get; }
        string Message { get; }
        DateTime TimeStamp { get; }
    }

    /// <summary>A command offered on a task (for example "Open table").</summary>
    public partial interface ITaskCommand
    {
        ICommandContract Command { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Image { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>A task command shown only in some task states.</summary>
    public partial interface ITaskCommandEx
    {
        IEnumerable<TaskStatus> CommandVisibility { get; set; }
    }

    /// <summary>Base of a background task: runs worker_DoWork on a BackgroundWorker, keeps status, progress and messages,
    /// and is listed in TeltaTroTasks while it exists.</summary>
    public abstract partial class TaskBase : CrossAppDomainObject, ITaskBase, ITimedTask
    {
        protected readonly List<ITaskMessage> _messages = new List<ITaskMessage>();
        private readonly List<ITaskCommand> _taskCommands = new List<ITaskCommand>();
        private BackgroundWorker _worker;
        private string _name;
        private string _description;
        private TaskStatus _currentStatus = TaskStatus.None;
        private int _currentProgress;
        private int _total;
        private string _progressMessage;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when the work has finished (any status).</summary>
        public event EventHandler TaskCompleted;

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged(); }
        }

        public TaskStatus CurrentStatus
        {
            get { return _currentStatus; }
            set
            {
                if (_currentStatus == value) return;
                _currentStatus = value;
                OnPropertyChanged();
            }
        }

        public int CurrentProgress
        {
            get { return _currentProgress; }
            set { _currentProgress = value; OnPropertyChanged(); }
        }

        public int Total
        {
            get { return _total; }
            set { _total = value; OnPropertyChanged(); }
        }

        public string ProgressMessage
        {
            get { return _progressMessage; }
            set { _progressMessage = value; OnPropertyChanged(); }
        }

        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        public TimeSpan ElapsedTime => StartTime == default(DateTime) ? TimeSpan.Zero : (EndTime == default(DateTime) ? DateTime.Now : EndTime) - StartTime;
        public IReadOnlyCollection<ITaskMessage> Messages => new ReadOnlyCollection<ITaskMessage>(_messages.ToArray());
        public IList<ITaskCommand> TaskCommands => _taskCommands;
        public bool IsCancellationSupported { get; protected set; }

        /// <summary>True once Cancel has been asked for.</summary>
        public bool IsCancelationPending => _worker != null && _worker.CancellationPending;

        /// <summary>Adds the task to the task list and starts the work.</summary>
        public void Start()
        {
            if (_worker != null)
                return;
            _worker = new BackgroundWorker { WorkerSupportsCancellation = IsCancellationSupported, WorkerReportsProgress = true };
            _worker.DoWork += worker_DoWork;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            StartTime = DateTime.Now;
            if (!TeltaTroTasks.InternalTaskCollection.Contains(this))
                TeltaTroTasks.InternalTaskCollection.Add(this);
            CurrentStatus = TaskStatus.Running;
            _worker.RunWorkerAsync();
        }

        public void Cancel()
        {
            if (_worker == null || !IsCancellationSupported || !_worker.IsBusy)
                return;
            CurrentStatus = TaskStatus.Cancelling;
            _worker.CancelAsync();
        }

        /// <summary>The work, run on the worker thread.</summary>
        public abstract void worker_DoWork(object sender, DoWorkEventArgs e);

        /// <summary>Runs when the work has finished: records the end time and the final status.</summary>
        protected virtual void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EndTime = DateTime.Now;
            if (e.Error != null)
            {
                _messages.Add(new TaskMessageRecord(e.Error.Message, DateTime.Now, MessageSeverity.FATAL));
                CurrentStatus = TaskStatus.Errored;
            }
            else if (e.Cancelled && CurrentStatus != TaskStatus.Errored)
            {
                CurrentStatus = TaskStatus.Cancelled;
            }
            else if (CurrentStatus == TaskStatus.Running)
            {
                CurrentStatus = TaskStatus.Completed;
            }
            OnPropertyChanged(nameof(Messages));
            TaskCompleted?.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _worker != null)
            {
                _worker.DoWork -= worker_DoWork;
                _worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
                _worker.Dispose();
            }
            TeltaTroTasks.InternalTaskCollection.Remove(this);
            base.Dispose(disposing);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>Plain task message.</summary>
    public partial class TaskMessageRecord : CrossAppDomainObject, ITaskMessage
    {
        public TaskMessageRecord(string message, DateTime timeStamp, MessageSeverity severity)
        {
            Message = message;
            TimeStamp = timeStamp;
            Severity = severity;
        }

        public MessageSeverity Severity { get; }
        public string Message { get; }
        public DateTime TimeStamp { get; }
    }

    /// <summary>The task list the shell's task manager shows.</summary>
    public static partial class TeltaTroTasks
    {
        public static TeltaTroObservableCollection<ITaskBase> InternalTaskCollection { get; } = new TeltaTroObservableCollection<ITaskBase>();
    }
}
