/*
 * Server entry with a port, formatted as port@server; it adds port validation and includes the
 * port in equality and hashing. The Port setter mirrors the Server setter: it trims, drops the
 * connection error and extra data, and revalidates.
 */
using System.Collections.Generic;

namespace resourcesGui.Network
{
    public class ServerPortData : ServerData
    {
        private string port;

        public string Port
        {
            get => port;
            set
            {
                // Trim throws on null, so a port must be non-null.
                port = value.Trim();
                FirePropertyChanged(nameof(Port));
                ConnectionError = null;
                ExtraData = null;
                UpdateValidity();
            }
        }

        public ServerPortData(LicenseSystem licenseSystem, ITranslator translator, string server, string port, string extraData = null)
            : base(licenseSystem, translator, server, extraData, false)
        {
            // The base constructor skipped validation, so it runs here once the port is assigned,
            // and this call also fires the change notifications.
            this.port = port;
            UpdateValidity();
        }

        public override string GetFormattedServer()
        {
            // Example: port 27000 and server host give 27000@host.
            return Port + "@" + Server;
        }

        public override ICollection<string> GetDataErrors()
        {
            var errors = base.GetDataErrors();

            if (string.IsNullOrWhiteSpace(port) || port.IndexOfAny(InvalidServerCharacters) >= 0)
            {
                // Reuses the invalid-address string id, with a port-specific fallback text.
                errors.Add(translator.Translate(TranslatableStringIds.InvalidServerAddress, "Invalid Port number."));
            }

            return errors;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            var hash = base.GetHashCode();
            hash = hash * 23 + (port?.GetHashCode() ?? 0);
            return hash;
        }

        /// <inheritdoc />
        public override bool Equals(ServerData other)
        {
            // This test also rejects null; base.Equals then checks the exact type, server and
            // extra data.
            if (!(other is ServerPortData objServerPortData))
            {
                return false;
            }
            if (port != objServerPortData.port)
            {
                return false;
            }
            return base.Equals(other);
        }
    }
}
