namespace TeltaTro.MelsaNex.MiTileServer
{
    using System;
    using System.Xml;
    using Controllers;

    /// <summary>
    /// Bing Maps tile server: a quadkey server on virtualearth.net.
    /// </summary>
    public class BingTileServerInfo : QuadKeyTileServerInfo
    {
        private const string _bingHost = "virtualearth.net";

        public BingTileServerInfo(ITsUtilityController utilityController)
            : base(utilityController)
        {
            TileServerType = _typeBing;
        }

        public BingTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename, string tempDir, ITsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename, tempDir, utilityController)
        {
        }

        /// <summary>
        /// True when the url is a Bing Maps tile url.
        /// </summary>
        public static bool IsBing(string url)
        {
            return url != null && url.IndexOf(_bingHost, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
