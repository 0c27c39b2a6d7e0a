namespace TeltaTro.MelsaNex.MiTileServer.Controllers
{
    using System;

    /// <summary>
    /// Utility controller for WMTS servers: adds the window that owns credential prompts.
    /// </summary>
    public interface IWmtsUtilityController : ITsUtilityController
    {
        /// <summary>Window that owns credential prompts.</summary>
        IntPtr ApplicationHwnd { get; }
    }
}
