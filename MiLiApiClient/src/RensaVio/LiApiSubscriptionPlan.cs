/*
 * Holds the usage statistics and subscription details fetched for one subscription and turns them
 * into quota figures and display dates. Credit values come straight from Stats and throw when a
 * needed number is missing. Date values read the first entry of Details.Subscriptions and convert
 * its millisecond timestamps through GetDateTime. The constructor does not set Description,
 * LiApiPlanType or IsFreePlan; the caller fills them afterwards.
 */
using System;
using System.Linq;
using TeltaTro.MelsaNex.RensaVio.DataContracts;
using TeltaTro.MelsaNex.RensaVio.Models;
using TeltaTro.MelsaNex.RensaVio.Properties;

namespace TeltaTro.MelsaNex.RensaVio
{
    public class LiApiSubscriptionPlan
    {
        internal LiApiSubscriptionPlan(string subId, LiApiSubscriptionStatistics stats, 
            LiApiSubscriptions details)
        {
            SubscriptionId = subId;
            Stats = stats;
            Details = details;
        }

        public string SubscriptionId { get; }

        public string Description { get; set; }

        /// <summary>
        /// API gateway call Quota for subscription
        /// </summary>
        public double CreditQuota
        {
            get
            {
                if (!Stats.Quota.HasValue)
                {
                    // This accessor throws LiApiUserInfoException, while the other credit
                    // accessors throw LiApiException.
                    throw (new LiApiUserInfoException(Resources.LiApi_Unknown_Subscription_Info_Error));
                }
                return Stats.Quota.Value;
            }
        }

        public double CreditsUsed
        {
            get
            {
                if (!Stats.TotalPointsUsed.HasValue)
                {
                    throw (new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error));
                }
                return Stats.TotalPointsUsed.Value;
            }
        }

        public double CreditsRemaining
        {
            get
            {
                if (!Stats.Quota.HasValue || !Stats.TotalPointsUsed.HasValue)
                {
                    throw (new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error));
                }
                // Not clamped: a quota of 1000 with 250 used gives 750, while 1200 used gives
                // -200.
                return Stats.Quota.Value - Stats.TotalPointsUsed.Value;
            }
        }

        /// <summary>
        /// When can I use the API again?
        /// </summary>
        public string NextQuotaPeriodStartDate => GetDate(Details.Subscriptions.First().NextQuotaPeriodStartDate);

        /// <summary>
        /// Returns the amount of time until the next quota period starts.
        /// </summary>
        public TimeSpan TimeUntilNextQuotaPeriod => GetDateTime(Details.Subscriptions.First().NextQuotaPeriodStartDate).Subtract(DateTime.UtcNow);

        /// <summary>
        /// When is my subscription going to end?
        /// </summary>
        public string SubscriptionEndDate
        {
            get
            {
                // First() throws InvalidOperationException when Details.Subscriptions is empty. A
                // missing end date is not an error here and yields the localized no-end-date text
                // instead.
                var subDetails = Details.Subscriptions.First();
                if (!subDetails.EndDate.HasValue)
                {
                    return Resources.LiApi_Dialog_NoEndDate_Text;
                }
                return GetDate(subDetails.EndDate);
            }
        }

        /// <summary>
        /// http://www.silverlightshow.net/items/DataContractJackson-JSON-REST-programming-without-headaches.aspx
        /// </summary>
        static string GetDate(long? utcDate)
        {
            DateTime dt = GetDateTime(utcDate);

            // "D" is the long date pattern of the current culture.
            return dt.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// http://www.silverlightshow.net/items/DataContractJackson-JSON-REST-programming-without-headaches.aspx
        /// </summary>
        static DateTime GetDateTime(long? utcDate)
        {
            if (!utcDate.HasValue)
            {
                throw (new LiApiException(Resources.LiApi_Unknown_Subscription_Info_Error));
            }

            DateTime epoch = new DateTime(1970, 1, 1);
            long epochTick = epoch.Ticks;

            // utcDate counts milliseconds since 1970-01-01 and a tick is 100 ns, so multiplying by
            // 10000 converts to ticks; 86400000 gives 1970-01-02 00:00 UTC. The epoch's kind does
            // not matter because only its ticks are used.
            DateTime dt = new DateTime(utcDate.Value*10000 + epochTick, DateTimeKind.Utc);
            return dt;
        }

        /// <summary>
        /// The getter is private, so only the credit properties above read it.
        /// </summary>
        public LiApiSubscriptionStatistics Stats { private get; set; }

        public LiApiSubscriptions Details { get; set; }

        public string LiApiPlanType { get; set; }

        public bool IsFreePlan { get; set; }
    }
}
