/*
 * Answers license queries for an activation key through a QlmLicense that is built on first use
 * and configured from the given Settings' registry key path and value name.
 * GetRemainingActivations returns the result of GetNetClient and writes any non-empty out text to
 * the MessageLog. GetProductProperties parses the string from GetProductProperties3 into a
 * QlmProductProperties.
 */
#pragma warning disable 1591

#region Using Directives

using System.Xml.Serialization;

using DalvoVex.QLM;

using QlmLicenseLib;

#endregion

namespace DalvoVex.QLM
{
    internal class LicenseServerQuery
    {
        private QlmLicense m_qlm;
        private MessageLog m_log;
        private Settings m_settings;

        public LicenseServerQuery(Settings _settings, MessageLog _log)
        {
            m_settings = _settings;
            m_log = _log;
        }

        /// <summary>
        /// These are virtual so a subclass can supply different settings or a different log. NewQlm
        /// reads Settings only once, when Qlm is first used.
        /// </summary>
        protected virtual Settings Settings
        {
            get { return m_settings; }
        }

        protected virtual MessageLog Log
        {
            get { return m_log; }
        }

        protected QlmLicense Qlm
        {
            get 
            {
                if (m_qlm == null)
                {
                    InitQlm();
                }
                return m_qlm;
            }
        }

        private void InitQlm()
        {
            m_qlm = NewQlm();
        }
        private QlmLicense NewQlm(){
            QlmLicense qlm = new QlmLicense();
            qlm.RegistryPath = Settings.RegistryKeyPath;
            qlm.RegistryValueName = Settings.RegistryValueName;            
            return qlm;
        }
        #region Public Methods

        public int GetRemainingActivations(string _activation_key)
        {
            string _locn = string.Empty;

            // The integer from GetNetClient is returned unchanged; the out text goes only to the
            // log.
            int _return = Qlm.GetNetClient(string.Empty, _activation_key, out _locn);
            
            if (!string.IsNullOrEmpty(_locn))
            {
                Log.Add(_locn);
            }

            return _return;
        }
        
        /// <summary>
        /// Get the ProductProperties from the specified QlmLicenseServer.
        /// </summary>
        /// <param name="_activation_key">Activation key.</param>
        /// <returns>Empty properties when no activation key is given</returns>
        public QlmProductProperties GetProductProperties(string _activation_key)
        {
            QlmProductProperties _properties = new QlmProductProperties();

            // A null or empty key skips the server call and returns freshly constructed
            // properties.
            if ( !string.IsNullOrEmpty(_activation_key) )
            {
                string _locn = string.Empty;
                string _errm = Qlm.GetProductProperties3(string.Empty, _activation_key, out _locn);
                _properties.Parse( _errm );
            }
            return _properties;
        }

        #endregion Public Methods

    }
}
