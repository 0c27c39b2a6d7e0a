/*
 * Follows the catalog code from a found record to the core. Handlers turn a record's distribution
 * link into files or recorded MapBasic commands, and launchers open those files. Other tests cover
 * options persisting through XML, CSW searches against a local server, and extents obtained
 * through InteropHelper calls. Asserts read the latest matching entries of
 * TeltaTroCore.RecordedCommands rather than the whole list. Files the handlers write are deleted
 * in finally blocks, so a failed assertion leaves nothing behind.
 */
using System;
using System.IO;
using System.Linq;
using LANVARIO.MIPro;
using LANVARIO.Ogc.Csw.Client;
using SchemaProviderDefinitions;
using TeltaTro.Application;
using Xunit;

namespace Tests
{
    public class DistributionInfoHandlerTests
    {
        [Fact]
        public void WmsGetMapUrlGoesToTheWmsHandler()
        {
            // The OGC:WMS protocol and a GetMap query are what the handler lookup sees for this
            // link.
            var info = new DistributionInfo("http://127.0.0.1/wms?SERVICE=WMS&REQUEST=GetMap&LAYERS=roads&SRS=EPSG:4326&BBOX=-10,40,5,60", "OGC:WMS", "Roads", null);

            Assert.IsType<WmsDistributionInfoHandler>(DistributionInfoHandlers.GetHandler(info));
        }

        [Fact]
        public void WmsGetMapUrlWritesADefinitionAndRegistersIt()
        {
            // An eight-character piece of a new GUID makes the alias, and so the written file
            // names, differ on every run.
            string name = "Roads " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var info = new DistributionInfo("http://127.0.0.1/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.1.1&LAYERS=roads&SRS=EPSG:4326&BBOX=-10,40,5,60&FORMAT=image/png", "OGC:WMS", name, null);
            IDistributionInfoHandler handler = DistributionInfoHandlers.GetHandler(info);

            // The WMS handler returns exactly one table file; Single fails if it returns none or
            // several.
            FileLaunchInfo tab = handler.Handle(info).Single();
            // The XML definition is expected beside the table under the same name, lowercased,
            // with .xml in place of .tab.
            string xml = tab.FileInfo.FullName.ToLower().Replace(".tab", ".xml");
            try
            {
                Assert.Equal(name, tab.GetParam("TableAlias"));
                // The register command must name the XML definition as its source and the table
                // file as its target, in that order.
                Assert.Contains("Register Table \"" + xml + "\" Type \"WMS\" CoordSys Earth Projection 1, 104 into \"" + tab.FileInfo.FullName + "\"", TeltaTroCore.RecordedCommands);
                var doc = new System.Xml.XmlDocument();
                using (var stream = File.OpenRead(xml)) doc.Load(stream);
                Assert.Equal("roads", doc.SelectSingleNode("/MI_WMS_DEFINITION/Layer/Name").InnerText);
                // The GetMap address keeps only the part up to and including the question mark;
                // the layer name is stored separately from the dropped query.
                Assert.Equal("http://127.0.0.1/wms?", doc.SelectSingleNode("/MI_WMS_DEFINITION/HTTP/@GetMap").Value);
            }
            finally
            {
                File.Delete(xml);
                File.Delete(tab.FileInfo.FullName);
            }
        }

