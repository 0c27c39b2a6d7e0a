/*
 * Loads and saves, as XML, the candidate column names used to recognise address fields in input
 * and output tables. Read starts from a built-in default set and writes that set to the file if
 * the file does not exist. Otherwise it replaces the defaults with the file's contents. Any
 * exception is swallowed, and the defaults or whatever was last assigned are returned. The three
 * serializable classes define the XML shape.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.CompilerServices;

namespace GeocodeAddin
{
    public static class IOFieldPreferencesSerializer
    {
        /// <summary>
        /// A new object is built on each call, so changing one result leaves later defaults
        /// untouched. Input and output share the same address, city, state, postal-code and country
        /// names. Only the output side adds result-code, latitude and longitude names, and the
        /// prefixes differ: IN versus OUT.
        /// </summary>
        private static FieldPreferences CreateDefaultFieldPreference()
        {
            var inputTableFieldPreferences = new InputTableFieldPreferences
            {
                Prefix = "IN",
                Address = new List<string> { "STREET", "ADDRESS", "ADDR", "ADDRESS1" },
                Address2 = new List<string> { "STREET2", "ADDRESS2", "ADDR2" },
                CityOrTown = new List<string> { "CITY", "TOWN" },
                StateOrProvince = new List<string> { "STATE", "ST", "COUNTY", "CNTY", "PROVINCE" },
                PostalCode = new List<string> { "ZIPCODE", "ZIP", "POSTCODE", "POST", "CODE" },
                Country = new List<string> {"COUNTRY"}
            };
            var outputTableFieldPreferences = new OutputTableFieldPreferences
            {
                Prefix = "OUT",
                Address = new List<string> { "STREET", "ADDRESS", "ADDR", "ADDRESS1" },
                Address2 = new List<string> { "STREET2", "ADDRESS2", "ADDR2" },
                CityOrTown = new List<string> { "CITY", "TOWN" },
                StateOrProvince = new List<string> { "STATE", "ST", "COUNTY", "CNTY", "PROVINCE" },
                PostalCode = new List<string> { "ZIPCODE", "ZIP", "POSTCODE", "POST", "CODE" },
                ResultCode = new List<string> { "GEORESULT", "RESULT" },
                Latitude = new List<string> { "LATITUDE", "LAT", "YCOORD", "Y" },
                Longitude = new List<string> { "LONGITUDE", "LONG", "XCOORD", "X" },
                Country = new List<string> { "COUNTRY" }
            };
            FieldPreferences fieldPreferences = new FieldPreferences
            {
                InputTableFieldPreferences = inputTableFieldPreferences,
                OutputTableFieldPreferences = outputTableFieldPreferences
            };
            return fieldPreferences;
        }

        public static void Serialize(FieldPreferences preferences, string fileName)
        {
            var serialiser = new XmlSerializer(typeof(FieldPreferences));
            // StreamWriter creates or overwrites the file. The using block flushes and closes it
            // before Serialize returns.
            using (var writer = new StreamWriter(fileName))
            {
                serialiser.Serialize(writer, preferences);
            }
        }

        public static FieldPreferences Read(string fileName)
        {
            var fieldPreference = CreateDefaultFieldPreference();
            // Any failure inside this block is caught silently below: a bad path, unreadable XML
            // or a failed write of the defaults. Read then returns the default preferences.
            try
            {
                FileInfo f = new FileInfo(fileName);
                if (!f.Exists)
                {
                    // When there is no file, the defaults are written out and returned. If that
                    // write fails, the empty catch still lets the defaults be returned.
                    Serialize(fieldPreference, fileName);
                    return fieldPreference;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(FieldPreferences));

                using (StreamReader reader = new StreamReader(fileName))
                {
                    // The deserialized object replaces the defaults entirely. Any list missing
                    // from the file stays null instead of falling back to its default names.
                    fieldPreference = (FieldPreferences)serializer.Deserialize(reader);
                }
            }
            catch {}

            return fieldPreference;
        }
    }

    [Serializable]
    public class FieldPreferences
    {
        public InputTableFieldPreferences InputTableFieldPreferences { get; set; }
        public OutputTableFieldPreferences OutputTableFieldPreferences { get; set; }
    }

    [Serializable]
    public class InputTableFieldPreferences
    {
        public string Prefix { get; set; }

        /// <summary>
        /// XmlArrayItem writes each list entry as a separate element named Value inside the
        /// property's own element, and reads it back the same way.
        /// </summary>
        [XmlArrayItem("Value")]
        public List<string> Address { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Address2 { get; set; }
        [XmlArrayItem("Value")]
        public List<string> CityOrTown { get; set; }
        [XmlArrayItem("Value")]
        public List<string> StateOrProvince { get; set; }
        [XmlArrayItem("Value")]
        public List<string> PostalCode { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Country { get; set; }
    }

    [Serializable]
    public class OutputTableFieldPreferences
    {
        public string Prefix { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Address { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Address2 { get; set; }
        [XmlArrayItem("Value")]
        public List<string> CityOrTown { get; set; }
        [XmlArrayItem("Value")]
        public List<string> StateOrProvince { get; set; }
        [XmlArrayItem("Value")]
        public List<string> PostalCode { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Country { get; set; }
        [XmlArrayItem("Value")]
        public List<string> ResultCode { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Longitude { get; set; }
        [XmlArrayItem("Value")]
        public List<string> Latitude { get; set; }
    }
}
