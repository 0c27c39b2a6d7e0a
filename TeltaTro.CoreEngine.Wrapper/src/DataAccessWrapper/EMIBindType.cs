/*
 * Bind types numbered 1 to 3, so the default value 0 names no member.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum EMIBindType : int
	{
		miBindTypeStatic = 1,
		miBindTypeDynamicCopy = 2,
		miBindTypeDynamic = 3
	}
}
