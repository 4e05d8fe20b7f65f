/*
 * Collects formatted messages in memory under an optional identifier and raises an Added event for
 * each one stored, so listeners such as a file persister can react as messages arrive. Messages
 * are kept in the order they were added until Clear empties the list, and clearing raises no
 * event.
 */
using System.Collections.Generic;

namespace DalvoVex.QLM
{
    public class MessageLog
    {
        public MessageLog(string _id="")
        {
            m_id = _id;
            m_messages = new List<Message>();
        }
        
        public string Id { get { return m_id; } }
        
        public void Add(string _fmt, params object[] _args)
        {
            // Formats for which HasNot holds are dropped before anything is stored or any listener
            // is told.
            if (_fmt.HasNot()) { return; }
            
            Message msg = new Message(_fmt, _args);
            m_messages.Add(msg);
            
            this.OnAdded(msg);
        }
        
        public delegate void MessageLogEventHandler(object _sender, MessageLogEventArgs _args);
        public event MessageLogEventHandler Added;
        
        private void OnAdded(Message _msg)
        {
            if (this.Added != null) { this.Added(this, new MessageLogEventArgs(_msg)); }
        }
        
        public bool If(bool _cond, string _fmt, params object[] _args)
        {
            if (_cond) { this.Add(_fmt, _args); }
            // Returns the condition unchanged so a caller can log and branch in one expression.
            return _cond;
        }
        
        public void Clear()
        {
            m_messages.Clear();
        }
        
        public IEnumerable<Message> Messages { get { return m_messages; } }
        
        private string m_id;
        private List<Message> m_messages;
    }

    public class MessageLogEventArgs
    {
        public MessageLogEventArgs(Message _msg)
        {
            this.Message = _msg;
        }
        
        public Message Message = Message.Empty;
    }

}
