using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GartaTix;
using GartaTix.Tabs;
using TeltaTro.Application;
using TeltaTro.Commands;
using TeltaTro.Controls.Dialogs;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.Dialogs;
using TeltaTro.MelsaNex.Models;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using Xunit;

namespace Tests
{
    public class GartaTixThemeTests
    {
        /// <summary>A new core session with a States table (State, Pop, Area) open.</summary>
        private static void OpenStates()
        {
            var tab = Path.Combine(Path.GetTempPath(), "ThemeStates.tab");
            File.WriteAllText(tab, "!table\n!version 300\n\nDefinition Table\n  Type NATIVE Charset \"WindowsLatin1\"\n  Fields 3\n    State Char (2) ;\n    Pop Integer ;\n    Area Float ;\n");
            TeltaTroCore.Reset();
            TeltaTroCore.RunMapBasicCommand("Open Table \"" + tab + "\" As States");
        }

        /// <summary>The States table in a map, and the theme the shade statement makes; the map's id.</summary>
        private static int MapStatesWith(string shade)
        {
            OpenStates();
            TeltaTroCore.RunMapBasicCommand("Map From States");
            TeltaTroCore.RunMapBasicCommand(shade);
            return TeltaTroCore.FrontWindowId;
        }

        [Fact]
        public void GraduatedTheme_FieldAndMethodChangedThroughTheRibbon_ReachTheCoresTheme()
        {
            int map = MapStatesWith("Shade States With Pop Graduated 0:0 1000000:24 Symbol (35,0,12) Vary Size By \"SQRT\"");
            var thematic = new ThematicController();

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

        [Fact]
        public void PieTheme_HalfPiesChosenOnTheRibbon_ReachTheCoresTheme()
        {
            int map = MapStatesWith("Shade States With Pop, Area Pie Max Size 1 Units \"in\" At Value 1000000");
            var thematic = new ThematicController();

            // The pie view models need WPF: as PieChartTypeViewModel.TypeHalfPies does, set the ribbon's model, then run its command (ThmPieType).
            ((PieThemeModel)thematic.GetThemeModel(map, 1, false)).IsHalfPie = true;
            TeltaTroCore.RunMapBasicCommand("run menu command " + (int)ThemeCommandId.ThmPieType, true);

            Assert.True(((PieThemeModel)thematic.GetThemeModel(map, 1, true)).IsHalfPie);
            TeltaTroCore.Reset();
        }

        [Fact]
        public void RangedTheme_MethodCommand_ReachesTheMapsThemeLayer_AndRaisesLayerUpdated()
        {
            // The application object is one per process: this runs in an application domain of its own.
            var domain = AppDomain.CreateDomain("theme", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(ChangeTheRangeMethod);
                // The Shade statement and the command each tell the Theme tab (ThemeTab.OnLayerUpdated) of window 1's layer 1.
                Assert.Equal("NaturalBreak|1 1 Changed|1 1 Changed", domain.GetData("result"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void ChangeTheRangeMethod()
        {
            OpenStates();
            var updated = new List<string>();
            TeltaTroApplication.Instance.Events.LayerUpdated += (s, e) => updated.Add(e.WindowInfo.WindowId + " " + e.LayerNumber + " " + e.EventType);
            try
            {
                TeltaTroCore.RunMapBasicCommand("Map From States");
            }
            catch (TypeInitializationException)
            {
                // The map window and its map are registered; the shell's container for it is asked of MICore, which does not load under Mono.
            }
            TeltaTroCore.RunMapBasicCommand("Shade Window 1 States With Pop Ranges 0:1000 1000:100000");
            var method = new RangeMethodViewModel((RangeThemeModel)new ThematicController().GetThemeModel(1, 1, false), null);
            method.MethodCommand.Execute(ThemeRangedControlViewModel.RangeMethod.NaturalBreaks);
            TeltaTroCore.RunMapBasicCommand("run menu command " + (int)ThemeCommandId.ThmRangeSetRanges, true);

            // The layer the 3D add-in reads (AddLayerHandler.ProcessThemes → AddTheme's DistributionMethod).
            var theme = (IThemeLayer)TeltaTroApplication.Instance.Maps.GetMapByWindowId(1).Layers.Single(l => l.Type == LayerType.Theme);
            AppDomain.CurrentDomain.SetData("result", ((IRangeThemeProperties)theme.ThemeProperties).RangeDistributionMethodType + "|" + string.Join("|", updated));
        }
    }
}
