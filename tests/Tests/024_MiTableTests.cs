/*
 * Tests that stand a RealProxy in for the host's IGartaTix interface, which records commands and
 * answers evaluated MapBasic expressions, then check what MiTable and MiSelectionUtility derive
 * from those answers. Each proxy test assigns the proxy to the static MiApplication.MiApp before
 * creating the object under test, so the tests share that static and rely on setting it first. A
 * last test writes a CSV to a temporary folder and runs CatalogDomain.SaveProfileAsTab through
 * CatalogDomain.Run, comparing the opened table's column names with the CSV header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Text.RegularExpressions;
using TeltaTro.Application;
using TeltaTro.RasterEngine.OM;
using TeltaTro.Types;
using Xunit;

namespace Tests
{
    public class MiTableTests
    {
        /// <summary>
        /// A host that knows one raster table, DEM, and answers the MapBasic the object model evaluates; any
        /// other table is an error, as in the host.
        /// </summary>
        private class RasterHost : RealProxy
        {
            /// <summary>
            /// Holds each RunMapBasicCommand string in arrival order, added only after the
            /// close-table check passes; tests compare it to expected coordinate-system switches.
            /// </summary>
            public readonly List<string> Commands = new List<string>();

            /// <summary>The session's coordinate system clause: what SessionInfo(1) gives, and a Set CoordSys changes.</summary>
            private string _coordSys = "CoordSys Earth Projection 1, 104";

            public RasterHost() : base(typeof(IGartaTix))
            {
            }

            /// <summary>
            /// Every call on the transparent proxy arrives here; other method names get a null
            /// result, and any exception is wrapped in the ReturnMessage so it is rethrown at the
            /// caller.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                try
                {
                    if (call.MethodName == "RunMapBasicCommand")
                    {
                        // A close with any name other than DEM, including no name at all (an empty
                        // group), throws before the command is recorded.
                        var close = Regex.Match((string)call.Args[0], @"^close table\s*(\w*)$", RegexOptions.IgnoreCase);
                        if (close.Success && close.Groups[1].Value != "DEM")
                            throw new InvalidOperationException("Table " + close.Groups[1].Value + " is not open");
                        Commands.Add((string)call.Args[0]);
                        // Dropping "Set " keeps the clause, so after "Set CoordSys Table DEM"
                        // SessionInfo(1) answers "CoordSys Table DEM".
                        if (((string)call.Args[0]).StartsWith("Set CoordSys"))
                            _coordSys = ((string)call.Args[0]).Substring("Set ".Length);
                    }
                    else if (call.MethodName == "EvalMapBasicCommand")
                        result = Eval((string)call.Args[0]);
                }
                catch (Exception ex)
                {
                    return new ReturnMessage(ex, call);
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }

            private string Eval(string e)
            {
                if (e == "NumTables()") return "1";
                if (e == "SessionInfo(1)") return _coordSys;
                // Nothing is selected.
                if (e.StartsWith("SelectionInfo(")) return e == "SelectionInfo(3)" ? "0" : "";
                // Matches fn(table[, word][, digits]) with optional quotes; ColumnInfo("DEM",
                // "col1", 1) gives ColumnInfo, DEM, col1, 1, while TableInfo(DEM, 3) puts 3 in
                // group 3 and leaves group 4 unmatched. Unmatched text leaves every group empty
                // and fails the DEM check.
                var m = Regex.Match(e, @"^(\w+)\(\s*""?(\w+)""?\s*(?:,\s*""?(\w+)""?\s*)?(?:,\s*(\d+)\s*)?\)$");
                var fn = m.Groups[1].Value;
                var table = m.Groups[2].Value;
                // Tested before the DEM check because a table number is not a name; any code given
                // with 1 returns DEM.
                if (fn == "TableInfo" && table == "1") return "DEM";
                if (table != "DEM") throw new InvalidOperationException("Table " + table + " is not open");
                // With two arguments the code repeats group 3, so TableInfo(DEM, 3) keys as
                // "TableInfo:3:3" and Numcols(DEM) as "Numcols::".
                var code = m.Groups[m.Groups[4].Success ? 4 : 3].Value;
                switch (fn + ":" + m.Groups[3].Value + ":" + code)
                {
                    case "TableInfo:3:3": return "4";
                    case "TableInfo:20:20": return "-10.5";
                    case "TableInfo:22:22": return "20";
                    case "TableInfo:21:21": return "40";
                    case "TableInfo:23:23": return "52.25";
                    case "RasterTableInfo:14:14": return "/opt/raster/MIRasterHandler.so";
                    case "Numcols::": return "2";
                    case "ColumnInfo:col1:1": return "Height";
                    case "ColumnInfo:col1:2": return "1";
                    case "ColumnInfo:col1:3": return "8";
                    case "ColumnInfo:col2:1": return "Name";
                    case "ColumnInfo:col2:2": return "2";
                    case "ColumnInfo:col2:3": return "1";
                }
                // Any other query on DEM answers an empty string.
                return "";
            }
        }

        [Fact]
        public void MiTable_ReadsTypeColumnsAndBoundsFromHost()
        {
            var host = new RasterHost();
            MiApplication.MiApp = (IGartaTix)host.GetTransparentProxy();

            var table = new MiTable("DEM");

            Assert.Equal(TableType.RasterImage, table.TableType);
            Assert.True(table.IsRasterHandlerUsed);
            Assert.False(table.IsVectorTable);
            Assert.Equal(new[] { ColumnType.FLOAT, ColumnType.CHAR }, table.Columns.Select(c => c.ColumnType).ToArray());
            Assert.Equal(new[] { "Height" }, table.NumericColumns.ToArray());
            // 30.5 is 20 minus -10.5 and 12.25 is 52.25 minus 40, the host's answers for TableInfo
            // codes 22 and 20, then 23 and 21.
            Assert.Equal(30.5, table.GetTableWidth("CoordSys Earth"));
            // The restore uses the session clause as it stood before the switch, not the "CoordSys
            // Table DEM" the switch left in the host.
            Assert.Equal(new[] { "Set CoordSys Table DEM", "Set CoordSys Earth Projection 1, 104" }, host.Commands);
            Assert.Equal(12.25, table.GetTableHeight("CoordSys Earth"));
            // The height read switches again and ends by restoring the session clause.
            Assert.Equal("Set CoordSys Earth Projection 1, 104", host.Commands.Last());
        }

        [Fact]
        public void MiTable_UnknownTable_IsReported()
        {
            MiApplication.MiApp = (IGartaTix)new RasterHost().GetTransparentProxy();

            // Assert.Throws matches the exact type, so this expects a plain Exception that still
            // carries the host's message.
            var ex = Assert.Throws<Exception>(() => new MiTable("Nowhere").TableFileName);

            Assert.Contains("Table Nowhere is not open", ex.Message);
        }

        [Fact]
        public void SelectedCoordinates_NothingSelected_AreEmpty()
        {
            var host = new RasterHost();
            MiApplication.MiApp = (IGartaTix)host.GetTransparentProxy();
            var selection = new MiSelectionUtility();

            // With SelectionInfo(3) at 0, both results are all-null arrays of fixed length and no
            // command reaches the host.
            Assert.Equal(new string[4], selection.GetSelectedRectangleCoordinates(1));
            Assert.Equal(new string[2], selection.GetSelectedPointCoordinatesXy());
            Assert.Empty(host.Commands);
        }
    }

    public partial class CatalogDomain
    {
        /// <summary>The profile panel's Save as a .tab on a CSV in the folder, through the host's application object; the table's columns.</summary>
        public string SaveProfileAsTab(string folder)
        {
            // Uses the real application object instead of a proxy, so the CSV is actually
            // registered and opened.
            MiApplication.MiApp = TeltaTroApplication.Instance;
            // The opened file joins the recent-files list, which the core tells the shell through MICore; MICore does not load under Mono.
            typeof(TeltaTroCore).GetField("MruChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            MiMapBasicUtility.RegisterFileToTab(Path.Combine(folder, "profile.csv"), Path.Combine(folder, "profile.tab"), Encoding.UTF8.BodyName);
            // Reads the opened table back from the catalog under the name "profile" and joins its
            // column names with commas for one comparison.
            return string.Join(",", TeltaTroApplication.Instance.Catalog.Tables["profile"].Columns.OfType<TeltaTro.Types.Data.Column>().Select(c => c.Name));
        }
    }

    /// <summary>
    /// The profile panel's Save as a .tab (CrossSection.xaml.cs:511-522) writes the samples as a CSV with a title line
    /// (CrossSection.SaveToCSV.cs), then registers and opens it through MiMapBasicUtility.RegisterFileToTab.
    /// </summary>
    public class ProfileTableTests
    {
        [Fact]
        public void ProfileSavedAsATab_OpensAsATableWithTheCsvColumns()
        {
            var folder = Path.Combine(Path.GetTempPath(), "Profile-" + Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // A header line and one sample row with CRLF endings; the header is what the table's
            // columns must match.
            File.WriteAllText(Path.Combine(folder, "profile.csv"), "Profile,Distance,Value,X,Y\r\nLine 1,0,12.5,-100,40\r\n", Encoding.UTF8);
            try
            {
                Assert.Equal("Profile,Distance,Value,X,Y", CatalogDomain.Run(d => d.SaveProfileAsTab(folder)));
            }
            finally
            {
                // Recursive delete removes the CSV and whatever the registration wrote, even when
                // the assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
