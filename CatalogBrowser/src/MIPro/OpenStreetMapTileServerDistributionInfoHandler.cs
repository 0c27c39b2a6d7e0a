/*
 * Handles tile URLs on OpenStreetMap hosts by turning a sample tile URL into a level/row/column
 * template. The last three path segments are replaced by {LEVEL}, {ROW} and {COL}.png, and the
 * rest of the URL is kept. Levels run from the minimum constant to the maximum constant, with a
 * height of 256 pixels and a fixed coordinate system clause.
 */
extern alias SchemaProviderDefinitions_MP4_0;
using System.Text;

namespace LANVARIO.MIPro
{
    using IDistributionInfo = SchemaProviderDefinitions_MP4_0::SchemaProviderDefinitions.IDistributionInfo;

    // see http://svn.openstreetmap.org/applications/rendering/mapnik/openstreetmap-tiles.xml and http://wiki.openstreetmap.org/wiki/Tile_usage_policy
    internal class OpenStreetMapTileServerDistributionInfoHandler : AbstractTileServerDistributionInfoHandler
    {
        private const ushort DEFAULT_MIN_LEVEL = 0; // zero zoom out of the box
        private const ushort DEFAULT_MAX_LEVEL = 18;
        private const ushort DEFAULT_HEIGHT = 256;
        private const string DEFAULT_COORDSYS = "epsg:3857";

        public override bool CanHandle(IDistributionInfo info)
        {
            // Any URL containing .openstreetmap. matches, whatever its path looks like.
            return info.Url.Contains(".openstreetmap.");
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
                    modifiedUrl.Append("{COL}.png");
                }
                else if (i == splittedUrl.Length - 2)
                { // part before last
                    modifiedUrl.Append("{ROW}");
                }
                else if (i == splittedUrl.Length - 3)
                { // part before before last
                    modifiedUrl.Append("{LEVEL}");
                }
                else
                {
                    modifiedUrl.Append(splittedUrl[i]);
                }
            }
            // MinLevel is set through an object initializer because the constructor does not take
            // it.
            return new MapBasicTileParams(
                                          tableName,
                                          MapBasicTileParams.TileType.LevelRowColumn,
                                          modifiedUrl.ToString(),
                                          MapBasicTileParams.StartTileNum.Zero,
                                          DEFAULT_MAX_LEVEL,
                                          DEFAULT_HEIGHT,
                                          "CoordSys Earth Projection 10, 157, \"m\", 0 Bounds (-20037508.343, -20037508.343) (20037508.343, 20037508.343)"
            ) {MinLevel = DEFAULT_MIN_LEVEL};
        }
    }
}
