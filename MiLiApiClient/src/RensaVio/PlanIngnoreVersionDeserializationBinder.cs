/*
 * Lets serialized objects load when their recorded assembly identity differs from the running
 * assembly. BindToType replaces any assembly name containing MiLiApiClient with the executing
 * assembly's full name. It also cuts the inner assembly qualifier in List<MiProFeaturePlan> and
 * List<MiProFeature> type names down to the bare MiLiApiClient name, then resolves the pair with
 * Type.GetType.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace TeltaTro.MelsaNex.RensaVio
{
    // Ignore the assembly version for the PlanIngnoreVersionDeserializationBinder BindToType call
    // https://social.msdn.microsoft.com/Forums/vstudio/en-US/295162ea-c95e-4844-827c-6a1b283edb92/binarysserializing-a-object-was-serialized-in-assemblya-version-120-0-0-0-but-attempting-to-deserialize?forum=netfxbcl
    internal sealed class PlanIngnoreVersionDeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (assemblyName.Contains("MiLiApiClient"))
            {
                assemblyName = Assembly.GetExecutingAssembly().FullName;
            }

            if (typeName.Contains("System.Collections.Generic.List`1[[TeltaTro.MiPro.MiLiApiClient.Models.MiProFeaturePlan, MiLiApiClient"))
            {
                typeName = "System.Collections.Generic.List`1[[TeltaTro.MiPro.MiLiApiClient.Models.MiProFeaturePlan, MiLiApiClient]]";
            }
            else if (typeName.Contains("System.Collections.Generic.List`1[[TeltaTro.MiPro.MiLiApiClient.Models.MiProFeature, MiLiApiClient"))
            {
                typeName = "System.Collections.Generic.List`1[[TeltaTro.MiPro.MiLiApiClient.Models.MiProFeature, MiLiApiClient]]";
            }

            // Type.GetType returns null rather than throwing when the combined name cannot be
            // resolved.
            return Type.GetType($"{typeName}, {assemblyName}");
        }
    }
}
