namespace TeltaTro.MelsaNex.MiTileServer.Controllers
{
    using System;
    using System.IO;

    /// <summary>
    /// Utility controller of the application: 30 second timeouts, schema files beside this
    /// assembly, every tile server type in this assembly supported.
    /// </summary>
    public class TileServerUtilityController : IWmtsUtilityController
    {
        public TileServerUtilityController(IntPtr applicationHwnd = default(IntPtr))
        {
            ApplicationHwnd = applicationHwnd;
        }

        public int DefaultTileServerRequestTimeout { get; set; } = 30;

        public int DefaultTileServerReadTimeout { get; set; } = 30;

        public string ApplicationDirectory
        {
            get { return Path.GetDirectoryName(new Uri(typeof(TileServerInfo).Assembly.CodeBase).LocalPath); }
        }

        public IntPtr ApplicationHwnd { get; }

        public void DetermineIfSupported(Type tileServerInfoType)
        {
            if (tileServerInfoType == null || !typeof(ITileServerInfo).IsAssignableFrom(tileServerInfoType))
            {
                throw new NotSupportedException(tileServerInfoType?.FullName);
            }
        }
    }
}
