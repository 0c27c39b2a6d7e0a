/*
 * Runs the geocoding view model in a separate application domain whose configuration sets the
 * service base URL to a local server. The tests start that server, call GeocodeTable through a
 * cross-domain proxy and compare one summary string. The request mapping, the missing-column check
 * and the preferences file are tested directly in the test domain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeocodeAddin;
using GeocodeAddin.Model;
using GeocodeAddin.ViewModel;
using Newtonsoft.Json.Linq;
using TeltaTro.MelsaNex.RensaVio;
using TeltaTro.Types.Data;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the geocoding panel's view model in an application domain whose configuration points the
    /// geocode service (commerceCloudSection BASE_URL) at a local server.
    /// </summary>
    public class GeocodeDomain : MarshalByRefObject
    {
        /// <summary>
        /// Writes a temp config, creates the domain, hands call a proxy to a GeocodeDomain created
        /// inside it, and returns call's string; the domain is unloaded and the config deleted even
        /// when call throws.
        /// </summary>
        public static string Run(string serverUrl, Func<GeocodeDomain, string> call)
        {
            // The test assembly's folder becomes the new domain's base, so the same assemblies
            // load there.
            string dir = Path.GetDirectoryName(new Uri(typeof(GeocodeDomain).Assembly.CodeBase).LocalPath);
            string config = Path.Combine(Path.GetTempPath(), "geocode-" + Path.GetRandomFileName() + ".config");
            File.WriteAllText(config,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections>" +
                "<section name=\"commerceCloudSection\" type=\"TeltaTro.MelsaNex.RensaVio.CommerceCloudSettings, MiLiApiClient\" />" +
                "</configSections><commerceCloudSection BASE_URL=\"" + serverUrl + "\" /></configuration>");
            // The new domain reads its configuration from the file written above, so the geocode
            // service is pointed at serverUrl.
            var domain = AppDomain.CreateDomain("geocode", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = config });
            try
            {
                return call((GeocodeDomain)domain.CreateInstanceAndUnwrap(typeof(GeocodeDomain).Assembly.FullName, typeof(GeocodeDomain).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// Three rows whose output columns start empty. The third has no city or postal code, so
        /// the server finds no candidate for it.
        /// </summary>
        internal static Table AddressTable()
        {
            var table = new Table("Customers", "/data/Customers.tab");
            table.AddRow(new Dictionary<string, object> { { "ADDRESS", "1 Main St" }, { "CITY", "Troy" }, { "ZIP", "12180" }, { "LAT", "" }, { "LON", "" }, { "RESULT", "" } });
            table.AddRow(new Dictionary<string, object> { { "ADDRESS", "9 Elm Rd" }, { "CITY", "Albany" }, { "ZIP", "12207" }, { "LAT", "" }, { "LON", "" }, { "RESULT", "" } });
            table.AddRow(new Dictionary<string, object> { { "ADDRESS", "nowhere" }, { "CITY", "" }, { "ZIP", "" }, { "LAT", "" }, { "LON", "" }, { "RESULT", "" } });
            return table;
        }

        internal static GeoCodeControlViewModel MappedViewModel()
        {
            // A batch size of 2 over three rows gives two requests.
            var vm = new GeoCodeControlViewModel { BatchSize = 2 };
            vm.InputMapping.AddressLine1 = "ADDRESS";
            vm.InputMapping.Municipality = "CITY";
            vm.InputMapping.PostalCode = "ZIP";
            vm.OutputMapping.Latitude = "LAT";
            vm.OutputMapping.Longitude = "LON";
            vm.OutputMapping.ResultCode = "RESULT";
            return vm;
        }

        /// <summary>
        /// One "LAT,LON,RESULT" entry per row, joined by ';'; a row left untouched shows as ",,".
        /// </summary>
        private static string Rows(ITable table) =>
            string.Join(";", table.GetFeatures(false).Select(f => f["LAT"] + "," + f["LON"] + "," + f["RESULT"]));

        /// <summary>
        /// Returns "[paused snapshot|]taskResult|geocoded/total|IsEdited|rows" so that a single
        /// assert checks the whole run.
        /// </summary>
        public string GeocodeTable(bool pauseFirst)
        {
            // The server accepts only "Bearer tok", so this cached credential must be in place
            // before the run.
            TeltaTro.MelsaNex.RensaVio.LiApi.LiApiTokenAuthenticationHandler.SetCachedCredentials(new LiApiTokenNetworkCredential("tok"));
            var table = AddressTable();
            var vm = MappedViewModel();
            var run = vm.CreateTaskParams(table);
            string whilePaused = "";
            if (pauseFirst)
                vm.IsPaused = true;
            var task = vm.RunGeocodeAsync(run, table);
            if (pauseFirst)
            {
                Thread.Sleep(400);
                // After 400 ms the task should still be running and every row empty, e.g.
                // "False/,,;,,;,,|".
                whilePaused = task.IsCompleted + "/" + Rows(table) + "|";
                vm.IsPaused = false;
            }
            // Gives up after 10 s and returns "timeout", so the assert fails with a readable value
            // instead of hanging.
            if (!task.Wait(10000))
                return "timeout";
            return whilePaused + task.Result + "|" + run.NumberOfRecordsGeocoded + "/" + run.NumberOfRecords + "|" + table.IsEdited + "|" + Rows(table);
        }
    }

    public class GeocodeAddinTests
    {
        [Fact]
        public void GeocodeRequest_FromTableRow_ReadsMappedColumns_AndOnlyPostalCodeAtBasicLevel()
        {
            var row = GeocodeDomain.AddressTable().GetFeatures(false)[0];
            var mapping = new GeocodeRequest { AddressLine1 = "ADDRESS", Municipality = "CITY", PostalCode = "ZIP" };

            // At the address level every mapped column is copied; Country is unmapped and comes
            // out "".
            var address = new GeocodeRequest(mapping, row, new GeocodingTaskParams { GeocodeLevel = GeocodeLevelsEnum.Address });
            Assert.Equal(new[] { "1 Main St", "Troy", "12180", "" }, new[] { address.AddressLine1, address.Municipality, address.PostalCode, address.Country });

            // At the basic level with the multiline style, only the postal code is copied.
            var postal = new GeocodeRequest(mapping, row, new GeocodingTaskParams { GeocodeLevel = GeocodeLevelsEnum.Basic, AddressStyle = AddressStyleOptions.Multiline });
            Assert.Equal(new[] { "", "", "12180" }, new[] { postal.AddressLine1, postal.Municipality, postal.PostalCode });
        }

        private static LocalAccountServer GeocodeServer()
        {
            // Answers each address of a batch in order; an address without a postal code has no candidate.
            return new LocalAccountServer((path, auth, body) =>
            {
                // Any other path or token gets a 401 with an empty body.
                if (path != "/geocode/v1/basic/geocode" || auth != "Bearer tok")
                    return Tuple.Create(401, "");
                // One response per address in request order: an empty postal code gives
                // ZERO_RESULTS, otherwise one candidate whose latitude is "42." plus the code,
                // e.g. 12180 gives "42.12180".
                var answers = JObject.Parse(body)["addresses"].Select(a => (string)a["PostalCode"] == ""
                    ? new JObject { ["status"] = "ZERO_RESULTS", ["candidates"] = new JArray() }
                    : new JObject { ["status"] = "OK", ["candidates"] = new JArray(new JObject
                        { ["Latitude"] = "42." + a["PostalCode"], ["Longitude"] = "-73.5", ["ResultCode"] = "S8" }) });
                return Tuple.Create(200, new JObject { ["responses"] = new JArray(answers) }.ToString());
            });
        }

        [Fact]
        public void Batch_SendsAddressesToService_AndWritesAnswersIntoTable()
        {
            using (var server = GeocodeServer())
            {
                string result = GeocodeDomain.Run(server.Url, d => d.GeocodeTable(false));

                // Two of three rows are geocoded ("nowhere" has no postal code), the table is
                // marked edited, and the third row stays ",,".
                Assert.Equal("True|2/3|True|42.12180,-73.5,S8;42.12207,-73.5,S8;,,", result);
                // Three rows in batches of two: two requests, each with its addresses in order.
                Assert.Equal(2, server.Requests.Count);
                // Rows 1 and 2 go in the first request and row 3 in the second, so the batches
                // keep table order.
                Assert.Contains("\"AddressLine1\":\"1 Main St\"", server.Requests[0]);
                Assert.Contains("\"AddressLine1\":\"nowhere\"", server.Requests[1]);
            }
        }

        [Fact]
        public void PausedBatch_WaitsUntilReleased()
        {
            using (var server = GeocodeServer())
            {
                string result = GeocodeDomain.Run(server.Url, d => d.GeocodeTable(true));

                // The paused snapshot comes first, followed by the same final result as an
                // unpaused run.
                Assert.Equal("False/,,;,,;,,|True|2/3|True|42.12180,-73.5,S8;42.12207,-73.5,S8;,,", result);
            }
        }

        [Fact]
        public void MissingInputColumn_IsReported_AndNothingIsSent()
        {
            var table = GeocodeDomain.AddressTable();
            var vm = GeocodeDomain.MappedViewModel();
            // A column the table does not have.
            vm.InputMapping.PostalCode = "POSTCODE";
            var run = vm.CreateTaskParams(table);

            // The column check fails before any request is sent, so no server or separate domain
            // is needed.
            Assert.False(vm.RunGeocodeAsync(run, table).Result);
            Assert.True(run.HasError);
            Assert.Equal("Column 'POSTCODE' is not in the input table 'Customers'.", run.ResultMessage);
            // A failed check leaves the table unedited.
            Assert.False(table.IsEdited);
        }

        [Fact]
        public void FieldPreferences_MissingFile_GetsDefaultXml_WhichReadsBack()
        {
            string file = Path.Combine(Path.GetTempPath(), "geoprefs-" + Path.GetRandomFileName() + ".xml");
            try
            {
                // Reading a missing file writes the default XML and returns the defaults.
                var defaults = IOFieldPreferencesSerializer.Read(file);
                Assert.True(File.Exists(file));
                Assert.Contains("<Value>ZIPCODE</Value>", File.ReadAllText(file));

                // A second read parses the file just written and must match the defaults.
                var read = IOFieldPreferencesSerializer.Read(file);
                Assert.Equal(defaults.InputTableFieldPreferences.PostalCode, read.InputTableFieldPreferences.PostalCode);
                Assert.Equal(new List<string> { "LATITUDE", "LAT", "YCOORD", "Y" }, read.OutputTableFieldPreferences.Latitude);
                Assert.Equal("OUT", read.OutputTableFieldPreferences.Prefix);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
