namespace TeltaTro.MelsaNex.MiTileServer.Controllers
{
    using System;

    /// <summary>
    /// Application services a tile server definition needs: default timeouts, the folder that
    /// holds the schema files, and the check that a kind of tile server may be used.
    /// </summary>
    public interface ITsUtilityController
    {
        /// <summary>Request timeout in seconds used when the XML file gives none.</summary>
        int DefaultTileServerRequestTimeout { get; }

        /// <summary>Read timeout in seconds used when the XML file gives none.</summary>
        int DefaultTileServerReadTimeout { get; }

        /// <summary>Folder holding tileserverschema.xsd and WmtsServerSchema.xsd.</summary>
        string ApplicationDirectory { get; }

        /// <summary>Throws <see cref="NotSupportedException"/> when the tile server type may not be used.</summary>
        void DetermineIfSupported(Type tileServerInfoType);
    }
}
