using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TeltaTro.MelsaNex
{
    /// <summary>
    /// How a window that the core creates is shown by the shell's docking manager.
    /// </summary>
    public enum DockingWindowState
    {
        Docked = 0,
        Floating = 1,
        Document = 2,
        AutoHidden = 3,
        Hidden = 4
    }

    /// <summary>
    /// One button of a button pad: its command id, handler, caption and tooltip, as MapBasic's
    /// Create ButtonPad / Alter ButtonPad statements describe it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ButtonDefinition
    {
        /// <summary>Command id the button runs.</summary>
        public int id;
        /// <summary>MapBasic handler (sub name) or "" for a built-in command.</summary>
        public string handler;
        /// <summary>Caption shown on the ribbon.</summary>
        public string caption;
        /// <summary>Tooltip text.</summary>
        public string toolTip;
    }

    /// <summary>
    /// The parameters of Create ButtonPad: its name, the ribbon tab it goes on, and its buttons.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ButtonPadParam
    {
        public string name;
        public string tabName;
        public ButtonDefinition[] buttons;
    }

    /// <summary>
    /// One item of a pull-down or context menu: caption, command id or global command, and the
    /// items of its sub menu.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ContextMenuStruct
    {
        public int id;
        public string caption;
        public string command;
        public List<ContextMenuStruct> subMenu;
    }
}
