/*
 * Values 0 to 2; LABEL_ALONG_NONE is 0 and thus the default.
 */
namespace TeltaTro.GeoObjectWrapper
{
	internal enum eLabelAlong: int // Enumeration
	{
		LABEL_ALONG_NONE = 0,
		LABEL_ALONG_ONE_SEGMENT = 1,
		LABEL_ALONG_MULTI_SEGMENTS = 2
	}
}
