/*
 * Extends the distribution-info handler contract with a query that returns MapBasicTileParams for
 * a given info.
 */
using SchemaProviderDefinitions;

namespace LANVARIO.MIPro
{
    internal interface ITileServerDistributionInfoHandler : IDistributionInfoHandler
    {
        MapBasicTileParams GetMapBasicTileParams(IDistributionInfo info);
    }
}
