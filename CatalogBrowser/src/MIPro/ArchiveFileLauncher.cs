/*
 * Handles archive downloads whose extension is one of the supported archive kinds. Each archive is
 * extracted into a folder named after it under the user's table preference directory, and the
 * extracted files worth opening are returned so other launchers can open them. The search tries
 * the extraction folder first, then each direct subfolder until one of them yields files. A failed
 * extraction shows the error to the user and yields an empty list.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using WindowsMessageBox = System.Windows.MessageBox;

namespace LANVARIO.MIPro
{
    public class ArchiveFileLauncher : IFileLauncher
    {
        /// <summary>
        /// The masks are in priority order. AddFilesToLaunch stops at the first mask that matches
        /// anything, so a .wor beats a .gst, a .gst beats tables, and tables beat shapefiles.
        /// </summary>
        private static readonly List<string> LAUNCHABLE_FILE_EXTENSIONS;

        static ArchiveFileLauncher()
        {
            LAUNCHABLE_FILE_EXTENSIONS = new List<string>();
            LAUNCHABLE_FILE_EXTENSIONS.Add("*.wor");
            LAUNCHABLE_FILE_EXTENSIONS.Add("*.gst");
            LAUNCHABLE_FILE_EXTENSIONS.Add("*.tab");
            LAUNCHABLE_FILE_EXTENSIONS.Add("*.shp");
        }

        public bool CanLaunch(FileLaunchInfo info)
        {
            // FileInfo.Extension includes the leading dot, so the list in FileUtilities is matched
            // against values such as ".zip".
            return FileUtilities.SUPPORTED_ARCHIVE_EXTENSIONS.Contains(info.FileInfo.Extension);
        }

        /// <summary>
        /// Never returns null; the list is empty when extraction fails or no openable file is
        /// found. tableName is neither read nor set here.
        /// </summary>
        public List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            List<FileLaunchInfo> filesToLaunch = new List<FileLaunchInfo>();

            string destDirectory = ExtractArchiveToUserSpecifiedDirectory(info.FileInfo.FullName);
            if (destDirectory != null)
            {
                AddFilesToLaunch(destDirectory, ref filesToLaunch);
                // Only one level of subfolders is searched, in the order GetDirectories returns
                // them, and the search stops at the first subfolder that yields files.
                if (filesToLaunch.Count == 0)
                { // if no viewable files were found, go down instead if possible, otherwise return empty collection
                    DirectoryInfo rootDir = new DirectoryInfo(destDirectory);
                    DirectoryInfo[] dirs = rootDir.GetDirectories();
                    foreach (DirectoryInfo dir in dirs)
                    {
                        string destDirectory2 = destDirectory + "/" + dir.ToString();
                        AddFilesToLaunch(destDirectory2, ref filesToLaunch);
                        if (filesToLaunch.Count != 0)
                        {
                            break;
                        }
                    }
                }
            }
            return filesToLaunch;
        }

        /// <summary>
        /// An existing folder is reused, so extracting the same archive twice writes into the same
        /// place.
        /// </summary>
        private string ExtractArchiveToUserSpecifiedDirectory(string archiveFilePath)
        {
            // create user specified destination directory first
            string destDirectory = InteropHelper.GetPreferencePath((int)InteropHelper.PreferenceTypes.PREF_TABLE) + "\\" + Path.GetFileNameWithoutExtension(archiveFilePath);
            if (!Directory.Exists(destDirectory))
            {
                Directory.CreateDirectory(destDirectory);
            }

            //assembly path for 7Zip.dll.
            string UnZipDllPath = Assembly.GetExecutingAssembly().Location;
            // Keeps the running assembly's path up to and including its last backslash and appends
            // 7z.dll, so the DLL is expected beside the assembly. If no backslash is found, the
            // assembly path itself is passed on.
            int LastDot = UnZipDllPath.LastIndexOf(@"\", System.StringComparison.InvariantCultureIgnoreCase);
            if (LastDot > -1)
                UnZipDllPath = UnZipDllPath.Substring(0, LastDot + 1) + "7z.dll";

            // provide path to 7z.dll
            Ogc.Csw.SevenZip.UnZip unz = new Ogc.Csw.SevenZip.UnZip(UnZipDllPath);
            try
            {
                // unzip file to user specified directory
                unz.DoUnZip(archiveFilePath, destDirectory);
            }
            catch (System.Exception ex)
            {
                WindowsMessageBox.Show(ex.Message, CatalogServicesUI.Properties.Resources.CB_CATALOGBROWSER, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                // Null tells Launch to skip the file search and return an empty list.
                return null;
            }
            return destDirectory;
        }

        /// <summary>
        /// For .wor and .gst only the first match is taken, while for .tab and .shp every match is
        /// added. Paths are lowercased before they are wrapped in FileLaunchInfo.
        /// </summary>
        private void AddFilesToLaunch(string targetDir, ref List<FileLaunchInfo> filesToLaunch)
        {
            // Find files to launch
            foreach (string mask in LAUNCHABLE_FILE_EXTENSIONS)
            {
                string[] files = Directory.GetFiles(targetDir, mask);
                if (files.Length != 0)
                {
                    if (mask == "*.tab")
                    {
                        foreach (string file in files)
                        {
                            string fileName = file.ToLowerInvariant();
                            filesToLaunch.Add(new FileLaunchInfo(new FileInfo(fileName)));
                        }
                    }
                    else if (mask == "*.shp")
                    {
                        foreach (string file in files)
                        {
                            string fileName = file.ToLowerInvariant();
                            filesToLaunch.Add(new FileLaunchInfo(new FileInfo(fileName)));
                        }
                    }
                    else
                    {
                        string fileName = files[0].ToLowerInvariant();
                        filesToLaunch.Add(new FileLaunchInfo(new FileInfo(fileName)));
                    }
                    // Stops after the first mask that found files, even if later masks would also
                    // match.
                    break;
                }
            }
        }
    }
}
