/*
 * Builds tile request URLs by putting level, row and column numbers into the server's URL
 * template. The cache is named after the configured cache name. The numbers come from the base
 * class's GetLevelForUrl, GetRowForUrl and GetColumnForUrl, so any difference between tile indices
 * and URL values arises there.
 */
namespace TeltaTro.MelsaNex.MiTileServer
{
    using System;
    using System.Xml;
    using Controllers;

    /// <summary>
    /// Tile server addressed by level, row and column, which replace {LEVEL}, {ROW} and {COL} in the Url.
    /// </summary>
    public class LevelRowColumnTileServerInfo : TileServerInfo
    {
        public const string LevelToken = "{LEVEL}";
        public const string RowToken = "{ROW}";
        public const string ColumnToken = "{COL}";

        public LevelRowColumnTileServerInfo(ITsUtilityController utilityController)
            : base(utilityController)
        {
            // Only this constructor sets the server type in this class; the XML-reading
            // constructor does not.
            TileServerType = _typeLrc;
        }

        public LevelRowColumnTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename, string tempDir, ITsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename, tempDir, utilityController)
        {
        }

        public override string GetUrl(int level, int column, int row)
        {
            string url = TileServerUrl;
            url = ReplaceToken(url, LevelToken, GetLevelForUrl(level).ToString());
            // Of the three conversions, only the row one depends on the level.
            url = ReplaceToken(url, RowToken, GetRowForUrl(row, level).ToString());
            url = ReplaceToken(url, ColumnToken, GetColumnForUrl(column).ToString());
            return url;
        }

        public override string GetBaseFilename()
        {
            return CacheName;
        }

        /// <summary>
        /// Replaces every occurrence of the token, in any letter case.
        /// </summary>
        protected static string ReplaceToken(string url, string token, string value)
        {
            int index = url.IndexOf(token, StringComparison.OrdinalIgnoreCase);
            while (index >= 0)
            {
                url = url.Substring(0, index) + value + url.Substring(index + token.Length);
                // The search resumes after the inserted value, so a value that itself contains the
                // token is not replaced again. Example: "{level}/{LEVEL}" with value "3" becomes
                // "3/3".
                index = url.IndexOf(token, index + value.Length, StringComparison.OrdinalIgnoreCase);
            }
            return url;
        }
    }
}
