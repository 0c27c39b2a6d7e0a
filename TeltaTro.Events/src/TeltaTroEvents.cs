/*
 * Bridges host application events to two kinds of subscriber: ordinary .NET handlers on the public
 * events, and MapBasic subroutines registered by name through Subscribe. Each public event stores
 * its handlers in a private Proxy delegate. Its add accessor registers a lazily built adapter with
 * the host when the first handler arrives, and its remove accessor unregisters and drops that
 * adapter when the last handler leaves. The adapters are bound by reflection to the internal Fire_
 * methods, which record the event kind in the shared _evtFired field and then raise the proxy. For
 * MapBasic subscribers the proxy holds a generic CommonEventHandler, which reads _evtFired, looks
 * up the registered names and calls each subroutine with either the value itself or a temporary
 * object id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TeltaTro.Types;
using TeltaTro.Types.Data;

namespace TeltaTro.Events
{
    /// <summary>
    /// Only InitializeEvents can create an instance, because the constructor is private.
    /// IDisposable is implemented because each adapter registered with the host stays registered
    /// until a remove accessor or Dispose(bool) unregisters it.
    /// </summary>
    public class TeltaTroEvents : ITeltaTroEvents, IEventsCommon, IDisposable
    {
        /// <summary>
        /// Shared instance returned by InitializeEvents. OnDomainUnload disposes it and resets it
        /// to null, so a later InitializeEvents in the same domain would build a new one. Dispose
        /// called by any other route leaves this reference in place.
        /// </summary>
        private static ITeltaTroEvents _events;

        /// <summary>
        /// Host object given to InitializeEvents. Registration, removal and MapBasic callback
        /// checks all go through the _gartaTixImpl cast. The suspend helpers at the end of the
        /// class check that cast before using it.
        /// </summary>
        private readonly IGartaTix _gartaTix;
        /// <summary>
        /// Looked up by name on the runtime type of the AppDomain manager. CommonEventHandler
        /// invokes it with an event argument and reads an int id back, where -1 means no object was
        /// created. It stays null if the domain has no manager or the lookup fails.
        /// CommonEventHandler requires it to be non-null before it forwards anything to MapBasic,
        /// including plain string values.
        /// </summary>
        private readonly MethodInfo _createObjectMethod;
        /// <summary>
        /// Counterpart of _createObjectMethod. CommonEventHandler invokes it with the id and false
        /// after every callback for that id has been called. A null value here also turns
        /// CommonEventHandler into a no-op.
        /// </summary>
        private readonly MethodInfo _destroyObjectMethod;
        /// <summary>
        /// MapBasic program that owns the MapBasic subscriptions. It is null when InitializeEvents
        /// is called without one. In that case Subscribe returns false for every request and
        /// CommonEventHandler never calls anything.
        /// </summary>
        private readonly IMapBasicApplication _thisApplication;
        /// <summary>
        /// Event kind most recently raised by a Fire_ method. Each Fire_ method sets it just before
        /// invoking its proxy, because CommonEventHandler receives only the sender and the argument
        /// and needs this to pick the callback list. It is null until the first event with
        /// subscribers fires.
        /// </summary>
        private AddInEvents? _evtFired = null;
        /// <summary>
        /// Backing fields for the host adapters, one per public event. A null field means no
        /// adapter currently exists. The lazy properties below create an adapter on first read, and
        /// the remove accessors and Dispose(bool) set the field back to null.
        /// </summary>
        private IEventHandler<EventArgs> _closeAllExecutedEventHandler;
        private IEventHandler<IWindowInfo> _frontWindowChangedEventHandler;
        private IEventHandler<ITeltaTroControl> _helpExecutedEventHandler;
        private IEventHandler<KeyBoardEventArgs> _keyPressedEventHandler;
        private IEventHandler<LayerSelectionEventArgs> _layerSelectionChangedEventHandler;
        private IEventHandler<LayerEventArgs> _layerUpdateEventHandler;
        private IEventHandler<MouseMoveEventArgs> _mapWindowMouseMoveHandler;
        private IEventHandler<NotificationEventArgs> _notificationClickedEventHandler;
        private IEventHandler<SelectionChangedEventArgs> _selectionChangedEventHandler;
        private IEventHandler<string> _selectedRibbonTabChangedEventHandler;
        private IEventHandler<StatusFieldTextEventArgs> _statusFieldTextChangedHandler;
        private IEventHandler<TableEventArgs> _tableClosedEventHandler;
        private IEventHandler<TableEventArgs> _tableOpenedEventHandler;
        private IEventHandler<TableRenameEventArgs> _tableRenamedEventHandler;
        private IEventHandler<TableMappableChangedArg> _tableMappableChangedEventHandler;
        private IEventHandler<NotificationObject> _taskCompletedEventHandler;
        private IEventHandler<IWindowInfo> _windowCreatedEventHandler;
        private IEventHandler<IWindowInfo> _winChangedEventHandler;
        private IEventHandler<IWindowInfo> _winClosingEventHandler;
        private IEventHandler<IWindowInfo> _winShowingEventHandler;
        private IEventHandler<WindowActivatedEventArgs> _windowActivatedEventHandler;
        private IEventHandler<WindowStateChangedEventArgs> _windowStateChangedHandler;
        private IEventHandler<WorkSpaceEventArgs> _workspacesOpenedEventHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameChangedEventHandler;
        private IEventHandler<IWindowInfo> _layoutSelectionChangedEventHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameResizedEventHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMovedEventHandler;
        private IEventHandler<IWindowInfo> _previewWindowClosingHandler;

        private IEventHandler<LayoutFrameChangedEventArgs> _layoutTextFrameFontChangedEventHandler;
        private IEventHandler<MapMouseButtonEventArgs> _mapWindowMouseUpHandler;
        private IEventHandler<MapMouseButtonEventArgs> _mapWindowMouseDownHandler;
        private IEventHandler<MapMouseButtonEventArgs> _mapWindowMouseDoubleClickHandler;
        private IEventHandler<MapDrawEventArgs> _mapDrawEventHandler;
        private IEventHandler<IMap> _mapOpenedHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMouseDownHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMouseUpHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameKeyDownHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameKeyUpHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMouseDoubleClickedHandler;
        private IEventHandler<LayoutChangedEventArgs> _layoutZoomedHandler;
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameActivatedHandler;
        private IEventHandler<CurrentToolChangedEventArgs> _currentToolChangedEventHandler;

        /// <summary>
        /// Adapters for application-level notifications. They follow the same lazy lifecycle as the
        /// fields above and are cleared in Dispose(bool) with the rest.
        /// </summary>
        private IEventHandler<GartaTixExitingEventArgs> _gartaTixExitingEventHandler;
        private IEventHandler<ProgramsChangedEventArgs> _programsChangedEventHandler;
        private IEventHandler<LiApiCredentialsEventArgs> _liApiCredentialsChangedEventHandler;
        private IEventHandler<MapTimeSettingsEventArgs> _mapTimeSettingsChangedEventHandler;

        /// <summary>
        /// Lazy adapter for GartaTixExiting. The first read builds an
        /// EventHandlerViewToContractAdapter that pairs this instance with the MethodInfo of
        /// Fire_GartaTixExiting, stores it in the backing field and returns it. Later reads return
        /// the same object until the setter resets it. Registration and later removal with the host
        /// therefore refer to one adapter.
        /// </summary>
        private IEventHandler<GartaTixExitingEventArgs> _gartaTixExitingEvent
        {
            get
            {
                // The ?? with assignment caches the new adapter, so repeated reads never create a
                // second one. GetType() is used rather than typeof, so a subclass override of the
                // Fire_ method is the one resolved. NonPublic | Instance is required because the
                // Fire_ methods are internal.
                return _gartaTixExitingEventHandler ?? (_gartaTixExitingEventHandler =
                           new EventHandlerViewToContractAdapter<GartaTixExitingEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_GartaTixExiting), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            // The shown code only ever assigns null here, from the remove accessor, so the next
            // subscription builds a fresh adapter rather than reusing one that was already
            // unregistered.
            set { _gartaTixExitingEventHandler = value; }
        }

        /// <summary>
        /// Same lazy pattern, bound to Fire_LiApiCredentialsChanged. That method checks suspension
        /// when the event is raised, so this adapter can stay registered with the host while
        /// delivery is paused.
        /// </summary>
        private IEventHandler<LiApiCredentialsEventArgs> _liApiCredentialsChangedEvent
        {
            get
            {
                return _liApiCredentialsChangedEventHandler ?? (_liApiCredentialsChangedEventHandler =
                           new EventHandlerViewToContractAdapter<LiApiCredentialsEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LiApiCredentialsChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _liApiCredentialsChangedEventHandler = value; }
        }

        /// <summary>
        /// Lazy adapter bound to Fire_ProgramsChanged. The ProgramsChanged add accessor registers
        /// it with the host when the first handler is added.
        /// </summary>
        private IEventHandler<ProgramsChangedEventArgs> _programsChangedEvent
        {
            get
            {
                return _programsChangedEventHandler ?? (_programsChangedEventHandler =
                           new EventHandlerViewToContractAdapter<ProgramsChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_ProgramsChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _programsChangedEventHandler = value; }
        }

        /// <summary>
        /// Adapter for window-closed notifications, bound to Fire_WindowClosed and used by the
        /// WindowClosed event despite the Closing in its name. PreviewWindowClosing has its own
        /// adapter further down.
        /// </summary>
        private IEventHandler<IWindowInfo> _winClosingEvent
        {
            get
            {
                return _winClosingEventHandler ?? (_winClosingEventHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_WindowClosed), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _winClosingEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_WindowShowing. It is created when WindowShowing gets its first handler and
        /// cleared when the last handler is removed.
        /// </summary>
        private IEventHandler<IWindowInfo> _winShowingEvent
        {
            get
            {
                return _winShowingEventHandler ?? (_winShowingEventHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_WindowShowing), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _winShowingEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_WindowChangedEvent, which raises ProxyWindowChangedEvent behind the public
        /// WindowChanged event.
        /// </summary>
        private IEventHandler<IWindowInfo> _winChangedEvent
        {
            get
            {
                return _winChangedEventHandler ?? (_winChangedEventHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_WindowChangedEvent),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _winChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_WindowCreated. Only the WindowCreated add accessor reads this property.
        /// Removal and Dispose(bool) read the backing field, which never creates an adapter.
        /// </summary>
        private IEventHandler<IWindowInfo> _windowCreatedEvent
        {
            get
            {
                return _windowCreatedEventHandler ?? (_windowCreatedEventHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_WindowCreated), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _windowCreatedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_FrontWindowChanged. Reading the property is what creates the adapter, so
        /// the remove paths read _frontWindowChangedEventHandler instead.
        /// </summary>
        private IEventHandler<IWindowInfo> _frontWindowChangedEvent
        {
            get
            {
                return _frontWindowChangedEventHandler ?? (_frontWindowChangedEventHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_FrontWindowChanged),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _frontWindowChangedEventHandler = value; }
        }

        /// <summary>
        /// Adapter with a string payload, bound to Fire_SelectedRibbonTabChanged.
        /// CommonEventHandler treats string as a value, so MapBasic callbacks for this event
        /// receive the text itself rather than an object id.
        /// </summary>
        private IEventHandler<string> _selectedRibbonTabChangedEvent
        {
            get
            {
                return _selectedRibbonTabChangedEventHandler ?? (_selectedRibbonTabChangedEventHandler =
                           new EventHandlerViewToContractAdapter<string>(this,
                               GetType().GetMethod(nameof(Fire_SelectedRibbonTabChanged),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _selectedRibbonTabChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_WindowActivated. CommonEventHandler filters MapBasic delivery of this
        /// event further, when either window info is null. .NET handlers still receive every
        /// activation that the Fire_ method raises.
        /// </summary>
        private IEventHandler<WindowActivatedEventArgs> _windowActivatedEvent
        {
            get
            {
                return _windowActivatedEventHandler ?? (_windowActivatedEventHandler =
                           new EventHandlerViewToContractAdapter<WindowActivatedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_WindowActivated), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _windowActivatedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_SelectionChanged. The SelectionChanged add accessor registers it when the
        /// first handler is added, whether that is a .NET handler or the CommonEventHandler from
        /// Subscribe.
        /// </summary>
        private IEventHandler<SelectionChangedEventArgs> _selectionChangedEvent
        {
            get
            {
                return _selectionChangedEventHandler ?? (_selectionChangedEventHandler =
                           new EventHandlerViewToContractAdapter<SelectionChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_SelectionChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _selectionChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayerSelectionChanged. The host holds this adapter only while
        /// LayerSelectionChanged has at least one handler.
        /// </summary>
        private IEventHandler<LayerSelectionEventArgs> _layerSelectionChangedEvent
        {
            get
            {
                return _layerSelectionChangedEventHandler ?? (_layerSelectionChangedEventHandler =
                           new EventHandlerViewToContractAdapter<LayerSelectionEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayerSelectionChanged),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layerSelectionChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_TableOpened. TableOpened and TableClosed share TableEventArgs but each has
        /// its own adapter and proxy, so emptying one leaves the other registered.
        /// </summary>
        private IEventHandler<TableEventArgs> _tableOpenedEvent
        {
            get
            {
                return _tableOpenedEventHandler ?? (_tableOpenedEventHandler =
                           new EventHandlerViewToContractAdapter<TableEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_TableOpened), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _tableOpenedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_TableClosed, with a lifecycle independent of the table-opened adapter.
        /// </summary>
        private IEventHandler<TableEventArgs> _tableClosedEvent
        {
            get
            {
                return _tableClosedEventHandler ?? (_tableClosedEventHandler =
                           new EventHandlerViewToContractAdapter<TableEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_TableClosed), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _tableClosedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_TableRenamed. The TableRenameEventArgs payload reaches MapBasic as an
        /// object id.
        /// </summary>
        private IEventHandler<TableRenameEventArgs> _tableRenamedEvent
        {
            get
            {
                return _tableRenamedEventHandler ?? (_tableRenamedEventHandler =
                           new EventHandlerViewToContractAdapter<TableRenameEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_TableRenamed), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _tableRenamedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_TableMappableChanged. The TableMappableChangedArg type is the generic
        /// argument that Subscribe reads from the event to build
        /// CommonEventHandler&lt;TableMappableChangedArg&gt;.
        /// </summary>
        private IEventHandler<TableMappableChangedArg> _tableMappableChangedEvent
        {
            get
            {
                return _tableMappableChangedEventHandler ?? (_tableMappableChangedEventHandler =
                           new EventHandlerViewToContractAdapter<TableMappableChangedArg>(this,
                               GetType().GetMethod(nameof(Fire_TableMappableChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _tableMappableChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayerUpdateEvent. That method can drop a notification before raising the
        /// proxy, so a registered adapter does not mean every host layer update reaches
        /// subscribers.
        /// </summary>
        private IEventHandler<LayerEventArgs> _layerUpdateEvent
        {
            get
            {
                return _layerUpdateEventHandler ?? (_layerUpdateEventHandler =
                           new EventHandlerViewToContractAdapter<LayerEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayerUpdateEvent), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layerUpdateEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_WindowStateChanged. Unlike most of these properties its name has no Event
        /// suffix. The WindowStateChanged add accessor reads it.
        /// </summary>
        private IEventHandler<WindowStateChangedEventArgs> _windowStateChanged
        {
            get
            {
                return _windowStateChangedHandler ?? (_windowStateChangedHandler =
                           new EventHandlerViewToContractAdapter<WindowStateChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_WindowStateChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _windowStateChangedHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_HelpExecuted. The ITeltaTroControl payload is passed unchanged to .NET
        /// subscribers and as an object id to MapBasic.
        /// </summary>
        private IEventHandler<ITeltaTroControl> _helpExecutedEvent
        {
            get
            {
                return _helpExecutedEventHandler
                       ?? (_helpExecutedEventHandler = new EventHandlerViewToContractAdapter<ITeltaTroControl>(this,
                           GetType().GetMethod(nameof(Fire_HelpExecuted), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _helpExecutedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_NotificationClicked. It is created on the first NotificationClicked
        /// subscription and released when the last one is removed.
        /// </summary>
        private IEventHandler<NotificationEventArgs> _notificationClickedEvent
        {
            get
            {
                return _notificationClickedEventHandler
                       ?? (_notificationClickedEventHandler =
                           new EventHandlerViewToContractAdapter<NotificationEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_NotificationClicked),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _notificationClickedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_StatusFieldTextChanged. Its backing field ends in Handler rather than
        /// EventHandler, which matters when searching for every use.
        /// </summary>
        private IEventHandler<StatusFieldTextEventArgs> _statusFieldTextChanged
        {
            get
            {
                return _statusFieldTextChangedHandler
                       ?? (_statusFieldTextChangedHandler =
                           new EventHandlerViewToContractAdapter<StatusFieldTextEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_StatusFieldTextChanged),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _statusFieldTextChangedHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapWindowMouseMove. With MapBasic subscribers, every move notification
        /// passes through the create, call and destroy sequence in CommonEventHandler.
        /// </summary>
        private IEventHandler<MouseMoveEventArgs> _mapWindowMouseMove
        {
            get
            {
                return _mapWindowMouseMoveHandler
                       ?? (_mapWindowMouseMoveHandler = new EventHandlerViewToContractAdapter<MouseMoveEventArgs>(this,
                           GetType().GetMethod(nameof(Fire_MapWindowMouseMove), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapWindowMouseMoveHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapWindowMouseUp. The three map-button adapters share
        /// MapMouseButtonEventArgs but register through separate host methods and have separate
        /// lifecycles.
        /// </summary>
        private IEventHandler<MapMouseButtonEventArgs> _mapWindowMouseUp
        {
            get
            {
                return _mapWindowMouseUpHandler
                       ?? (_mapWindowMouseUpHandler = new EventHandlerViewToContractAdapter<MapMouseButtonEventArgs>(this,
                           GetType().GetMethod(nameof(Fire_MapWindowMouseUp), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapWindowMouseUpHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapWindowMouseDown. It is registered by MapWindowMouseDownAdd in the
        /// MapWindowMouseDown add accessor.
        /// </summary>
        private IEventHandler<MapMouseButtonEventArgs> _mapWindowMouseDown
        {
            get
            {
                return _mapWindowMouseDownHandler
                       ?? (_mapWindowMouseDownHandler = new EventHandlerViewToContractAdapter<MapMouseButtonEventArgs>(this,
                           GetType().GetMethod(nameof(Fire_MapWindowMouseDown), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapWindowMouseDownHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapWindowMouseDoubleClick. It is registered and unregistered independently
        /// of the up and down adapters.
        /// </summary>
        private IEventHandler<MapMouseButtonEventArgs> _mapWindowMouseDoubleClick
        {
            get
            {
                return _mapWindowMouseDoubleClickHandler
                       ?? (_mapWindowMouseDoubleClickHandler = new EventHandlerViewToContractAdapter<MapMouseButtonEventArgs>(this,
                           GetType().GetMethod(nameof(Fire_MapWindowMouseDoubleClick),
                               BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapWindowMouseDoubleClickHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapDraw. It carries MapDrawEventArgs and lives only while MapDraw has a
        /// handler.
        /// </summary>
        private IEventHandler<MapDrawEventArgs> _mapDrawEvent
        {
            get
            {
                return _mapDrawEventHandler
                       ?? (_mapDrawEventHandler = new EventHandlerViewToContractAdapter<MapDrawEventArgs>(this,
                           GetType().GetMethod(nameof(Fire_MapDraw), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapDrawEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapOpened. IMap is neither primitive nor string, so MapBasic callbacks
        /// receive it as an object id.
        /// </summary>
        private IEventHandler<IMap> _mapOpenedEvent
        {
            get
            {
                return _mapOpenedHandler
                       ?? (_mapOpenedHandler = new EventHandlerViewToContractAdapter<IMap>(this,
                           GetType().GetMethod(nameof(Fire_MapOpened), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapOpenedHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_TaskCompleted. The payload is a NotificationObject rather than an
        /// EventArgs subclass, and it is forwarded as is.
        /// </summary>
        private IEventHandler<NotificationObject> _taskCompletedEvent
        {
            get
            {
                return _taskCompletedEventHandler ?? (_taskCompletedEventHandler =
                           new EventHandlerViewToContractAdapter<NotificationObject>(this,
                               GetType().GetMethod(nameof(Fire_TaskCompleted), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _taskCompletedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_CloseAllExecuted. The payload is plain EventArgs. MapBasic callbacks still
        /// receive an object id for it, provided the manager returns an id other than -1.
        /// </summary>
        private IEventHandler<EventArgs> _closeAllExecutedEvent
        {
            get
            {
                return _closeAllExecutedEventHandler ?? (_closeAllExecutedEventHandler =
                           new EventHandlerViewToContractAdapter<EventArgs>(this,
                               GetType().GetMethod(nameof(Fire_CloseAllExecuted), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _closeAllExecutedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_WorkspacesOpened. It is registered by the WorkspacesOpened add accessor on
        /// the first handler.
        /// </summary>
        private IEventHandler<WorkSpaceEventArgs> _workspacesOpenedEvent
        {
            get
            {
                return _workspacesOpenedEventHandler ?? (_workspacesOpenedEventHandler =
                           new EventHandlerViewToContractAdapter<WorkSpaceEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_WorkspacesOpened), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _workspacesOpenedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_KeyPressed. It carries KeyBoardEventArgs to subscribers.
        /// </summary>
        private IEventHandler<KeyBoardEventArgs> _keyPressedEvent
        {
            get
            {
                return _keyPressedEventHandler ?? (_keyPressedEventHandler =
                           new EventHandlerViewToContractAdapter<KeyBoardEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_KeyPressed), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _keyPressedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameChanged. The layout-frame remove accessors pass this property
        /// to the host rather than the field. After an add this returns the stored adapter, and the
        /// following null assignment then clears it.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameChangedEvent
        {
            get
            {
                return _layoutFrameChangedEventHandler ?? (_layoutFrameChangedEventHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutSelectionChanged, with an IWindowInfo payload, like the window
        /// events.
        /// </summary>
        private IEventHandler<IWindowInfo> _layoutSelectionChangedEvent
        {
            get
            {
                return _layoutSelectionChangedEventHandler ?? (_layoutSelectionChangedEventHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_LayoutSelectionChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutSelectionChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutTextFrameFontChanged. It shares LayoutFrameChangedEventArgs with the
        /// other frame adapters but is registered separately.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutTextFrameFontChangedEvent
        {
            get
            {
                return _layoutTextFrameFontChangedEventHandler ?? (_layoutTextFrameFontChangedEventHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutTextFrameFontChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutTextFrameFontChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameResized. It is registered through LayoutFrameResizedEventAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameResizedEvent
        {
            get
            {
                return _layoutFrameResizedEventHandler ?? (_layoutFrameResizedEventHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameResized), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameResizedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameMoved. It is registered through LayoutFrameMovedEventAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMovedEvent
        {
            get
            {
                return _layoutFrameMovedEventHandler ?? (_layoutFrameMovedEventHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameMoved), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameMovedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_PreviewWindowClosing. This adapter is distinct from the window-closed one,
        /// so the two events can be subscribed independently.
        /// </summary>
        private IEventHandler<IWindowInfo> _previewWindowClosing
        {
            get
            {
                return _previewWindowClosingHandler ?? (_previewWindowClosingHandler =
                           new EventHandlerViewToContractAdapter<IWindowInfo>(this,
                               GetType().GetMethod(nameof(Fire_PreviewWindowClosing), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _previewWindowClosingHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameMouseUp. It is registered through LayoutFrameMouseUpAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMouseUpEvent
        {
            get
            {
                return _layoutFrameMouseUpHandler ?? (_layoutFrameMouseUpHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameMouseUp), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameMouseUpHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameMouseDown. It is registered through LayoutFrameMouseDownAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMouseDownEvent
        {
            get
            {
                return _layoutFrameMouseDownHandler ?? (_layoutFrameMouseDownHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameMouseDown), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameMouseDownHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameKeyUp. It is registered through LayoutFrameKeyUpAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameKeyUpEvent
        {
            get
            {
                return _layoutFrameKeyUpHandler ?? (_layoutFrameKeyUpHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameKeyUp), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameKeyUpHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameKeyDown. It is registered through LayoutFrameKeyDownAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameKeyDownEvent
        {
            get
            {
                return _layoutFrameKeyDownHandler ?? (_layoutFrameKeyDownHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameKeyDown), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameKeyDownHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameMouseDoubledClicked, spelled that way in nameof. Renaming that
        /// method without updating this reference would make GetMethod return null.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameMouseDoubleClickedEvent
        {
            get
            {
                return _layoutFrameMouseDoubleClickedHandler ?? (_layoutFrameMouseDoubleClickedHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameMouseDoubledClicked),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameMouseDoubleClickedHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutZoomed, which raises ProxyLayoutZoomChanged behind the public
        /// LayoutZoomChanged event. The payload is LayoutChangedEventArgs.
        /// </summary>
        private IEventHandler<LayoutChangedEventArgs> _layoutZoomedEvent
        {
            get
            {
                return _layoutZoomedHandler ?? (_layoutZoomedHandler =
                           new EventHandlerViewToContractAdapter<LayoutChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutZoomed), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutZoomedHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_LayoutFrameActivated. It is registered through LayoutFrameActivatedAdd.
        /// </summary>
        private IEventHandler<LayoutFrameChangedEventArgs> _layoutFrameActivatedEvent
        {
            get
            {
                return _layoutFrameActivatedHandler ?? (_layoutFrameActivatedHandler =
                           new EventHandlerViewToContractAdapter<LayoutFrameChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_LayoutFrameActivated), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _layoutFrameActivatedHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_CurrentToolChanged. It is registered through CurrentToolChangedAdd.
        /// </summary>
        private IEventHandler<CurrentToolChangedEventArgs> _currentToolChangedEvent
        {
            get
            {
                return _currentToolChangedEventHandler ?? (_currentToolChangedEventHandler =
                           new EventHandlerViewToContractAdapter<CurrentToolChangedEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_CurrentToolChanged), BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _currentToolChangedEventHandler = value; }
        }

        /// <summary>
        /// Bound to Fire_MapTimeSettingsChanged. It is registered by the MapTimeSettingsChanged add
        /// accessor, the first event declared below.
        /// </summary>
        private IEventHandler<MapTimeSettingsEventArgs> _mapTimeSettingsChangedEvent
        {
            get
            {
                return _mapTimeSettingsChangedEventHandler ?? (_mapTimeSettingsChangedEventHandler =
                           new EventHandlerViewToContractAdapter<MapTimeSettingsEventArgs>(this,
                               GetType().GetMethod(nameof(Fire_MapTimeSettingsChanged),
                                   BindingFlags.NonPublic | BindingFlags.Instance)));
            }
            set { _mapTimeSettingsChangedEventHandler = value; }
        }

        /// <summary>
        /// Maps each AddInEvents value to the MapBasic subroutine names registered for it.
        /// Subscribe creates an entry at the same moment it attaches CommonEventHandler to the
        /// matching .NET event. UnSubscribe removes the entry and detaches the handler when the
        /// last name goes. Dispose(bool) clears all entries.
        /// </summary>
        private readonly Dictionary<AddInEvents, List<string>> _mapBasicHandlers = new Dictionary<AddInEvents, List<string>>();

        /// <summary>
        /// Looks up the two AppDomain manager methods used for MapBasic object callbacks and hooks
        /// DomainUnload. Any exception here is swallowed. Both method fields may then stay null,
        /// which leaves CommonEventHandler inactive while .NET subscribers still work.
        /// </summary>
        private TeltaTroEvents(IGartaTix gartaTix, IMapBasicApplication thisApplication)
        {
            _gartaTix = gartaTix;
            _thisApplication = thisApplication;

            try
            {
                var appDomainManager = AppDomain.CurrentDomain.DomainManager;
                // A domain without a manager leaves both MethodInfo fields null, and only the
                // MapBasic path is affected.
                if (appDomainManager != null)
                {
                    // used for mapbasic callback event handling
                    _createObjectMethod = appDomainManager.GetType().GetMethod("CreateObjectInstance");
                    _destroyObjectMethod = appDomainManager.GetType().GetMethod("DestroyObjectInstance");
                }

                // Detect appdomain unloading to dispose events
                AppDomain.CurrentDomain.DomainUnload += OnDomainUnload;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handler for DomainUnload. It disposes the static instance, which is this object when it
        /// was created through InitializeEvents. It then clears the static so InitializeEvents does
        /// not hand out a disposed object afterwards.
        /// </summary>
        private void OnDomainUnload(object sender, EventArgs e)
        {
            // Call dispose in order to unhook events
            if (_events != null)
            {
                (_events as IDisposable)?.Dispose();

                _events = null;
            }
        }

        /// <summary>
        /// Returns the existing instance when there is one. Arguments to later calls are ignored,
        /// so the host and MapBasic application from the first call stay in effect. Without a
        /// thisApplication, Subscribe refuses every MapBasic callback.
        /// </summary>
        public static ITeltaTroEvents InitializeEvents(IGartaTix gartaTix, IMapBasicApplication thisApplication = null)
        {
            return _events ?? (_events = new TeltaTroEvents(gartaTix, thisApplication));
        }

        /// <summary>
        /// Registers a MapBasic subroutine name for an event. Returns true when the name is, or
        /// already was, registered. Returns false for a blank name, no MapBasic application, an
        /// invalid callback, an event without a MapBasicEvent attribute or matching .NET event, or
        /// any exception. Only the first name for an event attaches CommonEventHandler; later names
        /// just join the list.
        /// </summary>
        public bool Subscribe(AddInEvents evt, string mapbasicCallback)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(mapbasicCallback))
                    return false;

                // We can only subscribe to events if we are an MB program
                if (_thisApplication == null)
                    return false;

                // Ensure mapbasic callback is valid
                // 1 for MapBasicCallbackTypes.Subroutine
                if (!_gartaTixImpl.IsValidMbCallback(mapbasicCallback, _thisApplication.Handle, 1))
                    return false;

                // The handler is already attached for this event, so only the name list changes.
                if (_mapBasicHandlers.ContainsKey(evt))
                {
                    // The duplicate check ignores case. Registering "OnTable" after "ontable"
                    // keeps the single existing entry and still returns true.
                    if (!_mapBasicHandlers[evt].Contains(mapbasicCallback, StringComparer.OrdinalIgnoreCase))
                        _mapBasicHandlers[evt].Add(mapbasicCallback);

                    return true;
                }

                // The attribute on the enum member names the public .NET event on this class that
                // carries the notification.
                var attribute = evt.GetAttribute<MapBasicEvent>();
                if (attribute == null)
                    return false;

                // GetEvent with no binding flags finds public events only. The attribute must
                // therefore name one of the public events below, not a private Proxy event.
                var eventInfo = GetType().GetEvent(attribute.EventName);
                if (eventInfo == null)
                    return false;

                // CommonEventHandler is public, which plain GetMethod(name) needs in order to find
                // it.
                var method = GetType().GetMethod(nameof(CommonEventHandler));
                if (method != null)
                {
                    // tease out the event Arg type from the event handler type
                    var typeParamsList = eventInfo.EventHandlerType.GenericTypeArguments;
                    // For an event of type EventHandler<TableEventArgs>, the first generic
                    // argument is TableEventArgs. That gives CommonEventHandler<TableEventArgs>,
                    // whose signature matches the event's delegate.
                    var genericMethod = method.MakeGenericMethod(typeParamsList[0]);
                    // Bound to this instance so that the handler reads this object's _evtFired and
                    // _mapBasicHandlers.
                    var handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, genericMethod);
                    // AddEventHandler runs the public add accessor. If the event had no handler
                    // yet, this also registers its host adapter.
                    eventInfo.AddEventHandler(this, handler);
                    // The entry is added only after the handler is attached. An exception above
                    // returns false with the dictionary unchanged.
                    _mapBasicHandlers.Add(evt, new List<string> { mapbasicCallback });
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Removes one subroutine name. Returns true when the name was removed and others remain,
        /// or when it was the last name and the teardown reached its end. Returns false for a blank
        /// name, an event with no entry, a name not in the list, or any exception.
        /// </summary>
        public bool UnSubscribe(AddInEvents evt, string mapbasicCallback)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(mapbasicCallback))
                    return false;

                // An event with no entry has nothing to remove and falls through to the final
                // false.
                if (_mapBasicHandlers.ContainsKey(evt))
                {
                    var removed = _mapBasicHandlers[evt].Remove(mapbasicCallback);
                    // When the last name goes, the entry and the CommonEventHandler attachment are
                    // removed together. The host adapter is then released if no .NET handler
                    // remains on that event.
                    if (_mapBasicHandlers[evt].Count == 0)
                    {
                        removed = _mapBasicHandlers.Remove(evt);
                        if (removed)
                        {
                            // Repeats the lookups from Subscribe so that an identical delegate can
                            // be rebuilt for removal.
                            var attribute = evt.GetAttribute<MapBasicEvent>();
                            if (attribute == null)
                                removed = false;

                            if (removed)
                            {
                                var eventInfo = GetType().GetEvent(attribute.EventName);
                                if (eventInfo == null)
                                    removed = false;

                                if (removed)
                                {
                                    var method = GetType().GetMethod(nameof(CommonEventHandler));
                                    if (method != null)
                                    {
                                        // tease out the event Arg type from the event handler type
                                        var typeParamsList = eventInfo.EventHandlerType.GenericTypeArguments;
                                        // Same construction as in Subscribe: the event's generic
                                        // argument selects the CommonEventHandler instantiation.
                                        var genericMethod = method.MakeGenericMethod(typeParamsList[0]);
                                        var handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, genericMethod);
                                        // A freshly created delegate equals the one added earlier,
                                        // because delegate equality compares target and method.
                                        // RemoveEventHandler runs the remove accessor, which
                                        // unregisters the host adapter if this was the last
                                        // handler.
                                        eventInfo.RemoveEventHandler(this, handler);
                                    }
                                }
                            }
                        }
                    }

                    // removed reflects the last step reached: the list removal while names remain,
                    // otherwise the dictionary removal narrowed by the attribute and event
                    // lookups.
                    return removed;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Generic target that Subscribe binds to a .NET event, with T taken from the event's
        /// EventHandler&lt;T&gt;. It forwards the notification to every MapBasic subroutine
        /// registered for the event recorded in _evtFired. Strings and primitives are passed as
        /// ToString text. Other arguments are registered with the AppDomain manager, their int id
        /// is passed as text, and they are destroyed after the calls. All exceptions are caught
        /// here, so a failing callback does not reach the code that raised the event.
        /// </summary>
        public void CommonEventHandler<T>(object sender, T e)
        {
            try
            {
                // Arguments can never be null
                if (e == null && !typeof(T).IsValueType)
                    return;

                // All of these must hold before anything is called: a MapBasic application, a
                // recorded event, both manager methods, and a name list for that event. If any is
                // missing the call silently does nothing.
                if (_thisApplication != null && _evtFired != null && _createObjectMethod != null &&
                    _destroyObjectMethod != null && _mapBasicHandlers != null && _mapBasicHandlers.ContainsKey(_evtFired.Value))
                {
                    // Certain datatypes handled as values
                    if (e.GetType().IsPrimitive || e is string)
                    {
                        // Call mapbasic
                        foreach (string callback in _mapBasicHandlers[_evtFired.Value])
                            _thisApplication.CallMapBasicSubroutine(callback, e.ToString());
                        // Value path. For SelectedRibbonTabChanged with tab text "Home", each
                        // registered subroutine receives "Home" and no object id is created.
                        return;
                    }

                    // Certain events should not be handled because we are not
                    // interested in them
                    if (e is WindowActivatedEventArgs)
                    {
                        // An activation missing either the activated or the deactivated window
                        // info is not forwarded to MapBasic.
                        var args = e as WindowActivatedEventArgs;
                        if (args.ActivatedWinInfo == null || args.DeactivatedWinInfo == null)
                            return;
                    }
                    // Process objects
                    var id = (int)_createObjectMethod.Invoke(AppDomain.CurrentDomain.DomainManager, new object[] { e });

                    // -1 means the manager registered nothing. No callback runs then, and nothing
                    // needs destroying. As an example, an id of 7 reaches each subroutine as the
                    // text "7".
                    if (id != -1)
                    {
                        // Call mapbasic
                        foreach (string callback in _mapBasicHandlers[_evtFired.Value])
                            _thisApplication.CallMapBasicSubroutine(callback, id.ToString());

                        // Runs only after every callback for this id has returned. The second
                        // argument is passed as false.
                        _destroyObjectMethod.Invoke(AppDomain.CurrentDomain.DomainManager, new object[] { id, false });
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does its work through Dispose(true) and then suppresses the finalizer, which would
        /// otherwise call Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Finalizer. It calls Dispose(false), which skips all cleanup, because host registrations
        /// are only removed when disposing is true.
        /// </summary>
        ~TeltaTroEvents()
        {
            Dispose(false);
        }

        /// <summary>
        /// Every event accessor dereferences this. Adding or removing a .NET handler therefore
        /// requires the host object to be a GartaTixApplicationImpl, or the accessor throws
        /// NullReferenceException.
        /// </summary>
        private GartaTixApplicationImpl _gartaTixImpl => _gartaTix as GartaTixApplicationImpl;
        /// <summary>
        /// Set in the finally block of Dispose(bool). A second Dispose therefore returns
        /// immediately even if the first one stopped partway.
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// Public wrapper over ProxyMapTimeSettingsChanged. The first handler added registers the
        /// adapter with the host before it joins the proxy. Removing the last handler unregisters
        /// the adapter and resets the property, which nulls its backing field.
        /// </summary>
        public event EventHandler<MapTimeSettingsEventArgs> MapTimeSettingsChanged
        {
            add
            {
                // Checked before +=, so host registration happens once, on the change from zero
                // handlers to one.
                if (ProxyMapTimeSettingsChanged == null)
                    _gartaTixImpl.MapTimeSettingsChangedAdd(_mapTimeSettingsChangedEvent);
                ProxyMapTimeSettingsChanged += value;
            }
            remove
            {
                ProxyMapTimeSettingsChanged -= value;
                // A null proxy after -= means no handler remains, including any CommonEventHandler
                // attached by Subscribe.
                if (ProxyMapTimeSettingsChanged == null)
                {
                    _gartaTixImpl.MapTimeSettingsChangedRemove(_mapTimeSettingsChangedEventHandler);
                    // Assigning null through the setter clears the backing field. The next add
                    // then builds a new adapter instead of reusing the one just unregistered.
                    _mapTimeSettingsChangedEvent = null;
                }
            }
        }
        /// <summary>
        /// Private delegate store behind the public accessor. Fire_MapTimeSettingsChanged invokes
        /// it and Dispose(bool) nulls it.
        /// </summary>
        private event EventHandler<MapTimeSettingsEventArgs> ProxyMapTimeSettingsChanged;

        /// <summary>
        /// The first handler registers _winClosingEvent, which is bound to Fire_WindowClosed, via
        /// WindowClosedEventAdd. The last removal passes the stored field to
        /// WindowClosedEventRemove and clears it.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowClosed
        {
            add
            {
                if (ProxyWindowClosed == null)
                    _gartaTixImpl.WindowClosedEventAdd(_winClosingEvent);
                ProxyWindowClosed += value;
            }
            remove
            {
                ProxyWindowClosed -= value;
                if (ProxyWindowClosed == null)
                {
                    _gartaTixImpl.WindowClosedEventRemove(_winClosingEventHandler);
                    _winClosingEvent = null;
                }
            }
        }

        /// <summary>
        /// Holds WindowClosed subscribers. It is invoked only from Fire_WindowClosed.
        /// </summary>
        private event EventHandler<IWindowInfo> ProxyWindowClosed;

        /// <summary>
        /// Same pattern for PreviewWindowClosing, using PreviewWindowClosingEventAdd and
        /// PreviewWindowClosingEventRemove with the _previewWindowClosing adapter.
        /// </summary>
        public event EventHandler<IWindowInfo> PreviewWindowClosing
        {
            add
            {
                if (ProxyPreviewWindowClosing == null)
                    _gartaTixImpl.PreviewWindowClosingEventAdd(_previewWindowClosing);
                ProxyPreviewWindowClosing += value;
            }
            remove
            {
                ProxyPreviewWindowClosing -= value;
                if (ProxyPreviewWindowClosing == null)
                {
                    _gartaTixImpl.PreviewWindowClosingEventRemove(_previewWindowClosingHandler);
                    _previewWindowClosing = null;
                }
            }
        }

        private event EventHandler<IWindowInfo> ProxyPreviewWindowClosing;


        /// <summary>
        /// WindowShowing registers its adapter via WindowShowingEventAdd on the first handler and
        /// removes it via WindowShowingEventRemove when the proxy becomes empty.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowShowing
        {
            add
            {
                if (ProxyWindowShowing == null)
                    _gartaTixImpl.WindowShowingEventAdd(_winShowingEvent);
                ProxyWindowShowing += value;
            }
            remove
            {
                ProxyWindowShowing -= value;
                if (ProxyWindowShowing == null)
                {
                    _gartaTixImpl.WindowShowingEventRemove(_winShowingEventHandler);
                    _winShowingEvent = null;
                }
            }
        }

        private event EventHandler<IWindowInfo> ProxyWindowShowing;

        /// <summary>
        /// The public name WindowChanged is backed by ProxyWindowChangedEvent and the
        /// _winChangedEvent adapter. It is registered through WindowChangedEventAdd.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowChanged
        {
            add
            {
                if (ProxyWindowChangedEvent == null)
                    _gartaTixImpl.WindowChangedEventAdd(_winChangedEvent);
                ProxyWindowChangedEvent += value;
            }
            remove
            {
                ProxyWindowChangedEvent -= value;
                if (ProxyWindowChangedEvent == null)
                {
                    _gartaTixImpl.WindowChangedEventRemove(_winChangedEventHandler);
                    _winChangedEvent = null;
                }
            }
        }

        private event EventHandler<IWindowInfo> ProxyWindowChangedEvent;

        /// <summary>
        /// WindowCreated uses WindowCreatedAdd and WindowCreatedRemove. Removal passes
        /// _windowCreatedEventHandler, the field, so no adapter is created during removal.
        /// </summary>
        public event EventHandler<IWindowInfo> WindowCreated
        {
            add
            {
                if (ProxyWindowCreated == null)
                    _gartaTixImpl.WindowCreatedAdd(_windowCreatedEvent);
                ProxyWindowCreated += value;
            }
            remove
            {
                ProxyWindowCreated -= value;
                if (ProxyWindowCreated == null)
                {
                    _gartaTixImpl.WindowCreatedRemove(_windowCreatedEventHandler);
                    _windowCreatedEvent = null;
                }
            }
        }

        /// <summary>
        /// Proxy delegates for WindowCreated, FrontWindowChanged and SelectedRibbonTabChanged. They
        /// are declared together here, before their public events.
        /// </summary>
        private event EventHandler<IWindowInfo> ProxyWindowCreated;
        private event EventHandler<IWindowInfo> ProxyFrontWindowChanged;
        private event EventHandler<string> ProxySelectedRibbonTabChanged;

        /// <summary>
        /// FrontWindowChanged registers through FrontWindowChangedAdd on the first handler and
        /// unregisters through FrontWindowChangedRemove on the last.
        /// </summary>
        public event EventHandler<IWindowInfo> FrontWindowChanged
        {
            add
            {
                if (ProxyFrontWindowChanged == null)
                    _gartaTixImpl.FrontWindowChangedAdd(_frontWindowChangedEvent);
                ProxyFrontWindowChanged += value;
            }
            remove
            {
                ProxyFrontWindowChanged -= value;
                if (ProxyFrontWindowChanged == null)
                {
                    _gartaTixImpl.FrontWindowChangedRemove(_frontWindowChangedEventHandler);
                    _frontWindowChangedEvent = null;
                }
            }
        }

        /// <summary>
        /// SelectedRibbonTabChanged carries a string payload. Subscribers, including MapBasic
        /// callbacks, receive the tab text directly.
        /// </summary>
        public event EventHandler<string> SelectedRibbonTabChanged
        {
            add
            {
                if (ProxySelectedRibbonTabChanged == null)
                    _gartaTixImpl.SelectedRibbonTabChangedAdd(_selectedRibbonTabChangedEvent);
                ProxySelectedRibbonTabChanged += value;
            }
            remove
            {
                ProxySelectedRibbonTabChanged -= value;
                if (ProxySelectedRibbonTabChanged == null)
                {
                    _gartaTixImpl.SelectedRibbonTabChangedRemove(_selectedRibbonTabChangedEventHandler);
                    _selectedRibbonTabChangedEvent = null;
                }
            }
        }

        private event EventHandler<WindowActivatedEventArgs> ProxyWindowActivated;

        /// <summary>
        /// WindowActivated registers through WindowActivatedAdd. .NET subscribers receive every
        /// raise, while MapBasic subscribers are filtered in CommonEventHandler.
        /// </summary>
        public event EventHandler<WindowActivatedEventArgs> WindowActivated
        {
            add
            {
                if (ProxyWindowActivated == null)
                    _gartaTixImpl.WindowActivatedAdd(_windowActivatedEvent);
                ProxyWindowActivated += value;
            }
            remove
            {
                ProxyWindowActivated -= value;
                if (ProxyWindowActivated == null)
                {
                    _gartaTixImpl.WindowActivatedRemove(_windowActivatedEventHandler);
                    _windowActivatedEvent = null;
                }
            }
        }

        /// <summary>
        /// WindowStateChanged registers the _windowStateChanged adapter through
        /// WindowStateChangedAdd and removes the _windowStateChangedHandler field through
        /// WindowStateChangedRemove.
        /// </summary>
        public event EventHandler<WindowStateChangedEventArgs> WindowStateChanged
        {
            add
            {
                if (ProxyWindowStateChanged == null)
                    _gartaTixImpl.WindowStateChangedAdd(_windowStateChanged);
                ProxyWindowStateChanged += value;
            }
            remove
            {
                ProxyWindowStateChanged -= value;
                if (ProxyWindowStateChanged == null)
                {
                    _gartaTixImpl.WindowStateChangedRemove(_windowStateChangedHandler);
                    _windowStateChanged = null;
                }
            }
        }

        private event EventHandler<WindowStateChangedEventArgs> ProxyWindowStateChanged;
        private event EventHandler<ITeltaTroControl> ProxyHelpExecuted;

        /// <summary>
        /// HelpExecuted registers through HelpExecutedAdd. The ITeltaTroControl payload passes
        /// through unchanged.
        /// </summary>
        public event EventHandler<ITeltaTroControl> HelpExecuted
        {
            add
            {
                if (ProxyHelpExecuted == null)
                    _gartaTixImpl.HelpExecutedAdd(_helpExecutedEvent);
                ProxyHelpExecuted += value;
            }
            remove
            {
                ProxyHelpExecuted -= value;
                if (ProxyHelpExecuted == null)
                {
                    _gartaTixImpl.HelpExecutedRemove(_helpExecutedEventHandler);
                    _helpExecutedEvent = null;
                }
            }
        }

        private event EventHandler<NotificationEventArgs> ProxyNotificationClicked;

        /// <summary>
        /// NotificationClicked registers through NotificationClickedAdd and unregisters through
        /// NotificationClickedRemove once the proxy is empty.
        /// </summary>
        public event EventHandler<NotificationEventArgs> NotificationClicked
        {
            add
            {
                if (ProxyNotificationClicked == null)
                    _gartaTixImpl.NotificationClickedAdd(_notificationClickedEvent);
                ProxyNotificationClicked += value;
            }
            remove
            {
                ProxyNotificationClicked -= value;
                if (ProxyNotificationClicked == null)
                {
                    _gartaTixImpl.NotificationClickedRemove(_notificationClickedEventHandler);
                    _notificationClickedEvent = null;
                }
            }
        }


        private event EventHandler<KeyBoardEventArgs> ProxyKeyPressed;

        /// <summary>
        /// KeyPressed registers through KeyPressedAdd. With MapBasic subscribers, each key event
        /// creates and destroys one manager object.
        /// </summary>
        public event EventHandler<KeyBoardEventArgs> KeyPressed
        {
            add
            {
                if (ProxyKeyPressed == null)
                    _gartaTixImpl.KeyPressedAdd(_keyPressedEvent);
                ProxyKeyPressed += value;
            }
            remove
            {
                ProxyKeyPressed -= value;
                if (ProxyKeyPressed == null)
                {
                    _gartaTixImpl.KeyPressedRemove(_keyPressedEventHandler);
                    _keyPressedEvent = null;
                }
            }
        }

        private event EventHandler<SelectionChangedEventArgs> ProxySelectionChanged;

        /// <summary>
        /// SelectionChanged registers through SelectionChangedAdd on the first handler, which may
        /// be the CommonEventHandler attached by Subscribe.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged
        {
            add
            {
                if (ProxySelectionChanged == null)
                    _gartaTixImpl.SelectionChangedAdd(_selectionChangedEvent);
                ProxySelectionChanged += value;
            }
            remove
            {
                ProxySelectionChanged -= value;
                if (ProxySelectionChanged == null)
                {
                    _gartaTixImpl.SelectionChangedRemove(_selectionChangedEventHandler);
                    _selectionChangedEvent = null;
                }
            }
        }

        private event EventHandler<LayerSelectionEventArgs> ProxyLayerSelectionChanged;

        /// <summary>
        /// LayerSelectionChanged registers through LayerSelectionChangedAdd and removes the same
        /// adapter instance through LayerSelectionChangedRemove.
        /// </summary>
        public event EventHandler<LayerSelectionEventArgs> LayerSelectionChanged
        {
            add
            {
                if (ProxyLayerSelectionChanged == null)
                    _gartaTixImpl.LayerSelectionChangedAdd(_layerSelectionChangedEvent);
                ProxyLayerSelectionChanged += value;
            }
            remove
            {
                ProxyLayerSelectionChanged -= value;
                if (ProxyLayerSelectionChanged == null)
                {
                    _gartaTixImpl.LayerSelectionChangedRemove(_layerSelectionChangedEventHandler);
                    _layerSelectionChangedEvent = null;
                }
            }
        }

        private event EventHandler<TableEventArgs> ProxyTableOpened;

        /// <summary>
        /// TableOpened registers through TableOpenedAdd. Its proxy and adapter are separate from
        /// TableClosed.
        /// </summary>
        public event EventHandler<TableEventArgs> TableOpened
        {
            add
            {
                if (ProxyTableOpened == null)
                    _gartaTixImpl.TableOpenedAdd(_tableOpenedEvent);
                ProxyTableOpened += value;
            }
            remove
            {
                ProxyTableOpened -= value;
                if (ProxyTableOpened == null)
                {
                    _gartaTixImpl.TableOpenedRemove(_tableOpenedEventHandler);
                    _tableOpenedEvent = null;
                }
            }
        }

        private event EventHandler<TableEventArgs> ProxyTableClosed;

        /// <summary>
        /// TableClosed registers through TableClosedAdd and removes through TableClosedRemove when
        /// its own proxy empties.
        /// </summary>
        public event EventHandler<TableEventArgs> TableClosed
        {
            add
            {
                if (ProxyTableClosed == null)
                    _gartaTixImpl.TableClosedAdd(_tableClosedEvent);
                ProxyTableClosed += value;
            }
            remove
            {
                ProxyTableClosed -= value;
                if (ProxyTableClosed == null)
                {
                    _gartaTixImpl.TableClosedRemove(_tableClosedEventHandler);
                    _tableClosedEvent = null;
                }
            }
        }

        private event EventHandler<TableRenameEventArgs> ProxyTableRenamed;

        /// <summary>
        /// TableRenamed registers through TableRenamedAdd.
        /// </summary>
        public event EventHandler<TableRenameEventArgs> TableRenamed
        {
            add
            {
                if (ProxyTableRenamed == null)
                    _gartaTixImpl.TableRenamedAdd(_tableRenamedEvent);

                ProxyTableRenamed += value;
            }
            remove
            {
                ProxyTableRenamed -= value;
                if (ProxyTableRenamed == null)
                {
                    _gartaTixImpl.TableRenamedRemove(_tableRenamedEventHandler);
                    _tableRenamedEvent = null;
                }
            }
        }

        private event EventHandler<TableMappableChangedArg> ProxyTableMappableChanged;

        /// <summary>
        /// TableMappableChanged registers through TableMappableChangedAdd and removes through
        /// TableMappableChangedRemove.
        /// </summary>
        public event EventHandler<TableMappableChangedArg> TableMappableChanged
        {
            add
            {
                if (ProxyTableMappableChanged == null)
                    _gartaTixImpl.TableMappableChangedAdd(_tableMappableChangedEvent);

                ProxyTableMappableChanged += value;
            }
            remove
            {
                ProxyTableMappableChanged -= value;
                if (ProxyTableMappableChanged == null)
                {
                    _gartaTixImpl.TableMappableChangedRemove(_tableMappableChangedEventHandler);
                    _tableMappableChangedEvent = null;
                }
            }
        }

        private event EventHandler<LayerEventArgs> ProxyLayerUpdateEvent;

        /// <summary>
        /// The public name LayerUpdated is backed by ProxyLayerUpdateEvent and registered through
        /// LayerUpdateEventAdd. Raises pass through the private-table filter in
        /// Fire_LayerUpdateEvent.
        /// </summary>
        public event EventHandler<LayerEventArgs> LayerUpdated
        {
            add
            {
                if (ProxyLayerUpdateEvent == null)
                    _gartaTixImpl.LayerUpdateEventAdd(_layerUpdateEvent);

                ProxyLayerUpdateEvent += value;
            }
            remove
            {
                ProxyLayerUpdateEvent -= value;
                if (ProxyLayerUpdateEvent == null)
                {
                    _gartaTixImpl.LayerUpdateEventRemove(_layerUpdateEventHandler);
                    _layerUpdateEvent = null;
                }
            }
        }

        private event EventHandler<StatusFieldTextEventArgs> ProxyStatusFieldTextChanged;

        /// <summary>
        /// StatusFieldTextChanged registers through StatusFieldTextChangedAdd and removes the
        /// _statusFieldTextChangedHandler field on the last removal.
        /// </summary>
        public event EventHandler<StatusFieldTextEventArgs> StatusFieldTextChanged
        {
            add
            {
                if (ProxyStatusFieldTextChanged == null)
                    _gartaTixImpl.StatusFieldTextChangedAdd(_statusFieldTextChanged);
                ProxyStatusFieldTextChanged += value;
            }
            remove
            {
                ProxyStatusFieldTextChanged -= value;
                if (ProxyStatusFieldTextChanged == null)
                {
                    _gartaTixImpl.StatusFieldTextChangedRemove(_statusFieldTextChangedHandler);
                    _statusFieldTextChanged = null;
                }
            }
        }

        private event EventHandler<MouseMoveEventArgs> ProxyMapWindowMouseMove;

        /// <summary>
        /// MapWindowMouseMove registers through MapWindowMouseMoveAdd on the first handler and
        /// removes through MapWindowMouseMoveRemove on the last.
        /// </summary>
        public event EventHandler<MouseMoveEventArgs> MapWindowMouseMove
        {
            add
            {
                if (ProxyMapWindowMouseMove == null)
                    _gartaTixImpl.MapWindowMouseMoveAdd(_mapWindowMouseMove);
                ProxyMapWindowMouseMove += value;
            }
            remove
            {
                ProxyMapWindowMouseMove -= value;
                if (ProxyMapWindowMouseMove == null)
                {
                    _gartaTixImpl.MapWindowMouseMoveRemove(_mapWindowMouseMoveHandler);
                    _mapWindowMouseMove = null;
                }
            }
        }

        private event EventHandler<MapMouseButtonEventArgs> ProxyMapWindowMouseUp;

        /// <summary>
        /// MapWindowMouseUp registers through MapWindowMouseUpAdd.
        /// </summary>
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseUp
        {
            add
            {
                if (ProxyMapWindowMouseUp == null)
                    _gartaTixImpl.MapWindowMouseUpAdd(_mapWindowMouseUp);
                ProxyMapWindowMouseUp += value;
            }
            remove
            {
                ProxyMapWindowMouseUp -= value;
                if (ProxyMapWindowMouseUp == null)
                {
                    _gartaTixImpl.MapWindowMouseUpRemove(_mapWindowMouseUpHandler);
                    _mapWindowMouseUp = null;
                }
            }
        }

        private event EventHandler<MapMouseButtonEventArgs> ProxyMapWindowMouseDown;

        /// <summary>
        /// MapWindowMouseDown registers through MapWindowMouseDownAdd.
        /// </summary>
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDown
        {
            add
            {
                if (ProxyMapWindowMouseDown == null)
                    _gartaTixImpl.MapWindowMouseDownAdd(_mapWindowMouseDown);
                ProxyMapWindowMouseDown += value;
            }
            remove
            {
                ProxyMapWindowMouseDown -= value;
                if (ProxyMapWindowMouseDown == null)
                {
                    _gartaTixImpl.MapWindowMouseDownRemove(_mapWindowMouseDownHandler);
                    _mapWindowMouseDown = null;
                }
            }
        }

        private event EventHandler<MapMouseButtonEventArgs> ProxyMapWindowMouseDoubleClick;

        /// <summary>
        /// MapWindowMouseDoubleClick registers through MapWindowMouseDoubleClickAdd and removes
        /// through MapWindowMouseDoubleClickRemove.
        /// </summary>
        public event EventHandler<MapMouseButtonEventArgs> MapWindowMouseDoubleClick
        {
            add
            {
                if (ProxyMapWindowMouseDoubleClick == null)
                    _gartaTixImpl.MapWindowMouseDoubleClickAdd(_mapWindowMouseDoubleClick);
                ProxyMapWindowMouseDoubleClick += value;
            }
            remove
            {
                ProxyMapWindowMouseDoubleClick -= value;
                if (ProxyMapWindowMouseDoubleClick == null)
                {
                    _gartaTixImpl.MapWindowMouseDoubleClickRemove(_mapWindowMouseDoubleClickHandler);
                    _mapWindowMouseDoubleClick = null;
                }
            }
        }

        private event EventHandler<NotificationObject> ProxyTaskCompleted;

        /// <summary>
        /// TaskCompleted registers through TaskCompletedAdd. The payload is a NotificationObject.
        /// </summary>
        public event EventHandler<NotificationObject> TaskCompleted
        {
            add
            {
                if (ProxyTaskCompleted == null)
                    _gartaTixImpl.TaskCompletedAdd(_taskCompletedEvent);
                ProxyTaskCompleted += value;
            }
            remove
            {
                ProxyTaskCompleted -= value;
                if (ProxyTaskCompleted == null)
                {
                    _gartaTixImpl.TaskCompletedRemove(_taskCompletedEventHandler);
                    _taskCompletedEvent = null;
                }
            }
        }

        private event EventHandler<EventArgs> ProxyCloseAllExecuted;

        /// <summary>
        /// CloseAllExecuted registers through CloseAllExecutedAdd. Its payload is plain EventArgs.
        /// </summary>
        public event EventHandler<EventArgs> CloseAllExecuted
        {
            add
            {
                if (ProxyCloseAllExecuted == null)
                    _gartaTixImpl.CloseAllExecutedAdd(_closeAllExecutedEvent);
                ProxyCloseAllExecuted += value;
            }
            remove
            {
                ProxyCloseAllExecuted -= value;
                if (ProxyCloseAllExecuted == null)
                {
                    _gartaTixImpl.CloseAllExecutedRemove(_closeAllExecutedEventHandler);
                    _closeAllExecutedEvent = null;
                }
            }
        }

        private event EventHandler<WorkSpaceEventArgs> ProxyWorkspacesOpened;

        /// <summary>
        /// WorkspacesOpened registers through WorkspacesOpenedAdd and removes through
        /// WorkspacesOpenedRemove.
        /// </summary>
        public event EventHandler<WorkSpaceEventArgs> WorkspacesOpened
        {
            add
            {
                if (ProxyWorkspacesOpened == null)
                    _gartaTixImpl.WorkspacesOpenedAdd(_workspacesOpenedEvent);
                ProxyWorkspacesOpened += value;
            }
            remove
            {
                ProxyWorkspacesOpened -= value;
                if (ProxyWorkspacesOpened == null)
                {
                    _gartaTixImpl.WorkspacesOpenedRemove(_workspacesOpenedEventHandler);
                    _workspacesOpenedEvent = null;
                }
            }
        }

        private event EventHandler<MapDrawEventArgs> ProxyMapDraw;

        /// <summary>
        /// MapDraw registers through MapDrawAdd and removes the _mapDrawEventHandler field on the
        /// last removal.
        /// </summary>
        public event EventHandler<MapDrawEventArgs> MapDraw
        {
            add
            {
                if (ProxyMapDraw == null)
                    _gartaTixImpl.MapDrawAdd(_mapDrawEvent);
                ProxyMapDraw += value;
            }
            remove
            {
                ProxyMapDraw -= value;
                if (ProxyMapDraw == null)
                {
                    _gartaTixImpl.MapDrawRemove(_mapDrawEventHandler);
                    _mapDrawEvent = null;
                }
            }
        }

        private event EventHandler<IMap> ProxyMapOpened;

        /// <summary>
        /// MapOpened registers through MapOpenedAdd. Subscribers receive the IMap itself.
        /// </summary>
        public event EventHandler<IMap> MapOpened
        {
            add
            {
                if (ProxyMapOpened == null)
                    _gartaTixImpl.MapOpenedAdd(_mapOpenedEvent);
                ProxyMapOpened += value;
            }
            remove
            {
                ProxyMapOpened -= value;
                if (ProxyMapOpened == null)
                {
                    _gartaTixImpl.MapOpenedRemove(_mapOpenedHandler);
                    _mapOpenedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameChanged;

        /// <summary>
        /// LayoutFrameChanged registers through LayoutFrameChangedEventAdd and follows the same add
        /// and remove rules as the events above.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameChanged
        {
            add
            {
                if (ProxyLayoutFrameChanged == null)
                    _gartaTixImpl.LayoutFrameChangedEventAdd(_layoutFrameChangedEvent);
                ProxyLayoutFrameChanged += value;
            }
            remove
            {
                ProxyLayoutFrameChanged -= value;
                if (ProxyLayoutFrameChanged == null)
                {
                    // Passes the property rather than the field. When handlers existed before this
                    // removal, the add path already stored the adapter and the property returns
                    // that same instance.
                    _gartaTixImpl.LayoutFrameChangedEventRemove(_layoutFrameChangedEvent);
                    _layoutFrameChangedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameResized;

        /// <summary>
        /// LayoutFrameResized registers through LayoutFrameResizedEventAdd. Removal reads the
        /// adapter through its property, as with LayoutFrameChanged.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameResized
        {
            add
            {
                if (ProxyLayoutFrameResized == null)
                    _gartaTixImpl.LayoutFrameResizedEventAdd(_layoutFrameResizedEvent);
                ProxyLayoutFrameResized += value;
            }
            remove
            {
                ProxyLayoutFrameResized -= value;
                if (ProxyLayoutFrameResized == null)
                {
                    _gartaTixImpl.LayoutFrameResizedEventRemove(_layoutFrameResizedEvent);
                    _layoutFrameResizedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameMoved;

        /// <summary>
        /// LayoutFrameMoved registers through LayoutFrameMovedEventAdd and unregisters through
        /// LayoutFrameMovedEventRemove.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMoved
        {
            add
            {
                if (ProxyLayoutFrameMoved == null)
                    _gartaTixImpl.LayoutFrameMovedEventAdd(_layoutFrameMovedEvent);
                ProxyLayoutFrameMoved += value;
            }
            remove
            {
                ProxyLayoutFrameMoved -= value;
                if (ProxyLayoutFrameMoved == null)
                {
                    _gartaTixImpl.LayoutFrameMovedEventRemove(_layoutFrameMovedEvent);
                    _layoutFrameMovedEvent = null;
                }
            }
        }

        private event EventHandler<IWindowInfo> ProxyLayoutSelectionChanged;

        /// <summary>
        /// LayoutSelectionChanged carries IWindowInfo and registers through
        /// LayoutSelectionChangedEventAdd.
        /// </summary>
        public event EventHandler<IWindowInfo> LayoutSelectionChanged
        {
            add
            {
                if (ProxyLayoutSelectionChanged == null)
                    _gartaTixImpl.LayoutSelectionChangedEventAdd(_layoutSelectionChangedEvent);
                ProxyLayoutSelectionChanged += value;
            }
            remove
            {
                ProxyLayoutSelectionChanged -= value;
                if (ProxyLayoutSelectionChanged == null)
                {
                    _gartaTixImpl.LayoutSelectionChangedEventRemove(_layoutSelectionChangedEvent);
                    _layoutSelectionChangedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutTextFrameFontChanged;

        /// <summary>
        /// LayoutTextFrameFontChanged registers through LayoutTextFrameFontChangedEventAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutTextFrameFontChanged
        {
            add
            {
                if (ProxyLayoutTextFrameFontChanged == null)
                    _gartaTixImpl.LayoutTextFrameFontChangedEventAdd(_layoutTextFrameFontChangedEvent);
                ProxyLayoutTextFrameFontChanged += value;
            }
            remove
            {
                ProxyLayoutTextFrameFontChanged -= value;
                if (ProxyLayoutTextFrameFontChanged == null)
                {
                    _gartaTixImpl.LayoutTextFrameFontChangedEventRemove(_layoutTextFrameFontChangedEvent);
                    _layoutTextFrameFontChangedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameMouseUp;

        /// <summary>
        /// LayoutFrameMouseUp registers through LayoutFrameMouseUpAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseUp
        {
            add
            {
                if (ProxyLayoutFrameMouseUp == null)
                    _gartaTixImpl.LayoutFrameMouseUpAdd(_layoutFrameMouseUpEvent);
                ProxyLayoutFrameMouseUp += value;
            }
            remove
            {
                ProxyLayoutFrameMouseUp -= value;
                if (ProxyLayoutFrameMouseUp == null)
                {
                    _gartaTixImpl.LayoutFrameMouseUpRemove(_layoutFrameMouseUpEvent);
                    _layoutFrameMouseUpEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameMouseDown;

        /// <summary>
        /// LayoutFrameMouseDown registers through LayoutFrameMouseDownAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDown
        {
            add
            {
                if (ProxyLayoutFrameMouseDown == null)
                    _gartaTixImpl.LayoutFrameMouseDownAdd(_layoutFrameMouseDownEvent);
                ProxyLayoutFrameMouseDown += value;
            }
            remove
            {
                ProxyLayoutFrameMouseDown -= value;
                if (ProxyLayoutFrameMouseDown == null)
                {
                    _gartaTixImpl.LayoutFrameMouseDownRemove(_layoutFrameMouseDownEvent);
                    _layoutFrameMouseDownEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameKeyUp;

        /// <summary>
        /// LayoutFrameKeyUp registers through LayoutFrameKeyUpAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyUp
        {
            add
            {
                if (ProxyLayoutFrameKeyUp == null)
                    _gartaTixImpl.LayoutFrameKeyUpAdd(_layoutFrameKeyUpEvent);
                ProxyLayoutFrameKeyUp += value;
            }
            remove
            {
                ProxyLayoutFrameKeyUp -= value;
                if (ProxyLayoutFrameKeyUp == null)
                {
                    _gartaTixImpl.LayoutFrameKeyUpRemove(_layoutFrameKeyUpEvent);
                    _layoutFrameKeyUpEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameKeyDown;

        /// <summary>
        /// LayoutFrameKeyDown registers through LayoutFrameKeyDownAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameKeyDown
        {
            add
            {
                if (ProxyLayoutFrameKeyDown == null)
                    _gartaTixImpl.LayoutFrameKeyDownAdd(_layoutFrameKeyDownEvent);
                ProxyLayoutFrameKeyDown += value;
            }
            remove
            {
                ProxyLayoutFrameKeyDown -= value;
                if (ProxyLayoutFrameKeyDown == null)
                {
                    _gartaTixImpl.LayoutFrameKeyDownRemove(_layoutFrameKeyDownEvent);
                    _layoutFrameKeyDownEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameMouseDoubleClick;

        /// <summary>
        /// The public name LayoutFrameMouseDoubleClicked is backed by
        /// ProxyLayoutFrameMouseDoubleClick and registered through LayoutFrameMouseDoubleClickAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameMouseDoubleClicked
        {
            add
            {
                if (ProxyLayoutFrameMouseDoubleClick == null)
                    _gartaTixImpl.LayoutFrameMouseDoubleClickAdd(_layoutFrameMouseDoubleClickedEvent);
                ProxyLayoutFrameMouseDoubleClick += value;
            }
            remove
            {
                ProxyLayoutFrameMouseDoubleClick -= value;
                if (ProxyLayoutFrameMouseDoubleClick == null)
                {
                    _gartaTixImpl.LayoutFrameMouseDoubleClickRemove(_layoutFrameMouseDoubleClickedEvent);
                    _layoutFrameMouseDoubleClickedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutChangedEventArgs> ProxyLayoutZoomChanged;

        /// <summary>
        /// LayoutZoomChanged registers the _layoutZoomedEvent adapter through LayoutZoomChangedAdd.
        /// Its payload is LayoutChangedEventArgs.
        /// </summary>
        public event EventHandler<LayoutChangedEventArgs> LayoutZoomChanged
        {
            add
            {
                if (ProxyLayoutZoomChanged == null)
                    _gartaTixImpl.LayoutZoomChangedAdd(_layoutZoomedEvent);
                ProxyLayoutZoomChanged += value;
            }
            remove
            {
                ProxyLayoutZoomChanged -= value;
                if (ProxyLayoutZoomChanged == null)
                {
                    _gartaTixImpl.LayoutZoomChangedRemove(_layoutZoomedEvent);
                    _layoutZoomedEvent = null;
                }
            }
        }

        private event EventHandler<LayoutFrameChangedEventArgs> ProxyLayoutFrameActivated;

        /// <summary>
        /// LayoutFrameActivated registers through LayoutFrameActivatedAdd.
        /// </summary>
        public event EventHandler<LayoutFrameChangedEventArgs> LayoutFrameActivated
        {
            add
            {
                if (ProxyLayoutFrameActivated == null)
                    _gartaTixImpl.LayoutFrameActivatedAdd(_layoutFrameActivatedEvent);
                ProxyLayoutFrameActivated += value;
            }
            remove
            {
                ProxyLayoutFrameActivated -= value;
                if (ProxyLayoutFrameActivated == null)
                {
                    _gartaTixImpl.LayoutFrameActivatedRemove(_layoutFrameActivatedEvent);
                    _layoutFrameActivatedEvent = null;
                }
            }
        }

        private event EventHandler<CurrentToolChangedEventArgs> ProxyCurrentToolChanged;

        /// <summary>
        /// CurrentToolChanged registers through CurrentToolChangedAdd and removes the
        /// _currentToolChangedEventHandler field on the last removal.
        /// </summary>
        public event EventHandler<CurrentToolChangedEventArgs> CurrentToolChanged
        {
            add
            {
                if (ProxyCurrentToolChanged == null)
                    _gartaTixImpl.CurrentToolChangedAdd(_currentToolChangedEvent);
                ProxyCurrentToolChanged += value;
            }
            remove
            {
                ProxyCurrentToolChanged -= value;
                if (ProxyCurrentToolChanged == null)
                {
                    _gartaTixImpl.CurrentToolChangedRemove(_currentToolChangedEventHandler);
                    _currentToolChangedEvent = null;
                }
            }
        }

        private event EventHandler<GartaTixExitingEventArgs> ProxyGartaTixExiting;

        /// <summary>
        /// GartaTixExiting registers through GartaTixExitingAdd and unregisters through
        /// GartaTixExitingRemove.
        /// </summary>
        public event EventHandler<GartaTixExitingEventArgs> GartaTixExiting
        {
            add
            {
                if (ProxyGartaTixExiting == null)
                    _gartaTixImpl.GartaTixExitingAdd(_gartaTixExitingEvent);
                ProxyGartaTixExiting += value;
            }
            remove
            {
                ProxyGartaTixExiting -= value;
                if (ProxyGartaTixExiting == null)
                {
                    _gartaTixImpl.GartaTixExitingRemove(_gartaTixExitingEventHandler);
                    _gartaTixExitingEvent = null;
                }
            }
        }

        private event EventHandler<ProgramsChangedEventArgs> ProxyProgramsChanged;

        /// <summary>
        /// ProgramsChanged registers through ProgramsChangedAdd and unregisters through
        /// ProgramsChangedRemove.
        /// </summary>
        public event EventHandler<ProgramsChangedEventArgs> ProgramsChanged
        {
            add
            {
                if (ProxyProgramsChanged == null)
                    _gartaTixImpl.ProgramsChangedAdd(_programsChangedEvent);
                ProxyProgramsChanged += value;
            }
            remove
            {
                ProxyProgramsChanged -= value;
                if (ProxyProgramsChanged == null)
                {
                    _gartaTixImpl.ProgramsChangedRemove(_programsChangedEventHandler);
                    _programsChangedEvent = null;
                }
            }
        }

        private event EventHandler<LiApiCredentialsEventArgs> ProxyLiApiCredentialsChanged;

        /// <summary>
        /// LiApiCredentialsChanged registers through LiApiCredentialsChangedAdd. Suspension does
        /// not unregister it; Fire_LiApiCredentialsChanged checks suspension at raise time.
        /// </summary>
        public event EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged
        {
            add
            {
                if (ProxyLiApiCredentialsChanged == null)
                    _gartaTixImpl.LiApiCredentialsChangedAdd(_liApiCredentialsChangedEvent);
                ProxyLiApiCredentialsChanged += value;
            }
            remove
            {
                ProxyLiApiCredentialsChanged -= value;
                if (ProxyLiApiCredentialsChanged == null)
                {
                    _gartaTixImpl.LiApiCredentialsChangedRemove(_liApiCredentialsChangedEventHandler);
                    _liApiCredentialsChangedEvent = null;
                }
            }
        }

        /// <summary>
        /// With disposing true, it unregisters every adapter from the host and drops all adapter
        /// fields and proxy delegates. A finally block then clears the MapBasic subscriptions,
        /// unhooks DomainUnload and marks the object disposed. With disposing false it does
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                // All removals and resets share one try. An exception from any of them skips the
                // rest of the block but not the finally.
                try
                {
                    // Each Remove receives the backing field directly, which is null for an event
                    // that never had a handler. No adapter is created during disposal.
                    _gartaTixImpl.WindowClosedEventRemove(_winClosingEventHandler);
                    _gartaTixImpl.WindowShowingEventRemove(_winShowingEventHandler);
                    _gartaTixImpl.WindowChangedEventRemove(_winChangedEventHandler);
                    _gartaTixImpl.WindowCreatedRemove(_windowCreatedEventHandler);
                    _gartaTixImpl.FrontWindowChangedRemove(_frontWindowChangedEventHandler);
                    _gartaTixImpl.SelectedRibbonTabChangedRemove(_selectedRibbonTabChangedEventHandler);
                    _gartaTixImpl.WindowActivatedRemove(_windowActivatedEventHandler);
                    _gartaTixImpl.WindowStateChangedRemove(_windowStateChangedHandler);

                    _gartaTixImpl.HelpExecutedRemove(_helpExecutedEventHandler);
                    _gartaTixImpl.NotificationClickedRemove(_notificationClickedEventHandler);

                    _gartaTixImpl.KeyPressedRemove(_keyPressedEventHandler);
                    _gartaTixImpl.SelectionChangedRemove(_selectionChangedEventHandler);
                    _gartaTixImpl.LayerSelectionChangedRemove(_layerSelectionChangedEventHandler);
                    _gartaTixImpl.TableOpenedRemove(_tableOpenedEventHandler);
                    _gartaTixImpl.TableClosedRemove(_tableClosedEventHandler);
                    _gartaTixImpl.TableRenamedRemove(_tableRenamedEventHandler);
                    _gartaTixImpl.TableMappableChangedRemove(_tableMappableChangedEventHandler);
                    _gartaTixImpl.LayerUpdateEventRemove(_layerUpdateEventHandler);

                    _gartaTixImpl.StatusFieldTextChangedRemove(_statusFieldTextChangedHandler);
                    _gartaTixImpl.MapWindowMouseMoveRemove(_mapWindowMouseMoveHandler);
                    _gartaTixImpl.TaskCompletedRemove(_taskCompletedEventHandler);
                    _gartaTixImpl.CloseAllExecutedRemove(_closeAllExecutedEventHandler);
                    _gartaTixImpl.WorkspacesOpenedRemove(_workspacesOpenedEventHandler);

                    _gartaTixImpl.LayoutFrameChangedEventRemove(_layoutFrameChangedEventHandler);
                    _gartaTixImpl.LayoutTextFrameFontChangedEventRemove(_layoutTextFrameFontChangedEventHandler);
                    _gartaTixImpl.LayoutFrameResizedEventRemove(_layoutFrameResizedEventHandler);
                    _gartaTixImpl.LayoutFrameMovedEventRemove(_layoutFrameMovedEventHandler);
                    _gartaTixImpl.LayoutSelectionChangedEventRemove(_layoutSelectionChangedEventHandler);

                    _gartaTixImpl.MapWindowMouseUpRemove(_mapWindowMouseUpHandler);
                    _gartaTixImpl.MapWindowMouseDownRemove(_mapWindowMouseDownHandler);
                    _gartaTixImpl.MapWindowMouseDoubleClickRemove(_mapWindowMouseDoubleClickHandler);

                    _gartaTixImpl.MapDrawRemove(_mapDrawEventHandler);
                    _gartaTixImpl.MapOpenedRemove(_mapOpenedHandler);

                    _gartaTixImpl.LayoutFrameMouseDownRemove(_layoutFrameMouseDownHandler);
                    _gartaTixImpl.LayoutFrameMouseUpRemove(_layoutFrameMouseUpHandler);
                    _gartaTixImpl.LayoutFrameKeyDownRemove(_layoutFrameKeyDownHandler);
                    _gartaTixImpl.LayoutFrameKeyUpRemove(_layoutFrameKeyUpHandler);
                    _gartaTixImpl.LayoutFrameMouseDoubleClickRemove(_layoutFrameMouseDoubleClickedHandler);
                    _gartaTixImpl.LayoutZoomChangedRemove(_layoutZoomedHandler);
                    _gartaTixImpl.LayoutFrameActivatedRemove(_layoutFrameActivatedHandler);
                    _gartaTixImpl.CurrentToolChangedRemove(_currentToolChangedEventHandler);

                    _gartaTixImpl.GartaTixExitingRemove(_gartaTixExitingEventHandler);
                    _gartaTixImpl.ProgramsChangedRemove(_programsChangedEventHandler);
                    _gartaTixImpl.PreviewWindowClosingEventRemove(_previewWindowClosingHandler);
                    _gartaTixImpl.LiApiCredentialsChangedRemove(_liApiCredentialsChangedEventHandler);
                    _gartaTixImpl.MapTimeSettingsChangedRemove(_mapTimeSettingsChangedEventHandler);

                    // Clearing the fields means the lazy properties build fresh adapters if events
                    // are subscribed again later.
                    _closeAllExecutedEventHandler = null;
                    _frontWindowChangedEventHandler = null;
                    _helpExecutedEventHandler = null;
                    _keyPressedEventHandler = null;
                    _layerSelectionChangedEventHandler = null;
                    _layerUpdateEventHandler = null;
                    _mapWindowMouseMoveHandler = null;
                    _notificationClickedEventHandler = null;
                    _selectionChangedEventHandler = null;
                    _selectedRibbonTabChangedEventHandler = null;
                    _statusFieldTextChangedHandler = null;
                    _tableClosedEventHandler = null;
                    _tableOpenedEventHandler = null;
                    _tableRenamedEventHandler = null;
                    _tableMappableChangedEventHandler = null;
                    _taskCompletedEventHandler = null;
                    _windowCreatedEventHandler = null;
                    _winChangedEventHandler = null;
                    _winClosingEventHandler = null;
                    _winShowingEventHandler = null;
                    _windowActivatedEventHandler = null;
                    _windowStateChangedHandler = null;
                    _workspacesOpenedEventHandler = null;
                    _layoutFrameChangedEventHandler = null;
                    _layoutSelectionChangedEventHandler = null;
                    _layoutFrameResizedEventHandler = null;
                    _layoutFrameMovedEventHandler = null;
                    _previewWindowClosingHandler = null;
                    _layoutTextFrameFontChangedEventHandler = null;
                    _mapWindowMouseUpHandler = null;
                    _mapWindowMouseDownHandler = null;
                    _mapWindowMouseDoubleClickHandler = null;
                    _mapDrawEventHandler = null;
                    _mapOpenedHandler = null;
                    _layoutFrameMouseDownHandler = null;
                    _layoutFrameMouseUpHandler = null;
                    _layoutFrameKeyDownHandler = null;
                    _layoutFrameKeyUpHandler = null;
                    _layoutFrameMouseDoubleClickedHandler = null;
                    _layoutZoomedHandler = null;
                    _layoutFrameActivatedHandler = null;
                    _currentToolChangedEventHandler = null;
                    _gartaTixExitingEventHandler = null;
                    _programsChangedEventHandler = null;
                    _liApiCredentialsChangedEventHandler = null;
                    _mapTimeSettingsChangedEventHandler = null;

                    // Dropping the proxies releases every subscriber reference, including the
                    // CommonEventHandler delegates added by Subscribe.
                    ProxyWindowClosed = null;
                    ProxyWindowShowing = null;
                    ProxyWindowChangedEvent = null;
                    ProxyWindowCreated = null;
                    ProxyFrontWindowChanged = null;
                    ProxySelectedRibbonTabChanged = null;
                    ProxyWindowActivated = null;
                    ProxySelectionChanged = null;
                    ProxyLayerSelectionChanged = null;
                    ProxyTableOpened = null;
                    ProxyTableClosed = null;
                    ProxyTableRenamed = null;
                    ProxyTableMappableChanged = null;
                    ProxyLayerUpdateEvent = null;
                    ProxyWindowStateChanged = null;
                    ProxyHelpExecuted = null;
                    ProxyNotificationClicked = null;
                    ProxyStatusFieldTextChanged = null;
                    ProxyMapWindowMouseMove = null;
                    ProxyTaskCompleted = null;
                    ProxyCloseAllExecuted = null;
                    ProxyWorkspacesOpened = null;
                    ProxyKeyPressed = null;
                    ProxyLayoutFrameChanged = null;
                    ProxyLayoutSelectionChanged = null;
                    ProxyLayoutFrameResized = null;
                    ProxyLayoutFrameMoved = null;
                    ProxyPreviewWindowClosing = null;
                    ProxyLayoutTextFrameFontChanged = null;
                    ProxyMapWindowMouseUp = null;
                    ProxyMapWindowMouseDown = null;
                    ProxyMapWindowMouseDoubleClick = null;
                    ProxyMapDraw = null;
                    ProxyMapOpened = null;
                    ProxyLayoutFrameMouseDown = null;
                    ProxyLayoutFrameMouseUp = null;
                    ProxyLayoutFrameKeyDown = null;
                    ProxyLayoutFrameKeyUp = null;
                    ProxyLayoutFrameMouseDoubleClick = null;
                    ProxyLayoutZoomChanged = null;
                    ProxyLayoutFrameActivated = null;
                    ProxyCurrentToolChanged = null;
                    ProxyGartaTixExiting = null;
                    ProxyProgramsChanged = null;
                    ProxyLiApiCredentialsChanged = null;
                    ProxyMapTimeSettingsChanged = null;
                }
                finally
                {
                    // Runs even if a removal threw, so MapBasic names are always forgotten here.
                    _mapBasicHandlers.Clear();
                    // Unhooking stops OnDomainUnload from being called later for this already
                    // disposed instance.
                    AppDomain.CurrentDomain.DomainUnload -= OnDomainUnload;
                    _disposed = true;
                }
            }
        }

        /// <summary>
        /// Raises WindowClosed. When nobody listens, _evtFired is left untouched. When someone
        /// does, it is set first so CommonEventHandler sees WindowClosed.
        /// </summary>
        internal virtual void Fire_WindowClosed(IWindowInfo args)
        {
            if (ProxyWindowClosed != null)
            {
                _evtFired = AddInEvents.WindowClosed;
                ProxyWindowClosed(this, args);
            }
        }

        /// <summary>
        /// Raises WindowShowing, recording it in _evtFired before the proxy runs.
        /// </summary>
        internal virtual void Fire_WindowShowing(IWindowInfo args)
        {
            if (ProxyWindowShowing != null)
            {
                _evtFired = AddInEvents.WindowShowing;
                ProxyWindowShowing(this, args);
            }
        }

        /// <summary>
        /// Raises WindowChanged through ProxyWindowChangedEvent and records
        /// AddInEvents.WindowChanged.
        /// </summary>
        internal virtual void Fire_WindowChangedEvent(IWindowInfo args)
        {
            if (ProxyWindowChangedEvent != null)
            {
                _evtFired = AddInEvents.WindowChanged;
                ProxyWindowChangedEvent(this, args);
            }
        }


        /// <summary>
        /// Raises WindowCreated. Like every Fire_ method it is internal virtual, and because the
        /// adapter resolves it with GetType(), a subclass override is what gets called.
        /// </summary>
        internal virtual void Fire_WindowCreated(IWindowInfo args)
        {
            if (ProxyWindowCreated != null)
            {
                _evtFired = AddInEvents.WindowCreated;
                ProxyWindowCreated(this, args);
            }
        }
        /// <summary>
        /// Raises MapTimeSettingsChanged after recording it in _evtFired.
        /// </summary>
        internal virtual void Fire_MapTimeSettingsChanged(MapTimeSettingsEventArgs args)
        {
            if (ProxyMapTimeSettingsChanged != null)
            {
                _evtFired = AddInEvents.MapTimeSettingsChanged;
                ProxyMapTimeSettingsChanged(this, args);
            }
        }


        /// <summary>
        /// Raises FrontWindowChanged with the IWindowInfo from the host.
        /// </summary>
        internal virtual void Fire_FrontWindowChanged(IWindowInfo args)
        {
            if (ProxyFrontWindowChanged != null)
            {
                _evtFired = AddInEvents.FrontWindowChanged;
                ProxyFrontWindowChanged(this, args);
            }
        }

        /// <summary>
        /// Raises SelectedRibbonTabChanged with the tab string, which CommonEventHandler forwards
        /// to MapBasic as text.
        /// </summary>
        internal virtual void Fire_SelectedRibbonTabChanged(string args)
        {
            if (ProxySelectedRibbonTabChanged != null)
            {
                _evtFired = AddInEvents.SelectedRibbonTabChanged;
                ProxySelectedRibbonTabChanged(this, args);
            }
        }

        /// <summary>
        /// Raises WindowActivated. Filtering of incomplete activations applies only on the MapBasic
        /// side.
        /// </summary>
        internal virtual void Fire_WindowActivated(WindowActivatedEventArgs args)
        {
            if (ProxyWindowActivated != null)
            {
                _evtFired = AddInEvents.WindowActivated;
                ProxyWindowActivated(this, args);
            }
        }

        /// <summary>
        /// Raises SelectionChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_SelectionChanged(SelectionChangedEventArgs args)
        {
            if (ProxySelectionChanged != null)
            {
                _evtFired = AddInEvents.SelectionChanged;
                ProxySelectionChanged(this, args);
            }
        }

        /// <summary>
        /// Raises LayerSelectionChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayerSelectionChanged(LayerSelectionEventArgs args)
        {
            if (ProxyLayerSelectionChanged != null)
            {
                _evtFired = AddInEvents.LayerSelectionChanged;
                ProxyLayerSelectionChanged(this, args);
            }
        }

        /// <summary>
        /// Raises TableOpened, setting _evtFired to TableOpened first.
        /// </summary>
        internal virtual void Fire_TableOpened(TableEventArgs args)
        {
            if (ProxyTableOpened != null)
            {
                _evtFired = AddInEvents.TableOpened;
                ProxyTableOpened(this, args);
            }
        }

        /// <summary>
        /// Raises TableClosed, setting _evtFired to TableClosed first.
        /// </summary>
        internal virtual void Fire_TableClosed(TableEventArgs args)
        {
            if (ProxyTableClosed != null)
            {
                _evtFired = AddInEvents.TableClosed;
                ProxyTableClosed(this, args);
            }
        }
        /// <summary>
        /// Raises TableMappableChanged with its TableMappableChangedArg payload.
        /// </summary>
        internal virtual void Fire_TableMappableChanged(TableMappableChangedArg args)
        {
            if (ProxyTableMappableChanged != null)
            {
                _evtFired = AddInEvents.TableMappableChanged;
                ProxyTableMappableChanged(this, args);
            }
        }

        /// <summary>
        /// Raises TableRenamed, recording AddInEvents.TableRenamed.
        /// </summary>
        internal virtual void Fire_TableRenamed(TableRenameEventArgs args)
        {
            if (ProxyTableRenamed != null)
            {
                _evtFired = AddInEvents.TableRenamed;
                ProxyTableRenamed(this, args);
            }
        }

        /// <summary>
        /// Raises LayerUpdated, but only after the private-table filter below. The filter
        /// dereferences args, so this method expects a non-null argument.
        /// </summary>
        internal virtual void Fire_LayerUpdateEvent(LayerEventArgs args)
        {
            if (ProxyLayerUpdateEvent != null)
            {
                // A known event type on a private-table-based layer is dropped, while Unknown
                // passes regardless. For example, EventType Unknown with IsPrivateTableBased true
                // is raised, and any other type with that flag is not. A dropped update leaves
                // _evtFired unchanged.
                if (args.EventType != LayerEventTypes.Unknown && args.IsPrivateTableBased)
                    return;

                // The recorded value is LayerUpdated, matching the public event name rather than
                // the proxy's.
                _evtFired = AddInEvents.LayerUpdated;
                ProxyLayerUpdateEvent(this, args);
            }
        }

        /// <summary>
        /// Raises WindowStateChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_WindowStateChanged(WindowStateChangedEventArgs args)
        {
            if (ProxyWindowStateChanged != null)
            {
                _evtFired = AddInEvents.WindowStateChanged;
                ProxyWindowStateChanged(this, args);
            }
        }

        /// <summary>
        /// Raises HelpExecuted with the control payload.
        /// </summary>
        internal virtual void Fire_HelpExecuted(ITeltaTroControl args)
        {
            if (ProxyHelpExecuted != null)
            {
                _evtFired = AddInEvents.HelpExecuted;
                ProxyHelpExecuted(this, args);
            }
        }

        /// <summary>
        /// Raises NotificationClicked and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_NotificationClicked(NotificationEventArgs args)
        {
            if (ProxyNotificationClicked != null)
            {
                _evtFired = AddInEvents.NotificationClicked;
                ProxyNotificationClicked(this, args);
            }
        }

        /// <summary>
        /// Raises StatusFieldTextChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_StatusFieldTextChanged(StatusFieldTextEventArgs args)
        {
            if (ProxyStatusFieldTextChanged != null)
            {
                _evtFired = AddInEvents.StatusFieldTextChanged;
                ProxyStatusFieldTextChanged(this, args);
            }
        }

        /// <summary>
        /// Raises MapWindowMouseMove. Each call overwrites _evtFired, so the recorded value is
        /// always the latest event raised.
        /// </summary>
        internal virtual void Fire_MapWindowMouseMove(MouseMoveEventArgs args)
        {
            if (ProxyMapWindowMouseMove != null)
            {
                _evtFired = AddInEvents.MapWindowMouseMove;
                ProxyMapWindowMouseMove(this, args);
            }
        }

        /// <summary>
        /// Raises MapWindowMouseUp and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_MapWindowMouseUp(MapMouseButtonEventArgs args)
        {
            if (ProxyMapWindowMouseUp != null)
            {
                _evtFired = AddInEvents.MapWindowMouseUp;
                ProxyMapWindowMouseUp(this, args);
            }
        }

        /// <summary>
        /// Raises MapWindowMouseDown and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_MapWindowMouseDown(MapMouseButtonEventArgs args)
        {
            if (ProxyMapWindowMouseDown != null)
            {
                _evtFired = AddInEvents.MapWindowMouseDown;
                ProxyMapWindowMouseDown(this, args);
            }
        }

        /// <summary>
        /// Raises MapWindowMouseDoubleClick and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_MapWindowMouseDoubleClick(MapMouseButtonEventArgs args)
        {
            if (ProxyMapWindowMouseDoubleClick != null)
            {
                _evtFired = AddInEvents.MapWindowMouseDoubleClick;
                ProxyMapWindowMouseDoubleClick(this, args);
            }
        }

        /// <summary>
        /// Raises TaskCompleted with the NotificationObject.
        /// </summary>
        internal virtual void Fire_TaskCompleted(NotificationObject args)
        {
            if (ProxyTaskCompleted != null)
            {
                _evtFired = AddInEvents.TaskCompleted;
                ProxyTaskCompleted(this, args);
            }
        }

        /// <summary>
        /// Raises CloseAllExecuted with its plain EventArgs.
        /// </summary>
        internal virtual void Fire_CloseAllExecuted(EventArgs args)
        {
            if (ProxyCloseAllExecuted != null)
            {
                _evtFired = AddInEvents.CloseAllExecuted;
                ProxyCloseAllExecuted(this, args);
            }
        }

        /// <summary>
        /// Raises WorkspacesOpened and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_WorkspacesOpened(WorkSpaceEventArgs args)
        {
            if (ProxyWorkspacesOpened != null)
            {
                _evtFired = AddInEvents.WorkspacesOpened;
                ProxyWorkspacesOpened(this, args);
            }
        }

        /// <summary>
        /// Raises KeyPressed and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_KeyPressed(KeyBoardEventArgs args)
        {
            if (ProxyKeyPressed != null)
            {
                _evtFired = AddInEvents.KeyPressed;
                ProxyKeyPressed(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameChanged(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameChanged != null)
            {
                _evtFired = AddInEvents.LayoutFrameChanged;
                ProxyLayoutFrameChanged(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutTextFrameFontChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutTextFrameFontChanged(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutTextFrameFontChanged != null)
            {
                _evtFired = AddInEvents.LayoutTextFrameFontChanged;
                ProxyLayoutTextFrameFontChanged(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameResized and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameResized(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameResized != null)
            {
                _evtFired = AddInEvents.LayoutFrameResized;
                ProxyLayoutFrameResized(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameMoved and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameMoved(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameMoved != null)
            {
                _evtFired = AddInEvents.LayoutFrameMoved;
                ProxyLayoutFrameMoved(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameKeyDown and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameKeyDown(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameKeyDown != null)
            {
                _evtFired = AddInEvents.LayoutFrameKeyDown;
                ProxyLayoutFrameKeyDown(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameKeyUp and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameKeyUp(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameKeyUp != null)
            {
                _evtFired = AddInEvents.LayoutFrameKeyUp;
                ProxyLayoutFrameKeyUp(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameMouseUp and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameMouseUp(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameMouseUp != null)
            {
                _evtFired = AddInEvents.LayoutFrameMouseUp;
                ProxyLayoutFrameMouseUp(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameMouseDown and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameMouseDown(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameMouseDown != null)
            {
                _evtFired = AddInEvents.LayoutFrameMouseDown;
                ProxyLayoutFrameMouseDown(this, args);
            }
        }

        /// <summary>
        /// Raises the public LayoutZoomChanged event and records AddInEvents.LayoutZoomChanged,
        /// although the method name says Zoomed.
        /// </summary>
        internal virtual void Fire_LayoutZoomed(LayoutChangedEventArgs args)
        {
            if (ProxyLayoutZoomChanged != null)
            {
                _evtFired = AddInEvents.LayoutZoomChanged;
                ProxyLayoutZoomChanged(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutFrameMouseDoubleClicked through ProxyLayoutFrameMouseDoubleClick, recording
        /// LayoutFrameMouseDoubleClick. The _layoutFrameMouseDoubleClickedEvent adapter refers to
        /// this method by its exact spelling.
        /// </summary>
        internal virtual void Fire_LayoutFrameMouseDoubledClicked(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameMouseDoubleClick != null)
            {
                _evtFired = AddInEvents.LayoutFrameMouseDoubleClick;
                ProxyLayoutFrameMouseDoubleClick(this, args);
            }
        }

        /// <summary>
        /// Raises LayoutSelectionChanged with the IWindowInfo of the layout window.
        /// </summary>
        internal virtual void Fire_LayoutSelectionChanged(IWindowInfo args)
        {
            if (ProxyLayoutSelectionChanged != null)
            {
                _evtFired = AddInEvents.LayoutSelectionChanged;
                ProxyLayoutSelectionChanged(this, args);
            }
        }

        /// <summary>
        /// Raises PreviewWindowClosing and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_PreviewWindowClosing(IWindowInfo args)
        {
            if (ProxyPreviewWindowClosing != null)
            {
                _evtFired = AddInEvents.PreviewWindowClosing;
                ProxyPreviewWindowClosing(this, args);
            }
        }

        /// <summary>
        /// Raises MapDraw and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_MapDraw(MapDrawEventArgs args)
        {
            if (ProxyMapDraw != null)
            {
                _evtFired = AddInEvents.MapDraw;
                ProxyMapDraw(this, args);
            }
        }

        /// <summary>
        /// Raises MapOpened with the IMap payload.
        /// </summary>
        internal virtual void Fire_MapOpened(IMap args)
        {
            if (ProxyMapOpened != null)
            {
                _evtFired = AddInEvents.MapOpened;
                ProxyMapOpened(this, args);
            }
        }

        /// <summary>
        /// Raises CurrentToolChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_CurrentToolChanged(CurrentToolChangedEventArgs args)
        {
            if (ProxyCurrentToolChanged != null)
            {
                _evtFired = AddInEvents.CurrentToolChanged;
                ProxyCurrentToolChanged(this, args);
            }
        }

        /// <summary>
        /// Raises GartaTixExiting and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_GartaTixExiting(GartaTixExitingEventArgs args)
        {
            if (ProxyGartaTixExiting != null)
            {
                _evtFired = AddInEvents.GartaTixExiting;
                ProxyGartaTixExiting(this, args);
            }
        }

        /// <summary>
        /// Raises ProgramsChanged and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_ProgramsChanged(ProgramsChangedEventArgs args)
        {
            if (ProxyProgramsChanged != null)
            {
                _evtFired = AddInEvents.ProgramsChanged;
                ProxyProgramsChanged(this, args);
            }
        }

        /// <summary>
        /// Raises LiApiCredentialsChanged unless that event is suspended. It is the only Fire_
        /// method here that consults suspension.
        /// </summary>
        internal virtual void Fire_LiApiCredentialsChanged(LiApiCredentialsEventArgs args)
        {
            // While the event is suspended the host adapter stays registered, nothing is raised,
            // and _evtFired keeps its previous value.
            if (ProxyLiApiCredentialsChanged != null && !IsEventSuspended(AddInEvents.LiApiCredentialsChanged))
            {
                _evtFired = AddInEvents.LiApiCredentialsChanged;
                ProxyLiApiCredentialsChanged(this, args);
            }
        }


        /// <summary>
        /// Raises LayoutFrameActivated and records it in _evtFired.
        /// </summary>
        internal virtual void Fire_LayoutFrameActivated(LayoutFrameChangedEventArgs args)
        {
            if (ProxyLayoutFrameActivated != null)
            {
                _evtFired = AddInEvents.LayoutFrameActivated;
                ProxyLayoutFrameActivated(this, args);
            }
        }

        /// <summary>
        /// The enum value reaches the host as its int value. This is a no-op when the host object
        /// is not a GartaTixApplicationImpl.
        /// </summary>
        public void SuspendEvent(AddInEvents whichEvent)
        {
            (_gartaTix as GartaTixApplicationImpl)?.SuspendEvent((int)whichEvent);
        }

        /// <summary>
        /// This is a no-op when the host object is not a GartaTixApplicationImpl.
        /// </summary>
        public void UnSuspendEvent(AddInEvents whichEvent)
        {
            (_gartaTix as GartaTixApplicationImpl)?.UnSuspendEvent((int)whichEvent);
        }

        /// <summary>
        /// This reports false when the host object is not a GartaTixApplicationImpl.
        /// </summary>
        public bool IsEventSuspended(AddInEvents whichEvent)
        {
            // With any host type other than GartaTixApplicationImpl this returns false, so
            // Fire_LiApiCredentialsChanged never holds the event back.
            var gartaTix = _gartaTix as GartaTixApplicationImpl;
            return gartaTix != null && gartaTix.IsEventSuspended((int)whichEvent);
        }

        /// <summary>
        /// This is a no-op when the host object is not a GartaTixApplicationImpl.
        /// </summary>
        public void ClearSuspendedEvents()
        {
            (_gartaTix as GartaTixApplicationImpl)?.ClearSuspendedEvents();
        }
    }
}
