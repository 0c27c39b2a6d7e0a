/*
 * IMAGE_TYPE_INVALID is 0, so an unset value reads as invalid.
 */
namespace TeltaTro.RasterWrapper
{
	internal enum ImageType : int
	{
		IMAGE_TYPE_INVALID = 0,
		IMAGE_TYPE_PALETTE = 1, // indexed
		IMAGE_TYPE_GRAYSCALE = 2,
		IMAGE_TYPE_RGB = 3,
		IMAGE_TYPE_BILEVEL = 4
	}
}
