// Stand-in for the host's TeltaTro.Types object model (served by the native engine): event args and the host event contracts.
using System;
using System.Collections.Generic;
using TeltaTro.Types.Data;

namespace TeltaTro.Types
{
    public partial class LayerSelectionEventArgs : EventArgs
    {
        public LayerSelectionEventArgs(IEnumerable<KeyValuePair<int, int>> items)
        {
            Items = new List<KeyValuePair<int, int>>(items ?? new KeyValuePair<int, int>[0]);
        }

        /// <summary>The selected layers: key the map window id, value the layer id.</summary>
        public IList<KeyValuePair<int, int>> Items { get; }
    }

    public enum LayerEventTypes
    {
        Unknown = 0,
        Added,
        Removed,
        Changed,
        StyleChanged,
    }

    public partial class LayerEventArgs : EventArgs
    {
        public LayerEventArgs(IWindowInfo windowInfo, int layerNumber, LayerEventTypes eventType, bool isGroupLayer = false, bool isPrivateTableBased = false)
        {
            WindowInfo = windowInfo;
            LayerNumber = layerNumber;
            EventType = eventType;
            IsGroupLayer = isGroupLayer;
            IsPrivateTableBased = isPrivateTableBased;
        }

        public IWindowInfo WindowInfo { get; }
        public int LayerNumber { get; }
        public LayerEventTypes EventType { get; }
        public bool IsGroupLayer { get; }
        public bool IsPrivateTableBased { get; }
    }

    public partial class KeyBoardEventArgs : EventArgs, IDisposable
    {
        public KeyBoardEventArgs(System.Windows.Input.Key key, IWindowInfo windowInfo)
        {
            Key = key;
            WindowInfo = windowInfo;
        }

        public System.Windows.Input.Key Key { get; }
        public IWindowInfo WindowInfo { get; }
        /// <summary>The window that had the keyboard (same as WindowInfo).</summary>
        public IWindowInfo Window => WindowInfo;
        public bool Handled { get; set; }

        /// <summary>Releases the window reference once the event has been handled.</summary>
        public void Dispose()
        {
        }
    }

    public partial class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(string baseTable, int rowCount)
        {
            BaseTable = baseTable;
            RowCount = rowCount;
        }

