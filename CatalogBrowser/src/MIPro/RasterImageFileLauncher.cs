/*
 * Decides whether a downloaded file is a raster image and opens it. The extension lists are built
 * lazily on the first CanLaunch call, and Launch relies on that because it reads the
 * self-registered list that CanLaunch fills. Files with a self-registered extension get a
 * temporary .tab registration file, which is returned to be opened as a table. Every other raster
 * is handed to the operating system's default program, and null is returned.
 */
using System;

namespace LANVARIO.MIPro
{
    public class RasterImageFileLauncher : IFileLauncher
    {
        private String[] _rasterExt;
        private String[] _selfRegisteredRasterExt;

        public bool CanLaunch(FileLaunchInfo info)
        {
            // Both arrays are filled on first use and then reused by this instance.
            if (_rasterExt == null)
                GetSupportedExtensions();

            if (_selfRegisteredRasterExt == null)
                GetSelfRegisteredRasterExtensions();

            // Assume no one has implemented any duplicate file extensions in the above list.
            foreach (String ext in _rasterExt)
            {
                // The comparison ignores case, and FileInfo.Extension includes the dot, so .TIF
                // matches .tif.
                if (info.FileInfo.Extension.Equals(ext, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        private void GetSupportedExtensions()
        {
            string rasterExtList = ".ECW;.bil;.sid;.Gen;.adf;.img;.ntf;.url;.tif;.grd;.grc;.bmp;.gif;.tqa;.jpg;.pcx;.ers;.jp2;.j2k;.png;.psd;.wmf;.emf;.map;.dt0;.dt1;.dt2;.mig;.flt;.txt;.asc;.dem";
            _rasterExt = rasterExtList.Split(';');

        }

        private void GetSelfRegisteredRasterExtensions()
        {
            string rasterExtList = ".gen;.ntf;.tif;.dt0;.dt1;.dt2;.mig";
            _selfRegisteredRasterExt = rasterExtList.Split(';');
        }

        /// <summary>
        /// Iterating a null list throws, so CanLaunch must already have run on this instance.
        /// </summary>
        private bool isSelfRegisteredRaterFile(string extension)
        {
            foreach (String ext in _selfRegisteredRasterExt)
            {
                if (extension.Equals(ext, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }

            return false;
        }


        public System.Collections.Generic.List<FileLaunchInfo> Launch(FileLaunchInfo info, ref string tableName)
        {
            System.Collections.Generic.List<FileLaunchInfo> filesToLaunch = null;

            // Check the supported file extension to see if this file need to be self registered.
            if (isSelfRegisteredRaterFile(info.FileInfo.Extension))
            {
                // Create the temp path to store this .tab file.
                string TabName = FileUtilities.GetMiProTempFilePathWithoutExtension() + ".tab";
                // Create the registration info
                InteropHelper.RegisterRasterImage(info.FileInfo.ToString(), TabName);
                // Add to the filesTBL to be launched.
                filesToLaunch = new System.Collections.Generic.List<FileLaunchInfo>();
                // The returned .tab path is what later launchers open; the original image file
                // stays where it is.
                filesToLaunch.Add(new FileLaunchInfo(new System.IO.FileInfo(TabName)));
            }
            else
            {
                // Otherwise shell out the process to the system image app for opening and viewing.
                System.Diagnostics.Process.Start(info.FileInfo.FullName);
            }
                return filesToLaunch;
        }
    }
}
