// Stand-in for the host's TeltaTro.Types object model: SDK helpers (these do their real work).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace TeltaTro.Types
{
    /// <summary>A MarshalByRefObject that lives as long as its AppDomain (no lease expiry).</summary>
    public partial class CrossAppDomainObject : MarshalByRefObject, IDisposable
    {
        private bool _disposed;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            _disposed = true;
        }
    }

    /// <summary>An ObservableCollection that can take many items at once and raise one Reset, and that relays
    /// its items' PropertyChanged (sender: the item) and removals.</summary>
    public partial class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        private bool _suppressNotification;

        /// <summary>An item's PropertyChanged; the sender is the item.</summary>
        public event PropertyChangedEventHandler ItemPropertyChanged;

        /// <summary>An item was removed; the sender is the item.</summary>
        public event EventHandler ItemRemoved;

        protected override void InsertItem(int index, T item)
        {
            Hook(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            var old = this[index];
            Unhook(old);
            Hook(item);
            base.SetItem(index, item);
            if (!ReferenceEquals(old, item))
                ItemRemoved?.Invoke(old, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            Unhook(old);
            base.RemoveItem(index);
            ItemRemoved?.Invoke(old, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            var old = new List<T>(this);
            foreach (var item in old)
                Unhook(item);
            base.ClearItems();
            foreach (var item in old)
                ItemRemoved?.Invoke(item, EventArgs.Empty);
        }

        private void Hook(T item)
        {
            if (item is INotifyPropertyChanged npc)
                npc.PropertyChanged += OnItemPropertyChanged;
        }

        private void Unhook(T item)
        {
            if (item is INotifyPropertyChanged npc)
                npc.PropertyChanged -= OnItemPropertyChanged;
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ItemPropertyChanged?.Invoke(sender, e);
        }

        public ObservableCollectionEx()
        {
        }

        public ObservableCollectionEx(IEnumerable<T> collection) : base(collection)
        {
            foreach (var item in Items)
                Hook(item);
        }

        public ObservableCollectionEx(List<T> list) : base(list)
        {
            foreach (var item in Items)
                Hook(item);
        }

        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            _suppressNotification = true;
            try
            {
                foreach (var item in items)
                    Add(item);
            }
            finally
            {
                _suppressNotification = false;
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void RemoveRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));
            _suppressNotification = true;
            try
            {
                foreach (var item in new List<T>(items))
                    Remove(item);
            }
            finally
            {
                _suppressNotification = false;
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public void Reset(IEnumerable<T> items)
        {
            _suppressNotification = true;
            try
            {
                Clear();
                if (items != null)
                    foreach (var item in items)
                        Add(item);
            }
            finally
            {
                _suppressNotification = false;
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_suppressNotification)
                return;
            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_suppressNotification)
                return;
            base.OnPropertyChanged(e);
        }
    }

    /// <summary>The observable collection the object model hands out (tables, tasks, notifications).</summary>
    public partial class TeltaTroObservableCollection<T> : ObservableCollectionEx<T>
    {
        public TeltaTroObservableCollection()
        {
        }

        public TeltaTroObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }
    }

    /// <summary>An observable collection for long lists (recent files…): AddRange/Reset raise a single Reset.</summary>
    public partial class FastObservableCollection<T> : ObservableCollectionEx<T>
    {
        private bool _suspended;
        private bool _changedWhileSuspended;

        public FastObservableCollection()
        {
        }

        public FastObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>Holds back change notifications until NotifyChanges.</summary>
        public void SuspendCollectionChangeNotification()
        {
            _suspended = true;
        }

        /// <summary>Resumes notifications and raises one Reset if anything changed meanwhile.</summary>
        public void NotifyChanges()
        {
            _suspended = false;
            if (!_changedWhileSuspended)
                return;
            _changedWhileSuspended = false;
            base.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            base.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            base.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_suspended)
            {
                _changedWhileSuspended = true;
                return;
            }
            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_suspended)
                return;
            base.OnPropertyChanged(e);
        }
    }

    /// <summary>An ICommand that calls the given delegates.</summary>
    public partial class DelegateCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public DelegateCommand(Action<object> execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public DelegateCommand(Action execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            if (execute == null)
                throw new ArgumentNullException(nameof(execute));
            _execute = o => execute();
            if (canExecute != null)
                _canExecute = o => canExecute();
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }
    }

    /// <summary>Enum helpers.</summary>
    public static partial class EnumAttributeExtensions
    {
        /// <summary>The attribute of type T on the enum value's field, or null.</summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            if (value == null)
                return null;
            var field = value.GetType().GetField(value.ToString());
            if (field == null)
                return null;
            return (T)Attribute.GetCustomAttribute(field, typeof(T));
        }
    }
}
