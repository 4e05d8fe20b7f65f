/*
 * Holds one editable server entry for a license system, validates it and raises the change
 * notifications the list view binds to. Editing the address trims it, clears the last connection
 * error and extra data, and revalidates. Validity is stored as a newline-joined error string,
 * where null means valid. Equality compares the exact runtime type, address and extra data.
 */
using System;
using System.Collections.Generic;

namespace resourcesGui.Network
{
    public class ServerData : DataContextBase, IEquatable<ServerData>
    {
        /// <summary>
        /// A semicolon makes an address or port invalid.
        /// </summary>
        protected static readonly char[] InvalidServerCharacters = new char[] { ';' };

        protected readonly LicenseSystem licenseSystem;
        protected readonly ITranslator translator;
        private string server;
        private string extraData;
        private string validityErrors;
        private string connectionError;

        public LicenseSystem LicenseSystem => licenseSystem;
        /// <summary>
        /// An entry shows an error when it fails validation or when its last registration attempt
        /// failed.
        /// </summary>
        public bool IsAnyError => !IsValid || IsAnyConnectionError;
        public bool IsValid => validityErrors == null;
        public bool IsAnyConnectionError => !string.IsNullOrEmpty(connectionError);
        public string ValidityErrors => validityErrors;
        public string ConnectionError
        {
            get => connectionError;
            set
            {
                // Notifications go out for the two derived flags as well, because they have no
                // setters of their own to raise them.
                connectionError = value;

                FirePropertyChanged(nameof(ConnectionError));
                FirePropertyChanged(nameof(IsAnyConnectionError));
                FirePropertyChanged(nameof(IsAnyError));
            }
        }
        public string Server
        {
            get => server;
            set
            {
                // Any edit makes the previous connection result and extra data stale, so both are
                // reset before revalidating.
                server = value.Trim();
                FirePropertyChanged(nameof(Server));

                ConnectionError = null;
                ExtraData = null;
                UpdateValidity();
            }
        }
        public bool IsAnyExtraData => !string.IsNullOrEmpty(extraData);
        public string ExtraData
        {
            get => extraData;
            set
            {
                extraData = value;
                FirePropertyChanged(nameof(ExtraData));
                FirePropertyChanged(nameof(IsAnyExtraData));
            }
        }

        /// <summary>
        /// The constructor stores the server as given, without the trimming the setter applies.
        /// Passing updateValidity as false lets a subclass validate only after its own fields are
        /// set.
        /// </summary>
        public ServerData(LicenseSystem licenseSystem, ITranslator translator, string server, string extraData = null, bool updateValidity = true)
        {
            this.licenseSystem = licenseSystem;
            this.translator = translator;
            this.server = server;
            this.extraData = extraData;

            if (updateValidity)
            {
                // No notifications are raised while the object is still being built.
                UpdateValidity(false);
            }
        }

        protected void UpdateValidity(bool firePropertyChanges = true)
        {
            ICollection<string> errors = GetDataErrors();
            // For example, two errors give "a" + newline + "b", and no errors give null.
            validityErrors = errors.Count == 0 ? null : string.Join(Environment.NewLine, errors);

            if (firePropertyChanges)
            {
                FirePropertyChanged(nameof(ValidityErrors));
                FirePropertyChanged(nameof(IsValid));
                FirePropertyChanged(nameof(IsAnyError));
            }
        }

        public virtual string GetFormattedServer() => server;

        public virtual ICollection<string> GetDataErrors()
        {
            ICollection<string> errorList = new List<string>();
            // A null, blank or semicolon-containing address produces one translated error.
            if (string.IsNullOrWhiteSpace(server) || server.IndexOfAny(InvalidServerCharacters) >= 0)
            {
                errorList.Add(translator.Translate(TranslatableStringIds.InvalidServerAddress, "Invalid Server address."));
            }
            return errorList;
        }

        public override int GetHashCode()
        {
            // Combines the server and extra data hashes, with null counting as 0: the result is
            // 17*23 plus the server hash, times 23, plus the extra data hash.
            int hash = 17;
            hash = hash * 23 + (server?.GetHashCode() ?? 0);
            hash = hash * 23 + (extraData?.GetHashCode() ?? 0);
            return hash;
        }

        public override bool Equals(object obj) => Equals(obj as ServerData);

        public virtual bool Equals(ServerData other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact-type check means a ServerData and a ServerPortData with the same fields
            // are never equal.
            if (other == null || GetType() != other.GetType())
            {
                return false;
            }

            if (server != other.server)
            {
                return false;
            }

            if (extraData != other.extraData)
            {
                return false;
            }

            return true;
        }
    }
}
