/*
 * Writes each message added to a MessageLog as one line of a text file under the local application
 * data folder. The constructor subscribes to the log's Added event. Every event rebuilds the file
 * name from the current date stub, so each message goes into whichever dated file is current when
 * it arrives.
 */
using System;

namespace DalvoVex.QLM
{
    /// <summary>
    /// Persists a MessageLog object.
    /// </summary>
    internal class MessageLogPersister
    {
        public MessageLogPersister(MessageLog _log)
        {
            this.SetLog(_log);
        }
        
        public MessageLog Log { get { return m_log; } }
        
        private void SetLog(MessageLog _log)
        {
            m_log = _log;
            m_log.Added += m_log_Added;
        }
        
        private string LogDirectory()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData).Plus("/QlmLicenseWeb");
            
            if (!path.Exists()) { path.iDirCreate(); }
            
            return path;
        }
        
        private string FilePath()
        {
            string filename = "log_" + DateTime.Now.DateIdStub() + ".txt";
            return this.LogDirectory().Plus("/") + filename;
        }
        
        private void m_log_Added(object _sender, MessageLogEventArgs _args)
        {
            //	Must never throw an exception because this could be triggered when an exception is thrown!
            try
            {
                string line = "{0} : {1} : {2}\r\n".Fmt(_args.Message.Timestamp, this.Log.Id, _args.Message.Text);

                // The path is worked out again for every message, which also recreates the folder
                // if it has gone.
                this.FilePath().AppendToFile(new string[] { line });
            }
            catch {}
        }
        
        private MessageLog m_log;
    }
}
