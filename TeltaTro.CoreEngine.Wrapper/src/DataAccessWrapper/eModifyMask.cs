/*
 * Bit flags: insert 1, update 2, delete 4; eModifyAll is 7, the OR of all three.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum eModifyMask : int
	{
		eModifyInsert = 1,
		eModifyUpdate = 2,
		eModifyDelete = 4,
		eModifyAll = 7
	}
}
