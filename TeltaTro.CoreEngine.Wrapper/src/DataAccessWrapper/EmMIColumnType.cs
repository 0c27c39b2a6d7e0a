/*
 * Column kinds numbered 0 to 3; eColTypePHYSICAL is 0 and so the default.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum EmMIColumnType : int
	{
		eColTypePHYSICAL = 0,
		eColTypeTEMPORARY_PHYSICAL = 1,
		eColTypeEXPRESSION = 2,
		eColTypePSEUDO = 3
	}
}
