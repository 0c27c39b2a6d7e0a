namespace LANVARIO.Ogc.Ows.Client
{
    /// <summary>
    /// How a request travels to the server.
    /// </summary>
    public enum ProtocolMethod
    {
        /// <summary>HTTP GET with key/value pairs.</summary>
        Get = 0,
        /// <summary>HTTP POST with an XML body.</summary>
        Post,
        /// <summary>HTTP POST with the XML body wrapped in a SOAP envelope.</summary>
        PostSoap
    }

    /// <summary>
    /// One OWS request: where it goes, how, and the service/request/version keys.
    /// </summary>
    public interface IRequest
    {
        string Url { get; set; }
        string Service { get; }
        string Request { get; }
        string Version { get; set; }
        ProtocolMethod RequestMethod { get; set; }
    }

    /// <summary>
    /// A parsed server reply.
    /// </summary>
    public interface IResponse
    {
        /// <summary>The reply as XML text.</summary>
        string RawResponse { get; }
    }
}
