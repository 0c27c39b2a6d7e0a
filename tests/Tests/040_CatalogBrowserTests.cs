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
            var info = new DistributionInfo("http://127.0.0.1/wms?SERVICE=WMS&REQUEST=GetMap&LAYERS=roads&SRS=EPSG:4326&BBOX=-10,40,5,60", "OGC:WMS", "Roads", null);

            Assert.IsType<WmsDistributionInfoHandler>(DistributionInfoHandlers.GetHandler(info));
        }

        [Fact]
        public void WmsGetMapUrlWritesADefinitionAndRegistersIt()
        {
            string name = "Roads " + Guid.NewGuid().ToString("N").Substring(0, 8);
            var info = new DistributionInfo("http://127.0.0.1/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.1.1&LAYERS=roads&SRS=EPSG:4326&BBOX=-10,40,5,60&FORMAT=image/png", "OGC:WMS", name, null);
            IDistributionInfoHandler handler = DistributionInfoHandlers.GetHandler(info);

            FileLaunchInfo tab = handler.Handle(info).Single();
            string xml = tab.FileInfo.FullName.ToLower().Replace(".tab", ".xml");
            try
            {
                Assert.Equal(name, tab.GetParam("TableAlias"));
                Assert.Contains("Register Table \"" + xml + "\" Type \"WMS\" CoordSys Earth Projection 1, 104 into \"" + tab.FileInfo.FullName + "\"", TeltaTroCore.RecordedCommands);
                var doc = new System.Xml.XmlDocument();
                using (var stream = File.OpenRead(xml)) doc.Load(stream);
                Assert.Equal("roads", doc.SelectSingleNode("/MI_WMS_DEFINITION/Layer/Name").InnerText);
                Assert.Equal("http://127.0.0.1/wms?", doc.SelectSingleNode("/MI_WMS_DEFINITION/HTTP/@GetMap").Value);
            }
            finally
            {
                File.Delete(xml);
            }
        }

        [Fact]
        public void OsmTileUrlCreatesATileServerTableAndMapsIt()
        {
            var info = new DistributionInfo("https://tile.openstreetmap.org/5/10/12.png", null, "OSM base", null);
            IDistributionInfoHandler handler = DistributionInfoHandlers.GetHandler(info);

            Assert.Equal("OpenStreetMapTileServerDistributionInfoHandler", handler.GetType().Name);
            Assert.Null(handler.Handle(info));

            var commands = TeltaTroCore.RecordedCommands;
            string create = commands.Last(c => c.StartsWith("Create Table OSM_base "));
            Assert.Contains(" Type TILESERVER TileType \"LevelRowColumn\" URL \"https://tile.openstreetmap.org/{LEVEL}/{ROW}/{COL}.png\" StartTileNum 0 MaxLevel 18 MinLevel 0 Height 256 CoordSys Earth Projection 10, 157", create);
            Assert.Matches("File \"[^\"]+\"", create);
            Assert.Equal("Map From OSM_base", commands[commands.ToList().LastIndexOf(create) + 1]);
        }

        [Fact]
        public void WorkspaceFileIsRunByTheWorkspaceLauncher()
        {
            var info = new DistributionInfo(@"\\server\maps\roads.wor", "FILE", "Roads", null);
            IDistributionInfoHandler handler = DistributionInfoHandlers.GetHandler(info);
            Assert.IsType<FileDistributionInfoHandler>(handler);

            FileLaunchInfo file = handler.Handle(info).Single();
            IFileLauncher launcher = FileLaunchers.GetLauncher(file);
            string table = null;
            Assert.IsType<TeltaTroWorkspaceFileLauncher>(launcher);
            Assert.Null(launcher.Launch(file, ref table));

            Assert.Contains("Run Application \"" + file.FileInfo.FullName + "\"", TeltaTroCore.RecordedCommands);
        }
    }

    public class CatalogBrowserOptionsTests
    {
        [Fact]
        public void OptionsSurviveWriteAndLoad()
        {
            string file = Path.Combine(Path.GetTempPath(), "cbo-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                var options = new CatalogBrowserOptions();
                options.PageSize = 40;
                options.DefaultView = LANVARIO.Ogc.Csw.Client.ElementSetType.full;
                options.GetRecordsTimeout = 90000;
                options.BBoxOverlayStyle.Pen.Width = 3;
                options.DockWindowState.DockState.Position = TeltaTro.MelsaNex.Interop.DockPosition.DockRight;
                options.RecordDetailWindowPosition = new System.Drawing.Rectangle(10, 20, 300, 400);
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
            using (var server = new LocalCswServer { TypeName = "gmd:MD_Metadata" })
            {
                server.Records.Add("r1", "Roads of Kent");
                var catalog = new CatalogServicesUI.Server("Local", server.Url);
                var discovery = new Discovery(new OGC_Service(catalog.Url, catalog.Capabilities, null));
                GetRecordsRequest request = discovery.CreateGetRecordsRequest();
                request.TypeNames = catalog.RecordTypeName;
                request.TypeNamesNamespace = CatalogServicesUI.SchemaViewerFactory.GetRecordTypeNamespace(request.TypeNames);
                request.FilterConstraint = CatalogServicesUI.SchemaViewerFactory.CreateTextFilter(catalog.RecordTypeName, "Kent");

                Assert.Equal(1, discovery.GetRecords(request).SearchResults.NumberOfRecordsMatched);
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
            Assert.Null(CatalogServicesUI.SchemaViewerFactory.GetRecordTypeNamespace("csw:Record"));
            Assert.Contains(">AnyText<", LANVARIO.Ogc.Filter.Utilities.ToXmlString(CatalogServicesUI.SchemaViewerFactory.CreateTextFilter("rim:RegistryPackage", "Kent")));
        }
    }
}
