/*
 * Chooses the launcher for a file by testing an ordered list of launchers and returning a new
 * instance of the first whose CanLaunch accepts it. The list is built lazily once and used only
 * for its types, so each call gets its own launcher object.
 */
using System;
using System.Collections.Generic;

namespace LANVARIO.MIPro
{
    /// <summary>
    /// Holds all the launchers
    /// </summary>
    public static class FileLaunchers
    {
        private static List<IFileLauncher> _launchers;

        #region Private Properties

        private static List<IFileLauncher> Launchers
        {
            get
            {
                // Extension-specific launchers come first; the unknown launcher accepts everything
                // and must stay last or it would shadow every one after it.
                if (_launchers == null)
                {
                    _launchers = new List<IFileLauncher>();
                    _launchers.Add(new TeltaTroTabFileLauncher());
                    _launchers.Add(new TeltaTroWorkspaceFileLauncher());
                    _launchers.Add(new TeltaTroGeosetFileLauncher());
                    _launchers.Add(new EsriShapeFileLauncher());
                    _launchers.Add(new ArchiveFileLauncher());
                    _launchers.Add(new RasterImageFileLauncher());
                    _launchers.Add(new UnknownFileLauncher());
                }
                return _launchers;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a launcher that can launch the specified file
        /// </summary>
        /// <param name="info">The file launch info</param>
        /// <returns>The launcher</returns>
        public static IFileLauncher GetLauncher(FileLaunchInfo info)
        {
            foreach (IFileLauncher launcher in Launchers)
            {
                IFileLauncher tempLauncher = Activator.CreateInstance(launcher.GetType()) as IFileLauncher;
                if (tempLauncher.CanLaunch(info))
                {
                    return tempLauncher;
                }
            }
            // Only reached if the list has no catch-all entry.
            return null;
        }

        #endregion
    }
}
