// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the ribbon, backstage,
// quick-access toolbar, context menus, mini toolbars and their controls, as add-ins and the shell reach them.
// The shell implements IRibbon/IRibbonBackStage/… over its ribbon control (its Host* wrappers); the classes here
// are plain control records that keep what add-ins set, and that the shell wraps around its WPF elements
// (ActualControl).
using System;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaTro.Types
{
    /// <summary>The kinds of control that a control collection can create.</summary>
    public enum ControlType
    {
        Button,
        RibbonButton,
        ToolButton,
        SplitButton,
        DropDown,
        GalleryControl,
        GalleryButton,
        CustomControl,
        StackPanel,
        Information,
        MenuItem,
        Separator,
        Group,
    }

    /// <summary>The backstage tabs an add-in can reach.</summary>
    public enum BackStageTabs
    {
        MiApplicationInformation,
        MiProducts,
        MiOptions,
        MiHelp,
    }

    /// <summary>Any control of the ribbon, backstage, status bar, context menus or mini toolbars.</summary>
    public partial interface ITeltaTroControl
    {
        string Name { get; }
        string Caption { get; set; }
        int ControlId { get; }
        object ContextHelpIdentifier { get; set; }
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool IsQatItem { get; set; }
        bool ShowInMoreCommands { get; set; }
        object Tag { get; set; }
        object ToolTip { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        HorizontalAlignment HorizontalAlignment { get; set; }
        VerticalAlignment VerticalAlignment { get; set; }
        string KeyTip { get; set; }
        Visibility Visibility { get; set; }
    }

    /// <summary>A control that lives in a ribbon group, gallery or menu.</summary>
    public partial interface IRibbonItem : ITeltaTroControl
    {
    }

    /// <summary>A control with icons.</summary>
    public partial interface IImageControl
    {
        bool IsLarge { get; set; }
        Uri LargeIcon { get; set; }
        Uri SmallIcon { get; set; }
    }

    /// <summary>A control that runs a command.</summary>
    public partial interface ICommandControl
    {
        ICommandContract Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>A control that holds other controls.</summary>
    public partial interface IControlGroup : ITeltaTroControl
    {
        ITeltaTroControls Controls { get; }
    }

    /// <summary>The controls of a group, menu or panel.</summary>
    public partial interface ITeltaTroControls : IEnumerable<ITeltaTroControl>
    {
        int Count { get; }
        ITeltaTroControl this[int index] { get; }
        ITeltaTroControl this[string name] { get; }
        ITeltaTroControl Add(string name, string caption, ControlType controlType);
        ITeltaTroControl Insert(int index, string name, string caption, ControlType controlType);
        bool Remove(ITeltaTroControl control);
        void RemoveAt(int index);
    }

    public partial interface IRibbonButtonControl : IRibbonItem, ICommandControl, IImageControl
    {
        bool IsSelected { get; set; }
    }

    public partial interface IRibbonToolButtonControl : IRibbonButtonControl
    {
        string Cursor { get; set; }
        int DrawMode { get; set; }
    }

    public partial interface IRibbonDropDownControl : IRibbonItem, IControlGroup, IImageControl
    {
    }

    public partial interface IRibbonSplitControl : IRibbonButtonControl, IRibbonDropDownControl
    {
        bool RememberLastCommand { get; set; }
    }

    public partial interface IRibbonGalleryItem : IRibbonButtonControl
    {
        bool CheckOnClick { get; set; }
    }

    public partial interface IRibbonGalleryGroup : IRibbonItem, IControlGroup
    {
        int[] FilterIndex { get; set; }
    }

    /// <summary>The groups of a gallery.</summary>
    public partial interface IRibbonGalleryGroups : IEnumerable<IRibbonGalleryGroup>
    {
        int Count { get; }
        IRibbonGalleryGroup this[string name] { get; }
        IRibbonItem Add(string name, string caption);
        bool Remove(IRibbonGalleryGroup group);
    }

    public partial interface IRibbonGalleryControl : IRibbonItem, IControlGroup, IImageControl
    {
        IRibbonGalleryGroups Groups { get; }
        string BorderBrush { get; set; }
        double ExpandHeight { get; set; }
        double ExpandWidth { get; set; }
        bool Inline { get; set; }
        bool IsManipulationEnabled { get; set; }
        bool IsMenuIconBarEnabled { get; set; }
        double ItemHeight { get; set; }
        double ItemWidth { get; set; }
        void AddFilter(string filter);
    }

    public partial interface IRibbonCustomControl : IRibbonItem
    {
        void SetContent(NativeHandleContractInsulator content);
    }

    public partial interface IStackPanel : IRibbonItem, IControlGroup
    {
        Orientation Orientation { get; set; }
    }

    /// <summary>A group of a ribbon tab.</summary>
    public partial interface IRibbonControlGroup : IRibbonItem, IControlGroup
    {
        Uri CollapsedImage { get; set; }
        bool IsLauncherVisible { get; set; }
    }

    /// <summary>The groups of a ribbon tab.</summary>
    public partial interface IRibbonControlGroups : IEnumerable<IRibbonControlGroup>
    {
        int Count { get; }
        IRibbonControlGroup this[int index] { get; }
        IRibbonControlGroup this[string name] { get; }
        IRibbonControlGroup Add(string name, string caption);
        IRibbonControlGroup Insert(int index, string name, string caption);
        bool Remove(IRibbonControlGroup group);
    }

    /// <summary>A ribbon tab.</summary>
    public partial interface IRibbonTab : ITeltaTroControl
    {
        IRibbonControlGroups Groups { get; }
        bool IsSelected { get; set; }
    }

    /// <summary>The tabs of the ribbon (or of a contextual tab group).</summary>
    public partial interface IRibbonTabs : IEnumerable<IRibbonTab>
    {
        int Count { get; }
        IRibbonTab this[int index] { get; }
        IRibbonTab this[string name] { get; }
        IRibbonTab Add(string name, string caption);
        IRibbonTab Insert(int index, string name, string caption);
        bool Remove(IRibbonTab tab);
    }

    /// <summary>A contextual tab group (tabs shown for a kind of window or selection).</summary>
    public partial interface IContextualTabGroup : ITeltaTroControl
    {
        IRibbonTabs Tabs { get; }
    }

    /// <summary>The contextual tab groups of the ribbon.</summary>
    public partial interface IContextualTabGroups : IEnumerable<IContextualTabGroup>
    {
        int Count { get; }
        IContextualTabGroup this[string name] { get; }
    }

    /// <summary>The ribbon.</summary>
    public partial interface IRibbon
    {
        IRibbonTabs Tabs { get; }
        IContextualTabGroups ContextualTabGroups { get; }
    }

    /// <summary>The backstage's options tab.</summary>
    public partial interface IBackStageOptionTab
    {
        ITeltaTroControl AddOption(string groupName, string name, string caption, string description, ControlType controlType);
        bool RemoveOption(ITeltaTroControl option, string groupName);
    }

    /// <summary>The backstage.</summary>
    public partial interface IRibbonBackStage
    {
        IControlGroup GetBackStageTab(BackStageTabs tab);
        IBackStageOptionTab GetBackStageOptionTab();
    }

    /// <summary>The quick-access toolbar.</summary>
    public partial interface IRibbonQuickAccessToolbar
    {
        ITeltaTroControls Controls { get; }
    }

    /// <summary>The main window's title bar.</summary>
    public partial interface ITitleBar
    {
        ITeltaTroControls Controls { get; }
    }

    /// <summary>A context menu.</summary>
    public partial interface IContextMenu : IControlGroup
    {
    }

    /// <summary>The application's context menus and mini toolbars.</summary>
    public partial interface IContextMenus
    {
        IContextMenu GetContextMenu(ContextMenuId menuId);
        /// <summary>The map window's mini toolbar control.</summary>
        object MapMiniToolBar { get; }
        /// <summary>The layout window's mini toolbar control.</summary>
        object LayoutMiniToolBar { get; }
    }

    /// <summary>A tooltip for ribbon controls.</summary>
    public partial class TeltaTroRibbonToolTip : CrossAppDomainObject
    {
        public string Caption { get; set; }
        public string ToolTipText { get; set; }
        public string ToolTipDescription { get; set; }
        public string ToolTipDisabledText { get; set; }
        public bool ShowSimpleToolTip { get; set; }
        private int _placement = (int)System.Windows.Controls.Primitives.PlacementMode.Bottom;

        public System.Windows.Controls.Primitives.PlacementMode Placement
        {
            get { return (System.Windows.Controls.Primitives.PlacementMode)_placement; }
            set { _placement = (int)value; }
        }
        public double HorizontalOffSet { get; set; }
        public double VerticalOffSet { get; set; }

        public override string ToString() => ToolTipText ?? Caption ?? string.Empty;
    }

    /// <summary>Plain control record: keeps what is set on it; wraps the shell's WPF element when there is one.</summary>
    public partial class TeltaTroControl : CrossAppDomainObject, IRibbonItem, INotifyPropertyChanged
    {
        private static int _lastControlId;
        private string _caption;
        private bool _enabled = true;
        private bool _visible = true;

        public TeltaTroControl()
        {
            ControlId = System.Threading.Interlocked.Increment(ref _lastControlId);
        }

        public TeltaTroControl(string name, string caption) : this()
        {
            Name = name;
            _caption = caption;
        }

        public TeltaTroControl(FrameworkElement actualControl) : this(actualControl?.Name, null)
        {
            ActualControl = actualControl;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        // WPF-typed values are kept as object/int so the control records load where WPF is absent (Mono test runs).
        private object _actualControl;
        private int _horizontalAlignment = (int)HorizontalAlignment.Stretch;
        private int _verticalAlignment = (int)VerticalAlignment.Stretch;

        /// <summary>The shell's WPF element this control stands for (null for a control only added to the model).</summary>
        public FrameworkElement ActualControl
        {
            get { return _actualControl as FrameworkElement; }
            set { _actualControl = value; }
        }

        public string Name { get; set; }
        public int ControlId { get; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; OnPropertyChanged(); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                if (ActualControl != null) ActualControl.IsEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (ActualControl != null) ActualControl.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                OnPropertyChanged();
            }
        }

        public object ContextHelpIdentifier { get; set; }
        public bool IsQatItem { get; set; }
        public bool ShowInMoreCommands { get; set; } = true;
        public object Tag { get; set; }
        public object ToolTip { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public HorizontalAlignment HorizontalAlignment
        {
            get { return (HorizontalAlignment)_horizontalAlignment; }
            set { _horizontalAlignment = (int)value; }
        }

        public VerticalAlignment VerticalAlignment
        {
            get { return (VerticalAlignment)_verticalAlignment; }
            set { _verticalAlignment = (int)value; }
        }
        public string KeyTip { get; set; }

        public Visibility Visibility
        {
            get { return Visible ? Visibility.Visible : Visibility.Collapsed; }
            set { Visible = value == Visibility.Visible; }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override string ToString() => Caption ?? Name;

        /// <summary>Creates the plain record for a control type.</summary>
        public static ITeltaTroControl Create(string name, string caption, ControlType controlType)
        {
            switch (controlType)
            {
                case ControlType.ToolButton:
                    return new TeltaTroRibbonToolButton(name, caption);
                case ControlType.SplitButton:
                    return new TeltaTroSplitButton(name, caption);
                case ControlType.DropDown:
                    return new TeltaTroDropDownMenuGroup(name, caption);
                case ControlType.GalleryControl:
                    return new TeltaTroGalleryControl(name, caption);
                case ControlType.GalleryButton:
                    return new TeltaTroGalleryItem(name, caption);
                case ControlType.CustomControl:
                    return new TeltaTroCustomControl(name, caption);
                case ControlType.StackPanel:
                    return new TeltaTroStackPanel(name, caption);
                case ControlType.Group:
                    return new TeltaTroControlGroup(name, caption);
                case ControlType.Information:
                case ControlType.Separator:
                    return new TeltaTroUnknownControl(name, caption);
                default:
                    return new TeltaTroRibbonButton(name, caption);
            }
        }
    }

    /// <summary>Plain list of controls.</summary>
    public partial class TeltaTroControls : CrossAppDomainObject, ITeltaTroControls
    {
        private readonly List<ITeltaTroControl> _controls = new List<ITeltaTroControl>();

        public int Count => _controls.Count;
        public ITeltaTroControl this[int index] => index >= 0 && index < _controls.Count ? _controls[index] : null;
        public ITeltaTroControl this[string name] => _controls.FirstOrDefault(c => c.Name == name);

        public ITeltaTroControl Add(string name, string caption, ControlType controlType)
        {
            return Insert(_controls.Count, name, caption, controlType);
        }

        public ITeltaTroControl Insert(int index, string name, string caption, ControlType controlType)
        {
            var control = TeltaTroControl.Create(name, caption, controlType);
            index = Math.Max(0, Math.Min(index, _controls.Count));
            _controls.Insert(index, control);
            Inserted?.Invoke(index, control);
            return control;
        }

        /// <summary>Raised after Add/Insert made a control (its index, the control): the shell makes its element.</summary>
        public event Action<int, ITeltaTroControl> Inserted;

        /// <summary>Raised after Remove/RemoveAt took a control out: the shell drops its element.</summary>
        public event Action<ITeltaTroControl> Removed;

        /// <summary>Adds an existing control (the shell's wrappers).</summary>
        public void Add(ITeltaTroControl control)
        {
            if (control != null)
                _controls.Add(control);
        }

        public bool Remove(ITeltaTroControl control)
        {
            if (!_controls.Remove(control))
                return false;
            Removed?.Invoke(control);
            return true;
        }

        public void RemoveAt(int index)
        {
            if (index >= 0 && index < _controls.Count)
                Remove(_controls[index]);
        }

        public void Clear() => _controls.Clear();

        public IEnumerator<ITeltaTroControl> GetEnumerator() => _controls.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A control the object model has no specific wrapper for (separators, grids, status fields…).</summary>
    public partial class TeltaTroUnknownControl : TeltaTroControl
    {
        public TeltaTroUnknownControl()
        {
        }

        public TeltaTroUnknownControl(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroUnknownControl(FrameworkElement actualControl) : base(actualControl)
        {
        }
    }

    /// <summary>A group of controls.</summary>
    public partial class TeltaTroControlGroup : TeltaTroControl, IRibbonControlGroup, IContextMenu
    {
        public TeltaTroControlGroup()
        {
        }

        public TeltaTroControlGroup(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroControlGroup(FrameworkElement actualControl) : base(actualControl)
        {
        }

        public ITeltaTroControls Controls { get; } = new TeltaTroControls();
        public Uri CollapsedImage { get; set; }
        public bool IsLauncherVisible { get; set; } = true;
    }

    public partial class TeltaTroRibbonButton : TeltaTroControl, IRibbonButtonControl
    {
        public TeltaTroRibbonButton()
        {
        }

        public TeltaTroRibbonButton(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroRibbonButton(FrameworkElement actualControl) : base(actualControl)
        {
        }

        /// <summary>The shell's button this record stands for.</summary>
        public new System.Windows.Controls.Primitives.ButtonBase ActualControl => base.ActualControl as System.Windows.Controls.Primitives.ButtonBase;

        public ICommandContract Command { get; set; }
        public object CommandParameter { get; set; }
        public bool IsLarge { get; set; }
        public Uri LargeIcon { get; set; }
        public Uri SmallIcon { get; set; }
        public bool IsSelected { get; set; }
    }

    public partial class TeltaTroRibbonToolButton : TeltaTroRibbonButton, IRibbonToolButtonControl
    {
        public TeltaTroRibbonToolButton()
        {
        }

        public TeltaTroRibbonToolButton(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroRibbonToolButton(FrameworkElement actualControl) : base(actualControl)
        {
        }

        public string Cursor { get; set; }
        public int DrawMode { get; set; }
    }

    public partial class TeltaTroGalleryItem : TeltaTroRibbonButton, IRibbonGalleryItem
    {
        public TeltaTroGalleryItem()
        {
        }

        public TeltaTroGalleryItem(string name, string caption) : base(name, caption)
        {
        }

        public bool CheckOnClick { get; set; }
    }

    public partial class TeltaTroDropDownMenuGroup : TeltaTroControlGroup, IRibbonDropDownControl
    {
        public TeltaTroDropDownMenuGroup()
        {
        }

        public TeltaTroDropDownMenuGroup(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroDropDownMenuGroup(FrameworkElement actualControl) : base(actualControl)
        {
        }

        public bool IsLarge { get; set; }
        public Uri LargeIcon { get; set; }
        public Uri SmallIcon { get; set; }
    }

    public partial class TeltaTroSplitButton : TeltaTroDropDownMenuGroup, IRibbonSplitControl
    {
        public TeltaTroSplitButton()
        {
        }

        public TeltaTroSplitButton(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroSplitButton(FrameworkElement actualControl) : base(actualControl)
        {
        }

        public ICommandContract Command { get; set; }
        public object CommandParameter { get; set; }
        public bool IsSelected { get; set; }
        public bool RememberLastCommand { get; set; }
    }

    public partial class TeltaTroStackPanel : TeltaTroControlGroup, IStackPanel
    {
        public TeltaTroStackPanel()
        {
        }

        public TeltaTroStackPanel(string name, string caption) : base(name, caption)
        {
        }

        public TeltaTroStackPanel(FrameworkElement actualControl) : base(actualControl)
        {
            if (actualControl is StackPanel panel)
                Orientation = panel.Orientation;
        }

        private int _orientation = (int)Orientation.Horizontal;

        public Orientation Orientation
        {
            get { return (Orientation)_orientation; }
            set { _orientation = (int)value; }
        }
    }

    public partial class TeltaTroGalleryGroup : TeltaTroControlGroup, IRibbonGalleryGroup
    {
        public TeltaTroGalleryGroup(string name, string caption) : base(name, caption)
        {
        }

        public int[] FilterIndex { get; set; }
    }

    public partial class TeltaTroGalleryGroups : CrossAppDomainObject, IRibbonGalleryGroups
    {
        private readonly List<IRibbonGalleryGroup> _groups = new List<IRibbonGalleryGroup>();

        public int Count => _groups.Count;
        public IRibbonGalleryGroup this[string name] => _groups.FirstOrDefault(g => g.Name == name);

        public IRibbonItem Add(string name, string caption)
        {
            var group = new TeltaTroGalleryGroup(name, caption);
            _groups.Add(group);
            Inserted?.Invoke(_groups.Count - 1, group);
            return group;
        }

        /// <summary>Raised after Add made a group (its index, the group): the shell makes its element.</summary>
        public event Action<int, IRibbonGalleryGroup> Inserted;

        public bool Remove(IRibbonGalleryGroup group) => _groups.Remove(group);
        public IEnumerator<IRibbonGalleryGroup> GetEnumerator() => _groups.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class TeltaTroGalleryControl : TeltaTroControlGroup, IRibbonGalleryControl
    {
        private readonly List<string> _filters = new List<string>();

        public TeltaTroGalleryControl(string name, string caption) : base(name, caption)
        {
        }

        public IRibbonGalleryGroups Groups { get; } = new TeltaTroGalleryGroups();
        public IList<string> Filters => _filters;
        public bool IsLarge { get; set; }
        public Uri LargeIcon { get; set; }
        public Uri SmallIcon { get; set; }
        public string BorderBrush { get; set; }
        public double ExpandHeight { get; set; }
        public double ExpandWidth { get; set; }
        public bool Inline { get; set; } = true;
        public bool IsManipulationEnabled { get; set; }
        public bool IsMenuIconBarEnabled { get; set; }
        public double ItemHeight { get; set; }
        public double ItemWidth { get; set; }

        public void AddFilter(string filter)
        {
            _filters.Add(filter);
        }
    }

    public partial class TeltaTroCustomControl : TeltaTroControl, IRibbonCustomControl
    {
        public TeltaTroCustomControl(string name, string caption) : base(name, caption)
        {
        }

        /// <summary>The add-in's content set by SetContent.</summary>
        public NativeHandleContractInsulator Content { get; private set; }

        public void SetContent(NativeHandleContractInsulator content)
        {
            Content = content;
        }
    }

    /// <summary>Plain ribbon tab.</summary>
    public partial class TeltaTroRibbonTab : TeltaTroControl, IRibbonTab
    {
        public TeltaTroRibbonTab(string name, string caption) : base(name, caption)
        {
        }

        public IRibbonControlGroups Groups { get; } = new TeltaTroRibbonControlGroups();
        public bool IsSelected { get; set; }
    }

    public partial class TeltaTroRibbonControlGroups : CrossAppDomainObject, IRibbonControlGroups
    {
        private readonly List<IRibbonControlGroup> _groups = new List<IRibbonControlGroup>();

        public int Count => _groups.Count;
        public IRibbonControlGroup this[int index] => index >= 0 && index < _groups.Count ? _groups[index] : null;
        /// <summary>The group of that name; the shell names its bars with a "Bar" suffix (TableDataBar), which a name may leave out (TableData).</summary>
        public IRibbonControlGroup this[string name] => _groups.FirstOrDefault(g => g.Name == name) ?? _groups.FirstOrDefault(g => g.Name == name + "Bar");
        public IRibbonControlGroup Add(string name, string caption) => Insert(_groups.Count, name, caption);

        public IRibbonControlGroup Insert(int index, string name, string caption)
        {
            var group = new TeltaTroControlGroup(name, caption);
            index = Math.Max(0, Math.Min(index, _groups.Count));
            _groups.Insert(index, group);
            Inserted?.Invoke(index, group);
            return group;
        }

        /// <summary>Adds the record of a group the shell already shows (raises no Inserted).</summary>
        public void Add(IRibbonControlGroup group) => _groups.Add(group);

        /// <summary>Raised after Add/Insert made a group (its index, the group): the shell makes its element.</summary>
        public event Action<int, IRibbonControlGroup> Inserted;

        /// <summary>Raised after Remove took a group out: the shell drops its element.</summary>
        public event Action<IRibbonControlGroup> Removed;

        public bool Remove(IRibbonControlGroup group)
        {
            if (!_groups.Remove(group))
                return false;
            Removed?.Invoke(group);
            return true;
        }
        public IEnumerator<IRibbonControlGroup> GetEnumerator() => _groups.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class TeltaTroRibbonTabs : CrossAppDomainObject, IRibbonTabs
    {
        private readonly List<IRibbonTab> _tabs = new List<IRibbonTab>();

        public int Count => _tabs.Count;
        public IRibbonTab this[int index] => index >= 0 && index < _tabs.Count ? _tabs[index] : null;
        public IRibbonTab this[string name] => _tabs.FirstOrDefault(t => t.Name == name);
        public IRibbonTab Add(string name, string caption) => Insert(_tabs.Count, name, caption);

        public IRibbonTab Insert(int index, string name, string caption)
        {
            var tab = new TeltaTroRibbonTab(name, caption);
            index = Math.Max(0, Math.Min(index, _tabs.Count));
            _tabs.Insert(index, tab);
            Inserted?.Invoke(index, tab);
            return tab;
        }

        /// <summary>Adds the record of a tab the shell already shows (raises no Inserted).</summary>
        public void Add(IRibbonTab tab) => _tabs.Add(tab);

        /// <summary>Raised after Add/Insert made a tab (its index, the tab): the shell makes its element.</summary>
        public event Action<int, IRibbonTab> Inserted;

        /// <summary>Raised after Remove took a tab out: the shell drops its element.</summary>
        public event Action<IRibbonTab> Removed;

        public bool Remove(IRibbonTab tab)
        {
            if (!_tabs.Remove(tab))
                return false;
            Removed?.Invoke(tab);
            return true;
        }
        public IEnumerator<IRibbonTab> GetEnumerator() => _tabs.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The mini toolbar of a map window, as a list of control records around its WPF panels.</summary>
    public partial class MapMiniToolBar : CrossAppDomainObject
    {
        private readonly TeltaTroControls _controls = new TeltaTroControls();

        /// <param name="miniToolbar">The shell's mini toolbar control (an ItemsControl whose items are the panels).</param>
        public MapMiniToolBar(object miniToolbar)
        {
            _actualControl = miniToolbar;
            if (miniToolbar is ItemsControl items)
            {
                foreach (var item in items.Items)
                    _controls.Add(Wrap(item as FrameworkElement));
            }
        }

        private readonly object _actualControl;

        public FrameworkElement ActualControl => _actualControl as FrameworkElement;

        public ITeltaTroControls Controls => _controls;

        /// <summary>The record for a WPF element of a mini toolbar (panels recurse into their children).</summary>
        public static ITeltaTroControl Wrap(FrameworkElement element)
        {
            if (element == null)
                return new TeltaTroUnknownControl();
            if (element is StackPanel panel)
            {
                var wrapped = new TeltaTroStackPanel(panel);
                foreach (var child in panel.Children.OfType<FrameworkElement>())
                    ((TeltaTroControls)wrapped.Controls).Add(Wrap(child));
                return wrapped;
            }
            var typeName = element.GetType().Name;
            if (typeName.Contains("SplitButton"))
            {
                var split = new TeltaTroSplitButton(element);
                if (element is ItemsControl ic)
                    foreach (var child in ic.Items.OfType<FrameworkElement>())
                        ((TeltaTroControls)split.Controls).Add(Wrap(child));
                return split;
            }
            if (typeName.Contains("DropDownMenuGroup"))
            {
                var group = new TeltaTroDropDownMenuGroup(element);
                if (element is ItemsControl ic)
                    foreach (var child in ic.Items.OfType<FrameworkElement>())
                        ((TeltaTroControls)group.Controls).Add(Wrap(child));
                return group;
            }
            if (typeName.Contains("ToolButton"))
                return new TeltaTroRibbonToolButton(element);
            if (element is System.Windows.Controls.Primitives.ButtonBase || typeName.Contains("Button"))
                return new TeltaTroRibbonButton(element);
            return new TeltaTroUnknownControl(element);
        }
    }

    /// <summary>A System.AddIn command contract: the form in which an ICommand crosses the add-in boundary.</summary>
    public partial interface ICommandContract : IContract
    {
        bool CanExecute(object parameter);
        void Execute(object parameter);
    }

    /// <summary>Converts commands to and from ICommandContract.</summary>
    public static partial class CommandAdapters
    {
        public static ICommandContract ViewToContractAdapter(ICommand command)
        {
            return command == null ? null : new CommandViewToContract(command);
        }

        public static ICommand ContractToViewAdapter(ICommandContract contract)
        {
            if (contract == null)
                return null;
            return (contract as CommandViewToContract)?.Command ?? new CommandContractToView(contract);
        }

        private sealed class CommandViewToContract : ContractBase, ICommandContract
        {
            public CommandViewToContract(ICommand command)
            {
                Command = command;
            }

            public ICommand Command { get; }
            public bool CanExecute(object parameter) => Command.CanExecute(parameter);
            public void Execute(object parameter) => Command.Execute(parameter);
        }

        private sealed class CommandContractToView : ICommand
        {
            private readonly ICommandContract _contract;

            public CommandContractToView(ICommandContract contract)
            {
                _contract = contract;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter) => _contract.CanExecute(parameter);
            public void Execute(object parameter) => _contract.Execute(parameter);
        }
    }

    /// <summary>Holds an add-in's WPF content (as a native-handle contract) so it can be docked or hosted by the shell.</summary>
    public partial class NativeHandleContractInsulator : CrossAppDomainObject
    {
        public NativeHandleContractInsulator(INativeHandleContract contract)
        {
            Contract = contract;
        }

        public INativeHandleContract Contract { get; }

        /// <summary>The name the docking window is known by.</summary>
        public string Name { get; set; }

        /// <summary>The WPF element for the content (in the shell's domain).</summary>
        public FrameworkElement ToView()
        {
            return Contract == null ? null : FrameworkElementAdapters.ContractToViewAdapter(Contract);
        }
    }
}
