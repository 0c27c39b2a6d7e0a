/*
 * Bit flags that can be OR'ed together to choose pack operations.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum mETablePackType : int
	{
		meTablePackTypePackGraphics = 0x0001,
		meTablePackTypeRebuildGraphics = 0x0002,
		meTablePackTypePackIndex = 0x0004,
		meTablePackTypeRebuildIndex = 0x0008,
		meTablePackTypeRemoveDeletedRecords = 0x0010,
		meTablePackTypeCompactDB = 0x0020,
		/// <summary>
		/// 0x0015 is 0x0001 | 0x0004 | 0x0010, so this value leaves out the rebuild-graphics,
		/// rebuild-index and CompactDB bits.
		/// </summary>
		meTablePackTypeAll = 0x0015
	}
}
