/*
 * Persists an MSAL token cache to a file encrypted with Windows DPAPI for the current user. Bind
 * registers two callbacks: before each cache access the file is decrypted and loaded into the
 * cache, and after an access that changed state the cache is serialized, encrypted and written
 * back.
 */
using System.IO;
using System.Security.Cryptography;
using Microsoft.Identity.Client;

namespace DalvoVex.NamedUser
{
    internal class TokenCacheHelper
    {
        /// <summary>
        /// Path to the token cache
        /// </summary>
        private string cacheFilePath = string.Empty;
        private string clientId = string.Empty;
        /// <summary>
        /// Serializes reads and writes of the file, but only among callbacks of this one instance.
        /// </summary>
        private readonly object FileLock = new object();

        internal TokenCacheHelper(string clientId, string cacheFilePath)
        {
            this.clientId = clientId;
            this.cacheFilePath = cacheFilePath;
        }

        private void BeforeAccessNotification(TokenCacheNotificationArgs args)
        {
            lock (FileLock)
            {
                // When the file is absent, null is passed instead of bytes; the DPAPI scope and
                // null entropy must match the Protect call for decryption to succeed.
                args.TokenCache.DeserializeMsalV3(File.Exists(cacheFilePath)
                        ? ProtectedData.Unprotect(File.ReadAllBytes(cacheFilePath),
                                                  null,
                                                  DataProtectionScope.CurrentUser)
                        : null);
            }
        }

        private void AfterAccessNotification(TokenCacheNotificationArgs args)
        {
            // Skips the write when the access left the cache unchanged, so identical data is not
            // re-encrypted and rewritten.
            if (args.HasStateChanged)
            {
                lock (FileLock)
                {
                    // reflect changes in the persistent store
                    File.WriteAllBytes(cacheFilePath,
                                       ProtectedData.Protect(args.TokenCache.SerializeMsalV3(),
                                                             null,
                                                             DataProtectionScope.CurrentUser)
                                      );
                }
            }
        }

        /// <summary>
        /// Bind the cache functionality with the token cache.
        /// </summary>
        internal void Bind(ITokenCache tokenCache)
        {
            // register to the Token cache serialization event
            tokenCache.SetBeforeAccess(BeforeAccessNotification);
            tokenCache.SetAfterAccess(AfterAccessNotification);
        }
    }
}
