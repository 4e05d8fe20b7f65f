/*
 * Bindable model of one license server entry that holds the address, optional extra data, a
 * validity message and a connection error, and raises change notifications for every derived flag
 * they affect. Editing Server trims the value, clears the connection error and extra data, and
 * revalidates. Validation comes from the overridable GetDataErrors, so subclasses add their own
 * rules. Equality and hashing compare the concrete type, server and extra data, but not the errors
 * or the license system.
 */
using System;
using System.Collections.Generic;

namespace resourcesGui.Network
{
    public class ServerData : DataContextBase, IEquatable<ServerData>
    {
        private string server;
        private string extraData;
        private string validityErrors;
        private string connectionError;

        /// <summary>
        /// The semicolon is rejected in addresses; subclasses check their own fields against the
        /// same set.
        /// </summary>
        protected static readonly char[] InvalidServerCharacters = new char[] { ';' };
        protected readonly LicenseSystem licenseSystem;
        protected readonly ITranslator translator;

        public LicenseSystem LicenseSystem => licenseSystem;

        /// <summary>
        /// True when validation fails or the last registration attempt set a connection error.
        /// </summary>
        public bool IsAnyError => !IsValid || IsAnyConnectionError;

        /// <summary>
        /// validityErrors is null exactly when GetDataErrors returned no errors.
        /// </summary>
        public bool IsValid => validityErrors is null;

        public bool IsAnyConnectionError => !string.IsNullOrEmpty(connectionError);

        public string ValidityErrors => validityErrors;

        public string ConnectionError
        {
            get => connectionError;
            set
            {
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
                // Trim throws on null, so this setter needs a non-null value.
                server = value.Trim();
                FirePropertyChanged(nameof(Server));
                // A new address invalidates the previous connection result, and any extra data is
                // dropped with it.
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

        public ServerData(LicenseSystem licenseSystem, ITranslator translator, string server, string extraData = null, bool updateValidity = true)
        {
            this.licenseSystem = licenseSystem;
            this.translator = translator;
            this.server = server;
            this.extraData = extraData;

            // Subclasses pass false and validate after assigning their own fields; otherwise an
            // overridden GetDataErrors would see those fields unassigned.
            if (updateValidity)
            {
                // Runs without notifications during construction, since no binding can observe the
                // object yet.
                UpdateValidity(false);
            }
        }

        protected void UpdateValidity(bool firePropertyChanges = true)
        {
            var errors = GetDataErrors();
            // Errors are joined one per line; for example, a ServerPortData with an empty server
            // and an empty port gives two lines.
            validityErrors = errors.Count == 0 ? null : string.Join(Environment.NewLine, errors);
            if (firePropertyChanges)
            {
                FirePropertyChanged(nameof(ValidityErrors));
                FirePropertyChanged(nameof(IsValid));
                FirePropertyChanged(nameof(IsAnyError));
            }
        }

        public virtual string GetFormattedServer()
        {
            return server;
        }

        public virtual ICollection<string> GetDataErrors()
        {
            ICollection<string> errors = new List<string>();

            // Null, empty or whitespace-only addresses are invalid, and so is any address
            // containing a semicolon.
            if (string.IsNullOrWhiteSpace(server) || server.IndexOfAny(InvalidServerCharacters) >= 0)
            {
                errors.Add(translator.Translate(TranslatableStringIds.InvalidServerAddress, "Invalid Server address."));
            }

            return errors;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Combines the server and extraData hashes using 17 and 23, with null fields
            // contributing 0; these are the same two fields Equals compares, so equal entries hash
            // equally.
            var hash = 17;
            hash = hash * 23 + (server?.GetHashCode() ?? 0);
            hash = hash * 23 + (extraData?.GetHashCode() ?? 0);
            return hash;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as ServerData);

        /// <inheritdoc />
        public virtual bool Equals(ServerData other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The exact type match keeps a ServerData from equaling a ServerPortData that has the
            // same server.
            if (other is null || GetType() != other.GetType())
            {
                return false;
            }

            // String != compares ordinally, so addresses that differ only in case are unequal.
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
