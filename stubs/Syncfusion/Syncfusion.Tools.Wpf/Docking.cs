// Stand-in for the Syncfusion WPF suite (commercial, not served): the docking manager and its helper types,
// written from the project's callers on standard WPF controls. The manager keeps its children, lays them out by
// their attached State (docked beside the documents, tabbed in the document container, floating in their own
// window at their FloatingWindowRect, which follows the window, hidden), tracks the active window and raises the
// state, close and selection events the shell handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml.Serialization;

namespace Syncfusion.Windows.Tools.Controls
{
    /// <summary>
    /// Every layout change goes through one pass, UpdateLayoutOfChildren. It runs when the manager
    /// loads. After that it also runs whenever a child is added or removed, or a child's State,
    /// side, target or docked size changes. Before loading, DockStateChanging and DockStateChanged
    /// still fire but nothing moves. Each child keeps one reused DockedElementTabbedHost and at
    /// most one NativeFloatWindow. The OwnerManager attached value lets static property callbacks
    /// find a child's manager. Unlike the Syncfusion control, this stub has no dragging of windows,
    /// no auto-hide strip and no tabbing of docked windows together, so each docked window gets a
    /// strip of its own beside the documents.
    /// </summary>
    public enum DockState
    {
        Dock,
        Float,
        AutoHidden,
        Hidden,
        Document,
    }

    public enum DockSide
    {
        Left,
        Top,
        Right,
        Bottom,
        Tabbed,
        None,
    }

    public delegate void DockStateHandler(FrameworkElement sender, DockStateEventArgs e);

    public delegate void DockStateChangingHandler(FrameworkElement sender, DockStateChangingEventArgs e);

    public delegate void IsSelectedChangedHandler(FrameworkElement sender, IsSelectedChangedEventArgs e);

    [ContentProperty("Children")]
    public partial class DockingManager : ContentControl
    {
        #region Attached properties

        public static readonly DependencyProperty StateProperty = DependencyProperty.RegisterAttached(
            "State", typeof(DockState), typeof(DockingManager), new PropertyMetadata(DockState.Dock, OnLayoutPropertyChanged));

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.RegisterAttached(
            "Header", typeof(object), typeof(DockingManager), new PropertyMetadata(null, OnHeaderChanged));

        public static readonly DependencyProperty SideInDockedModeProperty = DependencyProperty.RegisterAttached(
            "SideInDockedMode", typeof(DockSide), typeof(DockingManager), new PropertyMetadata(DockSide.Left, OnLayoutPropertyChanged));

        public static readonly DependencyProperty TargetNameInDockedModeProperty = DependencyProperty.RegisterAttached(
            "TargetNameInDockedMode", typeof(string), typeof(DockingManager), new PropertyMetadata(null, OnLayoutPropertyChanged));

        public static readonly DependencyProperty DesiredWidthInDockedModeProperty = DependencyProperty.RegisterAttached(
            "DesiredWidthInDockedMode", typeof(double), typeof(DockingManager), new PropertyMetadata(200d, OnLayoutPropertyChanged));

        public static readonly DependencyProperty DesiredHeightInDockedModeProperty = DependencyProperty.RegisterAttached(
            "DesiredHeightInDockedMode", typeof(double), typeof(DockingManager), new PropertyMetadata(200d, OnLayoutPropertyChanged));

        public static readonly DependencyProperty DesiredWidthInFloatingModeProperty = DependencyProperty.RegisterAttached(
            "DesiredWidthInFloatingMode", typeof(double), typeof(DockingManager), new PropertyMetadata(300d));

        public static readonly DependencyProperty DesiredHeightInFloatingModeProperty = DependencyProperty.RegisterAttached(
            "DesiredHeightInFloatingMode", typeof(double), typeof(DockingManager), new PropertyMetadata(300d));

        /// <summary>Where a floating element's window is on the screen, and its size (Rect.Empty until it floats).</summary>
        public static readonly DependencyProperty FloatingWindowRectProperty = DependencyProperty.RegisterAttached(
            "FloatingWindowRect", typeof(Rect), typeof(DockingManager), new PropertyMetadata(Rect.Empty, OnFloatingWindowRectChanged));

        public static readonly DependencyProperty CanCloseProperty = DependencyProperty.RegisterAttached(
            "CanClose", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));

        public static readonly DependencyProperty TopmostProperty = DependencyProperty.RegisterAttached(
            "Topmost", typeof(bool), typeof(DockingManager), new PropertyMetadata(false, OnFloatWindowPropertyChanged));

        public static readonly DependencyProperty FloatWindowStateProperty = DependencyProperty.RegisterAttached(
            "FloatWindowState", typeof(WindowState), typeof(DockingManager), new PropertyMetadata(WindowState.Normal, OnFloatWindowPropertyChanged));

