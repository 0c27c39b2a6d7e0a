/*
 * Four one-byte fields, ordered from hundredths first to hours last.
 */
namespace TeltaTro.UtilityWrapper
{
	struct mmiTime
	{
		public byte hundredths;
		public byte seconds;
		public byte minutes;
		public byte hours;
	}
}
