using System;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace TeltaTro.MelsaNex
{
    /// <summary>
    /// A set of functions and properties that are either not supported in the third-party API, or not recommended for use in third-party extensibility.
    /// </summary>
    public interface ITeltaTroApplicationInternal
    {
        /// <summary>
        /// Gets a value indicating whether TeltaTro Pro is running.
        /// </summary>
        bool IsTeltaTroApplication { get; }

        #region Internal reserved COM Interface

        /// <summary>
        /// Reserved entry point for the COM interface that builds button pads, menus and ribbon
        /// content; this property is the way to reach it from the host.
        /// </summary>
        ITeltaTroExtensibility TeltaTroExtensibility { get; }


        /// <summary>
        /// Tracks whether the mini toolbar drop-down is open. Setting it does not itself open or
        /// close the drop-down; code that shows or hides it should keep this value in step.
        /// </summary>
        bool IsMiniToolBarDropDownOpened { get; set; }

        /// <summary>
        /// Reports a tool change to the host. The tool id and draw mode are passed on as raw
        /// integers and are not checked against any enumeration here.
        /// </summary>
        void NotifyToolChanged(int toolId, int drawMode);

        /// <summary>
        /// Callers should check this before relying on windows, ribbons or notifications, since
        /// those may not exist until initialization has finished.
        /// </summary>
        bool IsAppInitialized { get; }

        #endregion

        /// <summary>
        /// Show the Select by Location dialog.
        /// </summary>
        /// <param name="owner">An instance of Owner window</param>
        /// <param name="strDistanceUnits">The distance unit you would like to measure by.</param>
        /// <param name="initWithSelection">Indicates whether to initialize the dialog with existing selections.</param>
        /// <returns>True if success, False if error</returns>
        bool ShowSelectByLocationDialog(IntPtr owner, string strDistanceUnits, bool initWithSelection);

        /// <summary>
        /// Show the Export Time Series dialog
        /// </summary>
        /// <param name="owner">An instance of Owner window</param>
        /// <param name="mapWin">An instance of Current Map window</param>
        /// <returns>True if success, False if error</returns>
        bool ShowExportTimeSeriesDialog(IntPtr owner, IntPtr mapWin);
        
        /// <summary>
        /// Show the Select by Attribute dialog.
        /// </summary>
        /// <param name="owner">An instance of Owner window</param>
        /// <param name="initWithSelection">Indicates whether to initialize the dialog with existing selections.</param>
        /// <returns>True if success, False if error</returns>
        bool ShowSelectByAttributeDialog(IntPtr owner, bool initWithSelection);

        /// <summary>
        /// Show the temporal user interface.
        /// </summary>
        /// <param name="owner">An instance of Owner window</param>
        /// <param name="mapWin">Current Map Window</param>
        /// <param name="executingMB">A reference to Dock structure</param>
        /// <param name="layerId">Current Layer Id</param>
        /// <param name="bReturnMBOnly">Return map basic code only</param>
        /// <returns>True if success, False if error</returns>
        bool ShowLayerTimeDialog(IntPtr owner, int mapWin, ref string executingMB, int layerId = -1, bool bReturnMBOnly = false);

        /// <summary>
        /// Show Dialog for managing Preferences in the application
        /// This method can be used to open a Dialog in TeltaTro Pro's preference page
        /// </summary>
        /// <param name="commandId">The preference command id</param>
        void OpenPreferenceManagedDialog(Int32 commandId);

        /// <summary>
        /// Show the symbol dialog and modify the given style
        /// </summary>
        /// <param name="owner">An instance of Owner window</param>
        /// <param name="prop">Input/Output properties modified in the dialogs</param>
        /// <param name="mixedToolName">Mixed tool name</param>
        /// <param name="changedToolName">Tool name which was changed</param>
        /// <returns>True if success, False if error</returns>
        bool ShowSymbolDialog(IntPtr owner, ref object prop, uint mixedToolName, ref uint changedToolName);

        #region The internal methods to create window.

        /// <summary>
        /// Create a user control.
        /// </summary>
        /// <param name="winType">The window type.</param>
        /// <param name="windowId">The window identifier.</param>
        /// <param name="state">State of the window.</param>
        /// <param name="position">The rectangle which contains the position of window.</param>
        /// <param name="behind">true if it's a window behind.</param>
        /// <param name="isWindowReparented">True if it's window is Reparented.</param>
        void CreateUserControl(int winType, int windowId, DockingWindowState state, Rectangle position, bool behind, out bool isWindowReparented, IntPtr hwnd = default(IntPtr));
        
        /// <summary>
        /// Creates the workspace explorer.
        /// </summary>
        /// <param name="winType">The window type.</param>
        /// <param name="windowId">The window identifier.</param>
        /// <param name="state">State of the window.</param>
        /// <param name="position">The rectangle which contains the position of window.</param>
        /// <param name="lcControl">The left control of WE</param>
        /// <param name="tlControl">The top control of WE</param>
        void CreateWorkspaceExplorer(int winType, int windowId, DockingWindowState state, Rectangle position,
            out FrameworkElement lcControl, out FrameworkElement tlControl, IntPtr hwnd = default(IntPtr));

        /// <summary>
        /// Destroys the workspace explorer.
        /// </summary>
        void DestroyWorkspaceExplorerContent();
        /// <summary>
        /// Creates the workspace explorer.
        /// </summary>
        /// <param name="lcControl">The left control of WE in WPF</param>
        /// <param name="tlControl">The top control of WE in WPF</param>
        void CreateWorkspaceExplorerContent(out FrameworkElement lcControl, out FrameworkElement tlControl);
        /// <summary>
        /// Take owner ship of window.
        /// </summary>
        /// <param name="winId">The window identifier. If W32 window will get the handle of thre Window. if WPF window id which will look for window in windows Dictionary.</param>
        /// <param name="winType">The window type.</param>
        /// <param name="intoWinId">The MapCtl id parent which the window will parent to.</param>
        /// <param name="activatable">True if it's activatable.</param>
        void EmbeddedWindowCreated(int winId, int winType, int intoWinId, bool activatable);

        #endregion

        #region Context Menu related
        /// <summary>
        /// Close Context Menu for a window with menu Id
        /// </summary>
        /// <param name="winId">Window Id</param>
        /// <param name="winType">Window type</param>
        /// <param name="menuId">Menu Id</param>
        void CloseContextMenu(int winId, int winType, int menuId);

        /// <summary>
        /// Open Context menu for a windows with menu Id at Win(all) at x,y coordination
        /// </summary>
        /// <param name="winType">Window Type</param>
        /// <param name="menuId">Menu Id</param>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        void OpenContextMenuOrRePositionContextMenu(int winType, int menuId, double x, double y);

        
        /// <summary>
        /// Open internal map context menu (only for WPF map window)
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y Coordinate</param>
        void OpenMapperWpfContextMenu(double x, double y);

        /// <summary>
        /// Get context Menu with MenuId.
        /// </summary>
        /// <param name="menuId">Menu Id</param>
        /// <returns>Context Menu for the menuId for all windows</returns>
        ContextMenu GetContextMenu(int menuId);
        #endregion

        /// <summary>
        /// Gets the id of the window that is currently the document window.
        /// </summary>
        int GetCurrentDocumentWindowId();

        /// <summary>
        /// Sets the id of the window that is currently the document window.
        /// </summary>
        void SetCurrentDocumentWindowId(int windowId);

        /// <summary>
        /// Sets the id of the window that will be the next document window.
        /// </summary>
        void SetNextDocumentWindowId(int ignoreWindowId);

        /// <summary>
        /// Gets the id of the active window.
        /// </summary>
        /// <returns>Returns the window id.</returns>
        int GetActiveWindow();

        /// <summary>
        /// Sets the id of the active window.
        /// </summary>
        /// <returns>Returns the window id of the active window before this method is called.</returns>
        int SetActiveWindow(int windowId);

        /// <summary>
        /// Shows or hides the window with the specified window id.
        /// </summary>
        /// <param name="show">show if true, hide window if false</param>
        /// <returns>Returns true if the window visibility is changed.</returns>
        bool ShowWindow(int windowId, bool show);

        /// <summary>
        /// Returns true if the window is currently displayed.
        /// </summary>
        bool IsWindowShown(int windowId);

        /// <summary>
        /// Closes the window with the specified window id.
        /// </summary>
        void CloseWindow(int windowId);

        /// <summary>
        /// Previews closing the window with the specified window id.
        /// </summary>
        void PreviewCloseWindow(int windowId);

        /// <summary>
        /// Sets the status field text.
        /// </summary>
        /// <param name="nField">Field Id</param>
        /// <param name="statusBarFieldText">Text for the field</param>
        void SetStatusFieldText(int nField, string statusBarFieldText);

        /// <summary>
        /// Sets the visibility of the status field.
        /// </summary>
        /// <param name="nField">Field Id</param>
        /// <param name="bShow">Should show the field or not</param>
        void SetStatusFieldVisibility(int nField, bool bShow);

        /// <summary>
        /// Configure the current map window's status field based on what window is in front
        /// </summary>
        /// <param name="windowId">The window id</param>
        /// <param name="winType">The window type. Most notably used to determine if we are coming back to a map window from a ine window.</param>
        void ConfigureStatusField(int windowId, int winType);

        
        /// <summary>
        /// Get the text of the first <code>field</code> status fields
        /// </summary>
        /// <param name="field">The Id of the statusbar field, or -1 to get all fields.</param>
        /// <returns>The text of the status fields in an array.</returns>
        string[] GetStatusFieldText(int field = -1);

        /// <summary>
        /// Executes commands from the PostCommand Sub:
        /// </summary>
        /// <param name="command">A MapBasic command</param>
        void PostCommand(string command);

        #region Notification from Betty. Expert please use

        /// <summary>
        /// A function to notify Betty certain window has changed.
        /// </summary>
        /// <param name="win">Win Id</param>
        void NotifyWinChanged(int win);

        /// <summary>
        /// Betty handler to notify if the workspace has opened.
        /// </summary>
        /// <param name="path">Workspace open path</param>
        void NotifyWorkspaceOpening(string path);

        /// <summary>
        /// A function to notify workspace has opened.
        /// </summary>
        /// <param name="path">Path of the workspace</param>
        /// <param name="bAutoLoad">Auto loaded workspace</param>
        void NotifyWorkspacesOpened(string path, bool bAutoLoad);

        /// <summary>
        /// A function to notify more than one workspace is opened as untitled.
        /// </summary>
        /// <param name="value">true when Multiple workspaces are opened as Untitled</param>
        void NotifyMultipleWorkspaceAsUntitled(bool value);

        /// <summary>
        /// A function to notify the workspace is opened as startup.
        /// </summary>
        /// <param name="value">Notify workspaces are opened as startup</param>
        void NotifyStartupWorkspace(bool value);

        /// <summary>
        /// A function to notify certain workspace has been saved.
        /// </summary>
        /// <param name="path">Path of the workspace has saved. Empty if the workspace has just been created</param>
        /// <param name="worWinList">List of win id in the workspace</param>
        /// <param name="bChangeCurrentWorkspace">Flag indicate if we change the current workspace path, always true except when the save is a save a copy.</param>
        void NotifyWorkspaceSaved(string path, List<int> worWinList, bool bChangeCurrentWorkspace);

        /// <summary>
        /// A function to notify the workspace is about to open
        /// </summary>
        /// <param name="path">Path of the workspace is going to be opened</param>
        /// <returns>False if the Script can't not open this path. Should wait for message to proceed.</returns>
        bool NotifyPreviewWorkspaceOpening(string path);

        /// <summary>
        /// Notify Betty MI application asks to close all windows for workspace.
        /// </summary>
        /// <param name="bInteractive">Only interactive mode we will give the prompt dialog to ask user to save changed work</param>
        /// <returns>True If the windows are closed. False if this action is canceled</returns>
        bool NotifyCloseAllForWorkspace(bool bInteractive);

        /// <summary>
        /// Notify Betty Select By Attribute dialog is about to close.
        /// </summary>
        /// <returns>False if the Select By Attribute dialog can't be closed. Should wait for message to proceed.</returns>
        bool NotifyCloseSelectByAttributeDlg();

        /// <summary>
        /// A event notified when MRU list changed.
        /// </summary>
        void NotifyMruChanged();

        /// <summary>
        /// A event notified when Connection list changed.
        /// </summary>
        void NotifyConnectionsChanged();

        /// <summary>
        /// Notify Programs enlist changed
        /// </summary>
        void NotifyProgramsChanged();

        /// <summary>
        /// Notify there is changes in preferences such as Defaults Styles
        /// </summary>
        void NotifyPreferencesChanged();

        /// <summary>
        /// Notify Tool added changed MI/Pro 17.2.1.
        /// </summary>
        void NotifyToolAdded();

        /// <summary>
        /// A function to notify the selection changed.
        /// </summary>
        /// <param name="selectionType">Selection (0) or Find selection (1) type</param>
        /// <param name="rowId">Row Id in MapBasic</param>
        /// <param name="bInt">int type or double type</param>
        void NotifySelectionChanged(Int16 selectionType, Int32 rowId, bool bInt);

        /// <summary>
        /// A function to notify layer select changed. This notification method is used for updating the layer search.
        /// </summary>
        /// <param name="mapLayerPairs">The set of per map selections containing the map id and the corresponding layer id.</param>
        void NotifyLayerSelectionChanged(IEnumerable<KeyValuePair<int, int>> mapLayerPairs);
        
        /// <summary>
        /// A function to notify MapBasic code the MI application is about to terminated.
        /// </summary>
        /// <param name="handle">MapBasic code handle</param>
        /// <param name="objectMap">Map relate ribbon control id to ribbon control</param>
        void NotifyMbApplicationTerminating(UIntPtr handle, IDictionary<string, Tuple<object, object>> objectMap);

        /// <summary>
        /// Notify Betty to reset the Dirty flags in Workspace.
        /// </summary>
        /// <param name="bIgnore">Clear grown row cache flag</param>
        void NotifyWorkspaceDirtyEvents(bool bIgnore);

        #endregion

        /// <summary>
        /// Show Notification bubble.
        /// </summary>
        /// <param name="message">Notification Message</param>
        /// <param name="location">Notification location</param>
        /// <param name="timeToShow">Notification show time</param>
        /// <param name="addToList">Indicates whether the notification should be added into notification provder'list</param>
        void ShowNotificationBubble(string message, System.Windows.Point location, int timeToShow, bool addToList = false);


        /// <summary>
        /// Asks the host to re-query the state of the given command, such as whether it is enabled
        /// or checked, instead of waiting for the next refresh.
        /// </summary>
        void InvalidateRequery(int commandId);

        /// <summary>
        /// Sets the checked state of the control bound to the command id. Read it back with
        /// IsChecked using the same id.
        /// </summary>
        void SetChecked(int commandId, bool bChecked);

        /// <summary>
        /// Returns the checked state last applied to the control for this command id.
        /// </summary>
        bool IsChecked(int commandId);

        /// <summary>
        /// Enables or disables the control with this id; the id space is the same command id space
        /// used by InvokeCommandById.
        /// </summary>
        void EnableControl(int id, bool bEnabled);

        /// <summary>
        /// Runs a command as if its control had been clicked.
        /// </summary>
        void InvokeCommandById(int id);

        /// <summary>
        /// Runs a command by id along the custom-tool path rather than the ordinary command path,
        /// so use it only for ids registered as custom tools.
        /// </summary>
        void InvokeCustomToolCommand(int id);

        /// <summary>
        /// Set TeltaTro Application to go modal or to be modeless.
        /// </summary>
        /// <param name="bModal">Go modal if true, modeless if false</param>
        void EnterModal(bool bModal);

        /// <summary>
        /// Get the docking state of the window with the specified window id.
        /// </summary>
        /// <param name="winId">Window id</param>
        /// <returns>DockingWindowState</returns>
        int GetWindowDockState(int winId);

        /// <summary>
        /// Place the specified window to be front and center.  This method is used when
        /// dragging a window and it is raised to input focus.
        /// Calling this method will make the specified window the current focus
        /// </summary>
        /// <param name="winId">Window Id of the window to make the front window</param>
        void SetFrontDropTargetWindow(int winId);

        /// <summary>
        /// Brings the next document window to the front.
        /// </summary>
        void SetNextActiveWindow();

        /// <summary>
        /// Sets the app title.
        /// </summary>
        /// <param name="title">Title of the application</param>
        void SetApplicationTitle(string title);

        /// <summary>
        /// Writes a window property as a string, whatever its underlying type. The property code is
        /// an integer defined by the host.
        /// </summary>
        void SetWindowProperty(int windowId, int property, string value);

        /// <summary>
        /// Reads a window property into the type the caller asks for. That type must match the
        /// property's stored type, or the conversion is up to the implementation.
        /// </summary>
        TReturnType GetWindowProperty<TReturnType>(int windowId, int property);

        /// <summary>
        /// Reports whether the window still has its default state, for example its default docking
        /// and position.
        /// </summary>
        bool IsWindowInDefaultState(int windowId);

        /// <summary>
        /// Resets the status of the workspace
        /// </summary>
        void NotifyResetWorkspaceStatus();

        /// <summary>
        /// Notifies the host that the current workspace path has changed without the workspace
        /// being reopened.
        /// </summary>
        void NotifyWorkSpaceLocationChanged(string path);

        #region Python update

        /// <summary>
        /// Get TeltaTro application client rectangle
        /// </summary>
        /// <returns>TeltaTro client Rectangle</returns>
        Rect GetApplicationClientRect();

        #endregion

        /// <summary>
        /// Hidden from IntelliSense. It handles a pick from the most-recently-used list, where the
        /// flag selects which kind of entry the id refers to.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void HandleMruPick(int id, Int16 flag);

        /// <summary>
        /// Hidden from IntelliSense. It handles a pick from the connection list, where the
        /// connection is named rather than given by id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void HandleConnectionPick(string connectionName);

        /// <summary>
        /// Hidden from IntelliSense. It shows the layer tabs and returns whether the request was
        /// carried out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool ShowLayerTabs();

        /// <summary>
        /// Hidden from IntelliSense. The handle picks the running MapBasic program whose variable
        /// is read, and the value always comes back as a string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        string GetMapBasicVariable(System.UIntPtr handle, string name);

        /// <summary>
        /// Hidden from IntelliSense. The value is passed as a string and applied to the variable in
        /// the MapBasic program identified by the handle.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void SetMapBasicVariable(System.UIntPtr handle, string name, string value);

        /// <summary>
        /// Hidden from IntelliSense. It checks by name whether a MapBasic application is currently
        /// running.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        bool IsApplicationActive(string name);

        /// <summary>
        /// Hidden from IntelliSense. It ends the MapBasic application with this name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void EndApplication(string applicationName);

        /// <summary>
        /// A function to notify Betty to suspend Event with certain which events.
        /// </summary>
        /// <param name="whichEvent">WhichEvent</param>
        /// <returns>Return if the Event is suspended</returns>
        bool IfEventSuspended(Int32 whichEvent);

        /// <summary>
        /// Hidden from IntelliSense. It hides the ribbon; nothing in this contract shows it again.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        void HideRibbon();

        /// <summary>
        /// Shows the preferred view dialog and returns the chosen view as a 16-bit code, the same
        /// width as the prefView parameter of BackgroundMDALSaveCopyAs.
        /// </summary>
        Int16 ShowPreferredViewDialog();

        /// <summary>
        /// Returns true when the window's tab is the selected one in its tab group.
        /// </summary>
        bool IsWindowSelectedTab(int windowId);

        /// <summary>
        /// Reports whether the window is kept above other windows. ToggleWindowTopmostBehavior
        /// changes this behavior.
        /// </summary>
        bool IsWindowTopmost(int windowId);

        /// <summary>
        /// Switches topmost behavior for windows on or off.
        /// </summary>
        void ToggleWindowTopmostBehavior(bool toggleTopmost);

        /// <summary>
        /// Looks up the command bound to a key and modifier combination for a window type. The
        /// command id is only meaningful when this returns true.
        /// </summary>
        bool GetWindowShortcutCommand(int windowType, char key, bool control, bool shift, out int commandId);

        /// <summary>
        /// Tells the host which folder a per-user installer backup uses.
        /// </summary>
        void NotifyUserInstallerBackup(string folder);

        /// <summary>
        /// Runs a command given in URI form and returns whether it was handled.
        /// </summary>
        bool ProcessCommandUri(string commandUri);

        /// <summary>
        /// Like ProcessCommandUri, but also reads back the named variable from the given MapBasic
        /// program into result once the command has run.
        /// </summary>
        bool ProcessCommandUriResult(string commandUri, string mbx, string varName, out string result);

        /// <summary>
        /// Records a SQL script. The flags choose whether the result is browsed, mapped or found,
        /// and markRecent (true by default) adds it to the recent list.
        /// </summary>
        void AddScript(string sql, string application = null, bool browse = false, bool map = false, bool find = false, bool markRecent = true);

        /// <summary>
        /// Runs a script file and returns whether it ran.
        /// </summary>
        bool RunScript(string file);

        /// <summary>
        /// Runs a Python script file and returns whether it ran.
        /// </summary>
        bool RunPythonScript(string file);

        /// <summary>
        /// Processes a .py file before it is run and returns false if that fails.
        /// </summary>
        bool PreProcessPyFile(string file);

        /// <summary>
        /// Shows an input prompt and edits value in place. The type string, "string" by default,
        /// sets how the input is treated; false means the dialog was cancelled.
        /// </summary>
        bool InputDialog(string caption, string prompt, ref string value, string type = "string", string properties = null, string valuesExpr = null);

        /// <summary>
        /// The dictionary carries options both in and out. With showOnlyDriverOptions set, the
        /// dialog shows only driver-level options.
        /// </summary>
        bool OgrOptionsDialog(IDictionary<string, object> dictionary, bool showOnlyDriverOptions = false);

        /// <summary>
        /// The dictionary carries dialog options both in and out.
        /// </summary>
        bool SaveCopyAsMultiTableDialog(IDictionary<string, object> dictionary);

        /// <summary>
        /// Starts a background save-as from inputTab to outputTab. The default block size is 16384;
        /// prefView -1 and a null csys leave those settings unspecified. The MBX sub and handle
        /// name an optional MapBasic callback.
        /// </summary>
        int BackgroundMDALSaveCopyAs(string inputTab, string outputTab, string type, int charset, string csys = null, Int16 prefView = -1, ushort blockSize = 16384,
            string callingMBSub = null, UIntPtr callingMBSubHandle = default(UIntPtr), string ogrDriver = null, string ogrLayerCreateOptions = null, string ogrDriverCreateOptions = null);

        /// <summary>
        /// Fills the three caller-supplied lists in parallel, so the same index in each refers to
        /// one driver. Pass empty lists, because results are added, not replaced.
        /// </summary>
        bool GetAllOgrFilters(List<string> ogrFilters, List<string> ogrDrvName, List<string> ogrDrvExtension, bool excludeReadOnly = false, bool ordered = true);

        /// <summary>
        /// Returns true for drivers whose data must always be opened as TeltaTro TAB.
        /// </summary>
        bool OgrDriverAlwaysOpenAsMITab(string driver);

        /// <summary>
        /// The pointer is passed through with the dialog's dictionary and is not read here.
        /// </summary>
        bool ExportAsMultiTableDialog(IDictionary<string, object> dictionary, UIntPtr ptr);

        /// <summary>
        /// The dictionary carries web-driver dialog options both in and out.
        /// </summary>
        bool OgrWebDriverOptionsDialog(IDictionary<string, object> dictionary);

        /// <summary>
        /// Every ref argument is both the initial dialog state and the result. Their values after a
        /// cancelled dialog depend on the implementation.
        /// </summary>
        bool ShowSmartTextDialog(ref string smartText, ref int relativePos, ref bool positionedRelatively, ref bool border, ref string txtFont);

        /// <summary>
        /// Prints the window's time slider to an image file at the given horizontal and vertical
        /// resolution. The image format is an integer code.
        /// </summary>
        void PrintTimeSlider(int windowId, double hRes, double vRes, string path, int imageFormat);

        /// <summary>
        /// Returns true while the window's time series is playing.
        /// </summary>
        bool IsTimeSeriesPlaying(int windowId);

        /// <summary>
        /// Marks the workspace as unchanged so no save prompt follows.
        /// </summary>
        void SetWorkspaceClean();

        /// <summary>
        /// Row is both an input and an output. The parent handle owns the dialog, and the
        /// dictionary carries options both in and out.
        /// </summary>
        bool WpfProjectionDialog(string title, IDictionary<string, object> dictionary, ref int row, IntPtr parentHwnd);

        /// <summary>
        /// Returns the name of the MBX program associated with the window.
        /// </summary>
        string GetWinMbxName(int windowId);

        /// <summary>
        /// Returns the name of the WPF window for this window id.
        /// </summary>
        string GetWpfWinName(int windowId);
    }
}
