/*
 * Fallback launcher that accepts any file and hands its full path to the operating system's
 * registered program, returning no further files.
 */
using LANVARIO.MIPro;
using System.Collections.Generic;
using System.Diagnostics;

namespace LANVARIO.MIPro
{
    public class UnknownFileLauncher : IFileLauncher
    {
        #region IFileLauncher Members

        public bool CanLaunch(FileLaunchInfo info)
        {
            // Unknown file launcher can launch anything, must be placed at the end of the list!
            return true;
        }

        public List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            // Try to open it using whatever is registered
            Process.Start(info.FileInfo.FullName);
            // Null means there is nothing left to launch.
            return null;
        }

        #endregion
    }
}
