namespace CatalogBrowserResources 
{	
	/// <summary>
	/// NonLocalizedStrings defines all the CatalogBrowserResources.dll wide constants that used programmatically and are not localized.
	/// <para>
	/// Use this class on the following cases:
	/// </para>
	/// <list type="bullet">
	///		<item> defines constants that should not be localized but need to be used on multiple places of code.
	///		For instance, "XML" class define a string constant used in several places in code</item>
	///		<item> should contain constants localized always in English (i.e. TeltaTro Professional type names should be always in English, HTML tags, Web Server names etc.)</item>
	///		<item> this class usually should not be changed much and doesn't need to be modified when string localization goes on</item>
	/// </list> 
	/// </summary>
	public static class NonLocalizedStrings
	{
		//Global Strings
		//XML
		public const string XML					= @"Xml";
		
		//Exclamation mark
		public const string EXCLAMATION			= @"!";

		//MIDev
		public const string MIDEV					= @"MIDev";
		
		//CSW Http Server
		public const string WINDOW1TESTURL			= @"http://localhost:8080/geonetwork/srv/en/csw";
		/// <summary>
		/// The spaces on both sides are part of the value. Splitting text on "|" alone leaves them
		/// attached to each piece.
		/// </summary>
		public const string PIPE					= @" | ";
		
		//TABLE TYPES NAMES
		public const string NATIVE_TABLE_TYPE		= @"Native";
		/// <summary>
		/// These are English type names and must stay unlocalized. Their exact casing is part of
		/// each value, for example "dBase" and "AdoNet", so text compared against them has to match
		/// that casing unless the comparison ignores case.
		/// </summary>
		public const string DBASE_TABLE_TYPE		= @"dBase";
		public const string ASCII_TABLE_TYPE		= @"Ascii";
		public const string SHAPEFILE_TABLE_TYPE	= @"Shapefile";
		public const string ACCESS_TABLE_TYPE		= @"Access";
		public const string SERVER_TABLE_TYPE		= @"Server";
		public const string VIEW_TABLE_TYPE			= @"View";
		public const string SEAMLESS_TABLE_TYPE		= @"Seamless";
		public const string RASTER_TABLE_TYPE		= @"Raster";
		public const string WMS_TABLE_TYPE			= @"Wms";
		public const string WFS_TABLE_TYPE			= @"Wfs";
		public const string FME_TABLE_TYPE			= @"Fme";
		public const string GRID_TABLE_TYPE			= @"Grid";
		public const string DRILLDOWN_TABLE_TYPE	= @"Drilldown";
		public const string ADONET_TABLE_TYPE		= @"AdoNet";
		public const string EXTENSION_TABLE_TYPE	= @"Extensive";
		public const string MEMTABLE_TABLE_TYPE		= @"MemTable";
		public const string RESULTSET_TABLE_TYPE	= @"ResultSet";
		public const string TILESERVER_TABLE_TYPE	= @"TileServer";

		//MapX specific
		//MapX Metadata key string
		public const string MBX_TAB_METADATA_KEY				= @"\OGC\CSW\";
		/// <summary>
		/// The prefix ends with a backslash, so a key appended directly after it makes a path such
		/// as \OGC\CSW\RECID with no separator to add. These three keys carry no slashes of their
		/// own for that reason.
		/// </summary>
		public const string MBX_TAB_METADATA_KEY_RECORD_ID		= @"RECID";
		public const string MBX_TAB_METADATA_KEY_SCHEMA_URI		= @"SCHEMAURI";
		public const string MBX_TAB_METADATA_KEY_SERVER_URL		= @"URL";
		//MICSwServers.xml
		public const string MBX_CSW_SERVERS_FILE				= @"MICSWServers.xml";

		//Strings for DnGDecode
		//.ECW;.bil;.sid;.Gen;.adf;.img;.ntf;.url;.tif;.grd;.grc;.bmp;.gif;.tqa;.jpg;.pcx;.ers;.jp2;.j2k;.png;.psd;.wmf;.emf;.map;.dt0;.dt1;.dt2;.mig;.flt;.txt;.asc;.dem
		public const string RIFL_EXTENSIONS				= @".ECW;.bil;.sid;.Gen;.adf;.img;.ntf;.url;.tif;.grd;.grc;.bmp;.gif;.tqa;.jpg;.pcx;.ers;.jp2;.j2k;.png;.psd;.wmf;.emf;.map;.dt0;.dt1;.dt2;.mig;.flt;.txt;.asc;.dem";

		//.gen;.ntf;.tif;.dt0;.dt1;.dt2;.mig
		public const string RIFL_SELFREGISTEREDEXTENSIONS = @".gen;.ntf;.tif;.dt0;.dt1;.dt2;.mig";

	}
}
