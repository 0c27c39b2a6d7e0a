namespace TeltaTro.MelsaNex.MiTileServer
{
    using System;
    using System.Text;
    using System.Xml;
    using Controllers;

    /// <summary>
    /// Tile server addressed by quadkey: one digit per level, each digit telling which quarter
    /// of the tile above (0 top left, 1 top right, 2 bottom left, 3 bottom right).
    /// </summary>
    /// <remarks>
    /// The quadkey replaces {QUADKEY} in the Url, or is appended to the Url when it has no {QUADKEY}.
    /// </remarks>
    public class QuadKeyTileServerInfo : TileServerInfo
    {
        /// <summary>Placeholder in the Url that the quadkey replaces.</summary>
        public const string QuadKeyToken = "{QUADKEY}";

        public QuadKeyTileServerInfo(ITsUtilityController utilityController)
            : base(utilityController)
        {
            TileServerType = _typeQuadkey;
        }

        public QuadKeyTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename, string tempDir, ITsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename, tempDir, utilityController)
        {
        }

        public override string GetUrl(int level, int column, int row)
        {
            string quadKey = GetQuadKey(GetLevelForUrl(level), GetColumnForUrl(column), GetRowForUrl(row, level));
            string url = TileServerUrl;
            int index = url.IndexOf(QuadKeyToken, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return url + quadKey;
            }
            return url.Substring(0, index) + quadKey + url.Substring(index + QuadKeyToken.Length);
        }

        public override string GetBaseFilename()
        {
            return CacheName;
        }

        /// <summary>
        /// Quadkey of the tile at column and row of a level; the key has one digit per level.
        /// </summary>
        public static string GetQuadKey(int level, int column, int row)
        {
            var quadKey = new StringBuilder(level);
            for (int i = level; i > 0; i--)
            {
                int mask = 1 << (i - 1);
                int digit = 0;
                if ((column & mask) != 0)
                {
                    digit += 1;
                }
                if ((row & mask) != 0)
                {
                    digit += 2;
                }
                quadKey.Append((char)('0' + digit));
            }
            return quadKey.ToString();
        }
    }
}
