using TeltaTro.MelsaNex.micm;
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Commerce Cloud Credential Helper
    /// </summary>
    internal class CommerceCloudCredentialUtilities
    {
        /// <summary>
        /// Set the Credentials for an Authentication Type
        /// </summary>
        /// <param name="credentials">The Credentials to be store</param>
        /// <param name="authType">The Authentication Type (Client|Server)</param>
        internal static void SetCachedCredentials(NetworkCredential credentials, string authType)
        {
            // A null credential is ignored, so the existing cache entry stays as it was.
            if (credentials != null)
            {
                //Clear the Cached Credential for the Base Uri/Auth Type, we do not want stale tokens.
                CredentialManager.DefaultCredentialManager.Credentials.Remove(CommerceCloudApiUris.BaseUri, authType);
                // The remove comes first so that Add never meets an existing entry for the same
                // base URI and auth type.
                CredentialManager.DefaultCredentialManager.Credentials.Add(CommerceCloudApiUris.BaseUri, authType, credentials);
            }
        }

        /// <summary>
        /// Clear Cached Credentials for a Auth Type
        /// </summary>
        /// <param name="authType">The Authentication Type (Client|Server)</param>
        internal static void ClearCachedCredentials(string authType)
        {
            // All Commerce Cloud entries are keyed by the shared base URI, so only the auth type
            // tells them apart.
            CredentialManager.DefaultCredentialManager.Credentials.Remove(CommerceCloudApiUris.BaseUri, authType);
        }

        /// <summary>
        /// Gets the cached credentials for the Auth Type.
        /// </summary>
        /// <param name="authType">The Authentication Type (Client|Server)</param>
        /// <returns>the cached credentials, otherwise null</returns>
        internal static NetworkCredential GetCachedCredentials(string authType)
        {
            // Returns null when nothing is cached for this auth type.
            return CredentialManager.DefaultCredentialManager.Credentials.GetCredential(CommerceCloudApiUris.BaseUri, authType);
        }
    }
}