        [Fact]
        public void WmsDefinitionWrittenUnderADecimalCommaLocaleKeepsPointDecimals()
        {
            string name = "Rivers " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var info = new DistributionInfo("http://127.0.0.1/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.1.1&LAYERS=rivers&SRS=EPSG:4326&BBOX=-10.5,40.25,5,60&FORMAT=image/png", "OGC:WMS", name, null);
            // The thread's culture is swapped only around Handle and restored in finally, so the
            // later parsing and asserts run under the original culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so -10.5 would come out as
            // -10,5 if the writer followed the current culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            FileLaunchInfo tab;
            try
            {
                tab = DistributionInfoHandlers.GetHandler(info).Handle(info).Single();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            string xml = tab.FileInfo.FullName.ToLower().Replace(".tab", ".xml");
            try
            {
                var doc = new System.Xml.XmlDocument();
                using (var stream = File.OpenRead(xml)) doc.Load(stream);
                // minx and miny come from the first two BBOX values, -10.5 and 40.25, and must
                // keep their decimal points.
                Assert.Equal("-10.5 40.25", doc.SelectSingleNode("/MI_WMS_DEFINITION/Layer/BoundingBox/@minx").Value + " " + doc.SelectSingleNode("/MI_WMS_DEFINITION/Layer/BoundingBox/@miny").Value);
            }
            finally
            {
                File.Delete(xml);
                File.Delete(tab.FileInfo.FullName);
            }
        }

        [Fact]
        public void OsmTileUrlCreatesATileServerTableAndMapsIt()
        {
            var info = new DistributionInfo("https://tile.openstreetmap.org/5/10/12.png", null, "OSM base", null);
            IDistributionInfoHandler handler = DistributionInfoHandlers.GetHandler(info);

            // The handler class is checked by its name only.
            Assert.Equal("OpenStreetMapTileServerDistributionInfoHandler", handler.GetType().Name);
            // A null result means the handler issues its own commands instead of returning files
            // to launch.
            Assert.Null(handler.Handle(info));

            var commands = TeltaTroCore.RecordedCommands;
            // The alias "OSM base" becomes the table name OSM_base; Last picks the latest such
            // command among any that earlier tests recorded.
            string create = commands.Last(c => c.StartsWith("Create Table OSM_base "));
            // The level, row and column numbers of the sample tile link become {LEVEL}, {ROW} and
            // {COL}, so 5/10/12 turns into the template.
            Assert.Contains(" Type TILESERVER TileType \"LevelRowColumn\" URL \"https://tile.openstreetmap.org/{LEVEL}/{ROW}/{COL}.png\" StartTileNum 0 MaxLevel 18 MinLevel 0 Height 256 CoordSys Earth Projection 10, 157", create);
            // The table file path is generated, so only the presence of a quoted File clause is
            // checked.
            Assert.Matches("File \"[^\"]+\"", create);
            // The map command must directly follow the create command in the record.
            Assert.Equal("Map From OSM_base", commands[commands.ToList().LastIndexOf(create) + 1]);
        }

        [Fact]
        public void WorkspaceFileIsRunByTheWorkspaceLauncher()
        {
            // A UNC workspace path with the FILE protocol goes to the plain file handler.
            var info = new DistributionInfo(@"\\server\maps\roads.wor", "FILE", "Roads", null);
            IDistributionInfoHandler handler = DistributionInfoHandlers.GetHandler(info);
            Assert.IsType<FileDistributionInfoHandler>(handler);

            FileLaunchInfo file = handler.Handle(info).Single();
            IFileLauncher launcher = FileLaunchers.GetLauncher(file);
            string table = null;
            Assert.IsType<TeltaTroWorkspaceFileLauncher>(launcher);
            // The workspace launcher returns no further files; its work is done by a Run
            // Application command.
            Assert.Null(launcher.Launch(file, ref table));

            Assert.Contains("Run Application \"" + file.FileInfo.FullName + "\"", TeltaTroCore.RecordedCommands);
        }

        [Fact]
        public void StandardFileUrlGivesTheLocalPath()
        {
            // %20 must be decoded to a space, and the forward slashes must become a Windows path.
            var info = new DistributionInfo("file:///C:/My%20Maps/roads.wor", "FILE", "Roads", null);

            FileLaunchInfo file = DistributionInfoHandlers.GetHandler(info).Handle(info).Single();

            // Only the end of the full path is compared, so any prefix the runtime adds stays out
            // of the check.
            Assert.EndsWith(@"C:\My Maps\roads.wor", file.FileInfo.FullName);
        }

        /// <summary>
        /// The catalogue's Open of a raster link (MetadataManager.cs:1187-1203): the raster launcher registers the image, then the
        /// table launcher opens the table file and asks its name (TeltaTroTabFileLauncher.cs:44, :52; it reads the keyboard, which
        /// needs WPF, so its two calls are made here), and the metadata keys are set on that name (MetadataManager.cs:1841).
        /// </summary>
        [Fact]
        public void RasterFileLinkRegistersATableThatOpensAsARasterTable_AndTakesTheMetadataKeys()
        {
            // Reset clears the recorded state first, so Last in the final assert sees this test's
            // metadata command.
            TeltaTroCore.Reset();
            var info = new DistributionInfo(Path.Combine(Path.GetTempPath(), "dem.tif"), "FILE", "DEM", null);
            FileLaunchInfo file = DistributionInfoHandlers.GetHandler(info).Handle(info).Single();
            string table = null;
            // The raster launcher registers the image and hands back the table file that opens it.
            FileLaunchInfo tab = FileLaunchers.GetLauncher(file).Launch(file, ref table).Single();
            try
            {
                TeltaTroCore.RunMapBasicCommand("Open Table \"" + tab.FileInfo.FullName + "\" View Automatic");
                // Helper returns the method's result first, so [0] is the table name for argument
                // 0.
                table = (string)CatalogExtentsTests.Helper("GetTableInfoName", 0)[0];
                CatalogExtentsTests.Helper("SetTableMetadata", table, @"\OGC\CSW\URL", "http://127.0.0.1/csw");

                // The table opened from the file takes the file's base name.
                Assert.Equal(Path.GetFileNameWithoutExtension(tab.FileInfo.Name), table);
                Assert.Equal("4", TeltaTroCore.EvalMapBasicCommand("TableInfo(" + table + ", 3)"));
                // The metadata command must be the last one recorded, after the open and the name
                // query.
                Assert.Equal("Metadata Table " + table + @" SetKey ""\OGC\CSW\URL"" To ""http://127.0.0.1/csw""", TeltaTroCore.RecordedCommands.Last());
            }
            finally
            {
                File.Delete(tab.FileInfo.FullName);
            }
        }
    }

