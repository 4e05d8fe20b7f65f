/*
 * Adapts three delegates into an IToggleableFloatingServerRepository, so a repository for a
 * license system can be built by passing its list, register and unregister functions instead of
 * writing a new class. The repository reports itself enabled only when all three delegates are
 * supplied. An operation whose delegate is missing does nothing and returns an empty list or
 * false, so callers never need to check for null.
 */
using System.Collections.Generic;
using System.Linq;

namespace resourcesGui.Network
{
    /// <summary>
    /// Helper class for IFloatingServerRepository. Can be used to create custom IFloatingServerRepository objects.
    /// </summary>
    public class FloatingServerRepositoryHelper : IToggleableFloatingServerRepository
    {
        public delegate IEnumerable<IFloatingServerData> GetFloatingServersCallback();
        /// <summary>
        /// Returns success; on failure the callback reports the reason through error. The overwrite
        /// and testCheckout flags are passed to it unchanged.
        /// </summary>
        public delegate bool RegisterFloatingServerCallback(string serverName, string port, bool overwrite, bool testCheckout, out string error);
        public delegate bool UnregisterFloatingServerCallback(string serverName, string port);

        private readonly bool isEnabled;
        private readonly LicenseSystem type;
        private readonly GetFloatingServersCallback getFloatingServersCallback;
        private readonly RegisterFloatingServerCallback registerFloatingServerCallback;
        private readonly UnregisterFloatingServerCallback unregisterFloatingServerCallback;

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
        }

        public LicenseSystem Type
        {
            get
            {
                return type;
            }
        }

        public FloatingServerRepositoryHelper(LicenseSystem type, GetFloatingServersCallback getFloatingServersCallback = null,
            RegisterFloatingServerCallback registerFloatingServerCallback = null,
            UnregisterFloatingServerCallback unregisterFloatingServerCallback = null)
        {
            // Enabled needs all three callbacks; with a partial set the supplied callbacks still
            // run through the methods below, but IsEnabled stays false.
            isEnabled = getFloatingServersCallback != null && registerFloatingServerCallback != null && unregisterFloatingServerCallback != null;
            this.type = type;
            this.getFloatingServersCallback = getFloatingServersCallback;
            this.registerFloatingServerCallback = registerFloatingServerCallback;
            this.unregisterFloatingServerCallback = unregisterFloatingServerCallback;
        }

        public IEnumerable<IFloatingServerData> GetFloatingServers()
        {
            // A missing callback, or one that returns null, yields an empty sequence, so callers
            // can enumerate the result directly.
            return getFloatingServersCallback?.Invoke() ?? Enumerable.Empty<IFloatingServerData>();
        }

        public bool RegisterFloatingServer(string serverName, string port, bool overwrite, bool testCheckout, out string error)
        {
            // Set first because an out parameter must be assigned even when no callback exists; a
            // present callback overwrites it.
            error = string.Empty;
            return registerFloatingServerCallback?.Invoke(serverName, port, overwrite, testCheckout, out error) ?? false;
        }

        public bool UnregisterFloatingServer(string serverName, string port)
        {
            // Returns false when no unregister callback was given.
            return unregisterFloatingServerCallback?.Invoke(serverName, port) ?? false;
        }
    }
}
