/*
 * Three sequential codes; MIPROCESSBINARY_SUPPORTED is 0, so an unset value reads as it.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum EMIPROCESSBINARY_TYPE : int
	{
		MIPROCESSBINARY_SUPPORTED = 0,
		MIPROCESSBINARY_SAVE = 1,
		MIPROCESSBINARY_RESTORE = 2
	}
}
