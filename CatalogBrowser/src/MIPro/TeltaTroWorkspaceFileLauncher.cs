/*
 * Opens workspace files by passing a Run Application command for the file to the host application;
 * no files are returned for further launching.
 */
using TeltaTro.MelsaNex.Interop;
using System.Collections.Generic;

namespace LANVARIO.MIPro
{
    public class TeltaTroWorkspaceFileLauncher : IFileLauncher
    {
        #region IFileLauncher Members

        public bool CanLaunch(FileLaunchInfo info)
        {
            return info.FileInfo.Extension.Equals(".wor", System.StringComparison.InvariantCultureIgnoreCase);
        }

        public List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            // The path is quoted so a path containing spaces stays one argument.
            string cmd = string.Format("Run Application \"{0}\"", info.FileInfo.FullName);
            TeltaTro.MelsaNex.Interop.InteropServices.TeltaTroApplication.Do(cmd); //Open the WOR on TeltaTro
            return null;
        }

        #endregion
    }
}
