using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using TeltaTro.Controls.ViewModels;
using TeltaTro.MelsaNex.SolvoVio;
using Xunit;

namespace Tests
{
    public class UsageLoggerTests
    {
        static UsageLoggerTests()
        {
            // xunit runs shadow copies of the assemblies, and Mono looks for SQLite's native library
            // beside the copied System.Data.SQLite.dll, so it is put there too.
            string native = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLite.Interop.dll");
            // The copy goes into the folder that System.Data.SQLite.dll was actually loaded from,
            // and only when the native library exists and has not been copied already.
            string copy = Path.Combine(Path.GetDirectoryName(typeof(System.Data.SQLite.SQLiteConnection).Assembly.Location), "SQLite.Interop.dll");
            if (File.Exists(native) && !File.Exists(copy))
                File.Copy(native, copy);

            // A random folder name, so each run starts with an empty store.
            string dir = Path.Combine(Path.GetTempPath(), "usagelog-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The same controller is kept in Controller, so a test that swaps in its own can put
            // it back.
            UsageLogger.UsageLoggingController = Controller = new UsageLoggingController { AppDataPath = dir, TeltaTroVersion = new Version(1, 0) };
        }

        private static readonly UsageLoggingController Controller;

        private static EventSystemSettings Settings => UsageLogger.EventTrackingSettings;

        /// <summary>Empties the store and resets the upload state, then sets the logging mode.</summary>
        private static void Reset(string loggingMode)
        {
            Settings.LoggingMode = loggingMode;
            // A high threshold, so logging during Reset and the tests that follow does not start
            // an upload unless a test lowers it.
            Settings.UploadThreshold = 1000;
            var store = UsageLogger.LoggingDataSource;
            // Each pass fetches a batch and then removes the records just handed out, until the
            // store is empty.
            while (store.NumberOfLoggedEvents > 0)
            {
                store.GetRecordsToUpload();
                store.RemoveUploadedRecords();
            }
            // Marking the last upload as successful and recent keeps the retry wait of an earlier
            // failed upload from blocking this test.
            store.LastUploadSucceeded = true;
            store.LastUploadTime = DateTime.Now;
        }

        /// <summary>The stored events, read back as the JSON array an upload sends.</summary>
        private static List<XElement> StoredEvents() => ParseJsonArray("[" + UsageLogger.LoggingDataSource.GetRecordsToUpload() + "]");

        private static List<XElement> ParseJsonArray(string json)
        {
            // The JSON reader turns the array into XML: each item becomes an element and each
            // property becomes a child named by its key, which is what Element("eventType") reads.
            // The maximum quotas stop long bodies from being rejected.
            using (var reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max))
                return XElement.Load(reader).Elements().ToList();
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 100 times at 100 ms, about 10 seconds, then returns the condition's last
            // value.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        /// <summary>An event service on 127.0.0.1 that answers every post with the given status.</summary>
        private sealed class EventService : IDisposable
        {
            private readonly LocalHttpServer _server;
            public readonly List<string> Bodies = new List<string>();
            public HttpStatusCode Status = HttpStatusCode.OK;
            public string Url { get; }

            public EventService()
            {
                _server = new LocalHttpServer((request, body) =>
                {
                    // Posts arrive on the server's thread, so Bodies is locked here and in Count.
                    lock (Bodies) Bodies.Add(body);
                    return Tuple.Create((int)Status, (string)null, "");
                });
                Url = _server.Root + "usage/events/";
            }

            public int Count { get { lock (Bodies) return Bodies.Count; } }

            public void Dispose() => _server.Dispose();
        }

        [Fact]
        public void LoggedEvents_AreStoredAsJson_AndRemovedAfterSuccessfulUpload()
        {
            using (var service = new EventService())
            {
                Reset("Upload");
                Settings.EventServiceUrl = service.Url;
                Settings.UploadThreshold = 3;

                UsageLogger.LogGenericEvent("SQL_WINDOW_SCRIPT_EXECUTE", new Dictionary<string, string> { { "Length", "12" } });
                UsageLogger.LogHyperlinkNavigateEvent("http://127.0.0.1/help");
                var stored = StoredEvents();
                Assert.Equal(2, stored.Count);
                Assert.Equal("SQL_WINDOW_SCRIPT_EXECUTE", (string)stored[0].Element("eventType"));
                Assert.Equal("12", (string)stored[0].Element("eventDetails").Element("Length"));
                Assert.Equal("HyperlinkNavigate", (string)stored[1].Element("eventClass"));
                Assert.Equal(0, service.Count);

                // The third event reaches UploadThreshold and starts the upload.
                // The three events are removed and the upload's own BatchUploadInfo is stored.
                UsageLogger.LogShutDownEvent();
                // One post, and one record left in the store: the upload's own BatchUploadInfo.
                Assert.True(WaitFor(() => service.Count == 1 && UsageLogger.LoggingDataSource.NumberOfLoggedEvents == 1));

                var posted = ParseJsonArray(service.Bodies.Single());
                // The posted array keeps the order in which the events were logged.
                Assert.Equal(new[] { "GenericEvent", "HyperlinkNavigate", "MelsaNexSession" }, posted.Select(e => (string)e.Element("eventClass")));
                var left = StoredEvents().Single();
                Assert.Equal("true", (string)left.Element("wasSuccessful"));
                Assert.True(UsageLogger.LoggingDataSource.LastUploadSucceeded);
            }
            // Reset after the shutdown event, so the shared state it leaves does not reach other
            // tests.
            FusionEventController.ShuttingDown = false;
        }

        [Fact]
        public void FailedUpload_KeepsEvents_AndWaitsForRetryTime()
        {
            using (var service = new EventService { Status = HttpStatusCode.InternalServerError })
            {
                Reset("Upload");
                Settings.EventServiceUrl = service.Url;
                Settings.UploadThreshold = 2;

                UsageLogger.LogGenericEvent("A", null);
                UsageLogger.LogGenericEvent("B", null);
                // Three records: A, B and the record of the failed upload, whose wasSuccessful is
                // false.
                Assert.True(WaitFor(() => service.Count == 1 && UsageLogger.LoggingDataSource.NumberOfLoggedEvents == 3));
                var stored = StoredEvents();
                Assert.Equal(new[] { "A", "B" }, stored.Take(2).Select(e => (string)e.Element("eventType")));
                Assert.Equal("false", (string)stored[2].Element("wasSuccessful"));
                Assert.False(UsageLogger.LoggingDataSource.LastUploadSucceeded);

                // Over the threshold, but a failed upload waits OfflineRetryTimeLimit before the next try.
                UsageLogger.LogGenericEvent("C", null);
                // There is time for a post to arrive, yet still only one was made and all four
                // records are kept.
                Thread.Sleep(500);
                Assert.Equal(1, service.Count);
                Assert.Equal(4, UsageLogger.LoggingDataSource.NumberOfLoggedEvents);
            }
            // Restored, so later uploads in other tests are not held back by the retry wait.
            UsageLogger.LoggingDataSource.LastUploadSucceeded = true;
        }

        [Fact]
        public void LogCommandEvent_NamesRunMenuCommands()
        {
            Reset("Log");
            // From mapbasic, a menu command id is replaced by its name whatever the case: 105
            // gives "run menu command FILE_SAVE". Other commands, and other sources, are stored as
            // they are.
            UsageLogger.LogCommandEvent("mapbasic", "Run Menu Command 105");
            UsageLogger.LogCommandEvent("mapbasic", "Map");
            UsageLogger.LogCommandEvent("ribbon", "run menu command 105");

            Assert.Equal(new[] { "run menu command FILE_SAVE", "Map", "run menu command 105" },
                StoredEvents().Select(e => (string)e.Element("commandName")));
        }

        [Fact]
        public void LoggingTurnedOff_QueuesNothing()
        {
            // An empty mode leaves the user's preference to decide, and here the preference is
            // off.
            Reset("");
            UsageLogger.EventLoggingPreference = false;
            UsageLogger.LogGenericEvent("PYTHON_CONSOLE_EXECUTE", null);
            Assert.Equal(0, UsageLogger.LoggingDataSource.NumberOfLoggedEvents);

            // A configured Off mode wins over the user's preference.
            UsageLogger.EventLoggingPreference = true;
            Settings.LoggingMode = "Off";
            UsageLogger.LogGenericEvent("PYTHON_CONSOLE_EXECUTE", null);
            Assert.Equal(0, UsageLogger.LoggingDataSource.NumberOfLoggedEvents);
        }

        /// <summary>A shell controller: it keeps (here: records) each choice the usage logger hands it.</summary>
        private sealed class StoringController : IUsageLoggingController
        {
            public readonly List<bool> Stored = new List<bool>();
            /// <summary>
            /// The setter only records each value, so the test can count how often the choice is
            /// handed over.
            /// </summary>
            public bool ParticipateInUserExperienceProgram { set { Stored.Add(value); } }
            public string AppDataPath => Controller.AppDataPath;
            public Version TeltaTroVersion => Controller.TeltaTroVersion;
            public IntPtr ParentHwnd => IntPtr.Zero;
        }

        [Fact]
        public void OptInChoice_IsStoredOnce()
        {
            var shell = new StoringController();
            UsageLogger.UsageLoggingController = shell;
            try
            {
                // Saving a declined activation must reach the controller exactly once, and must
                // also turn the logger's preference off.
                new SolvoVioActivationViewModel { ActivateSolvoVio = false }.SaveActivationValue();
                Assert.Equal(new[] { false }, shell.Stored);
                Assert.False(UsageLogger.EventLoggingPreference);
            }
            finally
            {
                // Restored even if an assert fails, so other tests keep the shared controller.
                UsageLogger.UsageLoggingController = Controller;
            }
        }

        [Fact]
        public void FreeSpace_OfADriveWithMoreThanTwoGigabytesFree_IsRead()
        {
            // The free space is in bytes, which on an ordinary drive is more than an int holds.
            var drives = DriveInfo.GetDrives();
            // The index of the drive that holds the temp folder, as GetHddTotalFreeSpace expects.
            int index = Array.FindIndex(drives, d => d.Name == Path.GetPathRoot(Path.GetTempPath()));
            // The range is loose, from half to double, because free space can change between the
            // two reads.
            Assert.InRange(SystemInfo.GetHddTotalFreeSpace(index), drives[index].TotalFreeSpace / 2, drives[index].TotalFreeSpace * 2);
        }

        [Fact]
        public void DialogAndMenuIds_GiveNames()
        {
            Assert.Equal("FILE_SAVE", RunMenuCommandIds.GetName(105));
            Assert.Equal("MapPrintOptions", DialogIds.GetName(1722));
            Assert.Equal("CMPLSTATUS", DialogIds.GetName(1200));
            // An id with no name comes back as its number in text.
            Assert.Equal("99999", RunMenuCommandIds.GetName(99999));
        }
    }
}
