using System.IO;
using System.Linq;
using GartaTix;
using GartaTix.Tabs;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    public class GartaTixThemeTests
    {
        [Fact]
        public void GraduatedTheme_FieldAndMethodChangedThroughTheRibbon_ReachTheCoresTheme()
        {
            var tab = Path.Combine(Path.GetTempPath(), "ThemeStates.tab");
            File.WriteAllText(tab, "!table\n!version 300\n\nDefinition Table\n  Type NATIVE Charset \"WindowsLatin1\"\n  Fields 3\n    State Char (2) ;\n    Pop Integer ;\n    Area Float ;\n");
            TeltaTroCore.Reset();
            TeltaTroCore.RunMapBasicCommand("Open Table \"" + tab + "\" As States");
            TeltaTroCore.RunMapBasicCommand("Map From States");
            TeltaTroCore.RunMapBasicCommand("Shade States With Pop Graduated 0:0 1000000:24 Symbol (35,0,12) Vary Size By \"SQRT\"");
            var thematic = new ThematicController();
            int map = TeltaTroCore.FrontWindowId;

            // What ThemeTab.RefreshThemeState and CreateAndOrUpdateViewModel ask, and what the field list shows.
            Assert.True(thematic.IsValidThematicLayer(map, 1, out LayerType layerType, out ThemeType themeType, out bool flag, out var handle));
            Assert.Equal(ThemeType.GraduatedSymbol, themeType);
            var model = (GraduatedSymbolThemeModel)thematic.GetThemeModel(map, 1, false);
            string expression = null;
            Assert.Equal(new[] { "Pop", "Area" }, thematic.ThemeGetFields(map, 1, ref expression).ToArray());

            // As SetFieldViewModel and the method button do: change the ribbon's model, then run the ribbon's command.
            model.Fields[0] = "Area";
            TeltaTroCore.RunMapBasicCommand("run menu command " + (int)ThemeCommandId.ThmRangeSetField, true);
            model.Method = GraduatedMethodVaryBy.Log;
            TeltaTroCore.RunMapBasicCommand("run menu command " + (int)ThemeCommandId.ThmSymbolMethodLog, true);

            var shown = new GraduatedSymbolRibbonBarViewModel(null, map, 1, handle);
            shown.RefreshState(thematic.GetThemeModel(map, 1, false));
            Assert.Equal("Area", shown.ThemeModel.Fields.Single());
            Assert.True(shown.IsGraduatedSymbolLogChecked);
        }
    }
}
