namespace TeltaTro.MelsaNex.MiTileServer.Misc
{
    using System;
    using System.Reflection;

    /// <summary>
    /// Tells code that runs both in the desktop program and in other hosts which one it runs in.
    /// </summary>
    public static class RunTimeConditionalCodeInfo
    {
        /// <summary>
        /// True inside the desktop program (GartaTix.exe). Starts as whether the entry assembly
        /// is GartaTix; a host that loads this library for the program sets it.
        /// </summary>
        public static bool IsGartaTixExe { get; set; } =
            string.Equals(Assembly.GetEntryAssembly()?.GetName().Name, "GartaTix", StringComparison.OrdinalIgnoreCase);
    }
}
