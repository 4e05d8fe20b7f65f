/*
 * Holds a QlmLicense and an activation key, and fetches that key's license information through
 * GetLicenseInfo4 on the first read of Info, keeping the result for later reads.
 */
#pragma warning disable 1591

#region Using Directives

using System;
using System.Xml.Serialization;
using QlmLicenseLib;

#endregion

namespace DalvoVex.QLM
{
    internal class LicenseInfoFetcher
    {
        private QlmLicense m_qlm;
        private string m_activation_key;
        private ILicenseInfo m_info;

        public LicenseInfoFetcher(QlmLicense _qlm, string _activation_key)
        {
            m_qlm = _qlm;
            m_activation_key = _activation_key;            
        }

        private QlmLicense Qlm
        {
            get { return m_qlm; }
        }

        private String ActivationKey
        {
            get { return m_activation_key;}
        }

        public ILicenseInfo Info
        {
            get 
            {
                // A null result is not cached, so the next read asks again.
                if(m_info == null)
                {
                    m_info = Fetch();
                }
                return m_info;
            }
        }

        private ILicenseInfo Fetch()
        {
            string _locn = String.Empty;
            string _errm = String.Empty;

            // The location and error texts from the out parameters are discarded, so callers see
            // only the returned info.
            ILicenseInfo _info = Qlm.GetLicenseInfo4(String.Empty, this.ActivationKey, false, out _locn, out _errm);
            return _info;
        }
    }
}
