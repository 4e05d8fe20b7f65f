/*
 * Read-only server entries with extra data; the port variant adds a port string.
 */
namespace resourcesGui.Network
{
    public interface IFloatingServerData
    {
        string Server { get; }
        string ExtraData { get; }
    }

    public interface IFloatingServerPortData : IFloatingServerData
    {
        string Port { get; }
    }
}
