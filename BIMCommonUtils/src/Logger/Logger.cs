using System;
using System.Collections.Generic;
using System.Linq;

namespace BIMCommonUtils.Logger
{
    public enum LogItemType
    {
        Info,
        Error,
        DataError
    }

    /// <summary>
    /// One message of the calculation log, tied to a connection (its identifier).
    /// </summary>
    public class LogItem
    {
        public LogItem(LogItemType type, string message, bool critical, int connectionIdentifier)
        {
            Type = type;
            Message = message;
            Critical = critical;
            ConnectionIdentifier = connectionIdentifier;
        }

        public LogItemType Type { get; private set; }

        public string Message { get; private set; }

        /// <summary>
        /// The message stops the calculation of its connection.
        /// </summary>
        public bool Critical { get; private set; }

        public int ConnectionIdentifier { get; private set; }
    }

    /// <summary>
    /// The calculation log. Every Logger writes to one log shared by the program, so a logger
    /// made only to clear a connection's messages clears what others wrote.
    /// </summary>
    public class Logger
    {
        private static readonly List<LogItem> items = new List<LogItem>();

        public static event EventHandler LogChanged;

        public IList<LogItem> Items
        {
            get { lock (items) return items.ToList(); }
        }

        public void ADD(LogItem item, bool critical)
        {
            if (item == null)
                return;
            Add(critical == item.Critical ? item : new LogItem(item.Type, item.Message, critical, item.ConnectionIdentifier));
        }

        public void ERROR(string message, bool critical, int connectionIdentifier)
        {
            Add(new LogItem(LogItemType.Error, message, critical, connectionIdentifier));
        }

        public void DATAERROR(string message, bool critical, int connectionIdentifier)
        {
            Add(new LogItem(LogItemType.DataError, message, critical, connectionIdentifier));
        }

        /// <summary>
        /// Removes the messages of one connection, or (byConnection false) all messages.
        /// </summary>
        public void Clear(bool byConnection, int connectionIdentifier)
        {
            lock (items)
                items.RemoveAll(i => !byConnection || i.ConnectionIdentifier == connectionIdentifier);
            LogChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Add(LogItem item)
        {
            lock (items)
                items.Add(item);
            LogChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
