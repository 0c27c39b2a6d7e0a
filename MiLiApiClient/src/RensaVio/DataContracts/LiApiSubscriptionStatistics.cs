/*
 * Serializable data contracts in which each field maps to the wire member named in its DataMember
 * attribute, and the statistics record nests an array of per-product usage entries.
 */
using System.Runtime.Serialization;

namespace TeltaTro.MelsaNex.RensaVio.DataContracts
{
    [DataContract]
    public class LiApiSubscriptionStatistics
    {
        /// <summary>
        /// Numeric fields are nullable, so a member missing from the payload stays null instead of
        /// becoming zero.
        /// </summary>
        [DataMember(Name = "quota")]
        public double? Quota;

        [DataMember(Name = "quotaPeriod")]
        public string QuotaPeriod;

        [DataMember(Name = "totalPointsUsed")]
        public double? TotalPointsUsed;

        [DataMember(Name = "totalCallCount")]
        public int? TotalCallCount;

        /// <summary>
        /// FromDate and ToDate are kept as raw integers, and nothing here converts them to dates.
        /// </summary>
        [DataMember(Name = "fromDate")]
        public long? FromDate;

        [DataMember(Name = "toDate")]
        public long? ToDate;

        [DataMember(Name = "usageDetails")]
        public LiApiSubscriptionUsageDetails[] UsageDetails;
    }

    [DataContract]
    public class LiApiSubscriptionUsageDetails
    {
        [DataMember(Name = "productName")]
        public string ProductName;

        [DataMember(Name = "productId")]
        public string ProductId;

        [DataMember(Name = "billableUsage")]
        public double? BillableUsage;

        [DataMember(Name = "pointsUsage")]
        public double? PointsUsage;
    }
}
