namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>Specifies the type of resampling method to use during reprojection</summary>
	internal enum eRasterReprojectionResamplingMethod : int
	{
		/// <summary>
		/// Zero selects CC resampling, so it is the zeroed default.
		/// </summary>
		RASTER_REPROJECTION_RESAMPLING_METHOD_CC = 0,
		RASTER_REPROJECTION_RESAMPLING_METHOD_NN = 1
	}
}
