/*
 * Serializable snapshot of a subscription's plan and the features its user can use; the properties
 * are set only by the constructors.
 */
using System;
using System.Collections.Generic;
namespace TeltaTro.MelsaNex.RensaVio.Models
{
    [Serializable]
    public class MiProFeaturePlan
    {
        public string SubscriptionId { get; }
        public string PlanId { get; }
        public List<MiProFeature> Features { get; }

        internal MiProFeaturePlan(string subscriptionId, string planId, IntPtr parentWindowHandle)
        {
            SubscriptionId = subscriptionId;
            PlanId = planId;
            // A null PlanId gives an empty list without any lookup. Otherwise the features come
            // from MiProPlanSubscriptionInfo, using the given window handle.
            Features = PlanId == null ? new List<MiProFeature>() : MiProPlanSubscriptionInfo.GetFeaturesUserCanUse(PlanId, parentWindowHandle);
        }
        internal MiProFeaturePlan(string subscriptionId, string planId, List<MiProFeature> features)
        {
            SubscriptionId = subscriptionId;
            PlanId = planId;
            Features = features;
        }
    }

    [Serializable]
    public class MiProFeature
    {
        public string FeatureId { get; set; }
        public string Description { get; set; }
    }
}
