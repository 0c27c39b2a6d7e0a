/*
 * Translates coordinate-system strings in both directions using pairs read from an XML
 * configuration file. LoadTranslations fills two dictionaries from the same Translation elements,
 * one keyed by the TeltaTro value and one by the External value. It logs failures instead of
 * throwing. Lookups return the input unchanged when no pair matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Diagnostics;

namespace LANVARIO.MIPro
{
    internal class CoordSysTranslator
    {
        Dictionary<string, string> _teltaTroToExternal = new Dictionary<string, string>();
        Dictionary<string, string> _externalToTeltaTro = new Dictionary<string, string>();

        public static CoordSysTranslator LoadTranslations(string file)
        {
            CoordSysTranslator translator = new CoordSysTranslator();

            try
            {

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(file);

                // The XPath is absolute, so nothing loads unless the document root is
                // configuration.
                foreach (XmlNode translation in xmlDoc.DocumentElement.SelectNodes("/configuration/CrsTranslations/Translation"))
                {
                    // A duplicate TeltaTro or External value makes Add throw, which stops loading
                    // the remaining translations. A missing attribute does the same.
                    translator._teltaTroToExternal.Add(translation.Attributes["TeltaTro"].Value, translation.Attributes["External"].Value);
                    translator._externalToTeltaTro.Add(translation.Attributes["External"].Value, translation.Attributes["TeltaTro"].Value);
                }
            }
            catch (Exception e)
            {
                // Translations added before the error are kept, and the partly filled translator
                // is still returned.
                Trace.WriteLine(string.Format("Error loading CoordSys Translations from file '{0}'. Error: {1}", file, e.Message));
            }

            return translator;
        }

        /// <summary>
        /// Looks the argument up as a TeltaTro key and returns its External value, or the argument
        /// itself when no pair matches.
        /// </summary>
        public string TeltaTroToExternal(string externalCoordSys)
        {
            string result = "";

            if (!_teltaTroToExternal.TryGetValue(externalCoordSys, out result))
            {
                return externalCoordSys;
            }

            return result;
        }

        /// <summary>
        /// Looks the argument up as an External key and returns its TeltaTro value, falling back to
        /// the input the same way.
        /// </summary>
        public string ExternalToTeltaTro(string teltaTroCoordSys)
        {
            string result = "";

            if (!_externalToTeltaTro.TryGetValue(teltaTroCoordSys, out result))
            {
                return teltaTroCoordSys;
            }

            return result;
        }
    }
}
