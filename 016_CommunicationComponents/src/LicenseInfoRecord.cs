namespace CommunicationComponents
{
    /// <summary>
    /// license info record
    /// </summary>
    public class LicenseInfoRecord
    {
        /// <summary>
        /// Fields start null, or false for the flag, and the parameterless constructor leaves them
        /// that way until a subscriber fills them in.
        /// </summary>
        private string LICENSE_FILE_INFORMATION;

        private string LICENSE_HOST_ID_INFORMATION;
        /// <summary>
        /// The table is stored independently of the single host id, and setting one never updates
        /// the other.
        /// </summary>
        private string[] LICENSE_HOST_ID_INFORMATION_TABLE;
        private string LICENSE_ORDER_ID_INFORMATION;
        private string INITIAL_SERVER_HOST_ID_FROM_LICENSE_FILE;
        private bool LICENSE_INFO_HANDLED;

        /// <summary>
        /// constructor
        /// </summary>
        public LicenseInfoRecord()
        {
            
        }

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="hostid"> host id</param>
        /// <param name="orderid">order id</param>
        /// <param name="serverid">server id</param>
        public LicenseInfoRecord(string hostid,string orderid,string serverid)
        {
            // This constructor leaves TextInfo and HostIdTable null and Handled false.
            this.HostId = hostid;
            this.OrderId = orderid;
            this.ServerHostId = serverid;
        }

        /// <summary>
        /// text info
        /// </summary>
        public string TextInfo
        {
            get { return LICENSE_FILE_INFORMATION; }
            set { LICENSE_FILE_INFORMATION = value; }
        }

        /// <summary>
        /// host identification
        /// </summary>
        public string HostId
        {
            get { return LICENSE_HOST_ID_INFORMATION; }
            set { LICENSE_HOST_ID_INFORMATION = value; }
        }

        /// <summary>
        /// host ids
        /// </summary>
        public string[] HostIdTable
        {
            // This returns the stored array itself, so element changes made by a caller are
            // visible through the record.
            get { return LICENSE_HOST_ID_INFORMATION_TABLE; }
            set { LICENSE_HOST_ID_INFORMATION_TABLE = value; }
        }

        /// <summary>
        /// server host identification
        /// </summary>
        public string ServerHostId
        {
            get { return INITIAL_SERVER_HOST_ID_FROM_LICENSE_FILE; }
            set { INITIAL_SERVER_HOST_ID_FROM_LICENSE_FILE = value; }
        }

        /// <summary>
        /// order identificaiton.
        /// </summary>
        public string OrderId
        {
            get { return LICENSE_ORDER_ID_INFORMATION; }
            set { LICENSE_ORDER_ID_INFORMATION = value; }
        }

        /// <summary>
        /// true when the license information has been handled
        /// </summary>
        public bool Handled
        {
            // Only subscribers set this flag. GetLicenseInfo never reads it, so a returned record
            // may still be false.
            get { return LICENSE_INFO_HANDLED; }
            set { LICENSE_INFO_HANDLED = value; }
        }
    }
}
