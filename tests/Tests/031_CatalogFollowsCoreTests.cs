using System;
using System.IO;
using System.Linq;
using TeltaTro.Application;
using TeltaTro.Types.Data;
using Xunit;

namespace Tests
{
    /// <summary>Runs the core and the application object in an application domain of their own (both are one per process).</summary>
    public class CatalogDomain : MarshalByRefObject
    {
        public static string Run(Func<CatalogDomain, string> call)
        {
            var domain = AppDomain.CreateDomain("catalog", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                return call((CatalogDomain)domain.CreateInstanceAndUnwrap(typeof(CatalogDomain).Assembly.FullName, typeof(CatalogDomain).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// The file is named unquoted: a quoted file joins the recent-files list, which the core tells the shell
        /// through MICore, and MICore does not load under Mono.
        /// </summary>
        public string OpenAndClose(string tab)
        {
            var catalog = TeltaTroApplication.Instance.Catalog;
            TeltaTroCore.RunMapBasicCommand("Open Table " + tab + " Interactive");
            var table = catalog.Tables["Cities"];
            var opened = table.FullPath + "|" + string.Join(",", table.Columns.OfType<Column>().Select(c => c.Name + ":" + (int)c.Type + ":" + c.Width));
            TeltaTroCore.RunMapBasicCommand("Close Table Cities");
            return opened + "|" + (catalog.Tables["Cities"] == null);
        }

        /// <summary>Starts the core as the shell does, opens the document (when one is given) and lists the recent files.</summary>
        public string StartCore(string document)
        {
            TeltaTroCore.StartCoreController(TeltaTroCore.ProcessCommmandLine(new string[0]));
            if (document != null)
            {
                TeltaTroCore.RunMapBasicCommand("Open Table \"" + document + "\" Interactive");
            }
            return string.Join("|", TeltaTro.MelsaNex.Interop.InteropUtility.MruList.Select(e => e.Value + " " + e.Key));
        }
    }

    /// <summary>The catalog (which the MapBasic and SQL windows complete from) follows the tables the core opens and closes.</summary>
    public class CatalogFollowsCoreTests
    {
        [Fact]
        public void TablesTheCoreOpensJoinTheCatalogWithTheirColumns_AndLeaveWhenClosed()
        {
            var tab = Path.Combine(Path.GetTempPath(), "Cities-" + Path.GetRandomFileName(), "Cities.tab");
            Directory.CreateDirectory(Path.GetDirectoryName(tab));
            File.WriteAllText(tab, "!table\n!version 1500\n\nDefinition Table\n  Type NATIVE Charset \"WindowsLatin1\"\n  Fields 2\n    Name Char (20) ;\n    Pop Integer ;\n");
            try
            {
                Assert.Equal(tab + "|Name:" + (int)ColumnType.Char + ":20,Pop:" + (int)ColumnType.Integer + ":0|True", CatalogDomain.Run(d => d.OpenAndClose(tab)));
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(tab), true);
            }
        }
    }
}