    public class CatalogBrowserOptionsTests
    {
        [Fact]
        public void OptionsSurviveWriteAndLoad()
        {
            // A GUID in the name gives each run its own options file, which is deleted in finally.
            string file = Path.Combine(Path.GetTempPath(), "cbo-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var options = new CatalogBrowserOptions();
                options.PageSize = 40;
                options.DefaultView = LANVARIO.Ogc.Csw.Client.ElementSetType.full;
                // GetRecordsTimeout is read back below through
                // TimeoutConfigurationData.RequestTimeout, so after a load both must hold the same
                // value.
                options.GetRecordsTimeout = 90000;
                options.BBoxOverlayStyle.Pen.Width = 3;
                options.DockWindowState.DockState.Position = TeltaTro.MelsaNex.Interop.DockPosition.DockRight;
                options.RecordDetailWindowPosition = new System.Drawing.Rectangle(10, 20, 300, 400);
                // Writing and then loading covers nested settings such as the overlay pen, the
                // dock position and the window rectangle, not only top-level values.
                options.WriteToFile(file);

                CatalogBrowserOptions loaded = CatalogBrowserOptions.LoadFromFile(file);

                Assert.Equal(40, loaded.PageSize);
                Assert.Equal(LANVARIO.Ogc.Csw.Client.ElementSetType.full, loaded.DefaultView);
                Assert.Equal(90000, loaded.TimeoutConfigurationData.RequestTimeout);
                Assert.Equal(3, loaded.BBoxOverlayStyle.Pen.Width);
                Assert.Equal(TeltaTro.MelsaNex.Interop.DockPosition.DockRight, loaded.DockWindowState.DockState.Position);
                Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 400), loaded.RecordDetailWindowPosition);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    public class CatalogSearchTests
    {
        [Fact]
        public void TextSearchOnARecordTypeWithSemanticsNamesItsFieldsAndDetailsComeInItsSchema()
        {
            // CatalogBrowserUserControl.NewSearch and Page (WPF) join these calls.
            using (var server = new LocalCswServer { TypeNames = new[] { "gmd:MD_Metadata" } })
            {
                // With only gmd:MD_Metadata advertised, the catalog takes it as its record type.
                server.Records.Add("r1", "Roads of Kent");
                var catalog = new CatalogServicesUI.Server("Local", server.Url);
                var discovery = new Discovery(new OGC_Service(catalog.Url, catalog.Capabilities, null));
                GetRecordsRequest request = discovery.CreateGetRecordsRequest();
                request.TypeNames = catalog.RecordTypeName;
                // The gmd prefix maps to the ISO namespace, which the query writes as an xmlns on
                // typeNames and on the property names.
                request.TypeNamesNamespace = CatalogServicesUI.SchemaViewerFactory.GetRecordTypeNamespace(request.TypeNames);
                // For the gmd record type, the text filter names gmd:title, gmd:abstract and
                // gmd:keyword instead of AnyText, as the asserts below check.
                request.FilterConstraint = CatalogServicesUI.SchemaViewerFactory.CreateTextFilter(catalog.RecordTypeName, "Kent");

                Assert.Equal(1, discovery.GetRecords(request).SearchResults.NumberOfRecordsMatched);
                // Bodies holds the request bodies the server received; the last one is the
                // GetRecords request just sent.
                string body = server.Bodies.Last();
                Assert.Contains("<csw:Query typeNames=\"gmd:MD_Metadata\" xmlns:gmd=\"http://www.isotc211.org/2005/gmd\">", body);
                Assert.Contains("<ogc:PropertyName xmlns:gmd=\"http://www.isotc211.org/2005/gmd\">gmd:title</ogc:PropertyName>", body);
                Assert.Contains(">gmd:abstract<", body);
                Assert.Contains(">gmd:keyword<", body);
                Assert.DoesNotContain("AnyText", body);

                // Details (ShowDetailRecord -> IRecordBrowser.CurrentAs -> GetDetailRecord, WPF) ask for the record in the
                // schema of the record type; the Iso19139 provider (WPF) makes the links of the gmd record.
                var detail = discovery.GetRecordById(ElementSetType.full, CatalogServicesUI.SchemaViewerFactory.GetRecordTypeNamespace(catalog.RecordTypeName), new[] { "r1" });
                Assert.Contains("outputSchema=\"http://www.isotc211.org/2005/gmd\"", server.Bodies.Last());
                Assert.Contains("<gmd:CI_OnlineResource>", detail.Records.Single().RawValue);
            }
            // csw:Record has no namespace mapping, and rim:RegistryPackage still gets an AnyText
            // property in its filter.
            Assert.Null(CatalogServicesUI.SchemaViewerFactory.GetRecordTypeNamespace("csw:Record"));
            Assert.Contains(">AnyText<", LANVARIO.Ogc.Filter.Utilities.ToXmlString(CatalogServicesUI.SchemaViewerFactory.CreateTextFilter("rim:RegistryPackage", "Kent")));
        }

        [Fact]
        public void RecordWindowNextThenPrevious_AsksInTheCatalogsDetailSchema_SoTheLinksStay()
        {
            // RecordDetailWindow's Previous/Next (WPF) -> ResultsRecordBrowser.CurrentAs(Server.DetailOutputSchema) -> GetDetailRecord.
            using (var server = new LocalCswServer { TypeNames = new[] { "csw:Record", "gmd:MD_Metadata" } })
            {
                server.Records.Add("r1", "Roads of Kent");
                server.Records.Add("r2", "Rivers of Kent");
                // r2 exists but only in Dublin Core, so a request in the ISO schema returns no
                // record for it.
                server.DublinCoreOnly.Add("r2");
                var catalog = new CatalogServicesUI.Server("Local", server.Url);
                var discovery = new Discovery(new OGC_Service(catalog.Url, catalog.Capabilities, null));
                // Every detail request asks in the catalog's DetailOutputSchema, and an empty
                // response gives null.
                Func<string, string> detail = id => discovery.GetRecordById(ElementSetType.full, catalog.DetailOutputSchema, new[] { id }).Records.SingleOrDefault()?.RawValue;

                Assert.Contains("<gmd:CI_OnlineResource>", detail("r1"));
                Assert.Null(detail("r2"));
                // Asking for r1 again after the empty answer for r2 must still return the ISO
                // record with its links.
                Assert.Contains("<gmd:CI_OnlineResource>", detail("r1"));
                // All three detail requests, including the one after the empty answer, must carry
                // the ISO output schema.
                Assert.Equal(3, server.Bodies.Count(b => b.Contains("outputSchema=\"http://www.isotc211.org/2005/gmd\"")));
            }
        }
    }

