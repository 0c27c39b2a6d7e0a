/*
 * Fills a caller's collection with catalog service URLs read from the host's library service
 * settings, unless the service mode is disabled.
 */
using System;
using System.Collections.ObjectModel;
using CatalogServicesUI;

namespace LANVARIO.MIPro
{
    public class MiProLibSrvcCSWURLAccessor : ILibSrvcCSWURLAccessor
    {
        enum LibSrvcMode
        {
            DISABLED = 0,
            CATALOGS = 1,
            LIBRARY = 2
        }

        private const int LIBSRVC_INFO_LIBSRVCMODE = 1;
        private const int LIBSRVC_INFO_LIBVERSION = 2;
        private const int LIBSRVC_INFO_DEFURLPATH = 3;
        private const int LIBSRVC_INFO_LISTCSWURL = 4;

        public bool GetCatalogURLS(ObservableCollection<string> CatalogURLS)
        {
            string val = InteropHelper.GetLibraryServiceInfo(LIBSRVC_INFO_LIBSRVCMODE);

            // Int32.Parse throws if the mode is not an integer; disabled mode leaves the
            // collection unchanged but still returns true.
            if (Int32.Parse(val) == (int)LibSrvcMode.DISABLED)
                return true;

            // Split keeps empty entries, so a trailing ';' adds an empty URL.
            string[] urls = InteropHelper.GetLibraryServiceInfo(LIBSRVC_INFO_LISTCSWURL).Split(';');

            foreach (string url in urls)
            {
                CatalogURLS.Add(url);
            }
            return true;
        }
    }
}
