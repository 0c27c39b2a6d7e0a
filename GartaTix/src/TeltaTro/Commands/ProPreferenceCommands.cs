/*
 * Holds one shared instance of each preference command: resetting explorer heights, and saving or
 * deleting ribbon and tool-window state. Static read-only properties expose them, so every caller
 * gets the same ICommand object. The instances are created once, when the class is first
 * initialized.
 */
using System.Windows.Input;

namespace TeltaTro.Commands
{
    public static class ProPreferenceCommands
    {
        private static readonly ICommand ResetExplorerHeightsCommand = new ResetExplorerHeightsCommand();
        private static readonly ICommand SaveRibbonStateCommand = new SaveRibbonStateCommand();
        private static readonly ICommand DeleteRibbonStateCommand = new DeleteRibbonStateCommand();
        private static readonly ICommand SaveToolWindowsStateCommand = new SaveToolWindowsStateCommand();
        private static readonly ICommand DeleteToolWindowsStateCommand = new DeleteToolWindowsStateCommand();

        /// <summary>
        /// Each property returns the stored instance and never creates a new one.
        /// </summary>
        public static ICommand ResetExplorerHeights => ResetExplorerHeightsCommand;
        public static ICommand SaveRibbonState => SaveRibbonStateCommand;
        public static ICommand DeleteRibbonState => DeleteRibbonStateCommand;
        public static ICommand SaveToolWindowsState => SaveToolWindowsStateCommand;
        public static ICommand DeleteToolWindowsState => DeleteToolWindowsStateCommand;
    }
}
