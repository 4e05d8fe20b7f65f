using System.Collections.ObjectModel;
using System.Linq;

namespace resourcesGui.Network
{
    /// <summary>
    /// The floating servers of one license system, read from its repository and edited in the list.
    /// </summary>
    public class FloatingServerManager
    {
        protected readonly string defaultServer;
        protected readonly ITranslator translator;

        public IFloatingServerRepository FloatingServerRepository { get; }
        public LicenseSystem LicenseSystem => FloatingServerRepository.Type;
        public string DisplayName { get; }
        public ObservableCollection<ServerData> Servers { get; }
        public bool IsEnabled => !(FloatingServerRepository is IToggleableFloatingServerRepository toggleable) || toggleable.IsEnabled;

        public MVVMCommand AddServerCommand { get; }
        public MVVMCommand RemoveServerCommand { get; }

        public FloatingServerManager(IFloatingServerRepository floatingServerRepository, string defaultServer, string displayName, ITranslator translator)
        {
            FloatingServerRepository = floatingServerRepository;
            this.defaultServer = defaultServer;
            DisplayName = displayName;
            this.translator = translator;
            Servers = new ObservableCollection<ServerData>(floatingServerRepository.GetFloatingServers().Select(Create));
            AddServerCommand = new MVVMCommand(_ => Servers.Add(Create()));
            RemoveServerCommand = new MVVMCommand(server => Servers.Remove(server as ServerData));
        }

        protected virtual ServerData Create() => new ServerData(LicenseSystem, translator, defaultServer);

        public virtual ServerData Create(IFloatingServerData floatingServerData) => new ServerData(LicenseSystem, translator, floatingServerData.Server, floatingServerData.ExtraData);

        public bool IsValid() => Servers.All(server => server.IsValid);

        public bool IsAnyDuplicate() => Servers.Distinct().Count() != Servers.Count;
    }

    public static class FloatingServerManagerFactory
    {
        /// <summary>Flexera servers are given as port@server, so their manager keeps a port.</summary>
        public static FloatingServerManager Create(IFloatingServerRepository floatingServerRepository, ITranslator translator)
        {
            if (floatingServerRepository.Type == LicenseSystem.Flex)
            {
                return new FloatingServerPortManager(floatingServerRepository, string.Empty, "27000", LicenseSystem.Flex.ToString(), translator);
            }
            return new FloatingServerManager(floatingServerRepository, string.Empty, floatingServerRepository.Type.ToString(), translator);
        }
    }
}
