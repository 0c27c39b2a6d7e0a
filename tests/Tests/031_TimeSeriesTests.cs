using System;
using System.Linq;
using TeltaTro.Application;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Time series: a map window the core opens has a map (TeltaTroApplication puts it in the application's Maps).
    /// The statement 007's LayerTimeDialog builds (LayerTimeDialog.cs:944-955) gives it a time layer, so the map
    /// has periods (TimeTab.MapHasTime reads TimePeriodCount) and MapperInfo answers time-enabled
    /// (ExportTimeSeriesDialog.ExecutedSubmitCommand reads it, GetLayerName the layer); the Time tab's step
    /// statement (TimeTab.xaml.cs:635) moves the current period.
    /// </summary>
    public class TimeSeriesTests
    {
        private static string Eval(string expression) => TeltaTroCore.EvalMapBasicCommand(expression);

        [Fact]
        public void TimeLayerStatement_MakesTheMapTimeEnabled_AndStepMovesTheCurrentPeriod()
        {
            TeltaTroCore.RunMapBasicCommand("Map From TimeSeriesSales");
            var map = TeltaTroCore.OpenWindows.Last(w => w.Tables.Contains("TimeSeriesSales"));
            int id = map.Id;
            Assert.Equal("F", Eval($"MapperInfo({id},48)"));

            TeltaTroCore.RunMapBasicCommand($"\nset map Window {id} layer 1 filter None time Type row begin SaleDate " +
                "extents begin \"20200101000000000\" end \"20200501000000000\" interval 1 \"month\" ");

            Assert.Equal(4, map.Map.TimePeriodCount);
            Assert.Equal("T", Eval($"MapperInfo({id},48)"));
            Assert.Equal("1 TimeSeriesSales", Eval($"LayerInfo({id},1,3)") + " " + Eval($"LayerInfo({id},1,1)"));
            Assert.Equal("20200201000000000", Eval($"MapperInfo({id}, MAPPER_INFO_TIME_PERIOD_START, 2)"));

            TeltaTroCore.RunMapBasicCommand($"Set Map Window {id} time on Current 3", false, true);
            Assert.Equal(new DateTime(2020, 3, 1), map.Map.TimeCurrentStart);
        }
    }
}
