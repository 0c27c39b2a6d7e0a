/*
 * Tests of the 3D view API. A saved view is read with the same invariant-culture Json.NET settings
 * that DeserializeModel uses, written back with SerializeModel, and checked two ways: every saved
 * value must survive, and a second round trip must give the same text. Other tests check that
 * Height's mode maps to its flags, and that both page writers produce the expected camera text for
 * each view type. The rest reach private writer steps by reflection and pass them StringWriters,
 * so the layer, terrain and style text can be inspected without a whole page. Each test instance
 * works in its own temporary folder, made in the constructor and deleted in Dispose.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TeltaTro.ThreeD.Api;
using Xunit;

namespace Tests
{
    public class ThreeDApiTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance for every test, so each test gets its own folder and fixed
        /// names such as saved.json cannot collide between tests.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "t005_" + Guid.NewGuid().ToString("N"));

        public ThreeDApiTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            // The delete is recursive and any exception is swallowed, so a file still held open
            // cannot fail a test that has already passed.
            try { Directory.Delete(_dir, true); } catch (Exception) { }
        }

        // A view as saved by the add-in: enums stored as numbers.
        private const string SavedView = @"{
  ""Caption"": ""City"",
  ""Version"": 1.5,
  ""Processor"": ""jsdeck"",
  ""Template"": ""deck.html"",
  ""DefaultView"": { ""latitude"": 41.9, ""longitude"": 12.5, ""zoom"": 11.25, ""target"": ""[12.5, 41.9, 0]"" },
  ""ViewType"": 3,
  ""Layers2D"": [ {
    ""Id"": ""roads"", ""Name"": ""Roads"", ""ThreeDLayerType"": ""GeoJsonLayer"", ""UseMask"": true,
    ""PrimaryDatasource"": { ""TableAlias"": ""Roads"", ""CachedDataFilePath"": ""Roads(1).geojson"", ""DominantObjectType"": ""Line"",
      ""Bounds"": { ""Left"": 12.1, ""Top"": 42.0, ""Right"": 12.9, ""Bottom"": 41.7 } },
    ""Style"": { ""LineColor"": ""255,0,0,255"", ""Themes"": [ { ""Id"": ""t1"", ""Type"": ""Unique"", ""Expression"": ""kind"",
      ""Bins"": [ { ""Value"": ""main"", ""Style"": { ""LineColor"": ""0,0,255,255"" } } ] } ] },
    ""LabelProperties"": { ""Position"": 3, ""LabelAnchor"": 2, ""LabelFont"": { ""Name"": ""Arial"", ""Size"": ""9"" } },
    ""Properties"": [ { ""Key"": ""lineWidthScale"", ""Value"": ""2"", ""OutputType"": ""number"", ""InputType"": ""float"" } ]
  } ],
  ""ElevationSources"": [ { ""Id"": ""dem"", ""Name"": ""DEM"", ""Type"": ""RGBTiles"", ""Uri"": ""http://127.0.0.1/t/{z}/{x}/{y}.png"", ""Field"": 1,
    ""ElevationDecoder"": { ""rScaler"": 256.0, ""gScaler"": 1.0, ""bScaler"": 0.00390625, ""offset"": -32768.0 } } ]
}";

        // DeserializeModel and the writers' GenerateHtml show a WPF MessageBox on failure, so under
        // Mono (no PresentationFramework) those methods do not compile; the view is read here with
        // the settings DeserializeModel uses, and written back with SerializeModel.
        private static MapVisualizationModel Load(string file)
        {
            // With the invariant culture, numbers such as 11.25 parse with a dot whatever the
            // machine's culture is.
            return JsonConvert.DeserializeObject<MapVisualizationModel>(File.ReadAllText(file),
                new JsonSerializerSettings { Culture = CultureInfo.InvariantCulture });
        }

        [Fact]
        public void SavedView_LoadsAndSavesBackTheSame()
        {
            var file = Path.Combine(_dir, "city.json");
            File.WriteAllText(file, SavedView);

            // The saved view stores its enums as numbers, and these asserts pin the mapping:
            // ViewType 3 is Orthographic, Position 3 is TopRight and LabelAnchor 2 is End.
            var model = Load(file);
            Assert.Equal(ViewType.Orthographic, model.ViewType);
            Assert.Equal(LabelProperties.LabelPosition.TopRight, model.Layers2D[0].LabelProperties.Position);
            Assert.Equal(LabelProperties.Anchor.End, model.Layers2D[0].LabelProperties.LabelAnchor);
            Assert.Equal("main", model.Layers2D[0].Style.Themes[0].Bins[0].Value);
            // The elevation Field is read into an unsigned property, hence the 1u.
            Assert.Equal(1u, model.ElevationSources[0].Field);

            var saved = Path.Combine(_dir, "saved.json");
            Assert.True(MapVisualizationModel.SerializeModel(saved, model));
            var written = JObject.Parse(File.ReadAllText(saved));
            // Only the saved text is walked, so the written file may hold extra properties, such
            // as defaults, but must keep every saved value at the same path.
            AssertContains(JObject.Parse(SavedView), written);
            // Enums are written back as numbers, not as names.
            Assert.Equal(3, (int)written["ViewType"]);

            var again = Path.Combine(_dir, "again.json");
            Assert.True(MapVisualizationModel.SerializeModel(again, Load(saved)));
            // A second load and save must give identical text, so once the defaults are filled in
            // the output is stable.
            Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
        }

        [Fact]
        public void HeightMode_SetsTheFlagsTheWritersRead()
        {
            var height = new Height();
            // A new Height starts in Absolute mode.
            Assert.Equal("Absolute", height.HeightMode);

            height.HeightMode = "Drape";
            // Setting the mode sets exactly one of the three flags that the page writers read.
            Assert.True(height.Drape);
            Assert.False(height.Absolute);
            Assert.False(height.RelativeToTerrain);

            // Saved as the flags only; read back, the mode is the same.
            var json = JsonConvert.SerializeObject(height);
            // Only the flags are serialized. HeightMode is worked out from them again when the
            // JSON is read back.
            Assert.DoesNotContain("HeightMode", json);
            Assert.Equal("Drape", JsonConvert.DeserializeObject<Height>(json).HeightMode);
        }

        [Fact]
        public void SerializeModel_RefusesANullModel()
        {
            var file = Path.Combine(_dir, "null.json");
            // A null model returns false, and no file is created at the path.
            Assert.False(MapVisualizationModel.SerializeModel(file, null));
            Assert.False(File.Exists(file));
        }

        /// <summary>Every value of expected is found, at the same path, in actual.</summary>
        private static void AssertContains(JToken expected, JToken actual)
        {
            // Recursive walk of expected: objects go property by property, arrays item by item,
            // and leaves are compared.
            if (expected is JObject eo)
            {
                foreach (var p in eo.Properties())
                {
                    // The JToken indexer gives null for an absent property, so the failure message
                    // names the path of the property that was not found.
                    Assert.True(actual[p.Name] != null, "missing " + p.Path);
                    AssertContains(p.Value, actual[p.Name]);
                }
            }
            else if (expected is JArray ea)
            {
                // Arrays must be the same length. If actual is not an array, the cast throws and
                // the test fails.
                Assert.Equal(ea.Count, ((JArray)actual).Count);
                for (var i = 0; i < ea.Count; i++)
                    AssertContains(ea[i], actual[i]);
            }
            else
            {
                // A leaf passes if it is deeply equal or has the same text. For example, the saved
                // font Size "9" still passes if it is written back as the number 9.
                Assert.True(JToken.DeepEquals(expected, actual) || expected.ToString() == actual.ToString(),
                    expected.Path + ": " + expected + " != " + actual);
            }
        }

        private static MapVisualizationModel CameraModel(ViewType viewType)
        {
            // An Orthographic argument comes back as Map, so this helper never returns an
            // Orthographic model; the orthographic case sets ViewType itself after building.
            return new MapVisualizationModel
            {
                ViewType = viewType == ViewType.Orthographic ? ViewType.Map : viewType,
                DefaultView = new ViewState { latitude = 41.5, longitude = 12.25, zoom = 9.5, pitch = 30, bearing = 10, maxZoom = 20 }
            };
        }

        [Fact]
        public void Writers_GiveTheCurrentViewOfEachViewType()
        {
            // Both writers are built with null and the temp folder, and every expectation below
            // must hold for each of them.
            IWebGlProcessor[] writers = { new JavaScriptDeckGlProcessor(null, _dir), new JavaScriptMapLibreProcessor(null, _dir) };
            foreach (var writer in writers)
            {
                // The third argument starts the returned text. With false, no transition settings
                // are written.
                var map = writer.GetCurrentView(CameraModel(ViewType.Map), false, "setViewState(");
                Assert.StartsWith("setViewState({ latitude: 41.5, longitude: 12.25, zoom: 9.5", map);
                Assert.Contains("pitch: 30, ", map);
                Assert.Contains("bearing: 10, ", map);
                Assert.DoesNotContain("transition", map);

                // With true, the transition settings are added. Because the view sets no
                // transitionDuration, the duration is 'auto'.
                var globe = writer.GetCurrentView(CameraModel(ViewType.Globe), true);
                Assert.Contains("maxZoom: 20", globe);
                Assert.Contains("transitionDuration: 'auto', onTransitionStart: onViewTransitionStart", globe);

                var ortho = CameraModel(ViewType.Map);
                ortho.ViewType = ViewType.Orthographic;
                // The orthographic camera uses target as [longitude, latitude, 0], so 12.25 comes
                // before 41.5.
                Assert.Contains("target: [12.25, 41.5, 0]", writer.GetCurrentView(ortho, false));
            }
        }

        [Fact]
        public void DeckGl_WritesTheTerrainLayerOfANewViewWithTheDefaultTerrain()
        {
            // A new view's default tile terrain source has no data source. GenerateHtml names WPF's MessageBox,
            // which Mono cannot load, so the page's layer writer that it calls for each elevation source runs here.
            var model = new MapVisualizationModel { DefaultView = new ViewState(), Version = 1, Template = "deckgl.html" };
            // A tiled RGB terrain source with a URI and a MaxZoom, but no data source, like the
            // default of a new view.
            var source = new ElevationSource { Name = "Terrain", Type = "RGBTiles", Tiled = true, Uri = "http://127.0.0.1/terrain/{z}/{x}/{y}.png", MaxZoom = 15 };
            var sw = new StringWriter(CultureInfo.InvariantCulture);
            // ProcessElevationSource is passed the model, the source, the writer and null, and its
            // text goes to sw.
            typeof(JavaScriptDeckGlProcessor).GetMethod("ProcessElevationSource", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new JavaScriptDeckGlProcessor(null, _dir), new object[] { model, source, sw, null });
            Assert.Contains("new deck.TerrainLayer({", sw.ToString());
            // The source URI is written quoted as the layer's elevationData.
            Assert.Contains("elevationData: \"http://127.0.0.1/terrain/{z}/{x}/{y}.png\",", sw.ToString());
        }

        [Fact]
        public void DeckGl_SizesThemedPointsByTheirOwnBin()
        {
            // A point layer's ranges theme that ignores zeros: the radius is the size accessor itself, and the
            // sizes have the zero range's entry first, like the values (the page pairs values[i] with sizes[i]).
            var theme = new Theme { Type = "Ranges", Expression = "Pop", IgnoreZerosOrNull = true };
            // The theme's default size is 18 and its single bin's size is 9.
            theme.DefaultStyle.SymbolSize = 18;
            theme.Bins.Add(new ThemeBin { RangeStart = 1, RangeEnd = 10 });
            theme.Bins[0].Style.SymbolSize = 9;
            var layer = new LayerModel { ThreeDLayerType = "GeoJsonLayer", PrimaryDatasource = new Datasource { DominantObjectType = "Point" } };
            layer.Style.StyleType = "Vector";
            layer.Style.SymbolShape = LayerStyle.DefaultSymbolShape;
            layer.Style.Themes.Add(theme);

            // args[4] starts empty. The asserts read it back after the call, because Invoke copies
            // ref and out values back into the array, while args[2] collects the layer text.
            var args = new object[] { new MapVisualizationModel(), layer, new StringWriter(), null, "" };
            typeof(JavaScriptDeckGlProcessor).GetMethod("ProcessLayer", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new JavaScriptDeckGlProcessor(null, _dir), args);
            // Ignoring zeros puts a {s:0,e:0} range before the bin's 1 to 10 range.
            Assert.Contains("const theme1_values = [ {s:0,e:0}, {s:1,e:10}];", (string)args[4]);
            // Each size appears scaled by 4/3: 18 becomes 24 and 9 becomes 12. The zero range
            // takes the default size first, then the bin's size, and the last entry, which has no
            // matching value, is again the default.
            Assert.Contains("const theme1_symbolSizes = [24,12,24];", (string)args[4]);
            // The radius is the size accessor itself, looked up from Pop in the values and sizes
            // above.
            Assert.Contains("getPointRadius: f => getRangedThemeSize(f.properties.Pop, theme1_values, theme1_symbolSizes),", args[2].ToString());
        }

        /// <summary>The layout and paint block that the MapLibre writer gives the layer.</summary>
        private string MapLibreStyle(LayerModel layer)
        {
            // The arguments are the model, the layer, the writer that receives the layout and
            // paint text, and an empty string.
            var args = new object[] { new MapVisualizationModel(), layer, new StringWriter(), "" };
            typeof(JavaScriptMapLibreProcessor).GetMethod("ProcessLayerStyle", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new JavaScriptMapLibreProcessor(null, _dir), args);
            return args[2].ToString();
        }

        [Fact]
        public void MapLibre_ClosesTheRasterLayersPaint()
        {
            var layer = new LayerModel { ThreeDLayerType = "BitmapLayer" };
            layer.Style.StyleType = "Raster";
            // Line endings are normalized first, so the check holds whatever newline the writer
            // uses.
            Assert.EndsWith("paint: { \n },\n", MapLibreStyle(layer).Replace("\r\n", "\n"));
        }

        [Fact]
        public void MapLibre_PaintsThemedLayersWithTheLayerTypesOwnKeys()
        {
            // A ranges theme that varies every style: each themed value goes under the paint key of the layer's
            // MapLibre type (fill, circle or line), and no deck.gl accessor is written into the paint block.
            string Paint(string objectType)
            {
                // Every test case builds the same one-bin ranges theme with fill and stroke set,
                // and only the dominant object type changes.
                var theme = new Theme { Type = "Ranges", Expression = "Pop" };
                theme.Bins.Add(new ThemeBin { RangeStart = 1, RangeEnd = 10 });
                theme.Bins[0].Style.Filled = theme.Bins[0].Style.Stroked = true;
                var layer = new LayerModel { ThreeDLayerType = "GeoJsonLayer", PrimaryDatasource = new Datasource { DominantObjectType = objectType } };
                layer.Style.StyleType = "Vector";
                layer.Style.Themes.Add(theme);
                return MapLibreStyle(layer);
            }

            var area = Paint("Area");
            // For areas, the fill comes from the fill colors and the outline from the line colors,
            // under MapLibre's fill keys.
            Assert.Contains("'fill-color': f => getRangedThemeColor(f.properties.Pop, theme1_values, theme1_fillColors),", area);
            Assert.Contains("'fill-outline-color': f => getRangedThemeColor(f.properties.Pop, theme1_values, theme1_lineColors),", area);
            Assert.DoesNotContain("getFillColor:", area);
            // Points are themed under circle keys and lines under line keys.
            Assert.Contains("'circle-color': f => getRangedThemeColor(", Paint("Point"));
            Assert.Contains("'line-width': f => getRangedThemeWidth(", Paint("Line"));
        }

        [Fact]
        public void Writers_FlyForTheTransitionDurationOfTheView()
        {
            var model = CameraModel(ViewType.Globe);
            // An explicit duration replaces 'auto' in the text of both writers.
            model.DefaultView.transitionDuration = 1500;
            IWebGlProcessor[] writers = { new JavaScriptDeckGlProcessor(null, _dir), new JavaScriptMapLibreProcessor(null, _dir) };
            foreach (var writer in writers)
                Assert.Contains("transitionDuration: 1500, onTransitionStart: onViewTransitionStart", writer.GetCurrentView(model, true));
        }
    }
}
