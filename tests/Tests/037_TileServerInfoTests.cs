/*
 * Loads tile-server definitions from XML and checks which tile server kind is built and what tile
 * URLs and request timeouts it produces. Load writes the XML into a temporary directory of its own
 * and passes both the file and that directory to TileServerInfoFactory. The factory validates the
 * XML against the schema and picks the type. The static constructor sets a process-wide flag
 * before any test runs, so every load in this class takes the same path.
 */
using System;
using System.IO;
using System.Xml.Schema;
using TeltaTro.MelsaNex.MiTileServer;
using TeltaTro.MelsaNex.MiTileServer.Controllers;
using TeltaTro.MelsaNex.MiTileServer.Misc;
using Xunit;

namespace Tests
{
    public class TileServerInfoTests
    {
        static TileServerInfoTests()
        {
            // Loaded as by the desktop program: schemas from the application directory.
            RunTimeConditionalCodeInfo.IsGartaTixExe = true;
        }

        private static ITileServerInfo Load(string xml)
        {
            // A random folder name per call keeps files from repeated or parallel runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "tileserver-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "server.xml");
            File.WriteAllText(file, xml);
            // The directory is passed with a trailing separator; "cache" and IntPtr.Zero are the
            // same for every load here.
            return TileServerInfo.TileServerInfoFactory(IntPtr.Zero, file, "cache", dir + Path.DirectorySeparatorChar, new TileServerUtilityController());
        }

        [Fact]
        public void LevelRowColumnFile_LoadsAndRequestFactoryBuildsTileUrl()
        {
            var info = Load("<TileServerInfo Type=\"LevelRowColumn\"><Url>http://127.0.0.1/tiles/{LEVEL}/{COL}/{ROW}.png</Url>" +
                            "<Timeouts RequestTimeout=\"7\"/><MaxLevel>18</MaxLevel><TileSize Height=\"256\"/><Origin>sw</Origin></TileServerInfo>");

            Assert.IsType<LevelRowColumnTileServerInfo>(info);
            // Arguments are level 3, column 5 and row 1, which fill {LEVEL}, {COL} and {ROW} in
            // this template.
            var request = new TileServerRequestFactory(info, 3, 5, 1).CreateHttpWebRequest();
            // South-west origin: row 1 of the 8 rows at level 3 is row 6 counted from the bottom.
            Assert.Equal("http://127.0.0.1/tiles/3/5/6.png", request.RequestUri.ToString());
            // RequestTimeout is given in seconds in the file: 7 becomes 7000 milliseconds on the
            // request.
            Assert.Equal(7000, request.Timeout);
            // The file sets no read-write timeout, so this is the value a request gets without
            // one.
            Assert.Equal(30000, request.ReadWriteTimeout);
        }

        [Fact]
        public void QuadKeyFile_BuildsQuadKeyUrl_AndBingUrlMakesBingServer()
        {
            var info = Load("<TileServerInfo Type=\"quadkey\"><Url>http://127.0.0.1/q/{QUADKEY}.jpeg</Url><MaxLevel>16</MaxLevel><TileSize Height=\"256\"/></TileServerInfo>");
            Assert.IsType<QuadKeyTileServerInfo>(info);
            // GetUrl takes level, column, row: column 3 is 011 and row 5 is 101, and each quadkey
            // digit from the top bit is the column bit plus twice the row bit, 0+2=2, 1+0=1,
            // 1+2=3, giving "213".
            Assert.Equal("http://127.0.0.1/q/213.jpeg", info.GetUrl(3, 3, 5));

            var bing = Load("<TileServerInfo Type=\"quadkey\"><Url>http://r0.ortho.tiles.virtualearth.net/tiles/r</Url><MaxLevel>19</MaxLevel><TileSize Height=\"256\"/></TileServerInfo>");
            // The same quadkey type yields the Bing class when the URL points at the Bing tile
            // host.
            Assert.IsType<BingTileServerInfo>(bing);
            // Level 2, column 1, row 1: bits 01 and 01 give digits 0 and 3, appended straight
            // after the URL with no placeholder, so "r" becomes "r03".
            Assert.Equal("http://r0.ortho.tiles.virtualearth.net/tiles/r03", bing.GetUrl(2, 1, 1));
        }

        [Fact]
        public void SettingDefaults_RemovesTheStoredElements()
        {
            var info = Load("<TileServerInfo Type=\"LevelRowColumn\"><Url>http://127.0.0.1/tiles/{LEVEL}/{COL}/{ROW}.png</Url>" +
                            "<Timeouts RequestTimeout=\"7\"/><MaxLevel>18</MaxLevel><MinLevel>2</MinLevel><TileSize Height=\"256\"/></TileServerInfo>");

            // MinLevel 2 and RequestTimeout 7 from the file are replaced by the defaults, and
            // reading back must return exactly those defaults.
            info.MinLevel = info.DefaultMinLevel;
            info.RequestTimeout = info.DefaultRequestTimeout;

            Assert.Equal(info.DefaultMinLevel, info.MinLevel);
            Assert.Equal(info.DefaultRequestTimeout, info.RequestTimeout);
        }

        [Fact]
        public void FileBreakingSchema_IsRefused()
        {
            // MaxLevel is required by tileserverschema.xsd.
            Assert.Throws<XmlSchemaException>(() =>
                Load("<TileServerInfo Type=\"levelrowcolumn\"><Url>http://127.0.0.1/{LEVEL}</Url><TileSize Height=\"256\"/></TileServerInfo>"));
        }

        [Fact]
        public void NewWmtsEntry_WrittenAndLoaded_BuildsGetTileUrl()
        {
            // Builds a new WMTS entry in memory from its type name instead of from a file.
            var info = (WmtsInfo)TileServerInfo.TileServerInfoFactoryByType("wmts", "http://127.0.0.1/wmts", Path.GetTempPath(), new TileServerUtilityController());
            info.Layer = "roads";
            info.Format = "image/png";
            info.TileMatrixSet = "WebMercator";
            info.MaxLevel = 18;
            info.TileSize = new Size(256, 256);
            // Level 4 is tied to the tile matrix identifier "WM:4", which is what the URL carries
            // for that level.
            info.SetTileMatrix(4, "WM:4");
            string file = Path.Combine(Path.GetTempPath(), "wmts-" + Path.GetRandomFileName() + ".xml");
            // Writing and then reloading through Load makes the written file pass the same schema
            // check as a hand-written one.
            info.WriteXml(file);

            var loaded = Load(File.ReadAllText(file));
            // Format and tile matrix are URL-encoded, with the slash and colon as %2F and %3A.
            // STYLE stays empty because none was set, and row 2 and column 9 come from GetUrl(4,
            // 9, 2).
            Assert.Equal("http://127.0.0.1/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=roads&STYLE=&FORMAT=image%2Fpng" +
                         "&TILEMATRIXSET=WebMercator&TILEMATRIX=WM%3A4&TILEROW=2&TILECOL=9", loaded.GetUrl(4, 9, 2));
        }
    }
}
