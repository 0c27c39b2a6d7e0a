/*
 * Handles distribution entries that point at local or network files by turning the URL into a file
 * path and returning it as the single file to launch; it keeps no state.
 */
using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;
using System.IO;

namespace LANVARIO.MIPro
{
    public class FileDistributionInfoHandler : IDistributionInfoHandler
    {
        #region IDistributionInfoHandler Members

        public bool CanHandle(IDistributionInfo info)
        {
            // Accepts rooted paths, any URL starting with file: and UNC paths starting with two
            // backslashes.
            return Path.IsPathRooted(info.Url) || info.Url.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase) ||
                info.Url.StartsWith(@"\\", StringComparison.InvariantCultureIgnoreCase);
        }

        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            string path = info.Url;
            if (path.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase))
            {
                Uri fileUri;
                if (path.StartsWith("file://", StringComparison.InvariantCultureIgnoreCase) &&
                    Uri.TryCreate(path, UriKind.Absolute, out fileUri) && fileUri.IsFile)
                {
                    path = fileUri.LocalPath;
                }
                else
                {
                    // Other file: forms drop just the five-character prefix, e.g.
                    // file:C:/data/a.tab becomes C:/data/a.tab and then C:\data\a.tab after the
                    // slash replacement below.
                    path = path.Substring(5);
                }
            }

            path = path.Replace("/", @"\");
            return new List<FileLaunchInfo>() { new FileLaunchInfo(new FileInfo(path)) };
        }

        public void Cleanup()
        {
            // do nothing
        }

        #endregion
    }
}
