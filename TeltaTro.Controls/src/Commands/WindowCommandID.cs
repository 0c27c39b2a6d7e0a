using System.Collections.Generic;
using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Window Commands ID
    /// Note: These values must be in synch with those in WindowCommands.h in the Common MFC project
    /// </summary>
    [Command(typeof(WindowCommands))]
    public enum WindowCommandID
    {
        /// <summary>
        /// New Browser Window
        /// </summary>
        NewBrowserWindow = 601,

        /// <summary>
        /// New Map Window
        /// </summary>
        NewMapWindow = 602,

        /// <summary>
        /// New Graph Window
        /// </summary>
        GraphWindow = 603,

        /// <summary>
        /// New Status Doc
        /// </summary>
        StatusBarWindow = 616,

        /// <summary>
        /// Custom Colors
        /// </summary>
        CustomColors = 617,

        /// <summary>
        /// New Layout Window
        /// </summary>
        NewLayoutWindow = 620,

        /// <summary>
        /// New 3D Map Window
        /// </summary>
        ThreeDWindow = 817,

        /// <summary>
        /// New Prism Map Window
        /// </summary>
        PrismWindow = 818,

        /// <summary>
        /// Legend Window
        /// </summary>
        LegendWindow = 844,

        /// <summary>
        /// New Statistic Window
        /// </summary>
        StatisticsWindow = 836,

        /// <summary>
        /// New MapBasic Window
        /// </summary>
        MapBasicWindow = 608,

        /// <summary>
        /// New Redistrict Window
        /// </summary>
        RedistrictWindow = 615,

        /// <summary>
        /// Always Redraw
        /// </summary>
        RedrawWindow = 610,

        /// <summary>
        /// Clear Msg Window
        /// </summary>
        [ShowInMoreCommands(false)]
        ClearMsgWin = 621,

        /// <summary>
        /// Recover Windows
        /// </summary>
        RecoverWindows = 619,


        /// <summary>
        /// Layer Control
        /// </summary>
        [ShowInMoreCommands(false)]
        LayerControl = 822,

        /// <summary>
        /// Workspace Explorer
        /// </summary>
        WorkspaceExplorer = 829,

        /// <summary>
        /// Window List
        /// </summary>
        WindowList = 830,

        /// <summary>
        /// Tool Manager
        /// </summary>
        ToolManager = 831,

        /// <summary>
        /// Task Manager
        /// </summary>
        TaskManager = 832,

        /// <summary>
        /// Connection List
        /// </summary>
        ConnectionList = 833,

        /// <summary>
        /// Info Window
        /// </summary>
        InfoWindow = 834,

        /// <summary>
        /// Messagewindow
        /// </summary>
        MessageWindow = 835,

        /// <summary>
        /// Ruler Tool
        /// </summary>
        RulerWindow = 837,

        /// <summary>
        /// NotificationsWindow
        /// </summary>
        NotificationsWindow = 859,

        /// <summary>
        /// Table List
        /// </summary>
        TableList = 1738,

        /// <summary>
        /// Add New Clone Window
        /// </summary>
        CloneWindow = 622,

        /// <summary>
        /// Statistics Window
        /// </summary>
        [ShowInMoreCommands(false)]
        StatisticsWindowCopy = 2301,

        /// <summary>
        /// Rotate Map Mini Toolbar
        /// </summary>
        RotateMapMiniToolbar = 3205,
        /// <summary>
        /// Rotate Layout Mini Toolbar
        /// </summary>
        RotateLayoutMiniToolbar = 3206,
        /// <summary>
        /// SQL editor
        /// </summary>
        SqlWindow = 1401,
        /// <summary>
        /// Python editor
        /// </summary>
        PythonWindow = 624

    }
}
