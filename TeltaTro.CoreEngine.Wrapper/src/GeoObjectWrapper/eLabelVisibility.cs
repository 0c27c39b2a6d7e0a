namespace TeltaTro.GeoObjectWrapper
{
	/// <summary>
	/// The zero default is LABEL_VIS_ON_ZOOM, not off; off is -1.
	/// </summary>
	internal enum eLabelVisibility : int // Enumeration
	{
		LABEL_VIS_OFF = -1,
		LABEL_VIS_ON = 1,
		LABEL_VIS_ON_ZOOM = 0

	}              
}
