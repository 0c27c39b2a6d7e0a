namespace TeltaTro.MelsaNex.MiTileServer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Schema;
    using Controllers;
    using Misc;
    using micm;
    using System.Runtime.InteropServices;
    using MiGeometry;
    using System.IO;

    /// <summary>
    /// This class encapsulates all of the metadata associated with a Tile Server
    /// </summary>
    public abstract class TileServerInfo : ITileServerInfo
    {
        #region Constants

        // Names of tags used in XML configuration file
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTileserverinfo = "TileServerInfo";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagUrl = "Url";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTimeouts = "Timeouts";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTiledefinition = "TileDefinition";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagMinlevel = "MinLevel";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagMaxlevel = "MaxLevel";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagStarttilenum = "StartTileNum";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTilesize = "TileSize";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagLocale = "Locale";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagAttributiontext = "AttributionText";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagOrigin = "Origin";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagIgnoreExceptions = "IgnoreExceptions";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTestTile = "TestTile";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagLevel = "Level";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagRow = "Row";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagColumn = "Column";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTestLevel = "TestTile/Level";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTestRow = "TestTile/Row";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _tagTestColumn = "TestTile/Column";
        // Names of attributes used in XML configuration file
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _attrType = "Type";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _attrHeight = "Height";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _attrWidth = "Width";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _attrRequesttimeout = "RequestTimeout";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _attrReadtimeout = "ReadTimeout";
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected const string _attrAttributionfont = "Font";

        // Tile definition values
        protected const int _defaultMinLevel = 1;       // also (in some circumstances) known as MIN_ZOOM
        protected const int _defaultStarttilenum = 0;   // also known as BORDER_SIZE
        protected const string _defaultOrigin = "nw";

        // Tile Server Types 

        /** Bing Maps Server:
         *		Maximum zoom = 19
         *		Row and column can be larger or equal to zero.
         *      Projection = Google mercator
         *      URL = http://r0.ortho.tiles.virtualearth.net/tiles/r0030033.jpeg?g=45&shading=hill
         */
        protected const string _typeBing = "bing";

        /** QuadKey Server: 
         *		Maximum zoom = 16
         *		At zoom level 2, tiles are numbered from 0 to 3 in Cartesian (x and y) order
         *		(first row is 0, 1; second row is 2, 3).  
         *      Projection = Google mercator
         *		URL = "http://a1.sandbox-na.c.clkproduction.bing.net/terraindata/tiles/0/command?vtok=terrain10~13020303334"
         */
        protected const string _typeQuadkey = "quadkey";

        /** Level Row Column Server: 
         *		Takes within-level arguments in the calling convention.
         *		No maximum zoom level.  (Note that tile rendering time and memory 
         *		consumption scales exponentially with zoom level; caution is advised 
         *		when selecting a high maxZoom value.)
         *		At zoom level 2, tiles are numbered from 0 to 15 in Cartesian (x and y) or
		 *		TMS order (horizontal row is 0, 1, 2, 3; second row from bottom is 4..7 in 
         *      TMS order, Cartesian order is opposite).
         *      Projection = Google mercator
         */
        protected const string _typeLrc = "levelrowcolumn";

        /**
         * WMTS Tile Server
         **/
        public const string TypeWmts = "wmts";

        /**
         * Cyber Japanese Tile Server
         **/
        protected const string _typeLrcJapanese = "cyberjapan";

        /**
         * Geo Map Tile Server
         **/
        protected const string _typeGeoMap = "geomap";

        /**
         * Precisely Map Server
         **/
        protected const string _typePreciselyMap = "preciselymap";

        // root element in xml file
        protected XmlElement _root;

        // this field will be deprecated once the WMS file type is supplied as a configurable property through its interface
        protected string _sTileFileExtension;

        // full path and basefilename of cache for a specific tile server... 
        // not exposed to end CSharp user (end user specifies sTempDir, and this gets passed into the workflow, but not seen)
        protected string _sCacheName;

        // fields needed by derived classes of TileServerInfo, but not
        // available to them unless we expose protected accessors functions
        private const string _tileServerSchemaFilename = "tileserverschema.xsd";
        private const string _wmtsSchemaFilename = "WmtsServerSchema.xsd";
        
        internal static IntPtr _applicationHwnd;

        private const int MAX_PATH = 260;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern int GetDllDirectory(int nBufferLength, StringBuilder lpPathName);

        /// <summary>
        /// XmlDocument with XML data corresponding to the configuration of the TileServer.
        /// </summary>
        /// <remarks>
        /// WriteTileServerInfoXml will write out the XMLDocument
        /// </remarks>
        protected XmlDocument _xmlDoc;

        /// <summary>
        /// XML file on disk corresponding to _xmlDoc
        /// </summary>
        protected string _xmlFile;

        protected string _tileServerType;

        #endregion

        #region Derived Classes shall implement

        /// <summary>
        /// Generate the Url query string parameter used to retrieve the tile corresponding to the level, column, and row from the web tile server
        /// </summary>
        /// <param name="level">displayed level</param>
        /// <param name="column">displayed column</param>
        /// <param name="row">displayed row</param>
        /// <returns></returns>
        public abstract string GetUrl(int level, int column, int row);


        /// <summary>
        /// Get the base file name to use for this tile server
        /// </summary>
        /// <returns></returns>
        public abstract string GetBaseFilename();

        #endregion

        #region Helper Injection

        public virtual ITsUtilityController UtilityController { get; protected set; }

        #endregion

        #region Constructor

        protected TileServerInfo()
        {
            // Origin is set through the property, so the default is stored as no element; with no
            // document yet, nothing is written.
            Origin = DefaultOrigin;
        }

        /// <summary>
        /// Get Attribution Text
        /// </summary>
        /// <param name="level"></param>
        /// <param name="mbr"></param>
        public virtual string GetAttributionText(int level, DRect mbr)
        {
            return GetElementValue(_root, _tagAttributiontext, true);
        }

        /// <summary>
        /// Set Attribution Text
        /// </summary>
        /// <param name="text"></param>
        /// <param name="minLevel"></param>
        /// <param name="maxLevel"></param>
        /// <param name="mbr"></param>
        /// <remarks>
        /// Ignores min and max level.
        /// </remarks>
        public virtual bool SetAttributionText(string text, int minLevel, int maxLevel, DRect mbr)
        {
            SetElementValue(_root, _tagAttributiontext, text);
            return true;
        }

        /// <summary>
        /// AttributionFont
        /// </summary>
        public virtual string AttributionFont
        {
            get
            {
                return GetAttributeValue(_root, _tagAttributiontext, _attrAttributionfont, true);
            }
            set
            {
                SetAttributeValue(_root, _tagAttributiontext, _attrAttributionfont, value);
            }
        }

        /// <summary>
        /// Get and set the URL that is the root for obtaining the Tiles from the server.
        /// </summary>
        public virtual string TileServerUrl
        {
            get
            {
                return GetElementValue(_root, _tagUrl, false);
            }
            set
            {
                SetElementValue(_root, _tagUrl, value);
            }
        }

        /// <summary>
        /// Tile server type
        /// </summary>
        public virtual string TileServerType
        {
            get
            {
                return GetAttributeValue(_root, _tagTileserverinfo, _attrType, false);
            }
            set
            {
                SetAttributeValue(_root, _tagTileserverinfo, _attrType, value);
            }
        }

        /// <summary>
        /// Used for file system cache to determine cache folder name
        /// </summary>
        public virtual string CacheName
        {
            get
            {
                return _sCacheName;
            }
            set
            {
                _sCacheName = value;
            }
        }

        /// <summary>
        /// DefaultRequestTimeout
        /// </summary>
        public virtual int DefaultRequestTimeout
        {
            get
            {
                return UtilityController.DefaultTileServerRequestTimeout;
            }
        }

        /// <summary>
        /// RequestTimeout
        /// </summary>
        public virtual int RequestTimeout
        {
            get
            {
                string sTimeout = GetAttributeValue(_root, _tagTimeouts, _attrRequesttimeout, true);
                // A missing attribute yields the controller default; a non-numeric value makes
                // int.Parse throw.
                if (sTimeout == null)
                {
                    return DefaultRequestTimeout;
                }
                return int.Parse(sTimeout);
            }
            set
            {
                // Setting the default removes the attribute, so files store only non-default
                // timeouts and follow later changes to the default.
                if (value == DefaultRequestTimeout)
                {
                    RemoveAttributeValue(_root, _tagTimeouts, _attrRequesttimeout);
                }
                else
                {
                    SetAttributeValue(_root, _tagTimeouts, _attrRequesttimeout, value.ToString());
                }
            }
        }

        /// <summary>
        /// DefaultReadTimeout
        /// </summary>
        public virtual int DefaultReadTimeout
        {
            get
            {
                return UtilityController.DefaultTileServerReadTimeout;
            }
        }

        /// <summary>
        /// ReadTimeout
        /// </summary>
        public virtual int ReadTimeout
        {
            get
            {
                string sTimeout = GetAttributeValue(_root, _tagTimeouts, _attrReadtimeout, true);
                if (sTimeout == null)
                {
                    return DefaultReadTimeout;
                }
                return int.Parse(sTimeout);
            }
            set
            {
                if (value == DefaultReadTimeout)
                {
                    RemoveAttributeValue(_root, _tagTimeouts, _attrReadtimeout);
                }
                else
                {
                    SetAttributeValue(_root, _tagTimeouts, _attrReadtimeout, value.ToString());
                }
            }
        }

        /// <summary>
        /// When this is set to true, the MITileRenderTheme object will
        /// ignore the HttpExceptions.  When set otherwise, the exceptions
        /// will propagate.
        /// </summary>
        /// <remarks>
        /// Ignoring the exceptions means the tile won't be rendered, and 
        /// will appear white.
        /// This takes effect for subsequently added MITileRenderTheme layers.
        /// </remarks>
        public virtual bool IgnoreExceptions
        {
            get
            {
                string sIgnoreExceptions = GetElementValue(_root, _tagIgnoreExceptions, true);
                // A missing element reads as false; text that is not "True" or "False" makes
                // bool.Parse throw.
                return sIgnoreExceptions != null && bool.Parse(sIgnoreExceptions);
            }
            set
            {
                // Only true is stored; false removes the element, so absence and false mean the
                // same.
                if (value == false)
                {
                    RemoveElement(_root, _tagIgnoreExceptions);
                }
                else
                {
                    SetElementValue(_root, _tagIgnoreExceptions, true.ToString());
                }
            }
        }

        /// <summary>
        /// File extension for a single tile... will deprecate, once the file type is configurable, by leaving
        /// the getter, and change the setter to throw a NotSupportedException is called.
        /// </summary>
        /// <remarks>
        /// This value is no longer used to determine the extension of a tile.  
        /// We only do this when we need to get tiles from the server.  We do
        /// not do this when we retrieve the images from cache.
        /// </remarks>
        public virtual string TileFileExtension
        {
            get
            {
                return _sTileFileExtension;
            }
            set
            {
                _sTileFileExtension = value;
            }
        }

        public virtual Size TileSize
        {
            get
            {
                // the size is stored as "256x256" within Width & Height attributes in same element
                string height = GetAttributeValue(_root, _tagTilesize, _attrHeight, false);
                string width = GetAttributeValue(_root, _tagTilesize, _attrWidth, true);

                if (width == null)
                {
                    return new Size(int.Parse(height), int.Parse(height));
                }

                // The Size is built as (height, width).
                return new Size(int.Parse(height), int.Parse(width));
            }
            set
            {
                SetAttributeValue(_root, _tagTilesize, _attrHeight, value.Height.ToString());

                // Width is written only when it differs from Height and is non-zero, keeping
                // square tiles to a single attribute.
                if ((value.Width != 0) && (value.Width != value.Height))
                {
                    SetAttributeValue(_root, _tagTilesize, _attrWidth, value.Width.ToString());
                }
                else
                {
                    // remove the width attribute
                    RemoveAttributeValue(_root, _tagTilesize, _attrWidth);
                }
            }
        }

        public virtual int DefaultMinLevel
        {
            get
            {
                return _defaultMinLevel;
            }
        }

        public virtual int MinLevel
        {
            get
            {
                string sMinLevel = GetElementValue(_root, _tagMinlevel, true);
                if (sMinLevel == null)
                {
                    return DefaultMinLevel;
                }
                return int.Parse(sMinLevel);
            }
            set
            {
                // The default is not stored; setting it removes the element so reads fall back to
                // DefaultMinLevel.
                if (value == DefaultMinLevel)
                {
                    RemoveElement(_root, _tagMinlevel);
                }
                else
                {
                    SetElementValue(_root, _tagMinlevel, value.ToString());
                }
            }
        }

        public virtual int MaxLevel
        {
            get
            {
                // MaxLevel is required; a missing or empty element throws TileServerLoadException.
                return int.Parse(GetElementValue(_root, _tagMaxlevel, false));
            }
            set
            {
                SetElementValue(_root, _tagMaxlevel, value.ToString());
            }
        }

        /// <summary>
        /// Test tile level.
        /// </summary>
        public virtual int TestLevel
        {
            get
            {
                string testLevel = GetElementValue(_root, _tagTestLevel, true);
                if (testLevel == null)
                {
                    // set to the current min level.
                    return MinLevel;
                }
                else
                {
                    return int.Parse(testLevel);
                }
            }
            set
            {
                // For these elements we need to create the test tile grouping element if it doesn't exist
                var testTileElement = GetElement(_root, _tagTestTile);
                SetElementValue(testTileElement, _tagLevel, value.ToString());
            }
        }

        /// <summary>
        /// Test tile row.
        /// </summary>
        public virtual int TestRow
        {
            get
            {
                string testRow = GetElementValue(_root, _tagTestRow, true);
                if (testRow == null)
                {
                    return int.Parse("0");
                }
                else
                {
                    return int.Parse(testRow);
                }
            }
            set
            {
                // For these elements we need to create the test tile grouping element if it doesn't exist
                var testTileElement = GetElement(_root, _tagTestTile);
                SetElementValue(testTileElement, _tagRow, value.ToString());
            }
        }

        /// <summary>
		/// Test tile column.
        /// </summary>
        public virtual int TestColumn
        {
            get
            {
                string testCol = GetElementValue(_root, _tagTestColumn, true);
                if (testCol == null)
                {
                    return int.Parse("0");
                }
                else
                {
                    return int.Parse(testCol);
                }
            }
            set
            {
                // For these elements we need to create the test tile grouping element if it doesn't exist
                var testTileElement = GetElement(_root, _tagTestTile);
                SetElementValue(testTileElement, _tagColumn, value.ToString());
            }
        }

        /// <summary>
        /// Authenticates whether a user can access the server
        /// </summary>
        public virtual IAuthenticationHandler AuthenticationHandler
        {
            // A new handler is made on every read, and a missing Url throws before the Uri is
            // built.
            get { return new BasicAuthenticationHandler(new Uri(TileServerUrl)); }
        }

        #endregion // Fields

        /// <summary>
        /// Provide column number for use in url parameters
        /// </summary>
        /// <param name="col">actual column number</param>
        /// <remarks>
        /// Base method does not adjust origin
        /// </remarks>
        public virtual int GetColumnForUrl(int col)
        {
            // Only StartTileNum is added; the column does not depend on Origin.
            return col + StartTileNum;
        }

        /// <summary>
        /// Provide row number for use in url parameters
        /// </summary>
        /// <param name="row"></param>
        /// <param name="level"></param>
        /// <remarks>
        /// Base method adjusts origin
        /// </remarks>
        public virtual int GetRowForUrl(int row, int level)
        {
            int result = row;
            // The comparison is uppercase, so "sw", "Sw" and "SW" all flip rows; any other value,
            // including the default "nw", leaves rows unchanged.
            if (Origin.ToUpper() == "SW")
            {
                // For a south-west origin rows count from the bottom: at level 3 (8 rows), row 0
                // becomes 7 and row 7 becomes 0, before StartTileNum is added.
                result = NumTilesForLevel(level) - row - 1;
            }
            result += StartTileNum;
            return result;
        }
        /// <summary>
        /// Provide level number for use in url parameters
        /// </summary>
        /// <param name="level"></param>
        /// <remarks>
        /// Called with level from 1 (bottom) to n, with n = 1..24 (typically 19 or 20)
        /// Tile servers are generally add start tile num to this number to produce url number.
        /// Note: Side effect of conversion is levels url_level = level + start;
        /// </remarks>
        public virtual int GetLevelForUrl(int level)
        {
            int result = level;
            // If max level < min level
            // level grows inversely to url (Japanese and 3 levels)
            if (MaxLevel < MinLevel)
            {
                // Calculate the level inversely: Ex: 5 - 1 = 4 (max - current level)
                result = MinLevel - level;
                // NOTE: side effect - there are no adjustments for origin
            }
            result += StartTileNum;

            return result;
        }

        public virtual int DefaultStartTileNum { get { return _defaultStarttilenum; } }
        public virtual int StartTileNum
        {
            get
            {
                string sStartTileNum = GetElementValue(_root, _tagStarttilenum, true);
                if (sStartTileNum == null)
                {
                    return DefaultStartTileNum;
                }
                return int.Parse(sStartTileNum);
            }
            set
            {
                if (value == DefaultStartTileNum)
                {
                    RemoveElement(_root, _tagStarttilenum);
                }
                else
                {
                    SetElementValue(_root, _tagStarttilenum, value.ToString());
                }
            }
        }

        public string DefaultOrigin { get { return _defaultOrigin; } }
        public string Origin
        {
            get
            {
                // A missing Origin element reads as the default "nw".
                return GetElementValue(_root, _tagOrigin, true) ?? DefaultOrigin;
            }
            set
            {
                // The comparison is case-sensitive, so "NW" is stored while "nw" removes the
                // element.
                if (value == DefaultOrigin)
                {
                    RemoveElement(_root, _tagOrigin);
                }
                else
                {
                    SetElementValue(_root, _tagOrigin, value);
                }
            }
        }

        /// <summary>
        /// Gets and sets the locale
        /// </summary>
        public virtual string Locale
        {
            get
            {
                return GetElementValue(_root, _tagLocale, true);
            }
            set
            {
                SetElementValue(_root, _tagLocale, value);
            }
        }

        /// <summary>
        /// If there is an image (possibly transparent) that shows the service copyright and/or logo, 
        /// return the full path to that image.  The map must display this image.
        /// </summary>
        public virtual string? LogoFile
        {
            get
            {
                return null;
            }
        }

        #region ctors

        /// <summary>
        /// Constructor for new TileServerInfo entries
        /// </summary>
        /// <remarks>
        /// TileServerType will need to be set after construction.
        /// It is not public, since OpenTileServer should not be 
        /// called once opened.
        /// </remarks>
        protected TileServerInfo(ITsUtilityController utilityController)
        {
            UtilityController = utilityController;
            // This constructor needs a controller; the loading constructor below accepts null and
            // skips the support check.
            UtilityController.DetermineIfSupported(GetType());

            _xmlDoc = new XmlDocument();
            _sTileFileExtension = null;
            _sCacheName = "";

            // Adds the declaration and an empty TileServerInfo root; the type and other values are
            // set afterwards.
            AddXmlHeader();
        }

        /// <summary>
        /// Constructor  for opening tile server (works like a fancy file helper class)
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <param name="xmlDoc"></param>
        /// <param name="cachename"></param>
        /// <param name="tempDir"></param>
        /// <param name="utilityController"></param>
        protected TileServerInfo(string xmlFile,
            XmlDocument xmlDoc,
            string cachename,
            string tempDir,
            ITsUtilityController utilityController)
        {
            UtilityController = utilityController;
            UtilityController?.DetermineIfSupported(GetType());

            _xmlFile = xmlFile;
            _xmlDoc = xmlDoc;
            // The root comes from the already validated document passed in by the factory.
            _root = _xmlDoc.DocumentElement;
            _sTileFileExtension = null; // deprecate this field into derived classes once the file type is configurable.
            // tempDir must end with a path separator, because plain concatenation joins it to the
            // cache name.
            _sCacheName = tempDir + cachename;
        }

        /// <summary>
        /// Add XML header and root node to a TileServerInfo doc
        /// </summary>
        protected void AddXmlHeader()
        {
            XmlDeclaration newDec = _xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            _xmlDoc.AppendChild(newDec);

            XmlElement root = _xmlDoc.CreateElement(_tagTileserverinfo);
            _xmlDoc.AppendChild(root);
            _root = _xmlDoc.DocumentElement;
        }

        /// <summary>
        /// Write the XML file for this object; XML represents the layer attribute config file like tab file, 
        /// but the extension must be MapTileInfo (to satisfy FileSystemWatcher mechanism when NativeTileServerLayer.OpenNativeTileServer() in C#)
        /// </summary>
        /// <param name="xmlFile"></param>
        public virtual bool WriteXml(string xmlFile)
        {
            if (xmlFile == null)
            {
                throw new ArgumentNullException(Resources.TS_Invalid_Configuration_File, new NullReferenceException());
            }
            var xwSettings = new XmlWriterSettings { Indent = true, Encoding = Encoding.UTF8 };
            // The writer is not wrapped in using, so an exception in WriteContentTo leaves the
            // file handle open until collection.
            XmlWriter xw = XmlWriter.Create(xmlFile, xwSettings);
            _xmlDoc.WriteContentTo(xw);
            xw.Flush();
            xw.Close();

            return true;
        }

        /// <summary>
        /// Utility function to get and element or create a new one with the provided root as parent
        /// </summary>
        /// <param name="root">parent</param>
        /// <param name="sTag">element name</param>
        /// <returns></returns>
        protected XmlElement GetElement(XmlElement root, string sTag)
        {
            // The tag is an XPath relative to root; a missing element is created and appended so
            // callers can set child values under it.
            XmlElement element = (XmlElement)root.SelectSingleNode(sTag);
            if (element == null)
            {
                element = _xmlDoc.CreateElement(sTag);
                root.AppendChild(element);
            }
            return element;
        }

        /// <summary>
        /// Gets the value of XML element from parent element
        /// </summary>
        /// <param name="root">XML element, from which to get the value</param>
        /// <param name="sTag">Element</param>
        /// <param name="bOptional">Flag to indicate whether reading the optional element</param>
        /// <returns></returns>
        protected string GetElementValue(XmlElement root, string sTag, bool bOptional)
        {
            string stringValue = null;

            XmlNodeList nodes = root?.SelectNodes(sTag);
            if ((nodes != null) && (nodes.Count > 0))
            {
                stringValue = nodes[0].InnerText;
            }

            // Optional lookups return null for a missing element, so callers test for null to fall
            // back to defaults.
            if (string.IsNullOrEmpty(stringValue) && !bOptional)
            {
                throw new TileServerLoadException(String.Format(Resources.TS_Required_Element_Missing, sTag));
            }
            else
            {
                return stringValue;
            }
        }

        /// <summary>
        /// Sets value of an element
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="sParentTag">Name of the tag</param>
        /// <param name="sTag">Element</param>
        /// <param name="value">New value to be set</param>
        protected void SetElementValueWithParentTag(XmlElement root, string sParentTag, string sTag, string value)
        {
            XmlNodeList nodes = root.GetElementsByTagName(sParentTag);
            if (nodes.Count == 0)
            {
                // The new parent is filled before it is appended to root.
                var parentElement = _xmlDoc.CreateElement(sParentTag);
                SetElementValue(parentElement, sTag, value);
                root.AppendChild(parentElement);
            }
            else
            {
                XmlNode element = nodes[0];
                SetElementValue((XmlElement)element, sTag, value);
            }
        }

        /// <summary>
        /// Sets value of an element
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="sTag">Element</param>
        /// <param name="value">New value to be set</param>
        protected void SetElementValue(XmlElement root, string sTag, string value)
        {
            XmlNodeList nodes = root?.SelectNodes(sTag);
            // A null root makes this a silent no-op rather than an exception.
            if (nodes != null)
            {
                if (nodes.Count == 0)
                {
                    XmlElement element = _xmlDoc.CreateElement(sTag);
                    element.InnerText = value;
                    root.AppendChild(element);
                }
                else
                {
                    nodes[0].InnerText = value;
                }
            }
        }

        /// <summary>
        /// Removes an element
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="sTag">Element to be removed</param>
        protected void RemoveElement(XmlElement root, string sTag)
        {
            if (root != null)
            {
                // GetElementsByTagName is live and searches all descendants, so the list is walked
                // backwards and only direct children of root are removed.
                var nodes = root.GetElementsByTagName(sTag);
                if (nodes.Count != 0)
                {
                    for (int i = nodes.Count - 1; i >= 0; i--)
                    {
                        if (nodes[i].ParentNode == root)
                        {
                            root.RemoveChild(nodes[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets value of an attribute of an element
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="sTag">Element</param>
        /// <param name="sAttr">Attribute of the element</param>
        /// <param name="value">New value to be set</param>
        protected void SetAttributeValue(XmlElement root, string sTag, string sAttr, string value)
        {
            XmlAttribute attribute;

            if (root == null)
            {
                throw new ArgumentNullException();
            }
            // Check to root element is the one we need to operate on
            if (string.Compare(root.Name, sTag, StringComparison.Ordinal) == 0)
            {
                attribute = _xmlDoc.CreateAttribute(sAttr);
                attribute.InnerText = value;
                root.Attributes.Append(attribute);
                return;
            }

            // Otherwise create a node off the root element and set the attribute
            XmlNodeList nodeList = root.GetElementsByTagName(sTag);
            // A missing element is created with only this attribute and appended under the root.
            if (nodeList.Count == 0)
            {
                // Add  element to parent element
                XmlElement element = _xmlDoc.CreateElement(sTag);

                // Add attribute to the element
                XmlAttribute attr = _xmlDoc.CreateAttribute(sAttr);
                attr.InnerText = value;
                element.Attributes.Append(attr);

                root.AppendChild(element);
            }
            else
            {
                XmlNode node = nodeList[0];

                // Need to set instead of append attributes
                bool bCreate = true;
                XmlAttributeCollection attributes = node.Attributes;
                if (attributes is { Count: > 0 })
                {
                    XmlNode namedItem = attributes.GetNamedItem(sAttr);
                    if (namedItem != null)
                    {
                        namedItem.InnerText = value;
                        bCreate = false;
                    }
                }

                if (bCreate)
                {
                    XmlAttribute attr = _xmlDoc.CreateAttribute(sAttr);
                    attr.InnerText = value;
                    if (node.Attributes != null)
                    {
                        node.Attributes.Append(attr);
                        // The node is already in the document, so this call moves it to be the
                        // last child of root, or throws if it is not a direct child.
                        root.AppendChild(node);
                    }
                }
            }
        }

        /// <summary>
        /// Removes an attribute of an element
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="sTag">Element</param>
        /// <param name="sAttr">Attribute to be removed</param>
        protected void RemoveAttributeValue(XmlElement root, string sTag, string sAttr)
        {
            if (root == null)
            {
                throw new ArgumentNullException();
            }
            // Check to root element is the one we need to operate on
            if (string.Compare(root.Name, sTag, StringComparison.Ordinal) == 0)
            {
                var xmlAttributeCollection = root.Attributes;
                if ((xmlAttributeCollection.Count > 0) && (xmlAttributeCollection.GetNamedItem(sAttr) != null))
                {
                    xmlAttributeCollection.Remove(xmlAttributeCollection[sAttr]);
                }
            }
            else
            {
                // Otherwise remove the attribute of the node that's off the root element
                XmlNodeList nodeList = root.GetElementsByTagName(sTag);
                if (nodeList.Count != 0)
                {
                    // The live list is copied first, because RemoveElement below changes it.
                    foreach (XmlNode node in nodeList.Cast<XmlNode>().ToList())
                    {
                        XmlAttributeCollection attributes = node.Attributes;
                        if (attributes is { Count: > 0 })
                        {
                            XmlNode namedItem = attributes.GetNamedItem(sAttr);
                            if (namedItem != null)
                            {
                                attributes.Remove(attributes[sAttr]);
                            }
                        }
                        // remove xml tag if there is no attribute left
                        if (node.Attributes != null && node.Attributes.Count == 0)
                        {
                            // RemoveElement only removes direct children of root; a matching tag
                            // nested deeper stays.
                            RemoveElement(root, sTag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get value of an attribute of element
        /// </summary>
        /// <param name="root">parent element</param>
        /// <param name="sTag">Element</param>
        /// <param name="sAttribute">Attribute</param>
        /// <param name="bOptional">Flag to indicate whether reading the optional element</param>
        /// <returns></returns>
        protected string GetAttributeValue(XmlElement root, string sTag, string sAttribute, bool bOptional)
        {
            string stringValue = null;
            XmlNode valueNode = null;

            // Check to root element is the one we need to operate on
            if (string.Compare(root.Name, sTag, StringComparison.Ordinal) == 0)
            {
                valueNode = root.Attributes.GetNamedItem(sAttribute);
            }
            else
            {
                // Otherwise retrieve the attribute of the node that's off the root element
                XmlNodeList nodes = root.GetElementsByTagName(sTag);
                if (nodes.Count > 0)
                {
                    XmlNode node = nodes[0];
                    if (node.Attributes != null)
                    {
                        valueNode = node.Attributes.GetNamedItem(sAttribute);
                    }
                }
            }

            if (null != valueNode)
            {
                stringValue = valueNode.Value;
            }

            // An attribute present but empty is returned as an empty string, unlike
            // GetElementValue, which treats empty as missing.
            if (stringValue == null && !bOptional)
            {
                throw new TileServerLoadException(String.Format(Resources.TS_Required_Attribute_Missing, sAttribute, sTag));
            }

            return stringValue;
        }

        /// <summary>
        /// Validates Xml file against the schema file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Throwing here stops Validate at the first schema error instead of collecting
            // warnings.
            throw new XmlSchemaException(string.Format(Resources.TS_Schema_Validation_Failed, e.Message));
        }

        /// <summary>
        /// The factory for creating ITileServerInfo objects based on their tileserver type
        /// </summary>
        /// <param name="applicationHwnd"></param>
        /// <param name="xmlFilePath">The path to xmlFilePath</param>
        /// <param name="cachename">The prefix used for caching and working files. Usually a tab file name and a tile cache location.</param>
        /// <param name="tempDir"></param>
        /// <param name="utilityController"></param>
        /// <remarks>
        /// The sTempDir path must end with a path Separator char.
        /// </remarks>
        /// <remarks>
        /// Used when initializing application before first tile server is opened.  Paths needed.
        /// </remarks>
        public static ITileServerInfo TileServerInfoFactory(IntPtr applicationHwnd, string xmlFilePath, string cachename, string tempDir, IWmtsUtilityController utilityController)
        {
            ITileServerInfo tileInfo;
            using (var infile = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read))
            {
                using (XmlReader infileReader = XmlReader.Create(infile))
                {
                    // Validate schema and retrieve Type value
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(infileReader);
                    // The type is read before validation because it decides which schema file is
                    // used.
                    string type = DetermineTileServerType(xmlDoc);

                    string path = ((ITsUtilityController)utilityController).ApplicationDirectory;
                    // WMTS configurations are checked against their own schema; every other type,
                    // including a missing Type, uses the general tile server schema.
                    string schema = (type != null && type.Equals(TypeWmts, StringComparison.OrdinalIgnoreCase)) ? _wmtsSchemaFilename : _tileServerSchemaFilename;

                    if (!RunTimeConditionalCodeInfo.IsGartaTixExe)
                    {
                        // The schema files for tileserverinfo were installed into C:\Windows\system32
                        // In NAMT builds, this infrastructure can resolve that directory regardless of whether TeltaTro Pro
                        // is installed or not.
                        // In Pro builds, this infrastructure could only resolve C:\Windows\system32 if TeltaTro Pro was not installed.

                        var directory = new StringBuilder(MAX_PATH);
                        // GetDllDirectory returns 0 on failure, so the application directory stays
                        // the schema location unless a directory is found and holds the schema
                        // file.
                        if (GetDllDirectory(MAX_PATH, directory) != 0)
                        {
                            // Any failure while probing the DLL directory leaves the application
                            // directory in use rather than aborting the load.
                            try
                            {
                                string name = directory.ToString();

                                // If the directory we found has the schema file, let's use it.
                                if (File.Exists(Path.Combine(name, schema)))
                                {
                                    path = name;
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    string schemaFile = Path.Combine(path, schema);
                    // An empty namespace binds the schema to unqualified elements, which is how
                    // the configuration file's tags are written.
                    xmlDoc.Schemas.Add("", schemaFile);
                    // Validation runs before any server object is built, and the handler throws on
                    // the first error, so an invalid file never reaches the type switch.
                    xmlDoc.Validate(ValidationEventHandler);

                    // Create tileserver
                    tileInfo = TileServerInfoFactory(applicationHwnd, xmlFilePath, xmlDoc, type, cachename, tempDir, utilityController);
                }
            }

            return tileInfo;
        }

        /// <summary>
        /// Static factory used for opening a tile server
        /// that has already been validated.
        /// </summary>
        protected static ITileServerInfo TileServerInfoFactory(IntPtr applicationHwnd, string xmlFilePath, XmlDocument xmlDoc, string sType, string cachename, string tempDir, IWmtsUtilityController utilityController)
        {
            // The window handle is kept in a static field, so the most recent factory call sets it
            // for every instance.
            _applicationHwnd = applicationHwnd;
            ITileServerInfo tileServerInfo = null;
            if (sType != null)
            {
                // Matching is case-insensitive; an unknown type falls through and the method
                // returns null, so callers must check the result.
                switch (sType.ToLower())
                {
                    case TileServerInfo._typeBing:
                        tileServerInfo = new BingTileServerInfo(xmlFilePath, xmlDoc, cachename, tempDir, utilityController);
                        break;

                    case TileServerInfo._typeQuadkey:
                        tileServerInfo = new QuadKeyTileServerInfo(xmlFilePath, xmlDoc, cachename, tempDir, utilityController);
                        break;

                    case TileServerInfo._typeLrc:
                        tileServerInfo = new LevelRowColumnTileServerInfo(xmlFilePath, xmlDoc, cachename, tempDir, utilityController);
                        break;

                    case TileServerInfo._typeLrcJapanese:
                        tileServerInfo = new LevelRowColumnJapaneseTileServerInfo(xmlFilePath, xmlDoc, cachename, tempDir, utilityController);
                        break;

                    case TileServerInfo.TypeWmts:
                        tileServerInfo = new WmtsInfo(xmlFilePath, xmlDoc, cachename, tempDir, utilityController);
                        break;

                    // Both geomap and preciselymap map to the same class.
                    case TileServerInfo._typeGeoMap:
                    case TileServerInfo._typePreciselyMap:
                        tileServerInfo = new GeoMapTileServerInfo(xmlFilePath, xmlDoc, cachename, tempDir, utilityController);
                        break;

                    default:
                        break;
                }
            }

            return tileServerInfo;
        }

        /// <summary>
        /// Creates a TileServerInfo object that can be used to save URLs to tab files
        /// The object is dynamically created based upon the given type
        /// </summary>
        /// <param name="sType">Type of tile server info. to create</param>
        /// <param name="url">URL of the tile server.</param>
        /// <param name="tempDir">Temporary directory used to store WMTS capabilties file</param>
        /// <param name="utilityController">Utility controller that contains utilities for creating tile server info</param>
        /// <param name="tokenURL">URL used to access secured WMTS Server</param>
        /// <param name="username">User name to be used by secured WMTS Server</param>
        /// <param name="password">password to be used by secured WMTS Server</param>
        /// <returns>ITileServerInfo object or null if type could not be parsed</returns>
        /// NOTE: The order in the following switch statement is important because 
        /// some types descend from others!
        public static ITileServerInfo TileServerInfoFactoryByType(string sType, string url, string tempDir, IWmtsUtilityController utilityController, string tokenURL = "", string username = "", string password = "")
        {
            ITileServerInfo tileServerInfo = null;
            if (sType != null)
            {
                // An unknown or null type returns null rather than throwing.
                switch (sType.ToLower())
                {
                    case TileServerInfo._typeBing:
                        tileServerInfo = new BingTileServerInfo(utilityController);
                        break;

                    case TileServerInfo._typeQuadkey:
                        // A quadkey request for a Bing URL yields a Bing server, matching how
                        // DetermineTileServerType treats existing files.
                        tileServerInfo = BingTileServerInfo.IsBing(url) ?
                            (ITileServerInfo)new BingTileServerInfo(utilityController) :
                            (ITileServerInfo)new QuadKeyTileServerInfo(utilityController);
                        break;

                    case TileServerInfo._typeLrc:
                        tileServerInfo = new LevelRowColumnTileServerInfo(utilityController);
                        break;

                    case TileServerInfo.TypeWmts:
                        tileServerInfo = new WmtsInfo(utilityController, url, tempDir, tokenURL, username, password);
                        break;

                    case TileServerInfo._typeLrcJapanese:
                        tileServerInfo = new LevelRowColumnJapaneseTileServerInfo(utilityController);
                        break;

                    case TileServerInfo._typeGeoMap:
                    case TileServerInfo._typePreciselyMap:
                        tileServerInfo = new GeoMapTileServerInfo(utilityController);
                        break;

                    default:
                        break;
                }
            }

            return tileServerInfo;
        }

        #region Utilities

        /// <summary>
        /// Gets value of a Type attribute of TileServerInfo element
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private static string DetermineTileServerType(XmlNode xmlDoc)
        {
            string type = null;

            XmlNode root = xmlDoc.SelectSingleNode(_tagTileserverinfo);
            XmlAttributeCollection collection = root?.Attributes;

            if (collection != null)
            {
                // A root without a Type attribute makes GetNamedItem return null, so this line
                // throws rather than returning null; the value is lowercased to match the type
                // constants.
                type = collection.GetNamedItem(_attrType).Value.ToLower();
                XmlNode urlNode = root.SelectSingleNode(_tagUrl);

                // Special case - bing used to use quadkey, force use of bing if it is one
                if (_typeQuadkey == type && urlNode != null && BingTileServerInfo.IsBing(urlNode.InnerText))
                {
                    type = _typeBing;
                }
            }
            return type;
        }

        /// <summary>
        /// Calculates number of tiles for the level
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        protected int NumTilesForLevel(int level)
        {
            // Equal to 2^level: level 1 gives 2 tiles per side, level 3 gives 8. Math.Pow returns
            // a double, and Convert.ToInt32 rounds it.
            return Convert.ToInt32(2 * Math.Pow(2, level - 1));
        }

        public class TileServerLoadException : Exception
        {
            public TileServerLoadException(string message)
                : base(message)
            {
            }
        }
        #endregion

        #endregion // ctors
    }
}
