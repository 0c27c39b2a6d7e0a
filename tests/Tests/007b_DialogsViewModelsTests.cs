/*
 * Checks the SQL parser's statement kinds, table lists, ordering and condition parts, the mapping
 * from column types to broad function kinds, and the start window's feed model. The feed test
 * starts a one-shot HTTP server on a free loopback port. It writes a temporary configuration that
 * names that port and builds the view model inside a fresh application domain, so the model reads
 * that configuration. The domain hands its results back as strings through SetData. The test
 * compares them, then unloads the domain, stops the listener and deletes the file.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TeltaTro.Controls.ViewModels;
using TeltaTro.Types;
using TeltaTro.Types.Data;
using Xunit;

namespace Tests
{
    public class DialogsViewModelsTests
    {
        [Fact]
        public void SqlParser_Select_ReportsItsTablesAndIntoTable()
        {
            // Noselect follows the Into clause. The test expects the comma-separated From list to
            // keep its order and Into to hold only the target name.
            var sql = SqlParser.Parse("Select * From States, Cities Where States.Pop > 100 Into Sel1 Noselect");

            Assert.Equal(ScriptType.Select, sql.ScriptType);
            var select = sql.SelectStatements.Single();
            Assert.Equal(new[] { "States", "Cities" }, select.From.Tables.Select(t => t.Name).ToArray());
            Assert.Equal("Sel1", select.Into.ClauseText);
        }

        [Theory]
        [InlineData("Update States Set Pop = 1 Where Name = \"A\"", ScriptType.Update)]
        [InlineData("Insert Into T (A) Values (1)", ScriptType.Insert)]
        [InlineData("Delete From T Where A = 1", ScriptType.Delete)]
        public void SqlParser_RecognisesUpdateInsertAndDelete(string text, ScriptType expected)
        {
            Assert.Equal(expected, SqlParser.Parse(text).ScriptType);
        }

        [Fact]
        public void SqlParser_OrderBy_ReadsDirectionAndFallsBackToAsc()
        {
            // Sideways is not a direction keyword, so the second column is expected to fall back
            // to Asc instead of failing the parse.
            var select = SqlParser.Parse("Select Name From States Order By Pop Desc, Name Sideways").SelectStatements.Single();

            Assert.Equal(new[] { OrderBy.Desc, OrderBy.Asc }, select.OrderBy.Columns.Select(c => c.Order).ToArray());
        }

        [Fact]
        public void SqlParser_Where_ReadsTwoCharacterAndNotInOperators()
        {
            var where = SqlParser.Parse("Select * From States Where Pop >= 100 and Name not in (\"A\",\"B\")").SelectStatements.Single().Where;

            // Parts hold the operator first and then its operands. The quoted list keeps its
            // quotes and comma but loses its parentheses.
            Assert.Equal(new[] { ">=", "Pop", "100" }, where.Conditions[0].SqlExpression.Parts);
            // The lower-case words not in come back as the single operator Not In, so the parser
            // is expected to join and normalise them.
            Assert.Equal(new[] { "Not In", "Name", "\"A\",\"B\"" }, where.Conditions[1].SqlExpression.Parts);
        }

        [Theory]
        [InlineData(ColumnType.SmallInt, FunctionDTType.Numeric)]
        [InlineData(ColumnType.Float, FunctionDTType.Float)]
        [InlineData(ColumnType.Character, FunctionDTType.String)]
        [InlineData(ColumnType.Time, FunctionDTType.DateTime)]
        [InlineData(ColumnType.Logical, FunctionDTType.Logical)]
        [InlineData(ColumnType.Object, FunctionDTType.Object)]
        [InlineData(ColumnType.FileDataColumn, FunctionDTType.None)]
        public void ColumnHelper_MapsColumnTypesToBroadKinds(ColumnType type, FunctionDTType kind)
        {
            Assert.Equal(kind, type.GetColType());
            // FileDataColumn maps to None, so CheckCollType is only asserted for the kinds that
            // name a real category.
            if (kind != FunctionDTType.None)
                Assert.True(type.CheckCollType(kind));
        }

        /// <summary>
        /// The start window's news panel: the feed address comes from the WelcomeRssUrl setting; the feed is
        /// read from a local server and its items are sorted into the Getting Started and News lists.
        /// </summary>
        [Fact]
        public void DynamicContent_ReadsTheFeedOfTheSetting_IntoItsCategories()
        {
            // There are three items: one in Getting Started with an enclosure, one in News without
            // one, and one in a category that neither list takes, so it should be dropped.
            const string feed = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Welcome</title><link>http://127.0.0.1/</link><description>d</description>"
                + "<item><title>First steps</title><link>http://127.0.0.1/start</link><description>How to start</description><category>Getting Started</category>"
                + "<enclosure url=\"http://127.0.0.1/start.png\" length=\"80\" type=\"image/png\" /></item>"
                + "<item><title>Release</title><link>http://127.0.0.1/news</link><description>New release</description><category>News</category></item>"
                + "<item><title>Other</title><link>http://127.0.0.1/other</link><description>x</description><category>Other</category></item>"
                + "</channel></rss>";

            // Port 0 lets the system pick a free port. The port is read back from LocalEndpoint
            // and written into the configuration.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The thread is a background thread, so a stalled accept cannot keep the test process
            // alive. ServeOnce also gives up after ten seconds.
            var server = new Thread(() => ServeOnce(listener, feed)) { IsBackground = true };
            server.Start();

            string config = Path.Combine(Path.GetTempPath(), "welcome-" + Path.GetRandomFileName() + ".config");
            File.WriteAllText(config, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"WelcomeRssUrl\" value=\"http://127.0.0.1:" + port + "/feed.xml\" /></appSettings></configuration>");
            // The new domain shares the test's base directory so it loads the same assemblies, but
            // it reads appSettings from the temporary file. WelcomeRssUrl therefore points at the
            // local server without touching the test's own configuration.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            var domain = AppDomain.CreateDomain("welcome", null, setup);
            try
            {
                // DoCallBack runs a static method in the other domain. Values come back through
                // domain data because the model itself stays there.
                domain.DoCallBack(LoadContentInDomain);
                Assert.Equal(true, domain.GetData("CanReachRss"));
                Assert.Equal("First steps|How to start|http://127.0.0.1/start|http://127.0.0.1/start.png|80", domain.GetData("GettingStarted"));
                // The News item has no enclosure, so its image URL is empty and its height is 0.
                // The Other item appears in neither list.
                Assert.Equal("Release|New release|http://127.0.0.1/news||0", domain.GetData("News"));
            }
            finally
            {
                // This cleanup runs even when an assertion fails, so no domain, listener or
                // temporary file is left behind.
                AppDomain.Unload(domain);
                listener.Stop();
                File.Delete(config);
            }
        }

        private static void LoadContentInDomain()
        {
            // No further call is made before the properties are read, so the constructor alone is
            // expected to fetch and sort the feed.
            var model = new DynamicContentViewModel();
            AppDomain.CurrentDomain.SetData("CanReachRss", model.CanReachRss);
            // Each article becomes Title|Description|Url|ImageUrl|ImageHeight, and articles are
            // joined with semicolons, giving one string that can cross the domain boundary.
            AppDomain.CurrentDomain.SetData("GettingStarted", string.Join(";", model.GettingStartedArticleList.Select(a => a.Title + "|" + a.Description + "|" + a.Url + "|" + a.ImageUrl + "|" + a.ImageHeight)));
            AppDomain.CurrentDomain.SetData("News", string.Join(";", model.NewsArticleList.Select(a => a.Title + "|" + a.Description + "|" + a.Url + "|" + a.ImageUrl + "|" + a.ImageHeight)));
        }

        /// <summary>Answers one HTTP request with the feed, then stops (10 s at most).</summary>
        private static void ServeOnce(TcpListener listener, string body)
        {
            try
            {
                // Accepting asynchronously allows a ten-second bound. If no client connects in
                // that time, the thread just returns.
                var accept = listener.AcceptTcpClientAsync();
                if (!accept.Wait(10000))
                    return;
                using (var client = accept.Result)
                using (var stream = client.GetStream())
                {
                    stream.ReadTimeout = 10000;
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    // This loop reads and discards the request line and headers up to the blank
                    // line that ends them. Method, path and body are ignored, so any request gets
                    // the feed.
                    while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                    {
                    }
                    var bytes = Encoding.UTF8.GetBytes(body);
                    // Content-Length counts the UTF-8 bytes of the body, not its characters.
                    // Connection: close tells the client the stream ends after this reply.
                    var head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/rss+xml\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