        /// <summary>Alias of the table the selection was made from.</summary>
        public string BaseTable { get; }
        public int RowCount { get; }
    }

    public partial class TableRenameEventArgs : EventArgs
    {
        public TableRenameEventArgs(string oldTableAlias, string newTableAlias)
        {
            OldTableAlias = oldTableAlias;
            NewTableAlias = newTableAlias;
        }

        public string OldTableAlias { get; }
        public string NewTableAlias { get; }
    }

    public partial class WindowActivatedEventArgs : EventArgs
    {
        public WindowActivatedEventArgs(IWindowInfo activatedWinInfo, IWindowInfo deactivatedWinInfo)
        {
            ActivatedWinInfo = activatedWinInfo;
            DeactivatedWinInfo = deactivatedWinInfo;
        }

        public IWindowInfo ActivatedWinInfo { get; }
        public IWindowInfo DeactivatedWinInfo { get; }
    }

    /// <summary>The docking state of a window (names match the shell's docking control states).</summary>
    public enum WindowDockState
    {
        Unknown = -1,
        Dock = 0,
        Float,
        AutoHidden,
        Hidden,
        Document,
    }

    public partial class WindowStateChangedEventArgs : EventArgs
    {
        /// <param name="newState">The new docking state: a WindowDockState, or the shell's docking control state value of the same name.</param>
        public WindowStateChangedEventArgs(IWindowInfo winInfo, object newState, object oldState)
        {
            WinInfo = winInfo;
            NewWindowState = ToDockState(newState);
            OldWindowState = ToDockState(oldState);
        }

        public IWindowInfo WinInfo { get; }
        public WindowDockState NewWindowState { get; }
        public WindowDockState OldWindowState { get; }

        private static WindowDockState ToDockState(object state)
        {
            if (state is WindowDockState ds)
                return ds;
            WindowDockState parsed;
            return state != null && Enum.TryParse(state.ToString(), true, out parsed) ? parsed : WindowDockState.Unknown;
        }
    }

    public partial class GartaTixExitingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public partial class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(NotificationObject notification, string eventName)
        {
            Notification = notification;
            EventName = eventName;
        }

        public NotificationObject Notification { get; }
        public string EventName { get; }
    }

    public partial class WorkSpaceEventArgs : EventArgs
    {
        public WorkSpaceEventArgs(string workspacePath)
        {
            WorkspacePath = workspacePath;
        }

        public string WorkspacePath { get; }
    }

    public enum LayoutFrameEventType
    {
        Unknown = 0,
        FrameChanged,
        FrameMoved,
        FrameResized,
        FrameTextPropertiesChanged,
    }

    public partial class LayoutFrameChangedEventArgs : EventArgs
    {
        public LayoutFrameChangedEventArgs(IWindowInfo windowInfo, int layoutPageNumber, int frameIndex, LayoutFrameEventType eventType)
        {
            WindowInfo = windowInfo;
            LayoutPageNumber = layoutPageNumber;
            FrameIndex = frameIndex;
            EventType = eventType;
        }

        public IWindowInfo WindowInfo { get; }
        /// <summary>1-based page number.</summary>
        public int LayoutPageNumber { get; }
        /// <summary>1-based frame index.</summary>
        public int FrameIndex { get; }
        public LayoutFrameEventType EventType { get; }
    }

    public partial class MapTimeSettingsEventArgs : EventArgs
    {
        public MapTimeSettingsEventArgs(IWindowInfo winInfo)
        {
            WinInfo = winInfo;
        }

        public IWindowInfo WinInfo { get; }
    }

    public partial class ProgramsChangedEventArgs : EventArgs
    {
    }

    public partial class StatusFieldTextEventArgs : EventArgs
    {
        public StatusFieldTextEventArgs(StatusFields field, string statusFieldText)
        {
            Field = field;
            StatusFieldText = statusFieldText;
        }

        public StatusFields Field { get; }
        public string StatusFieldText { get; }
    }

    public partial class TableEventArgs : EventArgs
    {
        public TableEventArgs(string tableAlias)
        {
            TableAlias = tableAlias;
        }

        public string TableAlias { get; }
    }

    public partial class TablePropertyChangeEventArgs : EventArgs
    {
        private readonly string _tableAlias;
        private readonly long _tableProperties;

        /// <param name="tableProperties">Table.TABLE_PROP_CHANGE bits.</param>
        public TablePropertyChangeEventArgs(string tableAlias, long tableProperties)
        {
            _tableAlias = tableAlias;
            _tableProperties = tableProperties;
        }

        public string GetTableAlias() => _tableAlias;
        public long GetTableProperties() => _tableProperties;
    }

    public partial class ApplicationQuitEventArgs : EventArgs
    {
        public ApplicationQuitEventArgs(bool interactive)
        {
            Interactive = interactive;
        }

        public bool Interactive { get; }
    }

    public partial class CloseAllEventArgs : EventArgs
    {
        public CloseAllEventArgs(bool interactive)
        {
            Interactive = interactive;
        }

        public bool Interactive { get; }
        public bool Cancel { get; set; }
    }

    public partial class ConnectionListEventArgs : EventArgs
    {
        public ConnectionListEventArgs(IEnumerable<string> connections)
        {
            Connections = new List<string>(connections ?? new string[0]);
        }

        /// <summary>The open connections' names.</summary>
        public IList<string> Connections { get; }
    }

    public partial class CurrentToolChangedEventArgs : EventArgs
    {
    }

    public partial class LayoutChangedEventArgs : EventArgs
    {
    }

    public partial class ManagedSessionPreferencesChangedEventArgs : EventArgs
    {
    }

    public partial class MapDrawEventArgs : EventArgs
    {
    }

    public partial class MapMouseButtonEventArgs : EventArgs
    {
    }

    public partial class MapperScaleChangedEventArgs : EventArgs
    {
        public MapperScaleChangedEventArgs(int windowId)
        {
            WindowId = windowId;
        }

        public int WindowId { get; }
    }

    public partial class MouseMoveEventArgs : EventArgs
    {
    }

    public partial class MruListEventArgs : EventArgs
    {
        public MruListEventArgs(IEnumerable<KeyValuePair<string, KeyValuePair<string, FileType>>> items)
        {
            Items = new List<KeyValuePair<string, KeyValuePair<string, FileType>>>(items ?? new KeyValuePair<string, KeyValuePair<string, FileType>>[0]);
        }

        /// <summary>The recent files: key the full path, value (display name, file type).</summary>
        public IList<KeyValuePair<string, KeyValuePair<string, FileType>>> Items { get; }
    }

    public partial class StatusFieldConfigureEventArgs : EventArgs
    {
        public StatusFieldConfigureEventArgs(WindowType winType)
        {
            WinType = winType;
        }

        public WindowType WinType { get; }
    }

    public partial class StatusFieldVisibilityEventArgs : EventArgs
    {
        public StatusFieldVisibilityEventArgs(StatusFields field, bool show)
        {
            Field = field;
            Show = show;
        }

        public StatusFields Field { get; }
        public bool Show { get; }
    }

    public partial class TableMappableChangedArg : EventArgs
    {
    }

    public partial class WindowEventArgs : EventArgs
    {
    }

    public partial class LiApiCredentialsEventArgs : EventArgs
    {
        public enum LiApiEventType
        {
            Login,
            Logout,
        }

        public LiApiCredentialsEventArgs(string email, LiApiEventType eventType)
        {
            Email = email;
            EventType = eventType;
        }

        public string Email { get; }
        public LiApiEventType EventType { get; }
    }

    public partial class MiObjSelChangeEventArgs : EventArgs
    {
        public MiObjSelChangeEventArgs(int selectionType)
        {
            SelectionType = selectionType;
        }

        /// <summary>The kind of object-selection change (0: none).</summary>
        public int SelectionType { get; }
    }

    public partial class FrameEventArgs : EventArgs
    {
    }

    /// <summary>The events that both the add-in events object (TeltaTroEvents) and the application's events object offer.</summary>
    public partial interface IEventsCommon
    {
        event EventHandler<WindowActivatedEventArgs> WindowActivated;
        event EventHandler<IWindowInfo> WindowClosed;
        event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;
        event EventHandler<MapTimeSettingsEventArgs> MapTimeSettingsChanged;
        event EventHandler<IWindowInfo> WindowChanged;
        event EventHandler<IWindowInfo> FrontWindowChanged;
        event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        event EventHandler<LayerSelectionEventArgs> LayerSelectionChanged;
        event EventHandler<TableEventArgs> TableOpened;
        event EventHandler<TableEventArgs> TableClosed;
        event EventHandler<TableRenameEventArgs> TableRenamed;
        event EventHandler<TableMappableChangedArg> TableMappableChanged;
        event EventHandler<LayerEventArgs> LayerUpdated;
        event EventHandler<StatusFieldTextEventArgs> StatusFieldTextChanged;
        event EventHandler<MouseMoveEventArgs> MapWindowMouseMove;
        event EventHandler<MapMouseButtonEventArgs> MapWindowMouseUp;
        event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDown;
        event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDoubleClick;
        event EventHandler<NotificationObject> TaskCompleted;
        event EventHandler<EventArgs> CloseAllExecuted;
        event EventHandler<WorkSpaceEventArgs> WorkspacesOpened;
        event EventHandler<MapDrawEventArgs> MapDraw;
        event EventHandler<IMap> MapOpened;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameChanged;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameResized;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMoved;
        event EventHandler<IWindowInfo> LayoutSelectionChanged;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutTextFrameFontChanged;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseUp;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDown;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyUp;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyDown;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDoubleClicked;
        event EventHandler<LayoutChangedEventArgs> LayoutZoomChanged;
        event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameActivated;
        event EventHandler<CurrentToolChangedEventArgs> CurrentToolChanged;
        event EventHandler<ProgramsChangedEventArgs> ProgramsChanged;
    }

    /// <summary>The .NET events of the application object (ITeltaTroApplication.Events).</summary>
    public partial interface IApplicationEvents : IEventsCommon
    {
        event EventHandler<MapperScaleChangedEventArgs> MapperScaleChanged;
        event EventHandler<StatusFieldVisibilityEventArgs> StatusFieldVisibilityChanged;
        event EventHandler<StatusFieldConfigureEventArgs> ConfigureStatusField;
        event EventHandler<MruListEventArgs> MruListChanged;
        event EventHandler<ConnectionListEventArgs> ConnectionListChanged;
        event EventHandler<ApplicationQuitEventArgs> ApplicationQuit;
        event EventHandler PreferencesChanged;
        event EventHandler PaperUnitChanged;
        event EventHandler SubscriptionChanged;
    }

    /// <summary>Plain event hub: the engine side calls the Raise methods, subscribers get the events.</summary>
    public partial class ApplicationEvents : CrossAppDomainObject, IApplicationEvents
    {
        public event EventHandler<WindowActivatedEventArgs> WindowActivated;
        public event EventHandler<IWindowInfo> WindowClosed;
        public event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;
        public event EventHandler<MapTimeSettingsEventArgs> MapTimeSettingsChanged;
        public event EventHandler<IWindowInfo> WindowChanged;
        public event EventHandler<IWindowInfo> FrontWindowChanged;
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<LayerSelectionEventArgs> LayerSelectionChanged;
        public event EventHandler<TableEventArgs> TableOpened;
        public event EventHandler<TableEventArgs> TableClosed;
        public event EventHandler<TableRenameEventArgs> TableRenamed;
        public event EventHandler<TableMappableChangedArg> TableMappableChanged;
        public event EventHandler<LayerEventArgs> LayerUpdated;
        public event EventHandler<StatusFieldTextEventArgs> StatusFieldTextChanged;
        public event EventHandler<MouseMoveEventArgs> MapWindowMouseMove;
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseUp;
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDown;
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDoubleClick;
        public event EventHandler<NotificationObject> TaskCompleted;
        public event EventHandler<EventArgs> CloseAllExecuted;
        public event EventHandler<WorkSpaceEventArgs> WorkspacesOpened;
        public event EventHandler<MapDrawEventArgs> MapDraw;
        public event EventHandler<IMap> MapOpened;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameChanged;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameResized;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMoved;
        public event EventHandler<IWindowInfo> LayoutSelectionChanged;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutTextFrameFontChanged;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseUp;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDown;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyUp;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyDown;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDoubleClicked;
        public event EventHandler<LayoutChangedEventArgs> LayoutZoomChanged;
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameActivated;
        public event EventHandler<CurrentToolChangedEventArgs> CurrentToolChanged;
        public event EventHandler<ProgramsChangedEventArgs> ProgramsChanged;
        public event EventHandler<MapperScaleChangedEventArgs> MapperScaleChanged;
        public event EventHandler<StatusFieldVisibilityEventArgs> StatusFieldVisibilityChanged;
        public event EventHandler<StatusFieldConfigureEventArgs> ConfigureStatusField;
        public event EventHandler<MruListEventArgs> MruListChanged;
        public event EventHandler<ConnectionListEventArgs> ConnectionListChanged;
        public event EventHandler<ApplicationQuitEventArgs> ApplicationQuit;
        public event EventHandler PreferencesChanged;
        public event EventHandler PaperUnitChanged;
        public event EventHandler SubscriptionChanged;
        public event EventHandler<CloseAllEventArgs> CloseAllExecutedForWorkspace;

        public void RaiseFrontWindowChanged(IWindowInfo e) => FrontWindowChanged?.Invoke(this, e);
        public void RaiseLayoutSelectionChanged(IWindowInfo e) => LayoutSelectionChanged?.Invoke(this, e);
        public void RaiseSelectionChanged(SelectionChangedEventArgs e) => SelectionChanged?.Invoke(this, e);
        public void RaiseLayerSelectionChanged(LayerSelectionEventArgs e) => LayerSelectionChanged?.Invoke(this, e);
        public void RaiseLayerUpdated(LayerEventArgs e) => LayerUpdated?.Invoke(this, e);
        public void RaiseTableRenamed(TableRenameEventArgs e) => TableRenamed?.Invoke(this, e);
        public void RaiseWorkspacesOpened(WorkSpaceEventArgs e) => WorkspacesOpened?.Invoke(this, e);
        public void RaiseMapTimeSettingsChanged(MapTimeSettingsEventArgs e) => MapTimeSettingsChanged?.Invoke(this, e);
        public void RaiseLayoutTextFrameFontChanged(LayoutFrameChangedEventArgs e) => LayoutTextFrameFontChanged?.Invoke(this, e);
        public void RaiseMapperScaleChanged(MapperScaleChangedEventArgs e) => MapperScaleChanged?.Invoke(this, e);
        public void RaiseStatusFieldTextChanged(StatusFieldTextEventArgs e) => StatusFieldTextChanged?.Invoke(this, e);
        public void RaiseStatusFieldVisibilityChanged(StatusFieldVisibilityEventArgs e) => StatusFieldVisibilityChanged?.Invoke(this, e);
        public void RaiseConfigureStatusField(StatusFieldConfigureEventArgs e) => ConfigureStatusField?.Invoke(this, e);
        public void RaiseMruListChanged(MruListEventArgs e) => MruListChanged?.Invoke(this, e);
        public void RaiseConnectionListChanged(ConnectionListEventArgs e) => ConnectionListChanged?.Invoke(this, e);
        public void RaiseProgramsChanged(ProgramsChangedEventArgs e) => ProgramsChanged?.Invoke(this, e);
        public void RaiseApplicationQuit(ApplicationQuitEventArgs e) => ApplicationQuit?.Invoke(this, e);
        public void RaisePreferencesChanged() => PreferencesChanged?.Invoke(this, EventArgs.Empty);
        public void RaisePaperUnitChanged() => PaperUnitChanged?.Invoke(this, EventArgs.Empty);
        public void RaiseSubscriptionChanged() => SubscriptionChanged?.Invoke(this, EventArgs.Empty);
        public void RaiseWindowChanged(IWindowInfo e) => WindowChanged?.Invoke(this, e);
        public void RaiseTableOpened(TableEventArgs e) => TableOpened?.Invoke(this, e);
        public void RaiseTableClosed(TableEventArgs e) => TableClosed?.Invoke(this, e);
        public void RaiseTableMappableChanged(TableMappableChangedArg e) => TableMappableChanged?.Invoke(this, e);
        public void RaiseMapWindowMouseMove(MouseMoveEventArgs e) => MapWindowMouseMove?.Invoke(this, e);
        public void RaiseMapWindowMouseUp(MapMouseButtonEventArgs e) => MapWindowMouseUp?.Invoke(this, e);
        public void RaiseMapWindowMouseDown(MapMouseButtonEventArgs e) => MapWindowMouseDown?.Invoke(this, e);
        public void RaiseMapWindowMouseDoubleClick(MapMouseButtonEventArgs e) => MapWindowMouseDoubleClick?.Invoke(this, e);
        public void RaiseTaskCompleted(NotificationObject e) => TaskCompleted?.Invoke(this, e);
        public void RaiseCloseAllExecuted(EventArgs e) => CloseAllExecuted?.Invoke(this, e);
        public void RaiseMapDraw(MapDrawEventArgs e) => MapDraw?.Invoke(this, e);
        public void RaiseMapOpened(IMap e) => MapOpened?.Invoke(this, e);
        public void RaiseLayoutFrameChanged(LayoutFrameChangedEventArgs e) => LayoutFrameChanged?.Invoke(this, e);
        public void RaiseLayoutFrameResized(LayoutFrameChangedEventArgs e) => LayoutFrameResized?.Invoke(this, e);
        public void RaiseLayoutFrameMoved(LayoutFrameChangedEventArgs e) => LayoutFrameMoved?.Invoke(this, e);
        public void RaiseLayoutFrameMouseUp(LayoutFrameChangedEventArgs e) => LayoutFrameMouseUp?.Invoke(this, e);
        public void RaiseLayoutFrameMouseDown(LayoutFrameChangedEventArgs e) => LayoutFrameMouseDown?.Invoke(this, e);
        public void RaiseLayoutFrameKeyUp(LayoutFrameChangedEventArgs e) => LayoutFrameKeyUp?.Invoke(this, e);
        public void RaiseLayoutFrameKeyDown(LayoutFrameChangedEventArgs e) => LayoutFrameKeyDown?.Invoke(this, e);
        public void RaiseLayoutFrameMouseDoubleClicked(LayoutFrameChangedEventArgs e) => LayoutFrameMouseDoubleClicked?.Invoke(this, e);
        public void RaiseLayoutZoomChanged(LayoutChangedEventArgs e) => LayoutZoomChanged?.Invoke(this, e);
        public void RaiseLayoutFrameActivated(LayoutFrameChangedEventArgs e) => LayoutFrameActivated?.Invoke(this, e);
        public void RaiseCurrentToolChanged(CurrentToolChangedEventArgs e) => CurrentToolChanged?.Invoke(this, e);
        public void RaiseWindowActivated(WindowActivatedEventArgs e) => WindowActivated?.Invoke(this, e);
        public void RaiseWindowClosed(IWindowInfo e) => WindowClosed?.Invoke(this, e);
        public void RaiseWindowStateChanged(WindowStateChangedEventArgs e) => WindowStateChanged?.Invoke(this, e);
        public void RaiseCloseAllExecutedForWorkspace(CloseAllEventArgs e) => CloseAllExecutedForWorkspace?.Invoke(this, e);
    }

    /// <summary>A handler handed across the add-in boundary for one host event.</summary>
    public partial interface IEventHandler<in T>
    {
        void Handler(T args);
    }

    /// <summary>Adapts a method (target, MethodInfo taking one argument) to IEventHandler.</summary>
    public partial class EventHandlerViewToContractAdapter<T> : CrossAppDomainObject, IEventHandler<T>
    {
        private readonly object _target;
        private readonly System.Reflection.MethodInfo _method;

        public EventHandlerViewToContractAdapter(object target, System.Reflection.MethodInfo method)
        {
            _target = target;
            _method = method ?? throw new ArgumentNullException(nameof(method));
        }

        public void Handler(T args)
        {
            _method.Invoke(_target, new object[] { args });
        }
    }

    /// <summary>Names the .NET event (of the events object) that a MapBasic-subscribable enum value stands for.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public partial class MapBasicEvent : Attribute
    {
        public MapBasicEvent(string eventName, int callbackType)
        {
            EventName = eventName;
            CallbackType = callbackType;
        }

        public string EventName { get; }

        /// <summary>The MapBasic callback kind (1: subroutine).</summary>
        public int CallbackType { get; }
    }
}
