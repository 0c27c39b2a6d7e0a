// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the docking manager.
// The shell implements IDockingManager over its docking control (HostDockingManager); the engine-side
// DockingManagerInfo keeps the active window when no shell is attached.
using System;
using System.Collections.Generic;

namespace TeltaTro.Types
{
    /// <summary>The docking manager as add-ins see it.</summary>
    public partial interface IDockingManager
    {
        IWindowInfo ActiveWindow { get; set; }

        /// <summary>Docks an add-in's content as a tool window; properties are docking settings (name, value).</summary>
        IWindowInfo DockUserControl(NativeHandleContractInsulator content, string caption, IList<KeyValuePair<string, string>> properties);

        /// <summary>A docking setting of a window docked by DockUserControl, or null.</summary>
        string GetDockingManagerProperty(IWindowInfo window, string propertyName);
    }

    /// <summary>Plain docking manager: keeps the active window and marks its activation time.</summary>
    public partial class DockingManagerInfo : CrossAppDomainObject, IDockingManager
    {
        private readonly GartaTixApplicationImpl _application;
        private readonly Dictionary<IWindowInfo, Dictionary<string, string>> _properties = new Dictionary<IWindowInfo, Dictionary<string, string>>();
        private IWindowInfo _activeWindow;

        public DockingManagerInfo(GartaTixApplicationImpl application)
        {
            _application = application;
        }

        public IWindowInfo ActiveWindow
        {
            get { return _activeWindow; }
            set
            {
                _activeWindow = value;
                if (value != null)
                    _application?.SetActiveWindow(value.WindowId);
            }
        }
    
        public IWindowInfo DockUserControl(NativeHandleContractInsulator content, string caption, IList<KeyValuePair<string, string>> properties)
        {
            var window = new WindowInfo(0, WindowType.Tool, caption) { IsHideOnCloseButton = true };
            (_application?.Windows as WindowList)?.Add(window);
            var settings = new Dictionary<string, string>();
            if (properties != null)
                foreach (var p in properties)
                    settings[p.Key] = p.Value;
            _properties[window] = settings;
            window.Closed += (s, e) => _properties.Remove(window);
            return window;
        }

        public string GetDockingManagerProperty(IWindowInfo window, string propertyName)
        {
            Dictionary<string, string> settings;
            string value;
            if (window != null && propertyName != null && _properties.TryGetValue(window, out settings) && settings.TryGetValue(propertyName, out value))
                return value;
            return null;
        }
    }
}
