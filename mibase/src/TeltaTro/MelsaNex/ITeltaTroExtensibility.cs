using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace TeltaTro.MelsaNex
{
    #region Func Struct
    /// <summary>
    /// MapBasic Function Information used by BettyFixedFcnInfo
    ///    
    /// Definition in C++
    /// typedef int  (FAR *MBFcnTemplate_t)   (MB_VALUE*  pValues);
    /// struct MBFcnInfo 
    /// {
    ///    char *              name;               //Name of the function
    ///    char *              description;        //Description of the function
    ///    int                 returnType;         //Return Type
    ///    int                 numParameters;      //Number of Parameters
    ///    bool                bHasOptionalParam;  //if it's optional
    /// };
    ////// </summary>

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MBFcnInfo
    {
        /// <summary>
        /// Marshalled as a pointer to an ANSI, null-terminated string, to match the char* field in
        /// the native struct.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string name;
        /// <summary>
        /// Also marshalled as an ANSI char*. Both strings are copied out of the native memory
        /// during marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.LPStr)]
        public string description;
        /// <summary>
        /// Field order and the 1-byte packing must match the native MBFcnInfo exactly, with no
        /// padding, or every later field is read at the wrong offset.
        /// </summary>
        public int returnType;
        /// <summary>
        /// A count of parameters, which should not be negative.
        /// </summary>
        public int numParameters;
        /// <summary>
        /// Marshalled as a 1-byte value, to match the size of the
        /// native C++ bool.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool hasOptionalParam;
    }
    #endregion

    /// <summary>
    /// A set of methods that allows construction of user interface containers that can be manipulated by MapBasic or with a third-party application.
    /// </summary>
    /// <remarks>
    /// <para>TeltaTro Pro supports 2 types of creatable containers: Button Pads and Pulldown Menu's.  These containers can be created by passing <see cref="ToolBarStruct"/>'s or  <see cref="ContextMenuStruct"/>'s.</para>
    /// </remarks>
    public interface ITeltaTroExtensibility
    {
        /// <summary>
        /// Create a Button Pad in TeltaTro Pro
        /// </summary>
        /// <param name="handle">Null when calling from third party application, should be a valid mbx handle when calling it from a mbx</param>
        /// <param name="btnPad">The ButtonPad parameter which contains the ButtonDefinition array for us to create button pad in TeltaTro</param> 
        /// <returns>True if successfully create the button pad in TeltaTro</returns>
        bool CreateButtonPad(System.UIntPtr handle, ButtonPadParam btnPad);

        /// <summary>
        /// Create the default ButtonPad with name and TabId
        /// </summary>
        /// <param name="name">The name of the default button </param>
        /// <param name="id">Command Id of the CreateDefaultButton Command to identify What button it is</param>
        /// <param name="bResetAll">Whether to reset all the buttons. Rarely used. you should always set this to false</param>
        /// <param name="tabName">if provided, the ButtonPad will be created on the given tab, otherwise, the button will be created on the currently visible tab of the ribbon</param>
        /// <returns>True if successfully create the default button pad</returns>
        bool CreateDefaultButtonPad(string name, int id, bool bResetAll, string tabName);

        /// <summary>
        /// Show or hide the specified button pad
        /// </summary>
        /// <param name="tabName">The Name of the RibbonTab</param>
        /// <param name="name">The Name of the ButtonPad</param>
        /// <param name="bShow">True to show, false to hide</param>
        void AlterButtonPadShow(string tabName, string name, bool bShow);

        /// <summary>
        /// Modify the caption of the specified button pad
        /// </summary>
        /// <param name="tabName">The Name of the RibbonTab</param>
        /// <param name="name">The Name of the button pad</param>
        /// <param name="caption">The new caption</param>
        void AlterButtonPadModify(string tabName, string name, string caption);

        /// <summary>
        /// Destroy the specified button pad
        /// </summary>
        /// <param name="tabName">The Name of the RibbonTab</param>
        /// <param name="name">The Name of the button pad</param>
        bool AlterButtonPadDestroy(string tabName, string name);

        /// <summary>
        /// Add ButtonDefinition to the existing ButtonPad
        /// </summary>
        /// <param name="tabName">The Name of the RibbonTab</param>
        /// <param name="name">The Name of the button pad</param>
        /// <param name="handle">Nullptr for third party application, when calling from mapbasic code it should be the address of the mbx</param>
        /// <param name="btn">The ButtonDefinition struct that encapsulated everything needed to create a button</param>
        void AlterButtonPadAdd(UIntPtr handle, string tabName, string name, ButtonDefinition btn);

        /// <summary>
        /// Remove ButtonDefilition with specified buttonid from button pad
        /// </summary>
        /// <param name="tabName">The Name of the RibbonTab</param>
        /// <param name="name">The Name of the button pad</param>
        /// <param name="id">Which button to remove (the command id of the button needs to be removed).</param>
        void AlterButtonPadRemove(string tabName, string name, int id);

        #region Menu

        /// <summary>
        /// Add a list of ContextMenuStruct that encapsulated everything needed for TeltaTro Pro to create a pull down menu for Context Menu in TeltaTro Pro
        /// </summary>
        /// <param name="menuBar">A list of Contextmenu</param>
        void CreateMenuBar(List<ContextMenuStruct> menuBar);


        /// <summary>
        /// Create a Pull Down Menu in mode created and everything needed for TeltaTro Pro to create a pull down menu for Context Menu in TeltaTro Pro
        /// </summary>
        /// <param name="menuId">Which pull down menu to hook up, 0 if it's a sub menu</param>
        /// <param name="mode">Which position in the pull down menu to put the a insert the menu, only 0 is implemented. There is no ramification with passing this in at this time as long as it is zero.</param>
        /// <param name="menu">A ContextMenuStruct that encapsulated the ContextMenuItem objects that needed to populated the Pull Down Menu in TeltaTro Pro</param>
        /// <returns>True if successfully Create the menu, false otherwise.</returns>
        bool AlterMenuAdd(int menuId, int mode, ContextMenuStruct menu);

        /// <summary>
        /// Alter the Pull Down Menu in specified mode (Remove ContextMenu in TeltaTro Pro that has been associated)
        /// </summary>
        /// <param name="fromMenuId">The command id of the Pull Down Menu. This is 0 for top most pull down menu </param>
        /// <param name="mode">Which position in the pull down menu to put the a insert the menu, only 0 is implemented. There is no ramification with passing this in at this time as long as it is zero.</param>
        /// <param name="whichId">Which command id we are looking for. Each Pull Down menu item has a sinqle command id binded with it.</param>
        /// <returns>True if successfully alter the menu, false otherwise</returns>
        bool AlterMenuRemove(int fromMenuId, int mode, int whichId);

        /// <summary>
        /// Alter the menu item caption of the Pull Down menu
        /// </summary>
        /// <param name="id">The command id of the Pull Down Menu</param>
        /// <param name="isUser">DEPRECATED</param>
        /// <param name="newCaption">The caption string of the new menu item caption</param>
        void AlterMenuItemCaption(int id, bool isUser, string newCaption);

        /// <summary>
        /// Alter the menu item command of the Pull Down menu
        /// </summary>
        /// <param name="id">The command id of the Pull Down Menu</param>
        /// <param name="isUser">DEPRECATED</param> 
        /// <param name="newCommand">The Global Command id of the new item</param>
        void AlterMenuItemCommand(int id, bool isUser, string newCommand);

        /// <summary>
        /// Create the entire PullDown menu(including all pull down menu item in the sub pull down menu in the MenuBar)
        /// </summary>
        /// <param name="menuId">The command id of the Pull Down Menu</param>
        /// <param name="mode">Which position in the pull down menu to put the a insert the menu, only 0 is implemented. There is no ramification with passing this in at this time as long as it is zero.</param>
        /// <param name="menu">List of ContextMenuStruct that needed to create the menu</param>
        void CreateMenu(int menuId, int mode, List<ContextMenuStruct> menu);

        /// <summary>
        /// Alternate the visibility of the MenuBar,currently we don't support have top level menusbar, this is a no-op.
        /// </summary>
        /// <param name="bShow">True if we want to show the menu bar, false if we want to hide the menu bar</param>
        void MenuBarCommand(bool bShow);

        /// <summary>
        /// Get Information of the Pull Down menu item.
        /// </summary>
        /// <param name="id">The command id of the Pull Down Menu item</param>
        /// <param name="menuInfo">The reference to any existing context menu info, it will be updated to current status.</param>
        /// <returns>True if successfully get the menu item info, false otherwise</returns>
        bool MenuItemInfo(int id, ref ContextMenuStruct menuInfo);
        
        #endregion
        
        /// <summary>
        /// Maps the given id to the id of the button pad that holds it.
        /// </summary>
        int GetButtonPadId(int id);
        
        #region Ribbon related

        /// <summary>
        /// Tab can either be create from the Dictionary values, or just alter certain attribute from the existing tab based on passed in value
        /// </summary>
        /// <param name="ribbon">Ribbon Tab Dictionary with attribute and the value</param>
        /// <param name="create">True if it's creating new ribon tab, false if it just want to modify certain attribute(caption/image/position)</param>
        /// <param name="controlMap">Control map maintained by the interop class to map the control with it's id</param>
        /// <returns>True if successfully create the ribbon tab</returns>
        bool CreateRibbonTab(IDictionary<string, object> ribbon, bool create, IDictionary<string, Tuple<object, object>> controlMap);

        /// <summary>
        /// ContextualGroup can either be create from the Dictionary values, or just alter certain attribute from the existing Contextual Groupbased on passed in value
        /// </summary>

        /// <param name="dictionary">Contextual Tab Dictionary with attribute and the value</param>
        /// <param name="create">True if it's creating new contextual group, false if it just want to modify certain attribute(caption/image/position)</param>
        /// <param name="controlMap">Control map maintained by the interop class to map the control with it's id</param>
        /// <returns>True if successfully create the ribbon tab</returns>
        bool CreateRibbonContextualTabGroup(IDictionary<string, object> dictionary, bool create, IDictionary<string, Tuple<object, object>> controlMap);
        /// <summary>
        /// Set the control's value (image, visibility, etc based on the dictionary)
        /// </summary>
        /// <param name="control">The TeltaTro.Windows.Controls.Ribbon control. eg.For ButtonControl,the control will be of type ButtonControl</param>
        /// <param name="controlDictionary">Dictionary of the controls and it's value</param>
        /// <param name="controlMap">Control map maintained by the interop class to map the control with it's id</param>
        /// <returns>True if successfully set the passed in values for the control</returns>
        bool SetRibbonControl(object control, IDictionary<string, object> controlDictionary, IDictionary<string, Tuple<object, object>> controlMap);

        /// <summary>
        /// Query Ribbon Control Property
        /// </summary>
        /// <param name="name">Name of the TeltaTro.Windows.Controls.Ribbon control.</param>
        /// <param name="control">The TeltaTro.Windows.Controls.Ribbon control. eg.For ButtonControl,the control will be of type ButtonControl</param>
        /// <param name="property">The property/attribute to get</param>
        /// <param name="result">The result of the query</param>
        /// <returns>True if successfuly query the control property</returns>
        bool GetRibbonControlProperty(string name, object control, string property, out object result);

        /// <summary>
        /// Query Ribbon Control item Property
        /// </summary>
        /// <param name="control">The TeltaTro.Windows.Controls.Ribbon control. eg.For ButtonControl,the control will be of type ButtonControl</param>
        /// <param name="collection">The name of the IList where the item is located</param>
        /// <param name="property">The property/attribute to get</param>
        /// <param name="indexer">The index to the item in question</param>
        /// <param name="result">The result of the query</param>
        /// <returns>True if successfuly query the control item property</returns>
        bool GetRibbonControlItemProperty(object control, string collection, string property, object indexer, out object result);

        /// <summary>
        /// Clear specified ribbon(or all ribbon)
        /// </summary>
        /// <param name="ribbonDict">Dictionary contains a "name" that identify the ribbon tab, if the name is empty, clear all the tabs, if the name is a valid ribbon tab handle, remove that specific ribbon handle</param>
        /// <param name="controlMap">Control map maintained by the interop class to map the control with it's id</param>
        /// <returns>True if clear ribbon is successful</returns>
        bool ClearRibbon(IDictionary<string, object> ribbonDict, IDictionary<string, Tuple<object, object>> controlMap);
        #endregion

        /// <summary>
        /// Force TeltaTro to build the internal VB Interop map
        /// </summary>
        void InitBuiltInControls(IDictionary<string, object> controlMap, int windowId = -1);

        /// <summary>
        /// Reset ControlMap
        /// </summary>
        /// <param name="map">controlMap to be reset</param>
        /// <returns>true if controlMap is reset, false otherwise</returns>
        bool ClearObjectsInMap(IDictionary<string, Tuple<object, object>> map);

        /// <summary>
        /// Get the Task property based on the taskId (MapBasic UserMenutask).
        /// </summary>
        /// <param name="taskId">The UserMenutask value</param>
        /// <param name="property">The Property of the Ribbon Task</param>
        /// <param name="result">The result of the query</param>
        /// <returns>true if the Get property is successful (found the object in question and get correct value), false otherwise</returns>
        bool GetTaskProperty(int taskId, string property, out object result);

        /// <summary>
        /// Execute a supported operation on the task object
        /// </summary>
        /// <param name="taskId">The UserMenutask value</param>
        /// <param name="operation">Supported operations: Such as Toggle, Click, etc.</param>
        /// <returns>true if the execution of the operation are successful (found the object in question and execute the ), false otherwise</returns>
        bool ExecuteTaskOperation(int taskId, string operation);

        /// <summary>
        /// For TeltaTro VB Interop use.
        /// </summary>
        object GetQualifiedNameControl(string fullName);

        /// <summary>
        /// Runs the handler of a ribbon control, using the values in the dictionary as its
        /// arguments.
        /// </summary>
        bool ExecuteRibbonControlHandler(object control, IDictionary<string, object> controlDictionary);
    }
}
