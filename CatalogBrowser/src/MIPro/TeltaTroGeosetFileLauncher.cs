/*
 * Refuses geoset files: claiming the .gst extension keeps any other launcher from trying it, and
 * launching only shows an informational message and returns null without opening anything.
 */
using System.Collections.Generic;
using System.Windows;

namespace LANVARIO.MIPro
{
    public class TeltaTroGeosetFileLauncher : IFileLauncher
    {
        #region IFileLauncher Members

        public bool CanLaunch(FileLaunchInfo info)
        {
            // The comparison ignores case, so .GST also matches.
            return info.FileInfo.Extension.Equals(".gst", System.StringComparison.InvariantCultureIgnoreCase);
        }

        public List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            MessageBox.Show(Properties.Resources.MIGFL_GSTFILENOTSUPPORTED, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, 
                MessageBoxButton.OK, MessageBoxImage.Information);
            return null;
        }

        #endregion
    }
}
