using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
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
            public readonly List<string> Commands = new List<string>();

            public RasterHost() : base(typeof(IGartaTix))
            {
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result = null;
                try
                {
                    if (call.MethodName == "RunMapBasicCommand")
                        Commands.Add((string)call.Args[0]);
                    else if (call.MethodName == "EvalMapBasicCommand")
                        result = Eval((string)call.Args[0]);
                }
                catch (Exception ex)
                {
                    return new ReturnMessage(ex, call);
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }

            private static string Eval(string e)
            {
                if (e == "NumTables()") return "1";
                if (e == "SessionInfo(1)") return "CoordSys Earth Projection 1, 104";
                var m = Regex.Match(e, @"^(\w+)\(\s*""?(\w+)""?\s*(?:,\s*""?(\w+)""?\s*)?(?:,\s*(\d+)\s*)?\)$");
                var fn = m.Groups[1].Value;
                var table = m.Groups[2].Value;
                if (fn == "TableInfo" && table == "1") return "DEM";
                if (table != "DEM") throw new InvalidOperationException("Table " + table + " is not open");
                var code = m.Groups[m.Groups[4].Success ? 4 : 3].Value;
                switch (fn + ":" + m.Groups[3].Value + ":" + code)
                {
                    case "TableInfo:3:3": return "4";
                    case "TableInfo:20:20": return "-10.5";
                    case "TableInfo:22:22": return "20";
                    case "RasterTableInfo:14:14": return "/opt/raster/MIRasterHandler.so";
                    case "Numcols::": return "2";
                    case "ColumnInfo:col1:1": return "Height";
                    case "ColumnInfo:col1:2": return "1";
                    case "ColumnInfo:col1:3": return "8";
                    case "ColumnInfo:col2:1": return "Name";
                    case "ColumnInfo:col2:2": return "2";
                    case "ColumnInfo:col2:3": return "1";
                }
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
            Assert.Equal(30.5, table.GetTableWidth("CoordSys Earth"));
            Assert.Equal(new[] { "Set CoordSys Table DEM", "Set CoordSys Earth Projection 1, 104" }, host.Commands);
        }

        [Fact]
        public void MiTable_UnknownTable_IsReported()
        {
            MiApplication.MiApp = (IGartaTix)new RasterHost().GetTransparentProxy();

            var ex = Assert.Throws<Exception>(() => new MiTable("Nowhere").TableFileName);

            Assert.Contains("Table Nowhere is not open", ex.Message);
        }
    }
}
