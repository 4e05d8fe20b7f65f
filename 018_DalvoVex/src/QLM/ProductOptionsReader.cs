using System;

namespace DalvoVex.QLM
{
    public class ProductOptionsReader
    {
        internal ProductOptionsReader(string _category, ProductPropertiesFetcher _fetcher)
        {
            m_category = _category;
            m_fetcher = _fetcher;
        }

        private string Category { get { return m_category; } }
        private ProductPropertiesFetcher Fetcher { get { return m_fetcher; } }

        /// <summary>
        /// True if the given option exists the set. False otherwise.
        /// </summary>
        public bool Has(ProductOption _option)
        {
            return this.Fetcher.Has(this.Category, _option.ToIdentifier());
        }

        /// <summary>
        /// True if the given option is enabled. False otherwise (including if it doesn't exist).
        /// </summary>
        public bool IsEnabled(ProductOption _option)
        {
            bool retval = false;
            if (this.Has(_option)) {
                retval = this.Fetcher.Get<bool>(this.Category, _option.ToIdentifier());
            }
            return retval;
        }

        /// <summary>
        /// Returns the integer value for the given option. Returns Int32.MinValue if the option doesn't exist.
        /// </summary>
        public int GetInt(ProductOption _option)
        {
            int retval = Int32.MinValue;
            if (this.Has(_option)) {
                retval = this.Fetcher.Get<int>(this.Category, _option.ToIdentifier());
            }
            return retval;
        }
        
        /// <summary>
        /// Returns the string value for the given option. Returns empty string if the option doesn't exist.
        /// </summary>
        public string GetStr(ProductOption _option)
        {
            string retval = String.Empty;
            if (this.Has(_option)) {
                retval = this.Fetcher.Get<string>(this.Category, _option.ToIdentifier());
            }
            return retval;
        }

        private string m_category = String.Empty;
        private ProductPropertiesFetcher m_fetcher;
    }
}
