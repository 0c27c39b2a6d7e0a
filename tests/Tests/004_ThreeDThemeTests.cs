using System.IO;
using System.Linq;
using System.Reflection;
using TeltaTro.Application;
using TeltaTro.ThreeD.Api;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A theme from a Shade statement reaches the 3D page. The core puts it in the map's layers, which the application
    /// hands the add-in (TeltaTroApplication puts the window's map in its Maps). 004's AddLayerHandler, which takes it
    /// over (ProcessThemes → AddTheme, AddLayerHandler.cs:2213-2218, 2361-2393), has WPF static fields (a Cursor), so it
    /// does not load under Mono: the theme is copied here as AddTheme copies it, and 005's writer writes the page's
    /// theme arrays from it (ProcessLayer; GenerateHtml shows a WPF message box on failure).
    /// </summary>
    public class ThreeDThemeTests
    {
        [Fact]
        public void ShadeRanges_ReachTheDeckGlPagesThemeArrays()
        {
            TeltaTroCore.Reset();
            TeltaTroCore.RunMapBasicCommand("Map From ThreeDStates");
            TeltaTroCore.RunMapBasicCommand("Shade ThreeDStates With Pop Ranges Brush (2,16777215,16777215) " +
                "0:1000 Brush (2,16711680,16777215) Pen (1,2,0), 1000:5000 Brush (2,255,16777215) Pen (1,2,0)");
            var map = TeltaTroCore.OpenWindows.Last().Map;

            // ProcessThemes: a Theme layer of the layer's table; AddTheme: its kind by name, the range branch, its bins.
            var themeLayer = (IThemeLayer)map.Layers.Single(l => l.Type == LayerType.Theme && l.TableName == map.Layers[0].TableName);
            Assert.IsAssignableFrom<IRangeThemeProperties>(themeLayer.ThemeProperties);
            var theme = new Theme { Type = themeLayer.ThemeType.ToString(), Expression = themeLayer.ThemeProperties.ThemeExpression[0], Visible = themeLayer.Visible };
            foreach (IThemeCategoryLayer bin in themeLayer.Bins)
                theme.Bins.Add(new ThemeBin { RangeStart = bin.ThemeRange.MinRange, RangeEnd = bin.ThemeRange.MaxRange });
            Assert.Equal("Brush (2,16711680,16777215)", ((IThemeCategoryLayer)themeLayer.Bins[0]).ThemeRange.StyleClause.BrushClause);
            var layer = new LayerModel { ThreeDLayerType = "GeoJsonLayer", PrimaryDatasource = new Datasource { DominantObjectType = "Area" } };
            layer.Style.StyleType = "Vector";
            layer.Style.Themes.Add(theme);

            var args = new object[] { new MapVisualizationModel(), layer, new StringWriter(), null, "" };
            typeof(JavaScriptDeckGlProcessor).GetMethod("ProcessLayer", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new JavaScriptDeckGlProcessor(null, Path.GetTempPath()), args);
            Assert.Contains("const theme1_values = [ {s:0,e:1000}, {s:1000,e:5000}];", (string)args[4]);
            Assert.Contains("getRangedThemeColor(f.properties.Pop, theme1_values, theme1_fillColors)", args[2].ToString());

            // A values theme takes its place, and AddTheme's range branch (tested first) is not its.
            TeltaTroCore.RunMapBasicCommand("Shade ThreeDStates With State Values \"CA\" Brush (2,255,16777215)");
            themeLayer = (IThemeLayer)map.Layers.Single(l => l.Type == LayerType.Theme);
            Assert.False(themeLayer.ThemeProperties is IRangeThemeProperties);
            Assert.Equal("unique CA", themeLayer.ThemeType.ToString().ToLower() + " " + ((IThemeCategoryLayer)themeLayer.Bins[0]).ThemeValue.Value);
            TeltaTroCore.Reset();
        }
    }
}
