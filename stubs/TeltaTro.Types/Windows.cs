// Stand-in for the host's TeltaTro.Types object model (served by the native engine): window info and window lists.
// The engine creates a WindowInfo for each document/tool window it opens; the shell docks its UserControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;

namespace TeltaTro.Types
{
    /// <summary>One window of the application (map, browser, layout, tool window…).</summary>
    public partial interface IWindowInfo
    {
        int WindowId { get; }
        WindowType WindowType { get; }
        string Caption { get; set; }
        bool Visible { get; set; }
        bool IsDocumentWindow { get; }
        bool IsHideOnCloseButton { get; }
        bool IsReparented { get; }
        bool IsEmbedded { get; }
        /// <summary>The id of the window this one is embedded in (for a map in a layout frame), or 0.</summary>
        int EmbeddedParentWindowId { get; }
        DateTime ActivatedTime { get; }
        void Close(bool interactive);
    }

    /// <summary>Plain window record: keeps its id, type, caption, hosted control and state.</summary>
    public partial class WindowInfo : CrossAppDomainObject, IWindowInfo, INotifyPropertyChanged
    {
        private string _caption;
        private bool _visible = true;
        private bool _isSelectedTab;

        /// <summary>True while the add-ins should be told about this window's show/hide.</summary>
        public bool _shouldFireEventToAddin = true;

        public WindowInfo()
        {
        }

        public WindowInfo(int windowId, WindowType windowType, string caption, object userControl = null)
        {
            WindowId = windowId;
            WindowType = windowType;
            _caption = caption;
            _userControl = userControl;
            IsDocumentWindow = windowType == WindowType.Map || windowType == WindowType.Browser || windowType == WindowType.Layout
                               || windowType == WindowType.ComposerView || windowType == WindowType.Graph || windowType == WindowType.Redistricter
                               || windowType == WindowType.LayoutDesigner || windowType == WindowType.Mapper3D || windowType == WindowType.Document;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised by Close; the list that holds this window drops it.</summary>
        public event EventHandler Closed;

        public int WindowId { get; set; }
        public WindowType WindowType { get; set; }

        /// <summary>True when the given element is this window's control (compared without touching WPF types).</summary>
        public bool HasUserControl(object control) => control != null && ReferenceEquals(_userControl, control);
        // Kept as object so WindowInfo loads where WPF is absent (Mono test runs).
        private object _userControl;

        /// <summary>The shell's control that shows the window.</summary>
        public FrameworkElement UserControl
        {
            get { return _userControl as FrameworkElement; }
            set { _userControl = value; }
        }
        public bool IsDocumentWindow { get; set; }
        public bool IsHideOnCloseButton { get; set; }
        public bool IsReparented { get; set; }
        public bool IsEmbedded { get; set; }
        public int EmbeddedParentWindowId { get; set; }
        public bool IsClosed { get; private set; }
        public DateTime ActivatedTime { get; set; }

        /// <summary>The window's last floating rectangle in screen coordinates, or Rect.Empty.</summary>
        public Rect ContentRect { get; set; } = Rect.Empty;

        public string Caption
        {
            get { return _caption; }
            set
            {
                if (_caption == value) return;
                _caption = value;
                OnPropertyChanged();
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                OnPropertyChanged();
            }
        }

        public bool IsSelectedTab
        {
            get { return _isSelectedTab; }
            set
            {
                if (_isSelectedTab == value) return;
                _isSelectedTab = value;
                OnPropertyChanged();
            }
        }

        public void SetVisible(bool visible)
        {
            Visible = visible;
        }

        public void Close(bool interactive)
        {
            if (IsClosed) return;
            IsClosed = true;
            Visible = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Makes a new window of the same type and caption; the window list that owns this one adds it.</summary>
        public WindowInfo Clone()
        {
            var clone = new WindowInfo(0, WindowType, Caption) { IsDocumentWindow = IsDocumentWindow, ContentRect = ContentRect };
            Cloned?.Invoke(this, clone);
            return clone;
        }

        /// <summary>Raised by Clone with the new window.</summary>
        public event EventHandler<WindowInfo> Cloned;

        /// <summary>Moves the floating rectangle onto a screen when no screen shows it.</summary>
        public void BringFloatingRectIntoView(bool primaryMonitor)
        {
            if (ContentRect == Rect.Empty)
                return;
            var screens = primaryMonitor ? new[] { Screen.PrimaryScreen } : Screen.AllScreens;
            var rect = ContentRect;
            foreach (var screen in screens)
            {
                var area = new Rect(screen.WorkingArea.X, screen.WorkingArea.Y, screen.WorkingArea.Width, screen.WorkingArea.Height);
                if (area.IntersectsWith(rect))
                    return;
            }
            var target = (Screen.PrimaryScreen ?? screens.FirstOrDefault())?.WorkingArea;
            if (target == null)
                return;
            var t = target.Value;
            ContentRect = new Rect(t.X, t.Y, Math.Min(rect.Width, t.Width), Math.Min(rect.Height, t.Height));
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    /// <summary>The open windows of the application.</summary>
    public partial interface IWindowList : IEnumerable<IWindowInfo>
    {
        int Count { get; }
        IWindowInfo FromId(int windowId);
        /// <summary>The window whose UserControl is the given element (typed object so the list loads without WPF).</summary>
        IWindowInfo FromControl(object control);
    }

    /// <summary>Plain window list: keeps the windows added to it and drops them when they close.</summary>
    public partial class WindowList : CrossAppDomainObject, IWindowList
    {
        private readonly List<IWindowInfo> _windows = new List<IWindowInfo>();
        private int _nextId = 1;

        public int Count => _windows.Count;

        /// <summary>Adds a window; a WindowInfo without an id gets the next free one.</summary>
        public void Add(IWindowInfo window)
        {
            if (window == null || _windows.Contains(window))
                return;
            if (window is WindowInfo wi)
            {
                if (wi.WindowId <= 0)
                    wi.WindowId = _nextId;
                _nextId = Math.Max(_nextId, wi.WindowId + 1);
                wi.Closed += OnWindowClosed;
                wi.Cloned += OnWindowCloned;
            }
            _windows.Add(window);
        }

        public bool Remove(IWindowInfo window)
        {
            if (window is WindowInfo wi)
            {
                wi.Closed -= OnWindowClosed;
                wi.Cloned -= OnWindowCloned;
            }
            return _windows.Remove(window);
        }

        public void Clear()
        {
            foreach (var window in _windows.ToArray())
                Remove(window);
        }

        public IWindowInfo FromId(int windowId)
        {
            return _windows.FirstOrDefault(w => w.WindowId == windowId);
        }

        public IWindowInfo FromControl(object control)
        {
            if (control == null)
                return null;
            return _windows.OfType<WindowInfo>().FirstOrDefault(w => w.HasUserControl(control));
        }

        public IEnumerator<IWindowInfo> GetEnumerator()
        {
            return _windows.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            Remove(sender as IWindowInfo);
        }

        private void OnWindowCloned(object sender, WindowInfo clone)
        {
            Add(clone);
        }
    }
}
