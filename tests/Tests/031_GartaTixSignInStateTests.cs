/*
 * Points the preference store at a temporary file, signs in through the shared user-info singleton
 * using the shell's preference class, then reloads the store and builds a fresh preference object
 * to show the values reached the file. Signing out is checked the same way. The finally block
 * restores the singleton's earlier preferences and the original file name and reloads, so later
 * tests see the store as it was.
 */
using System;
using System.IO;
using System.Reflection;
using TeltaTro.MelsaNex.micm;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.MelsaNex.RensaVio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 031: the sign-in state the shell hands to CommerceCloudUserInfo is kept in the shell's preference
    /// file, so a later start reads it back, and signing out clears it. The shell's class is reached by
    /// reflection (see GartaTixSpanHelperTests).
    /// </summary>
    public class GartaTixSignInStateTests
    {
        private static ICommerceCloudUserPreferences NewShellPreferences()
        {
            var shell = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GartaTix.exe"));
            // The true argument lets Activator use a non-public constructor; each call gives a new
            // instance, so a value it reports was not merely set on the earlier one.
            return (ICommerceCloudUserPreferences)Activator.CreateInstance(shell.GetType("GartaTix.CommerceCloudUserPreferences", true), true);
        }

        [Fact]
        public void SignInStateIsKeptInThePreferenceFileAndClearedOnSignOut()
        {
            string oldFile = ProPrefs.FileName;
            var oldPreferences = CommerceCloudUserInfo.Instance.UserPreferences;
            // A random file name keeps the test away from real preferences and other runs; Reload
            // makes the store start from that new path.
            ProPrefs.FileName = Path.Combine(Path.GetTempPath(), "signin-" + Path.GetRandomFileName() + ".xml");
            ProPrefs.Reload();
            try
            {
                CommerceCloudUserInfo.Instance.UserPreferences = NewShellPreferences();
                CommerceCloudUserInfo.Instance.Credential = new LiApiNetworkCredential("key-1", "secret-1");
                CommerceCloudUserInfo.Instance.UserPreferences.OktaTokens = new Oauth2NetworkCredential("token-1", "refresh-1");
                CommerceCloudUserInfo.Instance.UserPreferences.Email = "a@b.example";

                // Reloading first makes the new object's values come from the file rather than
                // from what the store held in memory.
                ProPrefs.Reload();
                var restarted = NewShellPreferences();
                Assert.Equal("key-1|secret-1|token-1|refresh-1|a@b.example", string.Join("|", restarted.Credential.ApiKey,
                    restarted.Credential.Secret, restarted.OktaTokens.Token, restarted.OktaTokens.RefreshToken, restarted.Email));
                Assert.False(restarted.IsPremiumAccount);
                Assert.Null(restarted.LicenseSerialNumber);

                CommerceCloudUserInfo.ClearUserInformation();
                ProPrefs.Reload();
                restarted = NewShellPreferences();
                Assert.Null(restarted.Credential);
                Assert.Null(restarted.OktaTokens);
                Assert.Null(restarted.Email);
            }
            finally
            {
                CommerceCloudUserInfo.Instance.UserPreferences = oldPreferences;
                File.Delete(ProPrefs.FileName);
                ProPrefs.FileName = oldFile;
                ProPrefs.Reload();
            }
        }
    }
}
