using Microsoft.Identity.Client;
using System.IO;
using System.Security.Cryptography;

namespace DalvoVex.NamedUser
{
    /// <summary>
    /// Persists the MSAL token cache to one file per path, encrypted with DPAPI for the current
    /// Windows user.
    /// </summary>
    internal class TokenCacheHelper
    {
        private string cacheFilePath = string.Empty;
        private string clientId = string.Empty;
        /// <summary>
        /// One lock per helper instance; it does not guard the file against other processes or
        /// helpers.
        /// </summary>
        private readonly object FileLock = new object();

        internal TokenCacheHelper(string clientId, string cacheFilePath)
        {
            this.clientId = clientId;
            this.cacheFilePath = cacheFilePath;
        }

        // Triggered right before MSAL accesses the cache; loads it from the persistent store.
        private void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                // A missing file deserializes as null, giving an empty cache; a file written by
                // another Windows user fails to unprotect.
                args.TokenCache.DeserializeMsalV3(File.Exists(cacheFilePath)
                        ? ProtectedData.Unprotect(File.ReadAllBytes(cacheFilePath), null, DataProtectionScope.CurrentUser)
                        : null);
            }
        }

        // Triggered right after MSAL accessed the cache.
        private void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // if the access operation resulted in a cache update
            if (args.HasStateChanged)
            {
                // Written only when MSAL reports a change, so plain reads leave the file
                // untouched.
                lock (FileLock)
                {
                    // reflect changes in the persistent store
                    File.WriteAllBytes(cacheFilePath,
                            ProtectedData.Protect(args.TokenCache.SerializeMsalV3(), null, DataProtectionScope.CurrentUser));
                }
            }
        }

        /// <summary>
        /// Sets the event handlers to enable load and save the cache at the right time.
        /// </summary>
        /// <param name="tokenCache">Token cache.</param>
        internal void Bind(ITokenCache tokenCache)
        {
            // Both handlers must be set for the cache to load before use and save after changes.
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }
    }
}