        public static readonly DependencyProperty ShowInTaskbarProperty = DependencyProperty.RegisterAttached(
            "ShowInTaskbar", typeof(bool), typeof(DockingManager), new PropertyMetadata(false, OnFloatWindowPropertyChanged));

        public static readonly DependencyProperty EnableInteropCompatibilityProperty = DependencyProperty.RegisterAttached(
            "EnableInteropCompatibility", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowHiddenMenuItemProperty = DependencyProperty.RegisterAttached(
            "ShowHiddenMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));

        public static readonly DependencyProperty ShowCloseMenuItemProperty = DependencyProperty.RegisterAttached(
            "ShowCloseMenuItem", typeof(bool), typeof(DockingManager), new PropertyMetadata(true));

        public static readonly DependencyProperty CustomMenuItemsProperty = DependencyProperty.RegisterAttached(
            "CustomMenuItems", typeof(CustomMenuItemCollection), typeof(DockingManager), new PropertyMetadata(null));

        public static readonly DependencyProperty DocumentTabItemContextMenuItemsProperty = DependencyProperty.RegisterAttached(
            "DocumentTabItemContextMenuItems", typeof(DocumentTabItemMenuItemCollection), typeof(DockingManager), new PropertyMetadata(null));

        public static readonly DependencyProperty IsSelectedTabProperty = DependencyProperty.RegisterAttached(
            "IsSelectedTab", typeof(bool), typeof(DockingManager), new PropertyMetadata(false, OnIsSelectedTabChanged));

        public static readonly DependencyProperty ActiveWindowProperty = DependencyProperty.Register(
            nameof(ActiveWindow), typeof(FrameworkElement), typeof(DockingManager), new PropertyMetadata(null, OnActiveWindowPropertyChanged));

        // The manager that holds an element (set when the element is added to Children).
        private static readonly DependencyProperty OwnerManagerProperty = DependencyProperty.RegisterAttached(
            "OwnerManager", typeof(DockingManager), typeof(DockingManager), new PropertyMetadata(null));

        /// <summary>Whether the element is the selected tab of the document container.</summary>
        public static bool GetIsSelectedTab(DependencyObject element) => (bool)element.GetValue(IsSelectedTabProperty);

        public static DockState GetState(DependencyObject element) => (DockState)element.GetValue(StateProperty);
        public static void SetState(DependencyObject element, DockState value) => element.SetValue(StateProperty, value);

        public static object GetHeader(DependencyObject element) => element.GetValue(HeaderProperty);
        public static void SetHeader(DependencyObject element, object value) => element.SetValue(HeaderProperty, value);

        public static DockSide GetSideInDockedMode(DependencyObject element) => (DockSide)element.GetValue(SideInDockedModeProperty);
        public static void SetSideInDockedMode(DependencyObject element, DockSide value) => element.SetValue(SideInDockedModeProperty, value);

        public static string GetTargetNameInDockedMode(DependencyObject element) => (string)element.GetValue(TargetNameInDockedModeProperty);
        public static void SetTargetNameInDockedMode(DependencyObject element, string value) => element.SetValue(TargetNameInDockedModeProperty, value);

        public static double GetDesiredWidthInDockedMode(DependencyObject element) => (double)element.GetValue(DesiredWidthInDockedModeProperty);
        public static void SetDesiredWidthInDockedMode(DependencyObject element, double value) => element.SetValue(DesiredWidthInDockedModeProperty, value);

        public static double GetDesiredHeightInDockedMode(DependencyObject element) => (double)element.GetValue(DesiredHeightInDockedModeProperty);
        public static void SetDesiredHeightInDockedMode(DependencyObject element, double value) => element.SetValue(DesiredHeightInDockedModeProperty, value);

        public static double GetDesiredWidthInFloatingMode(DependencyObject element) => (double)element.GetValue(DesiredWidthInFloatingModeProperty);
        public static void SetDesiredWidthInFloatingMode(DependencyObject element, double value) => element.SetValue(DesiredWidthInFloatingModeProperty, value);

        public static double GetDesiredHeightInFloatingMode(DependencyObject element) => (double)element.GetValue(DesiredHeightInFloatingModeProperty);
        public static void SetDesiredHeightInFloatingMode(DependencyObject element, double value) => element.SetValue(DesiredHeightInFloatingModeProperty, value);

        public static Rect GetFloatingWindowRect(DependencyObject element) => (Rect)element.GetValue(FloatingWindowRectProperty);
        public static void SetFloatingWindowRect(DependencyObject element, Rect value) => element.SetValue(FloatingWindowRectProperty, value);

        public static bool GetCanClose(DependencyObject element) => (bool)element.GetValue(CanCloseProperty);
        public static void SetCanClose(DependencyObject element, bool value) => element.SetValue(CanCloseProperty, value);

        public static bool GetTopmost(DependencyObject element) => (bool)element.GetValue(TopmostProperty);
        public static void SetTopmost(DependencyObject element, bool value) => element.SetValue(TopmostProperty, value);

        public static WindowState GetFloatWindowState(DependencyObject element) => (WindowState)element.GetValue(FloatWindowStateProperty);
        public static void SetFloatWindowState(DependencyObject element, WindowState value) => element.SetValue(FloatWindowStateProperty, value);

        public static bool GetShowInTaskbar(DependencyObject element) => (bool)element.GetValue(ShowInTaskbarProperty);
        public static void SetShowInTaskbar(DependencyObject element, bool value) => element.SetValue(ShowInTaskbarProperty, value);

        public static bool GetEnableInteropCompatibility(DependencyObject element) => (bool)element.GetValue(EnableInteropCompatibilityProperty);
        public static void SetEnableInteropCompatibility(DependencyObject element, bool value) => element.SetValue(EnableInteropCompatibilityProperty, value);

        public static bool GetShowHiddenMenuItem(DependencyObject element) => (bool)element.GetValue(ShowHiddenMenuItemProperty);
        public static void SetShowHiddenMenuItem(DependencyObject element, bool value) => element.SetValue(ShowHiddenMenuItemProperty, value);

        public static bool GetShowCloseMenuItem(DependencyObject element) => (bool)element.GetValue(ShowCloseMenuItemProperty);
        public static void SetShowCloseMenuItem(DependencyObject element, bool value) => element.SetValue(ShowCloseMenuItemProperty, value);

        public static CustomMenuItemCollection GetCustomMenuItems(DependencyObject element) => (CustomMenuItemCollection)element.GetValue(CustomMenuItemsProperty);
        public static void SetCustomMenuItems(DependencyObject element, CustomMenuItemCollection value) => element.SetValue(CustomMenuItemsProperty, value);

        public static DocumentTabItemMenuItemCollection GetDocumentTabItemContextMenuItems(DependencyObject element) => (DocumentTabItemMenuItemCollection)element.GetValue(DocumentTabItemContextMenuItemsProperty);
        public static void SetDocumentTabItemContextMenuItems(DependencyObject element, DocumentTabItemMenuItemCollection value) => element.SetValue(DocumentTabItemContextMenuItemsProperty, value);

        #endregion

        private readonly DockPanel _root = new DockPanel { LastChildFill = true };
        private readonly DocumentContainer _documents = new DocumentContainer();
        private readonly Dictionary<FrameworkElement, DockedElementTabbedHost> _hosts = new Dictionary<FrameworkElement, DockedElementTabbedHost>();
        private readonly Dictionary<FrameworkElement, NativeFloatWindow> _floatWindows = new Dictionary<FrameworkElement, NativeFloatWindow>();

        // The docking parameters of the children added after the manager was loaded (read by the shell by reflection).
        private readonly List<DockingParams> runTimeAddedParams = new List<DockingParams>();

        public DockingManager()
        {
            Children = new ObservableCollection<FrameworkElement>();
            Children.CollectionChanged += Children_CollectionChanged;
            _documents.Manager = this;
            _documents.SelectionChanged += Documents_SelectionChanged;
            _root.Children.Add(_documents);
            Content = _root;
            Loaded += (s, e) => UpdateLayoutOfChildren();
        }

        /// <summary>The windows the manager holds; each one's attached State says where it shows.</summary>
        public ObservableCollection<FrameworkElement> Children { get; }

        /// <summary>The container of the windows in document (tabbed) state.</summary>
        public ItemsControl DocContainer => _documents;

        /// <summary>True while a window is dragged; this stand-in has no drag and drop of windows.</summary>
        public bool IsDragging => false;

        public FrameworkElement ActiveWindow
        {
            get { return (FrameworkElement)GetValue(ActiveWindowProperty); }
            set { SetValue(ActiveWindowProperty, value); }
        }

        public event PropertyChangedCallback ActiveWindowChanged;

        public event DockStateHandler DockStateChanged;

        public event DockStateChangingHandler DockStateChanging;

        public event EventHandler<CloseButtonEventArgs> CloseButtonClick;

        public event EventHandler<WindowClosingEventArgs> WindowClosing;

        public event EventHandler<CloseTabEventArgs> CloseAllTabs;

        public event EventHandler<CloseTabEventArgs> CloseOtherTabs;

        public event IsSelectedChangedHandler IsSelectedDocumentChanged;

        /// <summary>Raised with the element as sender when its IsSelectedTab changes.</summary>
        public event PropertyChangedCallback IsSelectedTabChanged;

        /// <summary>Returns the element that hosts <paramref name="element"/> in the given state, or null.</summary>
        public static FrameworkElement GetHost(FrameworkElement element, DockState state)
        {
            if (element == null)
            {
                return null;
            }

            var manager = FindManager(element);
            if (manager == null || GetState(element) != state)
            {
                return null;
            }

            if (state == DockState.Document)
            {
                return manager._documents.ItemContainerGenerator.ContainerFromItem(element) as FrameworkElement;
            }

            manager._hosts.TryGetValue(element, out var host);
            return host;
        }

        /// <summary>Returns the tab control that shows <paramref name="element"/> as a tab, or null.</summary>
        public static TabControlExt GetTabControl(FrameworkElement element)
        {
            var manager = element == null ? null : FindManager(element);
            if (manager != null && manager._documents.Items.Contains(element))
            {
                return manager._documents;
            }

            return null;
        }

        /// <summary>Closes a window as its close button does: raises WindowClosing and, unless cancelled, hides it.</summary>
        public void ExecuteClose(FrameworkElement element)
        {
            if (element == null || !Children.Contains(element))
            {
                return;
            }

            var args = new WindowClosingEventArgs(element);
            WindowClosing?.Invoke(this, args);
            if (!args.Cancel && Children.Contains(element))
            {
                SetState(element, DockState.Hidden);
            }
        }

        /// <summary>Writes the docking parameters of every child to an XML file.</summary>
        public void SaveDockState(string fileName)
        {
            var list = Children.Where(c => !string.IsNullOrEmpty(c.Name)).Select(DockingParams.FromElement).ToList();
            var serializer = new XmlSerializer(typeof(List<DockingParams>));
            using (var stream = File.Create(fileName))
            {
                serializer.Serialize(stream, list);
            }
        }

        /// <summary>Reads docking parameters written by SaveDockState and applies them to the children of the same name.</summary>
        public bool LoadDockState(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }

            List<DockingParams> list;
            try
            {
                var serializer = new XmlSerializer(typeof(List<DockingParams>));
                using (var stream = File.OpenRead(fileName))
                {
                    list = (List<DockingParams>)serializer.Deserialize(stream);
                }
            }
            catch (InvalidOperationException)
            {
                return false;
            }

            foreach (var p in list)
            {
                var child = Children.FirstOrDefault(c => c.Name == p.Name);
                p?.ApplyTo(child);
            }

            return true;
        }

        internal void OnCloseButtonClick(FrameworkElement element)
        {
            var args = new CloseButtonEventArgs(element);
            CloseButtonClick?.Invoke(this, args);
            if (!args.Cancel && Children.Contains(element))
            {
                SetState(element, DockState.Hidden);
            }
        }

        internal void OnCloseTabs(TabItemExt clicked, bool others)
        {
            var tabs = _documents.Items.Cast<object>()
                .Select(i => _documents.ItemContainerGenerator.ContainerFromItem(i) as TabItemExt)
                .Where(t => t != null && (!others || t != clicked))
                .ToList();
            var args = new CloseTabEventArgs(tabs);
            (others ? CloseOtherTabs : CloseAllTabs)?.Invoke(this, args);
            if (args.Cancel)
            {
                return;
            }

            foreach (var tab in tabs)
            {
                if (tab.Content is ContentPresenter cp && cp.Content is FrameworkElement element && Children.Contains(element))
                {
                    SetState(element, DockState.Hidden);
                }
            }
        }

        internal void Activate(FrameworkElement element)
        {
            if (element != null && Children.Contains(element))
            {
                ActiveWindow = element;
            }
        }

        private static DockingManager FindManager(FrameworkElement element)
        {
            return (DockingManager)element.GetValue(OwnerManagerProperty);
        }

        private static void OnLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            var manager = element == null ? null : FindManager(element);
            if (manager == null)
            {
                return;
            }

            if (e.Property == StateProperty)
            {
                var oldState = (DockState)e.OldValue;
                var newState = (DockState)e.NewValue;
                manager.DockStateChanging?.Invoke(element, new DockStateChangingEventArgs(oldState, newState));
                if (manager.IsLoaded)
                {
                    manager.UpdateLayoutOfChildren();
                }

                manager.DockStateChanged?.Invoke(element, new DockStateEventArgs(oldState, newState));
            }
            else if (manager.IsLoaded)
            {
                manager.UpdateLayoutOfChildren();
            }
        }

