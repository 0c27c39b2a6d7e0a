using System;
using System.Collections.Generic;
using System.Linq;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Thin helpers for temporary file paths and the archive extensions the add-in recognises.
    /// </summary>
    public static class FileUtilities
    {
        /// <summary>
        /// Extensions are lower case and include the leading dot. List lookups are case-sensitive,
        /// so a caller comparing ".ZIP" must normalise the case first.
        /// </summary>
        public static readonly List<string> SUPPORTED_ARCHIVE_EXTENSIONS;

        static FileUtilities()
        {
            SUPPORTED_ARCHIVE_EXTENSIONS = new List<string>();
            SUPPORTED_ARCHIVE_EXTENSIONS.Add(".gz");
            SUPPORTED_ARCHIVE_EXTENSIONS.Add(".zip");
            SUPPORTED_ARCHIVE_EXTENSIONS.Add(".tar");
            SUPPORTED_ARCHIVE_EXTENSIONS.Add(".rar");
            SUPPORTED_ARCHIVE_EXTENSIONS.Add(".7z");
        }

        /// <summary>
        /// Create a new temporary file name (complete path) with the specified extension.
        /// </summary>
        /// <param name="extension">
        /// A string representing the new file extension. It should include the "." 
        /// character. For example, ".tif"
        /// </param>
        /// <returns>New temporary file path.</returns>
        public static string GetTempFilePathWithExtension(string extension)
        {
            Guid guid = System.Guid.NewGuid();
            string tempName = guid.ToString();
            if (tempName.Contains("{"))
                tempName = tempName.Substring(1, tempName.Length - 2);
            // Removing the dashes leaves 32 hex digits, so ".tif" produces a 36-character file
            // name in the user's temp folder.
            tempName = tempName.Replace("-", "");
            return System.IO.Path.Combine(System.IO.Path.GetTempPath(), tempName + extension);
        }        

        public static string GetMiProTempFilePathWithoutExtension()
        {
            string tmpName = InteropHelper.GetTemporaryFileName();
            // Removes the last four characters, meant for a dot plus a three-letter extension. A
            // result shorter than four characters throws ArgumentOutOfRangeException.
            tmpName = tmpName.Substring(0, tmpName.Length - 4); 
            return tmpName; 
        }
    }
}
