using System.IO;
using System.Net;
using System.Text;

namespace TeltaTro.MelsaNex.micm
{
    /// <summary>
    /// Builds one kind of web request. <see cref="CredentialManager.MakeRequest(System.IntPtr, IHttpRequestFactory, bool)"/>
    /// calls <see cref="CreateHttpWebRequest"/> for each attempt and sends <see cref="PostStream"/> as the body.
    /// </summary>
    public interface IHttpRequestFactory
    {
        /// <summary>Body of the request, or null for a request without a body. Each read gives a new stream.</summary>
        Stream PostStream { get; }

        Encoding StreamEncoding { get; }

        /// <summary>Handler that authenticates the request, or null.</summary>
        IAuthenticationHandler AuthenticationHandler { get; }

        HttpWebRequest CreateHttpWebRequest();
    }
}
