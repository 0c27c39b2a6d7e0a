namespace TeltaTro.Commands
{
    /// <summary>
    /// Redistrict Commands ID
    /// Note: These values must be in synch with those in RedistrictCommand.h in the Common MFC project
    /// </summary>
    [Command(typeof(RedistrictCommands))]
    public enum RedistrictCommandID
    {
        /// <summary>
        /// Assign
        /// </summary>
        Assign = 705,

        /// <summary>
        /// Target
        /// </summary>
        Target = 706,

        /// <summary>
        /// Add
        /// </summary>
        Add = 707,

        /// <summary>
        /// Delete
        /// </summary>
        Delete = 708,

        /// <summary>
        /// Dialog Settings
        /// </summary>
        Options = 709,
    }
}
