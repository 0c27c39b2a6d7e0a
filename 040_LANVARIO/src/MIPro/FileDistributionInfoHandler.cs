using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;
using System.IO;

namespace LANVARIO.MIPro
{
    public class FileDistributionInfoHandler : IDistributionInfoHandler
    {
        #region IDistributionInfoHandler Members

        /// <summary>
        /// Accepts rooted local paths, "file:" URLs and UNC paths that start with two backslashes.
        /// </summary>
        public bool CanHandle(IDistributionInfo info)
        {
            return Path.IsPathRooted(info.Url) || info.Url.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase) ||
                info.Url.StartsWith(@"\\", StringComparison.InvariantCultureIgnoreCase);
        }

        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            string path = info.Url;
            if (path.StartsWith("file:", StringComparison.InvariantCultureIgnoreCase))
            {
                // Drops the five-character "file:" prefix, then slashes become backslashes, so
                // "file:C:/data/a.tab" gives "C:\data\a.tab".
                path = path.Substring(5);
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
