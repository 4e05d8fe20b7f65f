/*
 * Reads a product's named properties from a licence server query, keyed by category and name. The
 * properties for the activation key are loaded on first use and reused after that.
 */
using QlmLicenseLib;

namespace DalvoVex.QLM
{
    /// <summary>
    /// Fetches properties from a product.
    /// </summary>
    internal class ProductPropertiesFetcher
    {
        public ProductPropertiesFetcher(LicenseServerQuery _server, string _activation_key)
        {
            m_server = _server;
            m_activation_key = _activation_key;
        }

        private LicenseServerQuery Server { get { return m_server; } }
        private string ActivationKey { get { return m_activation_key; } }
        private QlmProductProperties Properties { get {
                // A null result is not cached, so the server is asked again on the next access.
                if (m_properties == null) {
                    m_properties = this.Server.GetProductProperties(this.ActivationKey);
                }
                return m_properties;
            } }

        public bool Has(string _category, string _name)
        {
            IQlmProductProperty p = this.Properties.GetProperty(_category, _name);
            return p != null;
        }

        public T Get<T>(string _category, string _name)
        {
            T retval = default(T);

            IQlmProductProperty p = this.Properties.GetProperty(_category, _name);
            // A missing property or a null value yields default(T), and a value of another type
            // makes the cast throw.
            if (p != null && p.Value != null) { retval = (T)p.Value; }

            return retval;
        }

        private LicenseServerQuery m_server;
        private string m_activation_key;
        private QlmProductProperties m_properties;
    }
}
