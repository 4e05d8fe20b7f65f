/*
 * Server manager for license systems whose entries carry a port as well as a server name. It
 * extends FloatingServerManager by keeping a default port and building ServerPortData instead of
 * plain entries. The parameterless Create makes a new entry from the default server and port,
 * while Create(IFloatingServerData) converts a repository record and requires that record to
 * expose a port.
 */
using System;

namespace resourcesGui.Network
{
    public class FloatingServerPortManager : FloatingServerManager
    {
        protected readonly string defaultPort;
        public FloatingServerPortManager(IFloatingServerRepository floatingServerRepository, string defaultServer,
            string defaultPort, string displayName, ITranslator translator)
            : base(floatingServerRepository, defaultServer, displayName, translator)
        {
            this.defaultPort = defaultPort;
        }
        protected override ServerData Create()
        {
            return new ServerPortData(LicenseSystem, translator, defaultServer, defaultPort);
        }
        public override ServerData Create(IFloatingServerData floatingServerData)
        {
            // Records without a port can't become a ServerPortData, so they fail at once with
            // ArgumentException.
            if (!(floatingServerData is IFloatingServerPortData floatingServerPortData))
            {
                throw new ArgumentException("Parameter value must implement IFloatingServerPortData", nameof(floatingServerData));
            }
            return new ServerPortData(LicenseSystem, translator, floatingServerData.Server, floatingServerPortData.Port, floatingServerData.ExtraData);
        }
    }
}
