/*
 * Runs the loader headlessly against a local database. It writes two small tables with the mapping
 * engine, queues them in one settings object with a missing file between them, uploads, then reads
 * the server back over ODBC. Each table's upload status records its own outcome, so the missing
 * file fails alone while the other two are written. A fresh uploader then reads the map catalogue
 * entries the upload made, and one of them is deleted. A random suffix keeps server table names
 * apart between runs, and the finally block drops those tables and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using EasyLoaderCore;
using TeltaTro.Data;
using TeltaTro.Engine;
using Xunit;
using Table = EasyLoaderCore.Table;

namespace Tests
{
    public class WelviVioUploadTests
    {
        // The local PostgreSQL that .ci/run installs and starts, reached through its ODBC driver.
        private const string ConnectionString =
            "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=welvivio;UID=welvivio;PWD=welvivio";

        /// <summary>A table written by the mapping engine: a .tab file with its rows in the .dat beside it.</summary>
        private static string MakeEngineTable(string folder, string alias, params object[][] rows)
        {
            // The .tab file is written before the catalog creates the table from it; every table
            // made here has a Char(20) Name and an Int Size column.
            var info = new TableInfoNative(alias) { TablePath = Path.Combine(folder, alias + ".tab") };
            info.Columns.Add(new TeltaTro.Data.Column("Name", MIDbType.Char, 20, 0, "Name"));
            info.Columns.Add(new TeltaTro.Data.Column("Size", MIDbType.Int, 0, 0, "Size"));
            info.WriteTabFile();
            var table = Session.Current.Catalog.CreateTable(info);
            using (var connection = new MIConnection())
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                // One parameterised insert is reused for every row; only the two parameter values
                // change per row.
                command.CommandText = "insert into " + alias + " (Name, Size) values (@n, @s)";
                var name = command.Parameters.Add("@n", MIDbType.Char);
                var size = command.Parameters.Add("@s", MIDbType.Int);
                foreach (var row in rows)
                {
                    name.Value = row[0];
                    size.Value = row[1];
                    command.ExecuteNonQuery();
                }
            }
            table.Close();
            return info.TablePath;
        }

        /// <summary>
        /// Each row becomes "first|second"; an empty name shows as nothing before the bar, as in
        /// "|7".
        /// </summary>
        private static List<string> Query(OdbcConnection odbc, string sql)
        {
            var result = new List<string>();
            using (var command = new OdbcCommand(sql, odbc))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    result.Add(reader.GetValue(0) + "|" + reader.GetValue(1));
            return result;
        }

        [Fact]
        public void NoUiUpload_WritesEachReadableTableToTheServerAndGoesOnPastAnUnreadableOne()
        {
            var folder = Path.Combine(Path.GetTempPath(), "welvivio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Eight hex characters of a new GUID name this run's server tables, so reruns don't
            // collide and cleanup drops only what this run made.
            var suffix = Guid.NewGuid().ToString("N").Substring(0, 8);
            // Parks gets two rows, one with an empty name, which the row count and the ordered
            // query both expect.
            var parks = MakeEngineTable(folder, "parks", new object[] { "Frogner", 45 }, new object[] { "", 7 });
            var roads = MakeEngineTable(folder, "roads", new object[] { "E6", 3100 });
            // What App.ProcessCommandArgs and StartApplication build from
            //   /NoUI /S=<ConnectionString> /T=<parks>;Parks_<suffix>;;Replace;true /T=<folder>/lost.tab
            //   /T=<roads>;roads_<suffix>;;Create;false
            var settings = new UploadSettings { connection = new Connection { ServerOrDSN = "S", ConnectionString = ConnectionString } };
            settings.Tables.Add(new Table(parks) { ServerTable = "Parks_" + suffix, AddToMapCatalog = true, Operation = Operation.Replace });
            // No server table or operation is set for the missing file; it must fail with a "does
            // not exist" message without stopping the roads upload after it.
            settings.Tables.Add(new Table(Path.Combine(folder, "lost.tab")));
            settings.Tables.Add(new Table(roads) { ServerTable = "roads_" + suffix, AddToMapCatalog = false });
            settings.QuitWhenDone = true;
            var uploader = new Uploader();
            uploader.Init(settings);
            uploader.StartUpload(settings);
            uploader.Term();

            using (var odbc = new OdbcConnection(ConnectionString))
            {
                odbc.Open();
                try
                {
                    // The status message is the assertion text, so a failed upload shows its
                    // reason.
                    Assert.True(settings.Tables[0].TableUploadStatus.Uploaded, settings.Tables[0].TableUploadStatus.Message);
                    Assert.Equal(2, settings.Tables[0].TableUploadStatus.currentRowReported);
                    Assert.True(settings.Tables[1].TableUploadStatus.HasError);
                    Assert.Contains("does not exist", settings.Tables[1].TableUploadStatus.Message);
                    Assert.True(settings.Tables[2].TableUploadStatus.Uploaded, settings.Tables[2].TableUploadStatus.Message);
                    Assert.Equal(new[] { "Frogner|45", "|7" },
                        Query(odbc, "SELECT \"Name\", \"Size\" FROM \"Parks_" + suffix + "\" ORDER BY \"Size\" DESC"));
                    Assert.Equal(new[] { "E6|3100" }, Query(odbc, "SELECT \"Name\", \"Size\" FROM \"roads_" + suffix + "\""));
                    // A second loader run (MapCatalogDialog_Loaded) lists what the first registered: the catalogue is on the server.
                    var catalog = new MapCatalog();
                    new Uploader().InitMapCatalog(new Connection { ServerOrDSN = "S", ConnectionString = ConnectionString }, ref catalog);
                    // Catalogue rows are string arrays: index 1 holds the server table name, 3 the
                    // source file and 4 the row count, here "2". Only parks asked to join the
                    // catalogue, so roads must be absent.
                    Assert.Contains(catalog.CatalogDataEntry, r => r[1] == "Parks_" + suffix && r[3] == parks && r[4] == "2");
                    Assert.DoesNotContain(catalog.CatalogDataEntry, r => r[1] == "roads_" + suffix);
                    Assert.Contains("Parks_" + suffix + "|" + parks, Query(odbc, "SELECT \"TABLENAME\", \"SOURCEFILE\" FROM \"MAPCATALOG\""));
                    // Deleting updates both the server and the in-memory catalogue, as the next
                    // assertion shows.
                    new Uploader().DeleteFromMapCatalog(settings.connection, catalog, catalog.CatalogDataEntry.Where(r => r[1] == "Parks_" + suffix).ToList());
                    Assert.DoesNotContain(catalog.CatalogDataEntry, r => r[1] == "Parks_" + suffix);
                }
                finally
                {
                    // Cleanup runs even when an assertion fails; IF EXISTS keeps the drop from
                    // failing for a table that was never created.
                    foreach (var name in new[] { "Parks_" + suffix, "roads_" + suffix })
                        using (var drop = new OdbcCommand("DROP TABLE IF EXISTS \"" + name + "\"", odbc))
                            drop.ExecuteNonQuery();
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
