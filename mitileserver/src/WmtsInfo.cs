namespace TeltaTro.MelsaNex.MiTileServer
{
    using System;
    using System.Text;
    using System.Xml;
    using Controllers;
    using micm;
    using TeltaTro.MelsaNex.RensaVio.Ogc;

    /// <summary>
    /// OGC WMTS server, asked for tiles with key-value-pair GetTile requests. The file gives the
    /// Layer, Style, Format and TileMatrixSet; a TileMatrices element may name the tile matrix of
    /// each url level (by default the level number). A secured server names its TokenUrl.
    /// </summary>
    public class WmtsInfo : TileServerInfo
    {
        private const string _tagLayer = "Layer";
        private const string _tagStyle = "Style";
        private const string _tagFormat = "Format";
        private const string _tagTileMatrixSet = "TileMatrixSet";
        private const string _tagTileMatrices = "TileMatrices";
        private const string _tagTileMatrix = "TileMatrix";
        private const string _attrLevel = "Level";
        private const string _tagTokenUrl = "TokenUrl";

        private readonly string _userName = string.Empty;
        private readonly string _password = string.Empty;

        /// <summary>
        /// New WMTS entry for the server at url.
        /// </summary>
        /// <param name="utilityController">Utility controller.</param>
        /// <param name="url">GetTile url of the server.</param>
        /// <param name="tempDir">Folder for working files of this server (not used by this class).</param>
        /// <param name="tokenURL">Token url of a secured server, or empty.</param>
        /// <param name="username">User name for the token url.</param>
        /// <param name="password">Password for the token url.</param>
        public WmtsInfo(IWmtsUtilityController utilityController, string url, string tempDir, string tokenURL, string username, string password)
            : base(utilityController)
        {
            TileServerType = TypeWmts;
            TileServerUrl = url;
            if (!string.IsNullOrEmpty(tokenURL))
            {
                TokenUrl = tokenURL;
            }
            _userName = username ?? string.Empty;
            _password = password ?? string.Empty;
        }

        public WmtsInfo(string xmlFile, XmlDocument xmlDoc, string cachename, string tempDir, ITsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename, tempDir, utilityController)
        {
        }

        public virtual string Layer
        {
            get { return GetElementValue(_root, _tagLayer, false); }
            set { SetElementValue(_root, _tagLayer, value); }
        }

        public virtual string Style
        {
            get { return GetElementValue(_root, _tagStyle, true) ?? string.Empty; }
            set { SetElementValue(_root, _tagStyle, value); }
        }

        public virtual string Format
        {
            get { return GetElementValue(_root, _tagFormat, false); }
            set { SetElementValue(_root, _tagFormat, value); }
        }

        public virtual string TileMatrixSet
        {
            get { return GetElementValue(_root, _tagTileMatrixSet, false); }
            set { SetElementValue(_root, _tagTileMatrixSet, value); }
        }

        /// <summary>
        /// Token url of a secured server; null for an open server.
        /// </summary>
        public virtual string TokenUrl
        {
            get { return GetElementValue(_root, _tagTokenUrl, true); }
            set { SetElementValue(_root, _tagTokenUrl, value); }
        }

        /// <summary>
        /// Identifier of the tile matrix for a url level.
        /// </summary>
        public virtual string GetTileMatrix(int urlLevel)
        {
            XmlNode node = _root.SelectSingleNode(_tagTileMatrices + "/" + _tagTileMatrix + "[@" + _attrLevel + "='" + urlLevel + "']");
            return string.IsNullOrEmpty(node?.InnerText) ? urlLevel.ToString() : node.InnerText;
        }

        /// <summary>
        /// Names the tile matrix of a url level.
        /// </summary>
        public virtual void SetTileMatrix(int urlLevel, string identifier)
        {
            XmlElement matrices = GetElement(_root, _tagTileMatrices);
            var node = (XmlElement)matrices.SelectSingleNode(_tagTileMatrix + "[@" + _attrLevel + "='" + urlLevel + "']");
            if (node == null)
            {
                node = _xmlDoc.CreateElement(_tagTileMatrix);
                node.SetAttribute(_attrLevel, urlLevel.ToString());
                matrices.AppendChild(node);
            }
            node.InnerText = identifier;
        }

        /// <summary>
        /// A secured server gets its bearer token from the token url; others use basic authentication.
        /// </summary>
        public override IAuthenticationHandler AuthenticationHandler
        {
            get
            {
                string tokenUrl = TokenUrl;
                return string.IsNullOrEmpty(tokenUrl)
                    ? base.AuthenticationHandler
                    : new OgcApiTokenAuthenticationHandler(tokenUrl, _userName, _password);
            }
        }

        public override string GetUrl(int level, int column, int row)
        {
            int urlLevel = GetLevelForUrl(level);
            string url = TileServerUrl;
            var query = new StringBuilder(url);
            query.Append(url.IndexOf('?') < 0 ? "?" : (url.EndsWith("?") || url.EndsWith("&") ? string.Empty : "&"));
            query.Append("SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0");
            query.Append("&LAYER=").Append(Uri.EscapeDataString(Layer));
            query.Append("&STYLE=").Append(Uri.EscapeDataString(Style));
            query.Append("&FORMAT=").Append(Uri.EscapeDataString(Format));
            query.Append("&TILEMATRIXSET=").Append(Uri.EscapeDataString(TileMatrixSet));
            query.Append("&TILEMATRIX=").Append(Uri.EscapeDataString(GetTileMatrix(urlLevel)));
            query.Append("&TILEROW=").Append(GetRowForUrl(row, level));
            query.Append("&TILECOL=").Append(GetColumnForUrl(column));
            return query.ToString();
        }

        public override string GetBaseFilename()
        {
            return CacheName;
        }
    }
}
