/*
 * Access modes 0 to 2; mBeginAccessNone is 0 and therefore the default.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum mBeginAccessType : int
	{
		mBeginAccessNone = 0,
		mBeginAccessRead = 1,
		mBeginAccessWrite = 2
	}
}
