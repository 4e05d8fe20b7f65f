/*
 * Abstracts stores of floating license servers: a repository reports its LicenseSystem, lists
 * servers, and registers or unregisters one by name and port. A toggleable variant adds an enabled
 * flag, and a provider returns one repository from each of its two getters.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using resourcesGui.WelvidexLicenseWizard;

namespace resourcesGui.Network
{
    public interface IFloatingServerRepository
    {
        LicenseSystem Type { get; }

        IEnumerable<IFloatingServerData> GetFloatingServers();

        bool RegisterFloatingServer(string serverName, string port, bool overwrite, bool testCheckout, out string error);

        bool UnregisterFloatingServer(string serverName, string port);
    }

    public interface IToggleableFloatingServerRepository : IFloatingServerRepository
    {
        bool IsEnabled { get; }
    }

    public interface FloatingServerRepositoryProvider
    {
        IFloatingServerRepository GetNetworkFlexeraServersManager();

        IFloatingServerRepository GetNetworkCryptlexServersManager();
    }
}
