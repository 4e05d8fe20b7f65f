/*
 * Extends a server entry with a port. The port takes part in validation, the "port@server" display
 * format, hashing and equality. Editing the port resets the connection error and extra data and
 * revalidates, just as editing the server does.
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
                port = value.Trim();
                FirePropertyChanged(nameof(Port));

                ConnectionError = null;
                ExtraData = null;
                UpdateValidity();
            }
        }

        /// <summary>
        /// Base validation is deferred with false because GetDataErrors reads the port, which is
        /// assigned only on the next line.
        /// </summary>
        public ServerPortData(LicenseSystem licenseSystem, ITranslator translator, string server, string port, string extraData = null) : base(licenseSystem, translator, server, extraData, false)
        {
            this.port = port;
            UpdateValidity();
        }

        /// <summary>
        /// For example, port "27000" and server "host" give "27000@host".
        /// </summary>
        public override string GetFormattedServer() => Port + "@" + Server;

        public override ICollection<string> GetDataErrors()
        {
            ICollection<string> errors = base.GetDataErrors();
            // A blank or semicolon-containing port adds a second error to the list the base method
            // returns.
            if (string.IsNullOrWhiteSpace(port) || port.IndexOfAny(InvalidServerCharacters) >= 0)
            {
                errors.Add(translator.Translate(TranslatableStringIds.InvalidServerAddress, "Invalid Port number."));
            }
            return errors;
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();
            hash = hash * 23 + (port?.GetHashCode() ?? 0);
            return hash;
        }

        /// <summary>
        /// The port is compared first; base.Equals then checks the exact type, server and extra
        /// data.
        /// </summary>
        public override bool Equals(ServerData other)
        {
            if (!(other is ServerPortData serverPortData))
            {
                return false;
            }

            if (port != serverPortData.port)
            {
                return false;
            }

            return base.Equals(other);
        }
    }
}
