namespace TeltaTro.GeoObjectWrapper
{
	/// <summary>
	/// Specifies how overlay operations should handle selection of multiple regions/areas.
	/// </summary>
	internal enum eOverlayInclude : int // Enumeration
	{
		/// <summary>
		/// Produces a table of regions that have parts that fall inside multiple areas/regions in the selection table.
		/// </summary>
		INCL_CROSSINGS = 0x0001,
		/// <summary>
		/// Produces a table of regions, writing two output components for each region. One component is the original region object. 
		/// The other component is the overlap area in which the original region object crossed region edges with the input areas.
		/// </summary>
		INCL_COMMON = 0x0002,
		/// <summary>
		/// Works like the Include Common option, except that region objects crossing the edges of an area are written as single object with a new row, rather than being split into two objects.
		/// </summary>
		INCL_TOUCH = 0x0004,
		/// <summary>
		/// Include all Crossing,Common and Touch objects.
		/// </summary>
		INCL_ALL = 0x7,
		/// <summary>
		/// Produces a table of areas that have parts that fall inside objects in the target selection table. 
		/// </summary>
		INCL_INSIDE = 0x0100,
		/// <summary>
		/// Produces a table of regions that do not fall inside the target areas/regions.
		/// </summary>
		INCL_OUTSIDE = 0x0200,
		/// <summary>
		/// Combination of Include Inside and Include Outside
		/// </summary>
		INCL_CHG_OBJ = INCL_INSIDE | INCL_OUTSIDE
	}
}
