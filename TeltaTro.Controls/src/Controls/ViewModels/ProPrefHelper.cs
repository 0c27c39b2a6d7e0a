/*
 * Translates the application's system distance and area unit preferences into unit abbreviations.
 * Each method evaluates a GetPreference expression through the MapBasic command controller and
 * maps the returned code string to a name. It falls back to miles or square miles when the
 * controller is absent, the code is not listed, or the evaluation throws. Nothing is cached, so
 * every call runs a fresh evaluation.
 */
using TeltaTro.Commands;

namespace TeltaTro.Controls.ViewModels
{
    public static class ProPrefHelper
    {
        public static string GetProPrefDistanceUnit()
        {
            var result = "mi";
            try
            {
                // With no controller, the null-conditional yields null, which matches no branch
                // and leaves "mi". Codes are compared as exact strings, so a reply such as " 1" or
                // "01" matches nothing.
                var proPrefDistanceUnit = MapBasicCommand.CommandController?.EvalMapBasicCommand(@"GetPreference(PREFERENCE_SYSTEM, PREF_SYSTEM_DISTANCEUNITS)", true, false);
                // Example: a reply of "1" gives "km" and "30" gives "li"; codes 10 to 29 are not
                // listed and leave "mi".
                if (proPrefDistanceUnit == "0")
                {
                    result = "mi";
                }
                else if (proPrefDistanceUnit == "1")
                {
                    result = "km";
                }
                else if (proPrefDistanceUnit == "2")
                {
                    result = "in";
                }
                else if (proPrefDistanceUnit == "3")
                {
                    result = "ft";
                }
                else if (proPrefDistanceUnit == "4")
                {
                    result = "yd";
                }
                else if (proPrefDistanceUnit == "5")
                {
                    result = "mm";
                }
                else if (proPrefDistanceUnit == "6")
                {
                    result = "cm";
                }
                else if (proPrefDistanceUnit == "7")
                {
                    result = "m";
                }
                else if (proPrefDistanceUnit == "8")
                {
                    // A result may contain a space; IntellisenseItem wraps the unit in quotes when
                    // it inserts it.
                    result = "survey ft";
                }
                else if (proPrefDistanceUnit == "9")
                {
                    result = "nmi";
                }
                else if (proPrefDistanceUnit == "30")
                {
                    result = "li";
                }
                else if (proPrefDistanceUnit == "31")
                {
                    result = "ch";
                }
                else if (proPrefDistanceUnit == "32")
                {
                    result = "rd";
                }
            }
            catch
            {
                // Any exception, not only a failed evaluation, yields the default, so callers
                // always get a non-null string.
                result = "mi";
            }
            return result;
        }

        public static string GetProPrefAreaUnit()
        {
            var result = "sq mi";
            try
            {
                // Area codes form their own set: "14" to "23", then "29", then "33" to "37".
                // Anything else, including a distance code such as "1", leaves "sq mi".
                var proPrefAreaUnit = MapBasicCommand.CommandController?.EvalMapBasicCommand(@"GetPreference(PREFERENCE_SYSTEM, PREF_SYSTEM_AREAUNITS)", true, false);
                if (proPrefAreaUnit == "14")
                {
                    result = "sq mi";
                }
                else if (proPrefAreaUnit == "15")
                {
                    result = "sq km";
                }
                else if (proPrefAreaUnit == "16")
                {
                    result = "sq in";
                }
                else if (proPrefAreaUnit == "17")
                {
                    result = "sq ft";
                }
                else if (proPrefAreaUnit == "18")
                {
                    result = "sq yd";
                }
                else if (proPrefAreaUnit == "19")
                {
                    result = "sq mm";
                }
                else if (proPrefAreaUnit == "20")
                {
                    result = "sq cm";
                }
                else if (proPrefAreaUnit == "21")
                {
                    result = "sq m";
                }
                else if (proPrefAreaUnit == "22")
                {
                    result = "sq survey ft";
                }
                else if (proPrefAreaUnit == "23")
                {
                    result = "sq nmi";
                }
                else if (proPrefAreaUnit == "29")
                {
                    result = "hectare";
                }
                else if (proPrefAreaUnit == "33")
                {
                    result = "sq li";
                }
                else if (proPrefAreaUnit == "34")
                {
                    result = "sq ch";
                }
                else if (proPrefAreaUnit == "35")
                {
                    result = "sq rd";
                }
                else if (proPrefAreaUnit == "36")
                {
                    result = "perch";
                }
                else if (proPrefAreaUnit == "37")
                {
                    result = "rood";
                }
            }
            catch
            {
                result = "sq mi";
            }
            return result;
        }
    }
}
