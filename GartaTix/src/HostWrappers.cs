using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Tools.Controls;
using TeltaTro.Types;

namespace GartaTix
{
    /// <summary>
    /// The main ribbon (or a floating window's ribbon) as the core and add-ins see it
    /// (IGartaTixHost.HostRibbon): its tabs (each tab's bars are its groups, HostRibbonElements),
    /// its contextual tab groups, and the controls the user added to the quick access toolbar.
    /// </summary>
    public class TeltaTroRibbon : CrossAppDomainObject, IRibbon
    {
        private readonly Ribbon _ribbon;
        private readonly TeltaTroRibbonTabs _tabs = new TeltaTroRibbonTabs();

        public TeltaTroRibbon(Ribbon ribbon)
        {
            _ribbon = ribbon;
            foreach (var tab in ribbon.Items.OfType<RibbonTab>())
            {
                _tabs.Add(HostRibbonElements.Tab(tab));
            }
            HostRibbonElements.Join(_tabs, ribbon.Items);
            ContextualTabGroups = new HostContextualTabGroups(ribbon, _tabs);
        }

        public Ribbon Ribbon => _ribbon;

        public IRibbonTabs Tabs => _tabs;

        public IContextualTabGroups ContextualTabGroups { get; }

        /// <summary>The user-added quick access toolbar items (control id → unique item name) and those kept between sessions.</summary>
        public QATItems QATItemCollection { get; } = new QATItems();

        public class QATItems
        {
            private readonly Dictionary<int, string> _items = new Dictionary<int, string>();

            public List<int> PersistItems { get; } = new List<int>();

            public int Count => _items.Count;

            public void Add(int controlId, string uniqueItemName)
            {
                _items[controlId] = uniqueItemName;
            }

            public void Remove(int controlId)
            {
                _items.Remove(controlId);
            }

            public string this[int controlId] => _items.TryGetValue(controlId, out var name) ? name : null;

            /// <summary>Marks the item to be kept when the ribbon state is saved.</summary>
            public void ItemsToPersist(int controlId)
            {
                if (!PersistItems.Contains(controlId))
                    PersistItems.Add(controlId);
            }
        }

        private class HostContextualTabGroups : CrossAppDomainObject, IContextualTabGroups
        {
            private readonly List<IContextualTabGroup> _groups;

            public HostContextualTabGroups(Ribbon ribbon, IRibbonTabs ribbonTabs)
            {
                _groups = ribbon.ContextTabGroups.Select(g => (IContextualTabGroup)new HostContextualTabGroup(g, ribbonTabs)).ToList();
            }

            public int Count => _groups.Count;

            public IContextualTabGroup this[string name] => _groups.FirstOrDefault(g => g.Name == name);

            public IEnumerator<IContextualTabGroup> GetEnumerator() => _groups.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }

        private class HostContextualTabGroup : TeltaTroControl, IContextualTabGroup
        {
            private readonly TeltaTroRibbonTabs _tabs = new TeltaTroRibbonTabs();

            /// <param name="ribbonTabs">The ribbon's tab records: a contextual tab shows in the ribbon too, and is the same record.</param>
            public HostContextualTabGroup(ContextTabGroup group, IRibbonTabs ribbonTabs) : base(group)
            {
                Caption = group.Label;
                foreach (var tab in group.Items)
                {
                    _tabs.Add(ribbonTabs.OfType<TeltaTroControl>().FirstOrDefault(t => t.ActualControl == tab) as IRibbonTab ?? HostRibbonElements.Tab(tab));
                }
            }

            public IRibbonTabs Tabs => _tabs;
        }
    }

    /// <summary>A bar of the main window whose elements the object model sees as its controls.</summary>
    public abstract class TeltaTroControlBar : CrossAppDomainObject
    {
        private readonly TeltaTroControls _controls = new TeltaTroControls();

        protected TeltaTroControlBar(IEnumerable elements)
        {
            foreach (var element in elements.OfType<FrameworkElement>())
            {
                _controls.Add(new TeltaTroUnknownControl(element));
            }
        }

        public ITeltaTroControls Controls => _controls;
    }

    /// <summary>The controls in the main window's title bar (IGartaTixHost.HostTitleBar).</summary>
    public class TeltaTroTitleBar : TeltaTroControlBar, ITitleBar
    {
        public TeltaTroTitleBar(StackPanel panel) : base(panel.Children)
        {
        }
    }

    /// <summary>The main window's status bar fields (IGartaTixHost.HostStatusBar).</summary>
    public class TeltaTroStatusBar : TeltaTroControlBar, IStatusBar
    {
        public TeltaTroStatusBar(StatusBar statusBar) : base(statusBar.Items)
        {
        }
    }

    /// <summary>The backstage of the main ribbon (IGartaTixHost.HostBackStage): its tabs and the options tab.</summary>
    public class TeltaTroRibbonBackStage : CrossAppDomainObject, IRibbonBackStage
    {
        private readonly Backstage _backStage;
        private readonly Ribbon _ribbon;
        private readonly Dictionary<BackStageTabs, TeltaTroControlGroup> _tabs = new Dictionary<BackStageTabs, TeltaTroControlGroup>();
        private readonly OptionTab _optionTab;

        public TeltaTroRibbonBackStage(Backstage backStage, Ribbon ribbon)
        {
            _backStage = backStage;
            _ribbon = ribbon;
            _optionTab = new OptionTab(this);
        }

        public IControlGroup GetBackStageTab(BackStageTabs tab)
        {
            if (!_tabs.TryGetValue(tab, out var group))
            {
                var item = _backStage?.Items.OfType<FrameworkElement>().FirstOrDefault(i => string.Equals(i.Name, tab.ToString(), StringComparison.OrdinalIgnoreCase));
                group = item != null ? new TeltaTroControlGroup(item) : new TeltaTroControlGroup(tab.ToString(), tab.ToString());
                _tabs[tab] = group;
            }
            return group;
        }