        private static void OnHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && FindManager(element) is DockingManager manager)
            {
                if (manager._hosts.TryGetValue(element, out var host))
                {
                    host.Header = e.NewValue;
                }

                if (manager._floatWindows.TryGetValue(element, out var window))
                {
                    window.Title = e.NewValue?.ToString();
                }

                if (manager._documents.ItemContainerGenerator.ContainerFromItem(element) is TabItemExt tab)
                {
                    tab.Header = e.NewValue;
                }
            }
        }

        private static void OnFloatWindowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element && FindManager(element) is DockingManager manager
                && manager._floatWindows.TryGetValue(element, out var window))
            {
                window.Topmost = GetTopmost(element);
                window.ShowInTaskbar = GetShowInTaskbar(element);
                window.WindowState = GetFloatWindowState(element);
            }
        }

        /// <summary>A floating element's window (when not minimized or maximized) moves to the rectangle it is given, and takes its size.</summary>
        private static void OnFloatingWindowRectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var rect = (Rect)e.NewValue;
            if (!rect.IsEmpty && d is FrameworkElement element && FindManager(element) is DockingManager manager
                && manager._floatWindows.TryGetValue(element, out var window) && window.WindowState == WindowState.Normal)
            {
                window.Left = rect.X;
                window.Top = rect.Y;
                window.Width = rect.Width;
                window.Height = rect.Height;
            }
        }

        private static void OnIsSelectedTabChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement element)
            {
                FindManager(element)?.IsSelectedTabChanged?.Invoke(d, e);
            }
        }

        private static void OnActiveWindowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var manager = (DockingManager)d;
            if (e.NewValue is FrameworkElement element && manager._documents.Items.Contains(element))
            {
                manager._documents.SelectedItem = element;
            }

            manager.ActiveWindowChanged?.Invoke(d, e);
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (FrameworkElement element in e.OldItems)
                {
                    Detach(element);
                    if (_hosts.TryGetValue(element, out var host))
                    {
                        _root.Children.Remove(host);
                        _hosts.Remove(element);
                    }

                    if (_floatWindows.TryGetValue(element, out var window))
                    {
                        _floatWindows.Remove(element);
                        window.CloseByManager();
                    }

                    element.ClearValue(OwnerManagerProperty);
                    if (Equals(ActiveWindow, element))
                    {
                        ActiveWindow = null;
                    }
                }
            }

            if (e.NewItems != null)
            {
                foreach (FrameworkElement element in e.NewItems)
                {
                    element.SetValue(OwnerManagerProperty, this);
                    if (IsLoaded)
                    {
                        runTimeAddedParams.Add(DockingParams.FromElement(element));
                    }
                }
            }

            if (IsLoaded)
            {
                UpdateLayoutOfChildren();
            }
        }

        private void Documents_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!ReferenceEquals(e.OriginalSource, _documents))
            {
                return;
            }

            foreach (var item in e.RemovedItems.OfType<FrameworkElement>())
            {
                item.SetValue(IsSelectedTabProperty, false);
                IsSelectedDocumentChanged?.Invoke(item, new IsSelectedChangedEventArgs(item, false));
            }

            foreach (var item in e.AddedItems.OfType<FrameworkElement>())
            {
                item.SetValue(IsSelectedTabProperty, true);
                IsSelectedDocumentChanged?.Invoke(item, new IsSelectedChangedEventArgs(item, true));
                ActiveWindow = item;
            }
        }

        /// <summary>Puts every child where its State says: beside the documents, in a tab, in its own window or nowhere.</summary>
        private void UpdateLayoutOfChildren()
        {
            foreach (var element in Children.ToList())
            {
                var state = GetState(element);
                if (state != DockState.Float && _floatWindows.TryGetValue(element, out var window))
                {
                    _floatWindows.Remove(element);
                    window.CloseByManager();
                }

                if (state != DockState.Dock && state != DockState.Float && _hosts.TryGetValue(element, out var oldHost))
                {
                    _root.Children.Remove(oldHost);
                }

                switch (state)
                {
                    case DockState.Document:
                        if (!_documents.Items.Contains(element))
                        {
                            Detach(element);
                            _documents.Items.Add(element);
                        }

                        break;

                    case DockState.Dock:
                    {
                        var host = GetOrCreateHost(element);
                        if (!_root.Children.Contains(host))
                        {
                            RemoveFromWindow(host);
                            _root.Children.Insert(_root.Children.Count - 1, host);
                        }

                        var side = GetSideInDockedMode(element);
                        // Tabbed or None docks the window as a separate strip on its target's
                        // side, or on the Left when there is no target or the target is itself
                        // Tabbed. A target named together with Left, Top, Right or Bottom is not
                        // used. Syncfusion instead tabs a Tabbed window into its target's pane and
                        // docks the other sides relative to the target.
                        if (side == DockSide.Tabbed || side == DockSide.None)
                        {
                            var target = Children.FirstOrDefault(c => c.Name == GetTargetNameInDockedMode(element) && !ReferenceEquals(c, element));
                            side = target != null && GetSideInDockedMode(target) != DockSide.Tabbed ? GetSideInDockedMode(target) : DockSide.Left;
                        }

                        DockPanel.SetDock(host, (Dock)side);
                        if (side == DockSide.Left || side == DockSide.Right)
                        {
                            host.Width = GetDesiredWidthInDockedMode(element);
                            host.Height = double.NaN;
                        }
                        else
                        {
                            host.Height = GetDesiredHeightInDockedMode(element);
                            host.Width = double.NaN;
                        }

                        break;
                    }

                    case DockState.Float:
                        if (!_floatWindows.ContainsKey(element))
                        {
                            var host = GetOrCreateHost(element);
                            _root.Children.Remove(host);
                            host.Width = double.NaN;
                            host.Height = double.NaN;
                            var rect = GetFloatingWindowRect(element);
                            var floatWindow = new NativeFloatWindow(this, element)
                            {
                                Content = host,
                                Left = rect.IsEmpty ? double.NaN : rect.X,
                                Top = rect.IsEmpty ? double.NaN : rect.Y,
                                Title = GetHeader(element)?.ToString(),
                                Width = GetDesiredWidthInFloatingMode(element),
                                Height = GetDesiredHeightInFloatingMode(element),
                                Topmost = GetTopmost(element),
                                ShowInTaskbar = GetShowInTaskbar(element),
                                Owner = Window.GetWindow(this),
                            };
                            _floatWindows[element] = floatWindow;
                            floatWindow.Show();
                            floatWindow.WindowState = GetFloatWindowState(element);
                        }

                        break;

                    default:
                        // AutoHidden and Hidden windows are kept but not shown.
                        Detach(element);
                        break;
                }
            }
        }

        private DockedElementTabbedHost GetOrCreateHost(FrameworkElement element)
        {
            if (!_hosts.TryGetValue(element, out var host))
            {
                host = new DockedElementTabbedHost(this) { Header = GetHeader(element) };
                _hosts[element] = host;
            }

            if (!ReferenceEquals(host.HostedElement, element) || VisualTreeHelper.GetParent(element) == null)
            {
                Detach(element);
                host.HostedElement = element;
            }

            return host;
        }

        private static void RemoveFromWindow(DockedElementTabbedHost host)
        {
            if (host.Parent is NativeFloatWindow window)
            {
                window.Content = null;
            }
        }

        /// <summary>Takes the element out of whatever shows it now (a dock host, a float window or a document tab).</summary>
        private void Detach(FrameworkElement element)
        {
            if (_documents.Items.Contains(element))
            {
                _documents.Items.Remove(element);
            }

            if (_hosts.TryGetValue(element, out var host) && ReferenceEquals(host.HostedElement, element))
            {
                host.HostedElement = null;
            }
        }
    }

    /// <summary>A tab control whose tabs are TabItemExt.</summary>
    public partial class TabControlExt : TabControl
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new TabItemExt();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is TabItemExt;
        }
    }

    /// <summary>The tabbed area of the docking manager: each document window shows as a TabItemExt whose Content is a
    /// ContentPresenter holding the window.</summary>
    public partial class DocumentContainer : TabControlExt
    {
        internal DockingManager Manager { get; set; }

        /// <summary>True while the document switcher shows; this stand-in has no switcher.</summary>
        public bool ShowingFlipControl => false;

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is TabItemExt tab && item is FrameworkElement window && !ReferenceEquals(tab, item))
            {
                tab.Header = DockingManager.GetHeader(window);
                tab.Content = new ContentPresenter { Content = window };
                tab.ContextMenu = new ContextMenu();
                tab.ContextMenuOpening += (s, e) => FillTabMenu(tab, window);
            }
        }

        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            if (element is TabItemExt tab && tab.Content is ContentPresenter cp)
            {
                cp.Content = null;
            }

            base.ClearContainerForItemOverride(element, item);
        }

        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            if (SelectedItem is FrameworkElement window)
            {
                Manager?.Activate(window);
            }
        }

        private void FillTabMenu(TabItemExt tab, FrameworkElement window)
        {
            var menu = tab.ContextMenu;
            DockedElementTabbedHost.ReleaseItems(menu);
            if (DockingManager.GetShowCloseMenuItem(window))
            {
                var close = new MenuItem { Header = "Close", IsEnabled = DockingManager.GetCanClose(window) };
                close.Click += (s, e) => Manager?.ExecuteClose(window);
                menu.Items.Add(close);
            }

            var closeAll = new MenuItem { Header = "Close All" };
            closeAll.Click += (s, e) => Manager?.OnCloseTabs(tab, false);
            menu.Items.Add(closeAll);
            var closeOthers = new MenuItem { Header = "Close All But This" };
            closeOthers.Click += (s, e) => Manager?.OnCloseTabs(tab, true);
            menu.Items.Add(closeOthers);

            var custom = DockingManager.GetDocumentTabItemContextMenuItems(window);
            if (custom != null)
            {
                foreach (var item in custom)
                {
                    DockedElementTabbedHost.ReleaseItem(item);
                    menu.Items.Add(item);
                }
            }
        }
    }

    /// <summary>A document tab of the docking manager.</summary>
    public partial class TabItemExt : TabItem
    {
    }

    /// <summary>The frame of a docked or floating window: a header (DockHeaderPresenter) above the window.</summary>
    public partial class DockedElementTabbedHost : ContentControl
    {
        private readonly DockingManager _manager;
        private readonly DockHeaderPresenter _header = new DockHeaderPresenter();
        private readonly ContentPresenter _body = new ContentPresenter();
        private FrameworkElement _hostedElement;

        internal DockedElementTabbedHost(DockingManager manager)
        {
            _manager = manager;
            var close = new Button { Content = "\u2715", Padding = new Thickness(4, 0, 4, 0), Focusable = false };
            close.Click += (s, e) =>
            {
                if (HostedElement != null)
                {
                    _manager.OnCloseButtonClick(HostedElement);
                }
            };
            var headerRow = new DockPanel { Background = SystemColors.ControlBrush };
            DockPanel.SetDock(close, Dock.Right);
            headerRow.Children.Add(close);
            headerRow.Children.Add(_header);
            headerRow.ContextMenu = new ContextMenu();
            headerRow.ContextMenuOpening += (s, e) => FillMenu(headerRow.ContextMenu);
            var panel = new DockPanel();
            DockPanel.SetDock(headerRow, Dock.Top);
            panel.Children.Add(headerRow);
            panel.Children.Add(_body);
            Content = panel;
        }

        public DockedElementTabbedHost()
        {
        }

        /// <summary>The window this host shows.</summary>
        public FrameworkElement HostedElement
        {
            get { return _hostedElement; }
            internal set
            {
                _hostedElement = value;
                _body.Content = value;
            }
        }

        /// <summary>The element whose tabs this host belongs to when it shows several windows; null here.</summary>
        public FrameworkElement TabParent { get; internal set; }

        public object Header
        {
            get { return _header.Content; }
            set { _header.Content = value; }
        }

        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            _manager?.Activate(HostedElement);
        }

        internal static void ReleaseItems(ItemsControl menu)
        {
            menu.Items.Clear();
        }

        internal static void ReleaseItem(object item)
        {
            if (item is FrameworkElement fe && fe.Parent is ItemsControl owner)
            {
                owner.Items.Remove(fe);
            }
        }

        private void FillMenu(ContextMenu menu)
        {
            var element = HostedElement;
            ReleaseItems(menu);
            if (element == null)
            {
                return;
            }

            if (DockingManager.GetShowHiddenMenuItem(element))
            {
                var hide = new MenuItem { Header = "Hide" };
                hide.Click += (s, e) => _manager.ExecuteClose(element);
                menu.Items.Add(hide);
            }

            if (DockingManager.GetShowCloseMenuItem(element))
            {
                var close = new MenuItem { Header = "Close", IsEnabled = DockingManager.GetCanClose(element) };
                close.Click += (s, e) => _manager.OnCloseButtonClick(element);
                menu.Items.Add(close);
            }

            foreach (var state in new[] { DockState.Dock, DockState.Float, DockState.Document })
            {
                var item = new MenuItem { Header = state.ToString(), IsChecked = DockingManager.GetState(element) == state };
                item.Click += (s, e) => DockingManager.SetState(element, state);
                menu.Items.Add(item);
            }

            var custom = DockingManager.GetCustomMenuItems(element);
            if (custom != null)
            {
                foreach (var item in custom)
                {
                    ReleaseItem(item);
                    menu.Items.Add(item);
                }
            }
        }
    }

    /// <summary>The title of a docked window's header.</summary>
    public partial class DockHeaderPresenter : ContentControl
    {
        public DockHeaderPresenter()
        {
            Padding = new Thickness(4, 2, 4, 2);
            VerticalContentAlignment = VerticalAlignment.Center;
        }
    }

    /// <summary>The window of a floating docked element.</summary>
    public partial class NativeFloatWindow : Window
    {
        private readonly DockingManager _manager;
        private readonly FrameworkElement _element;
        private bool _closingByManager;

        internal NativeFloatWindow(DockingManager manager, FrameworkElement element)
        {
            _manager = manager;
            _element = element;
            WindowStyle = WindowStyle.ToolWindow;
        }

        public NativeFloatWindow()
        {
        }

        internal void CloseByManager()
        {
            _closingByManager = true;
            Content = null;
            Close();
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);
            if (_element != null)
            {
                DockingManager.SetFloatWindowState(_element, WindowState);
            }
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            KeepRect();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            KeepRect();
        }

        /// <summary>The element's FloatingWindowRect follows where the window is and its size (while neither minimized nor maximized).</summary>
        private void KeepRect()
        {
            if (_element != null && WindowState == WindowState.Normal && !_closingByManager && !double.IsNaN(Left))
            {
                DockingManager.SetFloatingWindowRect(_element, new Rect(Left, Top, ActualWidth, ActualHeight));
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!_closingByManager && _manager != null)
            {
                // Closing the window closes the element the way its close button does.
                e.Cancel = true;
                _manager.OnCloseButtonClick(_element);
            }
        }
    }

    /// <summary>The docking parameters of a window: its name, state, side, target and sizes.</summary>
    public partial class DockingParams
    {
        public string Name { get; set; }

        public DockState State { get; set; }

        public DockSide SideInDockedMode { get; set; }

        public string TargetNameInDockedMode { get; set; }

        public double DesiredWidthInDockedMode { get; set; }

        public double DesiredHeightInDockedMode { get; set; }

        public double DesiredWidthInFloatingMode { get; set; }

        public double DesiredHeightInFloatingMode { get; set; }

        internal static DockingParams FromElement(FrameworkElement element)
        {
            return new DockingParams
            {
                Name = element.Name,
                State = DockingManager.GetState(element),
                SideInDockedMode = DockingManager.GetSideInDockedMode(element),
                TargetNameInDockedMode = DockingManager.GetTargetNameInDockedMode(element),
                DesiredWidthInDockedMode = DockingManager.GetDesiredWidthInDockedMode(element),
                DesiredHeightInDockedMode = DockingManager.GetDesiredHeightInDockedMode(element),
                DesiredWidthInFloatingMode = DockingManager.GetDesiredWidthInFloatingMode(element),
                DesiredHeightInFloatingMode = DockingManager.GetDesiredHeightInFloatingMode(element),
            };
        }

        internal void ApplyTo(FrameworkElement element)
        {
            if (element == null)
            {
                return;
            }

            DockingManager.SetSideInDockedMode(element, SideInDockedMode);
            DockingManager.SetTargetNameInDockedMode(element, TargetNameInDockedMode);
            DockingManager.SetDesiredWidthInDockedMode(element, DesiredWidthInDockedMode);
            DockingManager.SetDesiredHeightInDockedMode(element, DesiredHeightInDockedMode);
            DockingManager.SetDesiredWidthInFloatingMode(element, DesiredWidthInFloatingMode);
            DockingManager.SetDesiredHeightInFloatingMode(element, DesiredHeightInFloatingMode);
            DockingManager.SetState(element, State);
        }
    }

    /// <summary>The menu items a window adds to its header's context menu.</summary>
    public partial class CustomMenuItemCollection : Collection<object>
    {
    }

    /// <summary>The menu items a window adds to its document tab's context menu.</summary>
    public partial class DocumentTabItemMenuItemCollection : Collection<object>
    {
    }

    /// <summary>A menu item of a docked window's context menu.</summary>
    public partial class CustomMenuItem : MenuItem, IDisposable
    {
        public void Dispose()
        {
            DockedElementTabbedHost.ReleaseItem(this);
            Command = null;
            CommandParameter = null;
            DataContext = null;
        }
    }

    public partial class DockStateEventArgs : EventArgs
    {
        public DockStateEventArgs(DockState oldState, DockState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public DockState OldState { get; }

        public DockState NewState { get; }
    }

    public partial class DockStateChangingEventArgs : EventArgs
    {
        public DockStateChangingEventArgs(DockState presentState, DockState targetState)
        {
            PresentState = presentState;
            TargetState = targetState;
        }

        public DockState PresentState { get; }

        public DockState TargetState { get; }
    }

    public partial class CloseTabEventArgs : CancelEventArgs
    {
        public CloseTabEventArgs(IList closingTabItems)
        {
            ClosingTabItems = closingTabItems;
        }

        public IList ClosingTabItems { get; }
    }

    public partial class CloseButtonEventArgs : CancelEventArgs
    {
        public CloseButtonEventArgs(object targetItem)
        {
            TargetItem = targetItem;
        }

        public object TargetItem { get; }
    }

    public partial class WindowClosingEventArgs : CancelEventArgs
    {
        public WindowClosingEventArgs(FrameworkElement targetItem)
        {
            TargetItem = targetItem;
        }

        public FrameworkElement TargetItem { get; }
    }

    public partial class IsSelectedChangedEventArgs : EventArgs
    {
        public IsSelectedChangedEventArgs(FrameworkElement targetElement, bool newValue)
        {
            TargetElement = targetElement;
            NewValue = newValue;
        }

        public FrameworkElement TargetElement { get; }

        public bool NewValue { get; }
    }
}
