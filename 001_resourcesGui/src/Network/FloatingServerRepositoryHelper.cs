/*
 * Adapts up to three optional delegates into a floating-server repository for one license system,
 * so a caller can supply behaviour without writing a repository class. The repository counts as
 * enabled only when all three delegates are given. Each operation falls back to a neutral result
 * when its delegate is missing: an empty list for a query, and false for register or unregister.
 */
using System.Collections.Generic;
using System.Linq;

namespace resourcesGui.Network
{
    public class FloatingServerRepositoryHelper : IToggleableFloatingServerRepository
    {
        private readonly bool isEnabled;
        private readonly LicenseSystem type;

        private readonly GetFloatingServersCallback getFloatingServersCallback;
        private readonly RegisterFloatingServerCallback registerFloatingServerCallback;
        private readonly UnregisterFloatingServerCallback unregisterFloatingServerCallback;

        public bool IsEnabled => isEnabled;
        public LicenseSystem Type => type;

        public delegate IEnumerable<IFloatingServerData> GetFloatingServersCallback();
        public delegate bool RegisterFloatingServerCallback(string serverName, string port, bool overwrite, bool testCheckout, out string error);
        public delegate bool UnregisterFloatingServerCallback(string serverName, string port);

        public FloatingServerRepositoryHelper(LicenseSystem type, GetFloatingServersCallback getFloatingServersCallback = null, RegisterFloatingServerCallback registerFloatingServerCallback = null, UnregisterFloatingServerCallback unregisterFloatingServerCallback = null)
        {
            // Enabled requires all three callbacks; with two of three supplied, IsEnabled is false
            // even though those two still work through the methods below.
            isEnabled = getFloatingServersCallback != null && registerFloatingServerCallback != null && unregisterFloatingServerCallback != null;
            this.type = type;
            this.getFloatingServersCallback = getFloatingServersCallback;
            this.registerFloatingServerCallback = registerFloatingServerCallback;
            this.unregisterFloatingServerCallback = unregisterFloatingServerCallback;
        }

        /// <summary>
        /// A missing callback yields an empty sequence rather than null, so callers can enumerate
        /// the result without a null check.
        /// </summary>
        public IEnumerable<IFloatingServerData> GetFloatingServers() => getFloatingServersCallback?.Invoke() ?? Enumerable.Empty<IFloatingServerData>();

        public bool RegisterFloatingServer(string serverName, string port, bool overwrite, bool testCheckout, out string error)
        {
            // The out parameter must be assigned on every path; with no callback, the result is
            // false and the error stays an empty string.
            error = string.Empty;
            return registerFloatingServerCallback?.Invoke(serverName, port, overwrite, testCheckout, out error) ?? false;
        }

        public bool UnregisterFloatingServer(string serverName, string port) => unregisterFloatingServerCallback?.Invoke(serverName, port) ?? false;
    }
}
