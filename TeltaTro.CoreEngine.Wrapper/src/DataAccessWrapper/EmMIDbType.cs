/*
 * Column data types numbered 0 through 17 with no gaps; IInternalObjectHandler.Get_MIDbType
 * reports a value of this type, and casting to int yields these numbers.
 */
namespace TeltaTro.DataAccessWrapper
{
	internal enum EmMIDbType : int
	{
		miDbTypeInt = 0,
		miDbTypeSmallInt = 1,
		miDbTypeDouble = 2,
		miDbTypeDecimal = 3,
		miDbTypeBoolean = 4,
		miDbTypeString = 5,
		miDbTypeDate = 6,
		miDbTypeGeoObject = 7,
		miDbTypeBinary = 8,
		miDbTypeMIKey = 9,
		miDbTypeCoordSys = 10,
		miDbTypeMIStyle = 11,
		miDbTypeMIRaster = 12,
		miDbTypeMIGrid = 13,
		miDbTypeMIWms = 14,
		miDbTypeInt64 = 15,
		miDbTypeDateTime = 16,
		miDbTypeTime = 17
	}
}
