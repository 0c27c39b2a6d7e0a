/*
 * Recognizes quadkey-style tile URLs and turns a sample tile URL into a template. Every path
 * segment is kept except the last one, which keeps its first character and has the rest of its
 * stem replaced by a {QUADKEY} token; its extension and query are kept. Tile type, start number,
 * maximum level, height and the coordinate system clause are all fixed.
 */
extern alias SchemaProviderDefinitions_MP4_0;

using System.Text;

namespace LANVARIO.MIPro
{
    using IDistributionInfo = SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.IDistributionInfo;

    internal class BingTileServerDistributionInfoHandler : AbstractTileServerDistributionInfoHandler
    {
        private const ushort DEFAULT_MAX_LEVEL = 23;
        private const ushort DEFAULT_HEIGHT = 256;
        private const string DEFAULT_COORDSYS = "epsg:3857";

        public override bool CanHandle(IDistributionInfo info)
        {
            // Matches any URL containing /tiles/ or g= anywhere, including in the query string.
            return info.Url.Contains("/tiles/") || info.Url.Contains("g=");
        }

        public override MapBasicTileParams GetMapBasicTileParams(IDistributionInfo info)
        {
            string tableName = info.Name;

            StringBuilder modifiedUrl = new StringBuilder();
            string[] splittedUrl = info.Url.Split('/');
            for (int i = 0; i < splittedUrl.Length; i++)
            {
                if (i != 0)
                {
                    modifiedUrl.Append('/');
                }

                if (i == splittedUrl.Length - 1)
                { // last part
                    string[] lastParts = splittedUrl[i].Split('.'); // 2123.png -> [2123, png] or tteeefw.png?g=1 -> [tteeefw, png?g=1]
                    // For a0231.png?g=1 this writes a{QUADKEY}.png?g=1, dropping the characters
                    // after the first one. An empty last segment, as in a URL ending in a slash,
                    // makes this index throw.
                    char firstCharacter = lastParts[0][0];
                    modifiedUrl.Append(firstCharacter).Append("{QUADKEY}");
                    for (int j = 1; j < lastParts.Length; j++)
                    {
                        modifiedUrl.Append('.').Append(lastParts[j]);
                    }
                }
                else
                {
                    modifiedUrl.Append(splittedUrl[i]);
                }
            }
            return new MapBasicTileParams(
                                          tableName,
                                          MapBasicTileParams.TileType.QuadKey,
                                          modifiedUrl.ToString(),
                                          MapBasicTileParams.StartTileNum.Zero,
                                          DEFAULT_MAX_LEVEL,
                                          DEFAULT_HEIGHT,
                                          "CoordSys Earth Projection 10, 157, \"m\", 0 Bounds (-20037508.343, -20037508.343) (20037508.343, 20037508.343)"
            );
        }
    }
}
