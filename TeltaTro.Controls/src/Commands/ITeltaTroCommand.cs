using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Command Interface
    /// </summary>
    public interface ITeltaTroCommand
    {
        /// <summary>
        /// ToolTip Description
        /// </summary>
        string ToolTipDescription { get; set; }

        /// <summary>
        /// ToolTip
        /// </summary>
        ToolTip ToolTip { get; set; }

        /// <summary>
        /// ToolTip Text
        /// </summary>
        string ToolTipText { get; set; }

        /// <summary>
        /// ToolTip Disabled Text
        /// </summary>
        string ToolTipDisabledText { get; }

        /// <summary>
        /// Display Text
        /// </summary>
        string DisplayText { get; set; }

        /// <summary>
        /// Small Icon
        /// </summary>
        string SmallIcon { get; set; }

        /// <summary>
        /// Large Icon
        /// </summary>
        string LargeIcon { get; set; }

        /// <summary>
        /// Category
        /// </summary>
        string Category { get; set; }

        /// <summary>
        /// Menu Item Text
        /// </summary>
        string MenuItemText { get; set; }

        /// <summary>
        /// Menu Item Toggle Text
        /// </summary>
        string MenuItemToggleText { get; set; }

        /// <summary>
        /// Is Checked
        /// </summary>
        bool IsChecked { get; set; }

        /// <summary>
        /// Enabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Owner Type
        /// </summary>
        Type OwnerType { get; }

        /// <summary>
        /// Input Gestures
        /// </summary>
        InputGestureCollection InputGestures { get; }

        /// <summary>
        /// Property Changed
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Is Licensed
        /// </summary>
        bool IsLicensed { get; }
    }
}
