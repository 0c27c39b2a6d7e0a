/*
 * Bit flags, one bit per table kind; mUNKNOW (0) means no bit is set.
 */
namespace TeltaTro.DBMSWrapper
{
	internal enum mDBMSTableType : int
	{
		mUNKNOW  = 0,
		mTABLE   = 0x0001,
		mVIEW    = 0x0002,
		mALIAS   = 0x0004,
		mSYSTABLE= 0x0008,
		mSYNONYM = 0x0010
	}
}
