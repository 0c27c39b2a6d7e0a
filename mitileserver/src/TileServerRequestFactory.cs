namespace TeltaTro.MelsaNex.MiTileServer
{
    using micm;
    using System.Net;
    using System.IO;
    using System.Text;

    /// <summary>
    /// HttpRequestFactory that fills in the URL from TileServerInfo and Location.
    /// </summary>
    public class TileServerRequestFactory : IHttpRequestFactory
    {
        private readonly ITileServerInfo _tileServerInfo;
        private readonly int _level;
        private readonly int _column;
        private readonly int _row;

        /// <summary>
        /// Returns null
        /// </summary>
        public Stream PostStream
        {
            get { return null; }
        }

        /// <summary>
        /// Returns UTF8
        /// </summary>
        public Encoding StreamEncoding
        {
            get { return Encoding.UTF8; }
        }

        /// <summary>
        /// Gets the authentication handler.
        /// </summary>
        public IAuthenticationHandler AuthenticationHandler
        {
            get { return _tileServerInfo?.AuthenticationHandler; }
        }
        
        /// <summary>
        /// Create a tile server request factory given a tile server info and a location
        /// </summary>
        /// <param name="tileServerInfo"></param>
        /// <param name="level"></param>
        /// <param name="column"></param>
        /// <param name="row"></param>
        public TileServerRequestFactory(ITileServerInfo tileServerInfo, int level, int column, int row)
        {
            _tileServerInfo = tileServerInfo;
            _level = level;
            _column = column;
            _row = row;
        }

        /// <summary>
        /// Create a request using the Url and set timeouts from the TileServerInfo.
        /// </summary>
        /// <returns></returns>
        public HttpWebRequest CreateHttpWebRequest()
        {
            // A null tile server info throws here, although the AuthenticationHandler getter
            // tolerates null.
            HttpWebRequest request = (HttpWebRequest)WebRequest.CreateHttp(_tileServerInfo.GetUrl(_level, _column, _row));

            // Timeout is in seconds in TileServerInfo.xml file...
            request.Timeout = _tileServerInfo.RequestTimeout * 1000;
            request.ReadWriteTimeout = _tileServerInfo.ReadTimeout * 1000;

            // Authentication is applied last, after the URL and timeouts are set, and is skipped
            // when no handler is available.
            AuthenticationHandler?.SetAuthentication(request);

            return request;
        }
    }
}
