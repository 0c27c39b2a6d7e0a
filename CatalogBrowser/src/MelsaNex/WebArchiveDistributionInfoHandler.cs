/*
 * Implements IDistributionInfoHandler for distributions whose URL starts with "http" or "\\\\" and
 * contains a supported archive extension. CanHandle checks that. Handle downloads the archive to a
 * temp file carrying the matched extension and returns it as a single FileLaunchInfo. Cleanup
 * deletes that temp file. SaveAs downloads the archive instead to a path the user picks. The
 * matched extension is cached in _extension and reused by every later call on the same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using SchemaProviderDefinitions;
using System.Net;
using LANVARIO.MIPro;
// Custom handler to retrieve web archives and view them
namespace LANVARIO.MelsaNex
{
    public class WebArchiveDistributionInfoHandler : IDistributionInfoHandler
    {
        #region Data members
        string _extension;
        FileInfo _fileInfo;
        #endregion
        #region Private Members
        private string GetExtension(string url)
        {
            // The lookup runs only while _extension is null, so once set it is returned for any
            // later URL without checking it. When several supported extensions occur in the URL,
            // the last match in the list wins.
            if (_extension == null)
                foreach (string extension in FileUtilities.SUPPORTED_ARCHIVE_EXTENSIONS)
                    if (url.ToLower().Contains(extension))
                        _extension = extension;
            return _extension;
        }
        #endregion
        #region IDistributionInfoHandler Members
        public bool CanHandle(IDistributionInfo info) // Check the URL and the file for specific to web archive
        {
            return (info.Url.StartsWith("http") || info.Url.StartsWith("\\\\")) && GetExtension(info.Url) != null; // Extension is not null and return the value
        }
        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            string tempFilePath = FileUtilities.GetTempFilePathWithExtension(GetExtension(info.Url));
            DownloadArchive(info.Url, tempFilePath);
            // Kept so that Cleanup can delete the downloaded temp file; a new Handle call replaces
            // it.
            _fileInfo = new FileInfo(tempFilePath);
            return new List<FileLaunchInfo> { new FileLaunchInfo(_fileInfo) };
        }
        public void Cleanup()
        {
            if (_fileInfo != null)
                _fileInfo.Delete();
        }
        public void SaveAs(IDistributionInfo info)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            string extension = GetExtension(info.Url);
            fileDialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Builds a default file name from the URL text before the extension, trimmed after its
            // last '/', '\\', '&' or '='. For example, ".../files/roads" followed by the extension
            // yields "roads" plus the extension. A separator at index 0 leaves the text untrimmed.
            string temp = info.Url.Substring(0, info.Url.ToLower().IndexOf(extension));
            int i = temp.LastIndexOfAny(new char[] { '/', '\\', '&', '=' });
            if (i > 0)
                temp = temp.Substring(i + 1);
            fileDialog.FileName = temp + extension;
            fileDialog.DefaultExt = extension;
            if (fileDialog.ShowDialog() == true)
            {
                string filePath = fileDialog.FileName;
                DownloadArchive(info.Url,filePath);
            }
        }
      
        private void DownloadArchive(string url,string filePath)
        { 
            WebClient archive = new WebClient();
            archive.DownloadFile(url, filePath);
        }
      #endregion
    }
}
