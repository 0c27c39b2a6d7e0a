using System.Windows;
using System.Windows.Input;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Application Commands ID
    /// Note: These values must be in synch with those in DataManipulationCommands.h, FileIOCommands.h, 
    /// PrintingCommands.h, TeltaTroStatusCommands.h in the Common MFC project
    /// </summary>
    [Command(typeof(ApplicationCommands))]
    public enum ApplicationCommandID
    {
        /// <summary>
        /// New Table
        /// </summary>
        NewTable = 101,
        /// <summary>
        /// Open Table
        /// </summary>
        OpenTable = 102,
        /// <summary>
        /// Close Table
        /// </summary>
        CloseTable = 103,

        /// <summary>
        /// Close All
        /// </summary>
        CloseAll = 104,

        /// <summary>
        /// Save Table
        /// </summary>
        SaveTable = 105,

        /// <summary>
        /// Save Copy As
        /// </summary>
        SaveCopyAs = 106,

        /// <summary>
        /// Add Workspace
        /// </summary>
        AddWorkspace = 108,

        /// <summary>
        /// Save Workspace
        /// </summary>
        SaveWorkspace = 109,

        /// <summary>
        /// Run MapBasic
        /// </summary>
        RunMapBasic = 110,

        /// <summary>
        /// Page Setup
        /// </summary>
        PageSetup = 111,

        /// <summary>
        /// Exit the Application
        /// </summary>
        [ShowInMoreCommands(false)]
        Exit = 113,

        /// <summary>
        /// Print
        /// </summary>
        Print = 112,

        /// <summary>
        /// Save Query
        /// </summary>
        SaveQuery = 117,

        /// <summary>
        /// Close DBMS
        /// </summary>
        CloseDBMS = 124,

        /// <summary>
        /// Open DBMS
        /// </summary>
        OpenDBMS = 116,

        /// <summary>
        /// Open Universal Data
        /// </summary>
        OpenUniversalData = 126,

        /// <summary>
        /// Print To PDF
        /// </summary>
        PrintToPDF = 127,

        /// <summary>
        /// Open Workspace
        /// </summary>
        OpenWorkspace = 132,

        /// <summary>
        /// Save Current Workspace
        /// </summary>
        SaveCurrentWorkspace = 136,

        /// <summary>
        /// Save Window As
        /// </summary>
        SaveWindowAs = 609,


        /// <summary>
        /// Get Map Basic Utilities
        /// </summary>
        [ShowInMoreCommands(false)]
        GetMapBasicUtilities = 1811,

        /// <summary>
        /// UnLoads all MapBasic tools in App Folder
        /// </summary>
        [ShowInMoreCommands(false)]
        UnloadAllMapBasicTools = 1821,

        /// <summary>
        /// Register MapBasic tool
        /// </summary>
        [ShowInMoreCommands(false)]
        RegisterMapBasicTool = 1822,

        /// <summary>
        /// Import
        /// </summary>
        Import = 401,
        /// <summary>
        /// These identifiers are matched by number against the native command headers named above.
        /// Changing a value breaks that match even when the member name stays the same.
        /// </summary>
        ClearSuspendedEvents = 3207,
        /// <summary>
        /// Members are not sorted by value: Exit (113) comes before Print (112). Check the whole
        /// enum for a clash before adding a number.
        /// </summary>
        AboutCopy = 3208,
        /// <summary>
        /// Hidden from the More Commands list; the command itself stays defined.
        /// </summary>
        [ShowInMoreCommands(false)]
        CustomMapBasicHandler = 8992,
        /// <summary>
        /// Like CustomMapBasicHandler, this sits in the 8990s, well apart from the ranges used by
        /// the menu commands, and is hidden from More Commands. Values like this that are shared
        /// across the enums, such as Import at 401 here and in TableCommandID, must stay equal in
        /// both places.
        /// </summary>
        [ShowInMoreCommands(false)]
        CustomToolButton = 8993
    }
}
