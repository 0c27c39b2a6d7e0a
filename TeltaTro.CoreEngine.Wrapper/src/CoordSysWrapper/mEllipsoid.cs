/*
 * Ellipsoid identifiers as an int-backed enum, each member given an explicit value, running 0
 * through 57 with no gaps or duplicates. Because the numbers are written out, moving a member does
 * not change what it converts to as an int, but editing a value does. Sphere (12) and GCS_SPHERE
 * (55) are distinct members with different values.
 */
namespace TeltaTro.CoordSysWrapper
{
	internal enum mEllipsoid : int
	{
		GRS80 				= 0,
		WGS72 				= 1,
		Australian 			= 2,
		Krassovsky 			= 3,
		International1924 	= 4,
		Hayford 			= 5,
		Clarke1880 			= 6,
		Clarke1866 			= 7,
		Clarke1866ModifiedForMichigan = 8,
		Airy1930 			= 9,
		Bessel1841 			= 10,
		EverestIndia1830 	= 11,
		Sphere 				= 12,
		Airy1930ModifiedForIreland1965 				= 13,
		Bessel1841ModifiedForSchwarzeck				= 14,
		Clarke1880ModifiedForArc1950				= 15,
		Clarke1880ModifiedForMerchich 				= 16,
		EverestWMalaysiaAndSingapore1948			= 17,
		Fischer1960 			= 18,
		Fischer1960ModifiedForSouthAsia				= 19,
		Fischer1968 			= 20,
		GRS67 					= 21,
		Helmert1906 			= 22,
		Hough					= 23,
		SouthAmerican			= 24,
		WarOffice				= 25,
		WGS60 					= 26,
		WGS66 					= 27,
		WGS84 					= 28,
		/// <summary>
		/// Ignore is an ordinary member at 29 in the middle of the list, not a sentinel at its end;
		/// numbering continues at 30 after it.
		/// </summary>
		Ignore 					= 29,
		Clarke1880ModifiedForIgn	= 30,
		IAG75 						= 31,
		Merit83 					= 32,
		NewInternational1967 		= 33,
		Walbeck 					= 34,
		Bessel1841ModifiedForNGO1948= 35,
		Clarke1858					= 36,
		Clarke1880ModifiedForJamaica= 37,
		Clarke1880ModifiedForPalestine = 38,
		EverestBruneiAndEastMalaysia = 39,
		EverestIndia1956			=40,
		Indonesian					=41,
		NWL9D						=42,
		NWL10D						=43,
		OSU86F						=44,
		OSU91A						=45,
		Plessis1817					=46,
		Struve1860					=47,
		EverestWestMalaysia1969		=48,
		IrishWofo					=49,
		EverestPakistan				=50,
		ATS77						= 51,
		PZ90						= 52,
		Xian1980					= 53,
		PopularVisualization		= 54,
		GCS_SPHERE	= 55,
		GSK_2011			= 56,
		PZ9011	= 57
	}
}
