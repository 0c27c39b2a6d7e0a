namespace TeltaTro.MelsaNex.MiTileServer
{
    using micm;
    using Controllers;
    using Misc;
    using MiGeometry;

    /// <summary>
    /// Metadata of a tile server, read from and written to a TileServerInfo XML file, and the
    /// URL of each tile.
    /// </summary>
    public interface ITileServerInfo
    {
        /// <summary>URL of the tile at the displayed level, column and row.</summary>
        string GetUrl(int level, int column, int row);

        /// <summary>Base file name used for this tile server's cache.</summary>
        string GetBaseFilename();

        ITsUtilityController UtilityController { get; }

        string GetAttributionText(int level, DRect mbr);
        bool SetAttributionText(string text, int minLevel, int maxLevel, DRect mbr);
        string AttributionFont { get; set; }

        string TileServerUrl { get; set; }
        string TileServerType { get; set; }
        string CacheName { get; set; }

        int DefaultRequestTimeout { get; }
        int RequestTimeout { get; set; }
        int DefaultReadTimeout { get; }
        int ReadTimeout { get; set; }
        bool IgnoreExceptions { get; set; }
        string TileFileExtension { get; set; }
        Size TileSize { get; set; }

        int DefaultMinLevel { get; }
        int MinLevel { get; set; }
        int MaxLevel { get; set; }
        int TestLevel { get; set; }
        int TestRow { get; set; }
        int TestColumn { get; set; }

        IAuthenticationHandler AuthenticationHandler { get; }

        int GetColumnForUrl(int col);
        int GetRowForUrl(int row, int level);
        int GetLevelForUrl(int level);

        int DefaultStartTileNum { get; }
        int StartTileNum { get; set; }
        string DefaultOrigin { get; }
        string Origin { get; set; }
        string Locale { get; set; }
        string LogoFile { get; }

        bool WriteXml(string xmlFile);
    }
}
