/*
 * Launches an Esri shapefile by registering it as a table file through the interop helper, using
 * the session's coordinate system and character set, and returns the resulting table file for
 * further launching. The table is written under the table preference folder. If a file of that
 * name already exists, the user either overwrites it or picks another path, and cancelling yields
 * an empty list. The chosen table path is also passed back through the ref parameter.
 */
using LANVARIO.MIPro;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace LANVARIO.MIPro
{
    public class EsriShapeFileLauncher : IFileLauncher
    {
        #region IFileLauncher Members
        public bool CanLaunch(FileLaunchInfo info)
        {
            return info.FileInfo.Extension.Equals(".shp", System.StringComparison.InvariantCultureIgnoreCase);
        }

        public List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            // A null result gets a fixed fallback coordinate system so registration still receives
            // one.
            string coordSys = InteropHelper.GetSessionCoordSys();
            if (coordSys == null)
            {
                // It was null if no table was opened in session
                coordSys = "CoordSys Earth Projection 1, 104";
            }

            string preferencePath = InteropHelper.GetPreferencePath((int)InteropHelper.PreferenceTypes.PREF_TABLE);

            // The table path is the preference path joined directly to the lowercased file name
            // with .shp replaced, e.g. Roads.SHP becomes roads.Tab.
            string strTempFile = string.Format("{0}{1}", preferencePath, info.FileInfo.Name.ToLower().Replace(".shp", ".Tab"));
            string charset = InteropHelper.GetCharSet();

            if (File.Exists(strTempFile))
            {
                DialogResult dr = MessageBox.Show(string.Format(Properties.Resources.MM_ISFILEEXISTS, strTempFile),
                        Properties.Resources.MM_FILEALREADYEXISTS, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                {
                    InteropHelper.RegisterESRIShapeFile(info.FileInfo.FullName, charset, coordSys, strTempFile);
                    tableName = strTempFile;
                }
                else
                {
                    SaveFileDialog sd = new SaveFileDialog();
                    sd.DefaultExt = ".Tab";
                    sd.InitialDirectory = preferencePath;
                    sd.Title = Properties.Resources.ESFL_SAVESHAPEFILEASTABFILE;
                    if (sd.ShowDialog() == DialogResult.OK)
                    {
                        tableName = sd.FileName;
                        InteropHelper.RegisterESRIShapeFile(info.FileInfo.FullName, charset, coordSys, tableName);
                        strTempFile = tableName;
                    }
                    else
                    {
                        // On cancel nothing is registered and tableName keeps its incoming value.
                        return new List<FileLaunchInfo>();
                    }
                }
            }
            else
            {
                InteropHelper.RegisterESRIShapeFile(info.FileInfo.FullName, charset, coordSys, strTempFile);
                tableName = strTempFile;
            }
            return new List<FileLaunchInfo>() { new FileLaunchInfo(new FileInfo(strTempFile)) };
        }
        #endregion
    }
}
