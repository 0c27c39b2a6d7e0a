namespace TeltaTro.MelsaNex.MiTileServer
{
    using System.Xml;
    using Controllers;
    using micm;
    using TeltaTro.MelsaNex.RensaVio;
    using TeltaTro.MelsaNex.RensaVio.LiApi;

    /// <summary>
    /// Map tiles of the cloud service. The Url (by default <see cref="CommerceCloudApiUris.GeoMapTileUrl"/>)
    /// holds {LEVEL}, {ROW}, {COL}, {KEY} (the subscription's API key) and {THEME} (the Theme element).
    /// </summary>
    public class GeoMapTileServerInfo : LevelRowColumnTileServerInfo
    {
        public const string KeyToken = "{KEY}";
        public const string ThemeToken = "{THEME}";
        private const string _tagTheme = "Theme";

        public GeoMapTileServerInfo(ITsUtilityController utilityController)
            : base(utilityController)
        {
            TileServerType = _typeGeoMap;
        }

        public GeoMapTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename, string tempDir, ITsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename, tempDir, utilityController)
        {
        }

        /// <summary>
        /// The Url element, or the service's tile url when the file has none.
        /// </summary>
        public override string TileServerUrl
        {
            get { return GetElementValue(_root, _tagUrl, true) ?? CommerceCloudApiUris.GeoMapTileUrl; }
            set { SetElementValue(_root, _tagUrl, value); }
        }

        /// <summary>
        /// Map theme put into the url.
        /// </summary>
        public virtual string Theme
        {
            get { return GetElementValue(_root, _tagTheme, true) ?? string.Empty; }
            set { SetElementValue(_root, _tagTheme, value); }
        }

        /// <summary>
        /// The API key goes into the url, so requests carry no authorization header.
        /// </summary>
        public override IAuthenticationHandler AuthenticationHandler
        {
            get { return null; }
        }

        public override string GetUrl(int level, int column, int row)
        {
            string url = base.GetUrl(level, column, row);
            if (url.IndexOf(KeyToken, System.StringComparison.OrdinalIgnoreCase) >= 0)
            {
                url = ReplaceToken(url, KeyToken, System.Uri.EscapeDataString(LiApiTokenAuthenticationHandler.GetLiApiNetworkCredential()?.ApiKey ?? string.Empty));
            }
            return ReplaceToken(url, ThemeToken, System.Uri.EscapeDataString(Theme));
        }
    }
}
