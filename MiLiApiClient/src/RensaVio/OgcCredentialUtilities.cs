using TeltaTro.MelsaNex.micm;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net;

namespace TeltaTro.MelsaNex.RensaVio
{
    /// <summary>
    /// Ogc Credential Helper
    /// </summary>
    internal class OgcCredentialUtilities
    {
        /// <summary>
        /// Set the Credentials for an Authentication Type
        /// </summary>
        /// <param name="credentials">The Credentials to be store</param>
        /// <param name="uri">The Uri</param>
        /// <param name="authType">The Authentication Type (Client|Server)</param>
        internal static void SetCachedCredentials(NetworkCredential credentials, Uri uri, string authType)
        {
            // A null credential leaves the existing entry for this URI and auth type untouched.
            if (credentials != null)
            {
                //Clear the Cached Credential for the Base Uri/Auth Type, we do not want stale tokens.
                CredentialManager.DefaultCredentialManager.Credentials.Remove(uri, authType);
                // Remove then Add replaces any earlier token under the same URI and auth type.
                CredentialManager.DefaultCredentialManager.Credentials.Add(uri, authType, credentials);
            }
        }

        /// <summary>
        /// Clear Cached Credentials for a Auth Type
        /// </summary>
        /// <param name="uri">The Uri</param>
        /// <param name="authType">The Authentication Type (Client|Server)</param>
        internal static void ClearCachedCredentials(Uri uri, string authType)
        {
            // Only the entry for this exact URI and auth type is removed; entries under other OGC
            // URIs stay.
            CredentialManager.DefaultCredentialManager.Credentials.Remove(uri, authType);
        }

        /// <summary>
        /// Gets the cached credentials for the Auth Type.
        /// </summary>
        /// <param name="uri">The Uri</param>
        /// <param name="authType">The Authentication Type (Client|Server)</param>
        /// <returns>the cached credentials, otherwise null</returns>
        internal static NetworkCredential GetCachedCredentials(Uri uri, string authType)
        {
            // Returns null when nothing is cached for this URI and auth type.
            return CredentialManager.DefaultCredentialManager.Credentials.GetCredential(uri, authType);
        }
    }
}
