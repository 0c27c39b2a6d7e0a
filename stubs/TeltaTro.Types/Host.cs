// Stand-in for the host's TeltaTro.Types object model (served by the native engine): the contracts between the
// engine and the shell window (IGartaTixHost, implemented by the shell's main window), add-ins (IGartaTixAddIn)
// and the numbering of the events the shell raises (EventArgEnum, same numbers as the add-in events).
using System;
using System.Collections.Generic;

namespace TeltaTro.Types
{
    /// <summary>The shell's main window as the engine reaches it: the host UI parts and the window events.</summary>
    public partial interface IGartaTixHost
    {
        IRibbon HostRibbon { get; }
        ITitleBar HostTitleBar { get; }
        IStatusBar HostStatusBar { get; }
        IRibbonBackStage HostBackStage { get; }
        IRibbonQuickAccessToolbar HostQuickAccessToolbar { get; }
        IDockingManager HostDockingManager { get; }

        event EventHandler<WindowActivatedEventArgs> WindowActivated;
        event EventHandler<WindowStateChangedEventArgs> WindowStateChanged;
        event EventHandler<string> SelectedRibbonTabChanged;
        event EventHandler<IWindowInfo> WindowShowing;
        event EventHandler<IWindowInfo> PreviewWindowClosing;
        event EventHandler<IWindowInfo> WindowClosed;
        event EventHandler<IWindowInfo> WindowCreated;
        event EventHandler<ITeltaTroControl> HelpExecuted;
        event EventHandler<NotificationEventArgs> NotificationClicked;
        event EventHandler<KeyBoardEventArgs> KeyPressed;
        event EventHandler<GartaTixExitingEventArgs> GartaTixExiting;
    }

    /// <summary>An add-in loaded by a MapBasic application.</summary>
    public partial interface IGartaTixAddIn
    {
        void Initialize(IGartaTix teltaTroApplication, string mbxName);
        void Unload();
    }

    /// <summary>The events the shell raises, numbered as the add-in events are (suspending one number holds both back).</summary>
    public enum EventArgEnum : long
    {
        WindowClosed = 1,
        WindowShowing = 2,
        WindowChanged = 3,
        WindowCreated = 4,
        FrontWindowChanged = 5,
        SelectedRibbonTabChanged = 6,
        WindowActivated = 7,
        SelectionChanged = 8,
        LayerSelectionChanged = 9,
        TableOpened = 10,
        TableClosed = 11,
        LayerUpdated = 12,
        WindowStateChanged = 13,
        HelpExecuted = 14,
        NotificationClicked = 15,
        StatusFieldTextChanged = 16,
        MapWindowMouseMove = 17,
        TaskCompleted = 18,
        CloseAllExecuted = 19,
        WorkspacesOpened = 20,
        LayoutFrameChanged = 21,
        LayoutSelectionChanged = 22,
        PreviewWindowClosing = 23,
        PreviewWindowClosed = PreviewWindowClosing,
        LayoutTextFrameFontChanged = 24,
        MapWindowMouseUp = 25,
        MapWindowMouseDown = 26,
        MapDraw = 27,
        LayoutFrameResized = 28,
        LayoutFrameMoved = 29,
        LayoutFrameKeyDown = 30,
        LayoutFrameKeyUp = 31,
        LayoutFrameMouseDown = 32,
        LayoutFrameMouseUp = 33,
        LayoutFrameMouseDoubleClick = 34,
        LayoutZoomChanged = 35,
        TableRenamed = 36,
        MapWindowMouseDoubleClick = 37,
        CurrentToolChanged = 38,
        GartaTixExiting = 39,
        ProgramsChanged = 40,
        LiApiCredentialsChanged = 41,
        TableMappableChanged = 42,
        KeyPressed = 43,
        KeyboardKeyDown = KeyPressed,
        LayoutFrameActivated = 44,
        MapOpened = 45,
        MapTimeSettingsChanged = 46,
    }
}
