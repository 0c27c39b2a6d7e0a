namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>Specifies the type of reprojection method to use</summary>
	internal enum eRasterReprojectionMethod : int
	{
		/// <summary>
		/// Zero turns reprojection off.
		/// </summary>
		RASTER_REPROJECTION_METHOD_NONE = 0,
		RASTER_REPROJECTION_METHOD_ALWAYS = 1,
		RASTER_REPROJECTION_METHOD_OPTIMIZED = 2
	}
}
