/*
 * Looks up strings in the project's resources, either by a numeric ID turned into a key or by a
 * raw key name, and returns null when the lookup throws.
 */
using System.Text;

namespace RalnoTec
{
    public static class StringResources
    {
        /// <summary>
        /// An ID of 42 becomes the key STR_42.
        /// </summary>
        private const string StringResourceFormat = "STR_{0}";

        public static string GetStringResource(int rsID)
        {
            string sRtn = null;

            try
            {
                sRtn = Properties.Resources.ResourceManager.GetString(string.Format(StringResourceFormat, rsID));
            }
            catch
            {
                // Callers get null for any exception here, as they do for a missing key.
                sRtn = null;
            }

            return sRtn;
        }

        public static string GetStringResource(string rsName)
        {
            string sRtn = null;

            try
            {
                sRtn = Properties.Resources.ResourceManager.GetString(rsName);
            }
            catch
            {
                sRtn = null;
            }

            return sRtn;
        }
    }
}
