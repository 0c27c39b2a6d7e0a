using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TeltaTro.Application;
using TeltaTro.Types.Data;
using Xunit;

namespace Tests
{
    /// <summary>Runs the core and the application object in an application domain of their own (both are one per process).</summary>
    public partial class CatalogDomain : MarshalByRefObject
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

        /// <summary>The application object's events, as the shell subscribes to them, while the core opens, selects in and closes a table.</summary>
        public string EventsOfOpenSelectClose(string tab)
        {
            var seen = new List<string>();
            var events = TeltaTroApplication.Instance.Events;
            // The core's selection also goes to the shell's status bar through MICore, which does not load under Mono: that handler is left out.
            var selectionChanged = typeof(TeltaTroCore).GetField("SelectionChanged", BindingFlags.NonPublic | BindingFlags.Static);
            selectionChanged.SetValue(null, Delegate.Combine(((Delegate)selectionChanged.GetValue(null)).GetInvocationList().Where(h => h.Method.Name == "OnCoreSelectionChanged").ToArray()));
            events.TableOpened += (s, e) => seen.Add("opened " + e.TableAlias);
            events.SelectionChanged += (s, e) => seen.Add("selection " + e.BaseTable);
            events.TableClosed += (s, e) => seen.Add("closed " + e.TableAlias);
            TeltaTroCore.RunMapBasicCommand("Open Table " + tab + " Interactive");
            TeltaTroCore.RunMapBasicCommand("Select * From Cities Where Pop > 1000 Into Selection");
            TeltaTroCore.RunMapBasicCommand("Close Table Cities");
            return string.Join("|", seen);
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
        /// <summary>Runs the call on a Cities table file (Name, Pop) in a new folder.</summary>
        private static string WithCitiesTab(Func<string, string> call)
        {
            var tab = Path.Combine(Path.GetTempPath(), "Cities-" + Path.GetRandomFileName(), "Cities.tab");
            Directory.CreateDirectory(Path.GetDirectoryName(tab));
            File.WriteAllText(tab, "!table\n!version 1500\n\nDefinition Table\n  Type NATIVE Charset \"WindowsLatin1\"\n  Fields 2\n    Name Char (20) ;\n    Pop Integer ;\n");
            try
            {
                return call(tab);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(tab), true);
            }
        }

        [Fact]
        public void TablesTheCoreOpensJoinTheCatalogWithTheirColumns_AndLeaveWhenClosed()
        {
            WithCitiesTab(tab =>
            {
                Assert.Equal(tab + "|Name:" + (int)ColumnType.Char + ":20,Pop:" + (int)ColumnType.Integer + ":0|True", CatalogDomain.Run(d => d.OpenAndClose(tab)));
                return null;
            });
        }

        [Fact]
        public void OpeningSelectingAndClosingATable_RaiseTheApplicationsEvents_InOrder()
        {
            // Closing the table also ends the selection made from it.
            Assert.Equal("opened Cities|selection Cities|closed Cities|selection ", WithCitiesTab(tab => CatalogDomain.Run(d => d.EventsOfOpenSelectClose(tab))));
        }
    }
}
