using TeltaTro.Types;
using System;

namespace TeltaTro.Events
{
  /// <summary>
  /// Besides the typed .NET events, this adds a second path where scripting callbacks are bound by
  /// procedure name to an AddInEvents value.
  /// </summary>
  public interface ITeltaTroEvents : IEventsCommon
  {
    /// <summary>
    /// List of controls supported: MapWindow, FeatureWindow, ObjectInfoWindow, 
    /// Legend window, and Report Window
    /// </summary>
    event System.EventHandler<WindowActivatedEventArgs> WindowActivated;

    /// <summary>
    /// List of controls supported: MapWindow, FeatureWindow, ObjectInfoWindow, 
    /// Legend window, and Report Window
    /// </summary>
    event System.EventHandler<WindowStateChangedEventArgs> WindowStateChanged;

    /// <summary>
    /// Event is fired when any of the tooltip window push pin is clicked or F1 key is pressed
    /// </summary>
    event System.EventHandler<ITeltaTroControl> HelpExecuted;

    /// <summary>
    /// Subscribe to get notified with clicking on a toast pop
    /// </summary>
    event System.EventHandler<NotificationEventArgs> NotificationClicked;

    /// <summary>
    /// Event is fired when a key is pressed
    /// </summary>
    event System.EventHandler<KeyBoardEventArgs> KeyPressed;

    /// <summary>
    /// Occurs when a control is selected 
    /// </summary>
    event System.EventHandler<string> SelectedRibbonTabChanged;

    /// <summary>
    /// Event is fired when tooltip window is closed
    /// </summary>
    event System.EventHandler<IWindowInfo> WindowClosed;

    /// <summary>
    /// Event is fired when a preview window is closing
    /// </summary>
    event System.EventHandler<IWindowInfo> PreviewWindowClosing;

    /// <summary>
    /// Supported windows are MapWindow, BrowseWindow and Legend Window
    /// </summary>
    event System.EventHandler<IWindowInfo> WindowShowing;

    /// <summary>
    /// List of controls allowed are Map window, Browse, ObjectInfoWindow(Feature window) and Legend window
    /// </summary>
    event System.EventHandler<IWindowInfo> WindowCreated;

    /// <summary>
    /// Event is fired when TeltaTro Pro is about to be shutdown
    /// </summary>
    event System.EventHandler<GartaTixExitingEventArgs> GartaTixExiting;

    /// <summary>
    /// Event is fired when the caller Application ID is changed. 
    /// Need to call cloud apis again with new Caller Application ID during this event instead of maintaining a string variable.
    /// Cloud apis would need to be called on plugin classes to refresh the underlying map tile urls.
    /// </summary>
    event System.EventHandler<LiApiCredentialsEventArgs> LiApiCredentialsChanged;

    /// <summary>
    /// Subscribe to add-in events.
    /// For events without event handler pass in a Map Basic callback procedure to execute
    /// </summary>
    bool Subscribe(AddInEvents whichEvent, string mapbasicCallback);

    /// <summary>
    /// Unsubscribe to add-in events.
    /// For events without event handler pass in a Map Basic callback procedure to execute
    /// </summary>
    bool UnSubscribe(AddInEvents whichEvent, string mapbasicCallback);

    /// <summary>
    /// Suspend Event
    /// </summary>
    void SuspendEvent(AddInEvents whichEvent);

    /// <summary>
    /// UnSuspend Event
    /// </summary>
    void UnSuspendEvent(AddInEvents whichEvent);

    /// <summary>
    /// Check if an event is suspended
    /// </summary>
    bool IsEventSuspended(AddInEvents whichEvent);

    /// <summary>
    /// Clear any suspended events
    /// </summary>
    void ClearSuspendedEvents();
  }
}
