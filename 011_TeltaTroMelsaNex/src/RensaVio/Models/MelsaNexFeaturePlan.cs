using System;
using System.Collections.Generic;
namespace TeltaTro.MelsaNex.RensaVio.Models
{
    [Serializable]
    public class MelsaNexFeaturePlan
    {
        public string SubscriptionId { get; }
        public string PlanId { get; }
        public List<MelsaNexFeature> Features { get; }

        /// <summary>
        /// A null planId gives an empty feature list without calling the subscription service.
        /// </summary>
        internal MelsaNexFeaturePlan(string subscriptionId, string planId, IntPtr parentWindowHandle)
        {
            SubscriptionId = subscriptionId;
            PlanId = planId;
            // Looking up features can show UI that is parented to parentWindowHandle.
            Features = PlanId == null ? new List<MelsaNexFeature>() : MelsaNexPlanSubscriptionInfo.GetFeaturesUserCanUse(PlanId, parentWindowHandle);
        }
        internal MelsaNexFeaturePlan(string subscriptionId, string planId, List<MelsaNexFeature> features)
        {
            SubscriptionId = subscriptionId;
            PlanId = planId;
            Features = features;
        }
    }

    [Serializable]
    public class MelsaNexFeature
    {
        public string FeatureId { get; set; }
        public string Description { get; set; }
    }
}
