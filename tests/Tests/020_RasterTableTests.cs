using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using TeltaTro.Application;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Addin;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A raster registration opens as a raster table, and selecting its layer in a map shows the raster add-in's contextual
    /// Rendering group (AddInRibbon.MiAppEvents_LayerSelectionChanged). The core and the application object are one per
    /// process, so this runs in an application domain of its own.
    /// </summary>
    public class RasterTableTests
    {
        [Fact]
        public void RasterRegistration_OpensAsARasterTable_WhoseLayerShowsTheRasterGroup()
        {
            var tab = Path.Combine(Path.GetTempPath(), "Raster-" + Path.GetRandomFileName(), "DEM.tab");
            Directory.CreateDirectory(Path.GetDirectoryName(tab));
            File.WriteAllText(tab, "!table\n!version 300\n\nDefinition Table\n  File \"dem.tif\"\n  Type \"RASTER\"\n  (-125,50) (0,0) Label \"Pt 1\",\n" +
                "  (-65,50) (60,0) Label \"Pt 2\",\n  (-65,25) (60,25) Label \"Pt 3\"\n  CoordSys Earth Projection 1, 104\n  Units \"degree\"\n");
            var domain = AppDomain.CreateDomain("raster", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("tab", tab);
                domain.DoCallBack(SelectTheRasterLayer);
                // The handler asks the window's type, the layer list item's type and the layer's type (2, an image layer),
                // and goes on to show the group, a WPF ribbon record that is not there under Mono.
                Assert.Equal("True|WindowInfo(1, 3)=1 LayerListInfo(1,1,1)=0 LayerInfo(1,1, 24)=2|NullReferenceException", domain.GetData("result"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(Path.GetDirectoryName(tab), true);
            }
        }

        private static void SelectTheRasterLayer()
        {
            TeltaTroCore.Reset();
            // As MiProAddInBase.Initialize takes the host's application object. The file is named unquoted: a quoted file
            // joins the recent-files list, which the core tells the shell through MICore, and MICore does not load under Mono.
            MiApplication.MiApp = TeltaTroApplication.Instance;
            TeltaTroCore.RunMapBasicCommand("Open Table " + AppDomain.CurrentDomain.GetData("tab") + " Interactive");
            try
            {
                TeltaTroCore.RunMapBasicCommand("Map From DEM");
            }
            catch (TypeInitializationException)
            {
                // The map window is made; the shell's container for it is asked of MICore.
            }
            var ribbon = (AddInRibbon)FormatterServices.GetUninitializedObject(typeof(AddInRibbon));
            var handler = typeof(AddInRibbon).GetMethod("MiAppEvents_LayerSelectionChanged", BindingFlags.NonPublic | BindingFlags.Instance);
            var asked = TeltaTroCore.RecordedEvaluations.Count;
            var end = Record.Exception(() => handler.Invoke(ribbon, new object[] { null, new LayerSelectionEventArgs(new[] { new KeyValuePair<int, int>(1, 1) }) }));
            var answers = TeltaTroCore.RecordedEvaluations.Skip(asked).ToList().Select(q => q + "=" + TeltaTroCore.EvalMapBasicCommand(q));
            var table = TeltaTroApplication.Instance.Catalog.Tables["DEM"];
            AppDomain.CurrentDomain.SetData("result", (table.TableType == TeltaTro.Types.Data.TableType.Raster) + "|" + string.Join(" ", answers) + "|" + end.InnerException.GetType().Name);
        }
    }
}
