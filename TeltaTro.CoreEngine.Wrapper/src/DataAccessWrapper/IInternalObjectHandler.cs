/*
 * Declares getters that each hand back one kind of value (geometry, coordinate system, style, key
 * string, raster, grid or WMS info, time, date), with Get_MIDbType reporting an EmMIDbType.
 * Several methods carry the unsafe modifier, so implementers compile with unsafe code enabled.
 */
namespace TeltaTro.DataAccessWrapper
{
	using System.Runtime.InteropServices;
	using TeltaTro.CoordSysWrapper;
	using TeltaTro.GeoObjectWrapper;
	using TeltaTro.RasterWrapper;
	using TeltaTro.StylesWrapper;
	using TeltaTro.UtilityWrapper;

	internal interface IInternalObjectHandler
	{
		// Methods
		unsafe mGeoObject Get_mGeoObject();

		unsafe mCoordSys Get_mCoordSys();
		unsafe mAllStyle Get_mAllStyle();
		unsafe string Get_KeyString();
		unsafe EmMIDbType Get_MIDbType();
		int Get_Precision();
		unsafe mRasterImageInfo Get_mRasterInfo();
		unsafe mGridImageInfo Get_mGridInfo();
		unsafe mWMSImageInfo Get_mWMSInfo();
		/// <summary>
		/// The bool result is marshalled as a single byte (U1) rather than the default four-byte
		/// Win32 BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool Get_IsLegacyLine();
		unsafe mmiTime Get_mTime();
		unsafe mmiDATE Get_mDate();
	}
}