        public IBackStageOptionTab GetBackStageOptionTab()
        {
            return _optionTab;
        }

        /// <summary>The options an add-in put on the backstage options tab, by group.</summary>
        private class OptionTab : CrossAppDomainObject, IBackStageOptionTab
        {
            private readonly Dictionary<string, TeltaTroControls> _groups = new Dictionary<string, TeltaTroControls>();

            public OptionTab(TeltaTroRibbonBackStage owner)
            {
            }

            public ITeltaTroControl AddOption(string groupName, string name, string caption, string description, ControlType controlType)
            {
                if (!_groups.TryGetValue(groupName ?? string.Empty, out var controls))
                {
                    _groups[groupName ?? string.Empty] = controls = new TeltaTroControls();
                }
                return controls.Add(name, caption, controlType);
            }

            public bool RemoveOption(ITeltaTroControl option, string groupName)
            {
                return _groups.TryGetValue(groupName ?? string.Empty, out var controls) && controls.Remove(option);
            }
        }
    }

    /// <summary>The quick access toolbar of the main ribbon (IGartaTixHost.HostQuickAccessToolbar).</summary>
    public class TeltaTroRibbonQuickAccessToolbar : CrossAppDomainObject, IRibbonQuickAccessToolbar
    {
        private readonly TeltaTroControls _controls = new TeltaTroControls();

        public TeltaTroRibbonQuickAccessToolbar(Ribbon ribbon)
        {
            var qat = ribbon.QuickAccessToolBar;
            if (qat != null)
            {
                foreach (var item in qat.Items.OfType<FrameworkElement>())
                {
                    _controls.Add(new TeltaTroUnknownControl(item));
                }
            }
        }

        public ITeltaTroControls Controls => _controls;
    }

    /// <summary>
    /// The docking manager as the core and add-ins see it (IGartaTixHost.HostDockingManager):
    /// the active window is the main window's, and an add-in's control is docked as a tool window:
    /// a pane of the docking manager that takes the docking manager's settings it is given by name.
    /// </summary>
    public class TeltaTroDockingManager : CrossAppDomainObject, IDockingManager
    {
        private readonly ITeltaTroApplication _application;
        private readonly MainWindow _mainWindow;
        private readonly DockingManager _dockingManager;
        private readonly Dictionary<IWindowInfo, Dictionary<string, string>> _properties = new Dictionary<IWindowInfo, Dictionary<string, string>>();

        public TeltaTroDockingManager(ITeltaTroApplication application, MainWindow mainWindow, DockingManager dockingManager)
        {
            _application = application;
            _mainWindow = mainWindow;
            _dockingManager = dockingManager;
        }

        public IWindowInfo ActiveWindow
        {
            get { return _mainWindow.ActiveWindow; }
            set
            {
                if (value != null)
                {
                    _application.SetActiveWindow(value.WindowId);
                }
            }
        }

        public IWindowInfo DockUserControl(NativeHandleContractInsulator content, string caption, IList<KeyValuePair<string, string>> properties)
        {
            var pane = new ToolWindowContainer { DocumentContent = content?.ToView() };
            var window = new WindowInfo(0, WindowType.Tool, caption, pane) { IsHideOnCloseButton = true };
            (_application.Windows as WindowList)?.Add(window);
            pane.WindowId = window.WindowId;
            DockingManager.SetHeader(pane, caption);
            var settings = new Dictionary<string, string>();
            if (properties != null)
            {
                foreach (var p in properties)
                {
                    settings[p.Key] = p.Value;
                    // A setting that names one of the docking manager's properties (State, SideInDockedMode, …), or the host's
                    // Width, DockState or DockSide, is set on the pane.
                    var property = DockingProperty(p.Key);
                    if (property != null && p.Value != null)
                        pane.SetValue(property, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(p.Value));
                }
            }
            _properties[window] = settings;
            _dockingManager.Children.Add(pane);
            // The add-in closes its window as the core closes one: the shell takes the pane out and tells the add-ins.
            window.Closed += (s, e) =>
            {
                _properties.Remove(window);
                ((TeltaTro.Application.IIntegratedMappingApplication)_mainWindow).WindowClosed(window);
            };
            return window;
        }

        /// <summary>The pane's present value of a docking manager property, else the setting it was docked with; null when neither.</summary>
        public string GetDockingManagerProperty(IWindowInfo window, string propertyName)
        {
            var property = propertyName == null ? null : DockingProperty(propertyName);
            if (property != null && (window as WindowInfo)?.UserControl is FrameworkElement pane && _properties.ContainsKey(window))
                return Convert.ToString(pane.GetValue(property), CultureInfo.InvariantCulture);
            if (window != null && propertyName != null && _properties.TryGetValue(window, out var settings) && settings.TryGetValue(propertyName, out var value))
                return value;
            return null;
        }

        /// <summary>The host's own names for a pane's width, state and side (the raster add-in's settings).</summary>
        private static readonly Dictionary<string, string> HostNames = new Dictionary<string, string>
        {
            { "Width", "DesiredWidthInDockedMode" }, { "DockState", "State" }, { "DockSide", "SideInDockedMode" }
        };

        /// <summary>The docking manager's attached property of that name (its "…Property" field), or null.</summary>
        private static DependencyProperty DockingProperty(string name)
        {
            if (HostNames.TryGetValue(name, out var own))
                name = own;
            return typeof(DockingManager).GetField(name + "Property", BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as DependencyProperty;
        }
    }
}
