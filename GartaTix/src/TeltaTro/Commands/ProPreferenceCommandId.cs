namespace TeltaTro.Commands
{
    /// <summary>
    /// This enumeration lists the commands for TeltaTro Pro Preference Commands.
    /// </summary>
    [Command(typeof(ProPreferenceCommands))]
    public enum ProPreferenceCommandId
    {
        /// <summary>
        /// Reset Size of SE Radio Button Panel to Default
        /// </summary>
        ResetExplorerHeights = 231,

        /// <summary>
        /// Save the ribbon state
        /// </summary>
        SaveRibbonState = 232,

        /// <summary>
        /// Restore the default ribbon state
        /// </summary>
        DeleteRibbonState = 233,
        /// <summary>
        /// Save the SE tool window state
        /// </summary>
        SaveToolWindowsState = 234,

        /// <summary>
        /// Restore the default tool window state
        /// </summary>
        DeleteToolWindowsState = 235
    }
}
