namespace TeltaTro.MelsaNex.MiTileServer
{
    using System.Xml;
    using Controllers;

    /// <summary>
    /// Cyber Japan level/row/column tile server. Its files may give a MaxLevel below the MinLevel;
    /// the url level then counts down from MinLevel (see <see cref="TileServerInfo.GetLevelForUrl"/>).
    /// </summary>
    public class LevelRowColumnJapaneseTileServerInfo : LevelRowColumnTileServerInfo
    {
        public LevelRowColumnJapaneseTileServerInfo(ITsUtilityController utilityController)
            : base(utilityController)
        {
            TileServerType = _typeLrcJapanese;
        }

        public LevelRowColumnJapaneseTileServerInfo(string xmlFile, XmlDocument xmlDoc, string cachename, string tempDir, ITsUtilityController utilityController)
            : base(xmlFile, xmlDoc, cachename, tempDir, utilityController)
        {
        }
    }
}
