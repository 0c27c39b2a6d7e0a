/*
 * Lists the add-in events that are the key for the events interface's Subscribe, UnSubscribe,
 * SuspendEvent, UnSuspendEvent and IsEventSuspended methods. Each member carries a MapBasicEvent
 * attribute with an event name string and the number 1, so code that reads the attribute can get a
 * string name from an enum value.
 */
using TeltaTro.Types;

namespace TeltaTro.Events
{
  /// <summary>
  /// Values run from 1 to 46 with no gaps and no member for 0, so default(AddInEvents) or an unset
  /// field holds a value that matches no named event. Adding new members after 46 leaves the
  /// existing numeric values unchanged.
  /// </summary>
  public enum AddInEvents
  {
    [MapBasicEvent("WindowClosed", 1)]
    WindowClosed = 1,
    [MapBasicEvent("WindowShowing", 1)]
    WindowShowing = 2,
    /// <summary>
    /// The attribute name here is "WindowChangedEvent", not the member name, so a lookup by the
    /// attribute string gives a different result from WindowChanged.ToString().
    /// </summary>
    [MapBasicEvent("WindowChangedEvent", 1)]
    WindowChanged = 3,
    [MapBasicEvent("WindowCreated", 1)]
    WindowCreated = 4,
    [MapBasicEvent("FrontWindowChanged", 1)]
    FrontWindowChanged = 5,
    [MapBasicEvent("SelectedRibbonTabChanged", 1)]
    SelectedRibbonTabChanged = 6,
    [MapBasicEvent("WindowActivated", 1)]
    WindowActivated = 7,
    [MapBasicEvent("SelectionChanged", 1)]
    SelectionChanged = 8,
    [MapBasicEvent("LayerSelectionChanged", 1)]
    LayerSelectionChanged = 9,
    [MapBasicEvent("TableOpened", 1)]
    TableOpened = 10,
    [MapBasicEvent("TableClosed", 1)]
    TableClosed = 11,
    [MapBasicEvent("LayerUpdated", 1)]
    LayerUpdated = 12,
    [MapBasicEvent("WindowStateChanged", 1)]
    WindowStateChanged = 13,
    [MapBasicEvent("HelpExecuted", 1)]
    HelpExecuted = 14,
    [MapBasicEvent("NotificationClicked", 1)]
    NotificationClicked = 15,
    [MapBasicEvent("StatusFieldTextChanged", 1)]
    StatusFieldTextChanged = 16,
    [MapBasicEvent("MapWindowMouseMove", 1)]
    MapWindowMouseMove = 17,
    [MapBasicEvent("TaskCompleted", 1)]
    TaskCompleted = 18,
    [MapBasicEvent("CloseAllExecuted", 1)]
    CloseAllExecuted = 19,
    [MapBasicEvent("WorkspacesOpened", 1)]
    WorkspacesOpened = 20,
    [MapBasicEvent("LayoutFrameChanged", 1)]
    LayoutFrameChanged = 21,
    [MapBasicEvent("LayoutSelectionChanged", 1)]
    LayoutSelectionChanged = 22,
    [MapBasicEvent("PreviewWindowClosing", 1)]
    PreviewWindowClosing = 23,
    [MapBasicEvent("LayoutTextFrameFontChanged", 1)]
    LayoutTextFrameFontChanged = 24,
    [MapBasicEvent("MapWindowMouseUp", 1)]
    MapWindowMouseUp = 25,
    [MapBasicEvent("MapWindowMouseDown", 1)]
    MapWindowMouseDown = 26,
    [MapBasicEvent("MapDraw", 1)]
    MapDraw = 27,
    [MapBasicEvent("LayoutFrameResized", 1)]
    LayoutFrameResized = 28,
    [MapBasicEvent("LayoutFrameMoved", 1)]
    LayoutFrameMoved = 29,
    [MapBasicEvent("LayoutFrameKeyDown", 1)]
    LayoutFrameKeyDown = 30,
    [MapBasicEvent("LayoutFrameKeyUp", 1)]
    LayoutFrameKeyUp = 31,
    [MapBasicEvent("LayoutFrameMouseDown", 1)]
    LayoutFrameMouseDown = 32,
    [MapBasicEvent("LayoutFrameMouseUp", 1)]
    LayoutFrameMouseUp = 33,
    [MapBasicEvent("LayoutFrameMouseDoubleClick", 1)]
    LayoutFrameMouseDoubleClick = 34,
    [MapBasicEvent("LayoutZoomChanged", 1)]
    LayoutZoomChanged = 35,
    [MapBasicEvent("TableRenamed", 1)]
    TableRenamed = 36,
    [MapBasicEvent("MapWindowMouseDoubleClick", 1)]
    MapWindowMouseDoubleClick = 37,
    [MapBasicEvent("CurrentToolChanged", 1)]
    CurrentToolChanged = 38,
    [MapBasicEvent("GartaTixExiting", 1)]
    GartaTixExiting = 39,
    [MapBasicEvent("ProgramsChanged", 1)]
    ProgramsChanged = 40,
    [MapBasicEvent("LiApiCredentialsChanged", 1)]
    LiApiCredentialsChanged = 41,
    [MapBasicEvent("TableMappableChanged", 1)]
    TableMappableChanged = 42,
    [MapBasicEvent("KeyPressed", 1)]
    KeyPressed = 43,
    [MapBasicEvent("LayoutFrameActivated", 1)]
    LayoutFrameActivated = 44,
    [MapBasicEvent("MapOpened", 1)]
    MapOpened = 45,
    /// <summary>
    /// This is the highest value, 46. A member added after it needs a comma on this line and its
    /// own MapBasicEvent attribute to keep the same name mapping as the other members.
    /// </summary>
    [MapBasicEvent("MapTimeSettingsChanged", 1)]
    MapTimeSettingsChanged = 46
  }
}
