/*
 * Keeps string key/value pairs in memory and mirrors them to a text file of key = value lines. In
 * cached mode Init reads the file once and edits stay in memory until Save. In uncached mode every
 * Get re-reads the file and every indexer set rewrites it. The parameterless constructor sets no
 * file name, so Save does nothing for it.
 */
#pragma warning disable 1591

#region Using Directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace DalvoVex.QLM
{
    /// <summary>
    /// Simple class to read/write Key/Value pairs to/from a file
    /// </summary>
    public class FileHash
    {
        #region Protected variables
        protected bool m_cached;
        protected string m_sink;
        protected Dictionary<string,string> m_strings;
        protected string m_fname;
        #endregion Protected variables

        #region Constructors
        public FileHash()
        {
            m_sink = "";
            m_strings = new Dictionary<string,string>();
            m_cached = true;
            m_fname = null;
        }

        public FileHash(string _fname,bool _cached)
        {
            m_sink = "";
            m_strings = new Dictionary<string,string>();
            // Init reads the file at once, so a missing or unreadable file makes construction
            // throw.
            this.Init(_fname,_cached);
        }
        #endregion Constructors

        #region Public Methods

        public static FileHash FromFile(string _fname, bool _cached)
        {
            return new FileHash(_fname, _cached);
        }

        public void Set(string _key, string _value)
        {
            this[_key] = _value;
        }

        public void Init(string _fname, bool _cached)
        {
            m_sink = _fname;
            m_cached = _cached;
            
            read_strings(_fname);

            // The name is set only after a successful read, so a failed read leaves the previous
            // file name for Save.
            m_fname = _fname;
        }
        
        public string this[ string _key]
        {
            get 
            { 
                return Get( _key );
            }
            
            set
            {
                m_strings[_key] = value;
                if ( !m_cached )
                    Save();
            }
        }

        /// <summary>
        /// Keys and ContainsKey use memory only and do not re-read the file, even in uncached mode.
        /// </summary>
        public ICollection<string> Keys
        {
            get
            {
                return m_strings.Keys;
            }
        }
        public string Get(string _key)
        {
            // A missing key yields "" rather than null; GetBool treats that, or any text
            // bool.TryParse rejects, as false.
            string _return = "";

            if ( !m_cached )
                read_strings(m_sink);

            if ( m_strings.ContainsKey(_key) )
            {
                _return = m_strings[_key];
            }
            
            return _return;
        }

        public bool GetBool(string _key)
        {
            bool _return = false;
            bool.TryParse( this.Get(_key), out _return);
            return _return;
        }
        public bool ContainsKey(string _key)
        {
            return m_strings.ContainsKey(_key);
        }

        private void read_strings(string _fname)
        {
            StreamReader sr = new StreamReader(_fname);
            String s = "";
            // Clearing first makes keys deleted from the file disappear from memory on each
            // re-read.
            m_strings.Clear();
            while ((s = sr.ReadLine()) != null)
            {
                // Empty lines and lines starting with # or ; are skipped, and a later duplicate
                // key overwrites an earlier one.
                if (s != "" && s[0] != '#' && s[0] != ';')
                {           
                    String[] pkeys = s.Split('=');
                    if (pkeys.Length >= 2)
                    {   
                        var key = pkeys[0].Trim();
                        if (key != ""){ 
                            // Only the text between the first and second '=' becomes the value, so
                            // "a = b = c" reads as key "a" with value "b".
                            m_strings[key] = pkeys[1].Trim();
                        }       
                    }
                }
            }
            sr.Close();
        }

        public void Save()
        {
            if ( string.IsNullOrEmpty(m_fname) )
                return;

            System.IO.StreamWriter sw = new System.IO.StreamWriter(m_fname);
            try 
            {
                foreach ( var sKey in Keys )
                {
                    // Lines are written as key = value, which read_strings parses back after
                    // trimming; comment lines from the file read earlier are not kept.
                    sw.WriteLine("{0} = {1}",sKey,m_strings[sKey]);
                }
                sw.Flush();
            }                
            finally 
            {
                if ( sw != null)
                    ((IDisposable)sw).Dispose();
            }
        }
        #endregion Public Methods
    }
}
