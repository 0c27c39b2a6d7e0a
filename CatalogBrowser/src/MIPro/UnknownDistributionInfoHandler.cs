/*
 * Last-resort distribution handler: it accepts every entry and, when the URL is an absolute http
 * or https address, opens it with the system's default handler. Nothing is returned for launching.
 */
using SchemaProviderDefinitions;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace LANVARIO.MIPro
{
    public class UnknownDistributionInfoHandler : IDistributionInfoHandler
    {
        #region IDistributionInfoHandler Members

        public bool CanHandle(IDistributionInfo info)
        {
            // Unknown handler handles everything, must be last in distribution info handler list!
            return true;
        }

        public List<FileLaunchInfo> Handle(IDistributionInfo info)
        {
            if (IsWebUrl(info.Url))
            {
                Process.Start(info.Url); //Opens the Url in the browser
            }
            return null;
        }

        private static bool IsWebUrl(string url)
        {
            Uri uri;
            // Relative URLs and other schemes such as ftp or file fail this test and are ignored
            // silently.
            return Uri.TryCreate(url, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        public void Cleanup()
        {
            // Do nothing
        }

        #endregion
    }
}
