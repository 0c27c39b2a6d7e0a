/*
 * Collects service error code strings as constants shared across the client.
 */
namespace TeltaTro.MelsaNex.RensaVio
{
	public static class LiApiErrorCodes
	{
		public const string OutOfCreditsErrorCode = "PB-APIM-ERR-0404";
		public const string SubscriptionExists = "SAAS-ERR-510";
		public const string SubscriptionSamePlan = "SAAS-ERR-1011";
	}
}
