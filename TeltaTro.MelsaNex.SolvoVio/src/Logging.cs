namespace TeltaTro.MelsaNex.SolvoVio
{
    /// <summary>
    /// Logging mode set by the loggingMode setting of eventSystemDataSection; when set it
    /// overrides the user's preference.
    /// </summary>
    public enum Logging
    {
        /// <summary>Nothing is recorded.</summary>
        Off,

        /// <summary>Events are recorded in the local store but never uploaded.</summary>
        Log,

        /// <summary>Events are recorded and uploaded.</summary>
        Upload
    }
}
