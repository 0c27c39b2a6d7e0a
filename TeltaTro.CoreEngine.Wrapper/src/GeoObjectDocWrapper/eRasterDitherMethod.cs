namespace TeltaTro.GeoObjectDocWrapper
{
	/// <summary>Specifies the type of dithering mode to perform</summary>
	internal enum eRasterDitherMethod : int
	{
		/// <summary>
		/// Flag-style values starting at 1; zero is not a method.
		/// </summary>
		RASTER_DITHER_METHOD_HALFTONE = 0x0001,
		RASTER_DITHER_METHOD_ERRORDIFFUSION = 0x0002
	}
}