    /// <summary>
    /// The Extents list asks the core for its map windows (MetadataManager.GetOpenWindowInfos: WindowInfo type 1), a map's
    /// bounds (GetMapperBoundingBox) and the selection's box (OnRetrieveSelectionBBox), through InteropHelper. MetadataManager
    /// holds WPF fields and does not load under Mono, so its InteropHelper calls are made here as it makes them.
    /// </summary>
    public class CatalogExtentsTests
    {
        /// <summary>
        /// Finds InteropHelper by name in MetadataManager's assembly and calls the static overload
        /// whose first parameter type equals the runtime type of args[0]. So args needs a non-null
        /// first item, and exactly one overload may match. The result comes first, followed by the
        /// remaining arguments. Out values that Invoke writes back into args therefore appear in
        /// their positions, as with the four 0d placeholders of GetMapperBounds.
        /// </summary>
        internal static object[] Helper(string method, params object[] args)
        {
            var helper = typeof(MetadataManager).Assembly.GetType("LANVARIO.MIPro.InteropHelper");
            var result = helper.GetMethods().Single(m => m.Name == method && m.GetParameters()[0].ParameterType == args[0].GetType()).Invoke(null, args);
            return new[] { result }.Concat(args.Skip(1)).ToArray();
        }

        [Fact]
        public void ExtentsListTheMapWindow_WithItsLayersBounds_AndTheSelectionsBox()
        {
            string dir = Path.Combine(Path.GetTempPath(), "extents-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Writes a minimal native table definition whose Bounds clause sets the extent the
            // core reports for that table.
            string Tab(string name, string bounds)
            {
                string tab = Path.Combine(dir, name + ".tab");
                File.WriteAllText(tab, "!table\n!version 300\n\nDefinition Table\n  Type NATIVE Charset \"WindowsLatin1\"\n" +
                    "  CoordSys Earth Projection 1, 104 Bounds " + bounds + "\n  Fields 1\n    Name Char (20) ;\n");
                return tab;
            }
            try
            {
                TeltaTroCore.RunMapBasicCommand("Open Table " + Tab("Parks", "(-10, 40) (5, 55)") + " As Parks");
                TeltaTroCore.RunMapBasicCommand("Open Table " + Tab("Lakes", "(0, 35) (20.5, 50)") + " As Lakes");
                TeltaTroCore.RunMapBasicCommand("Browse * From Lakes");
                // FrontWindowId read right after each command is the window that command opened.
                int browser = TeltaTroCore.FrontWindowId;
                TeltaTroCore.RunMapBasicCommand("Map From Parks, Lakes");
                int map = TeltaTroCore.FrontWindowId;

                // The map window must report 1 and the browser 2 for query 3.
                Assert.Equal("1 2", Helper("GetWindowInfo", map, 3)[0] + " " + Helper("GetWindowInfo", browser, 3)[0]);
                // The map's bounds are the union of both layers: min x -10 and max y 55 come from
                // Parks, and min y 35 and max x 20.5 come from Lakes.
                Assert.Equal(new object[] { -10d, 35d, 20.5, 55d }, Helper("GetMapperBounds", map, 0d, 0d, 0d, 0d).Skip(1));

                TeltaTroCore.RunMapBasicCommand("Select * From Lakes Where Name = \"Erie\"");
                // GetSelectionInfo returns the name of the selection table that the Select command
                // made.
                string selection = (string)Helper("GetSelectionInfo", 2)[0];
                // The selection box equals the declared bounds of Lakes, 0 to 20.5 by 35 to 50.
                Assert.Equal(new object[] { 0d, 35d, 20.5, 50d }, Helper("GetSelectionBounds", selection, 0d, 0d, 0d, 0d).Skip(1));
                Helper("CloseTable", selection);
                // Closing the selection leaves the two base tables open as the last two entries.
                Assert.Equal(new[] { "Parks", "Lakes" }, TeltaTroCore.OpenTables.Skip(TeltaTroCore.OpenTables.Count - 2).ToArray());
            }
            finally
            {
                // Closing by alias in finally releases the tables before the directory holding
                // their files is deleted.
                TeltaTroCore.RunMapBasicCommand("Close Table Parks");
                TeltaTroCore.RunMapBasicCommand("Close Table Lakes");
                Directory.Delete(dir, true);
            }
        }
    }
}
