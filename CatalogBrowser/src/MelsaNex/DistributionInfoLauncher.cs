/*
 * Adapts the schema provider's distribution-info launcher interface to static MetadataManager
 * methods, passing arguments and results through unchanged.
 */
using SchemaProviderDefinitions;
using LANVARIO.MIPro;
namespace LANVARIO.MelsaNex
{
    /// <summary>
    /// Both members only forward to MetadataManager, so any change in behavior belongs there.
    /// </summary>
    public class DistributionInfoLauncher : SchemaProviderDefinitions.IDistributionInfoLauncher
    {
        /// <summary>
        /// Implemented explicitly, so these members can be reached only through an
        /// IDistributionInfoLauncher reference, not through the class type.
        /// </summary>
        void SchemaProviderDefinitions.IDistributionInfoLauncher.LaunchUrl(SchemaProviderDefinitions.IDistributionInfo info, SchemaProviderDefinitions.IRecordViewer viewer, bool saveOnly)
        {
            MetadataManager.LaunchUrlDelegateMethod(info, viewer, saveOnly);
        }
        int SchemaProviderDefinitions.IDistributionInfoLauncher.GetActions(SchemaProviderDefinitions.IDistributionInfo info)
        {
            // The int result is returned without any check or interpretation.
            return MetadataManager.DistributionOptionActionsDelegateMethod(info);
        }
    }
}
