using System;

namespace DalvoVex.QLM
{
    public class LicenseState
    {
        public bool IsLocalValidationSuccess { get; set; }
        public bool IsActive { get; set; }
    }

    public class LocalKeys
    {
        public string ActivationKey { get; private set; }
        public string ComputerKey { get; private set; }

        /// <summary>An evaluation holds a computer key that no activation key gave.</summary>
        public bool IsEvaluation => string.IsNullOrEmpty(ActivationKey) && !string.IsNullOrEmpty(ComputerKey);

        public static LocalKeys Create(string activationKey, string computerKey)
        {
            return new LocalKeys { ActivationKey = activationKey ?? string.Empty, ComputerKey = computerKey ?? string.Empty };
        }
    }

    public class Message
    {
        public static readonly Message Empty = new Message(string.Empty);

        public Message(string _fmt, params object[] _args)
        {
            Text = _args == null || _args.Length == 0 ? _fmt : _fmt.Fmt(_args);
            Timestamp = DateTime.Now;
        }

        public string Text { get; private set; }
        public DateTime Timestamp { get; private set; }
    }

    public enum ExpirationModel
    {
        None
    }
}
