using System.Windows;

namespace TeltaTro.Commands
{
    /// <summary>
    /// Web Services Commands
    /// Note: These values must be synch with those in ImprtCmd.h
    /// </summary>
    [Command(typeof(WebServicesCommands))]
    public enum WebServicesCommandID
    {

        /// <summary>
        /// Open Wms
        /// </summary>
        OpenWms = 118,

        /// <summary>
        /// Open Wfs
        /// </summary>
        OpenWfs = 119,

        /// <summary>
        /// Open Wmts
        /// </summary>
        OpenWmts = 120,

        /// <summary>
        /// Wms Props
        /// </summary>
        WmsProps = 421,

        /// <summary>
        /// Wfs Refresh
        /// </summary>
        WfsRefresh = 422,

        /// <summary>
        /// Wfs Props
        /// </summary>
        WfsProps = 423,

        /// <summary>
        /// Wmts Props
        /// </summary>
        WmtsProps = 427,

        /// <summary>
        /// ServerList
        /// </summary>
        ServerList = 236,
    }
}
