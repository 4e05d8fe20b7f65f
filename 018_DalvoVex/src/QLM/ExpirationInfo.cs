/*
 * Holds a license's expiration model and dates; the setters are internal, so only code in this
 * assembly fills them in.
 */
using System;

namespace DalvoVex.QLM
{
    public class ExpirationInfo
    {
        private ExpirationModel m_model = ExpirationModel.None;
        private DateTime m_expiry_date;
        private DateTime m_maintenance_renewal_date;

        internal ExpirationInfo()
        {
        }

        public ExpirationModel Model
        {
            get { return m_model; }

            internal set { m_model = value; }
        }

        public DateTime ExpiryDate
        {
            get { return m_expiry_date; }

            internal set { m_expiry_date = value; }
        }

        public DateTime MaintenanceRenewalDate
        {
            get { return m_maintenance_renewal_date; }

            internal set { m_maintenance_renewal_date = value; }
        }

        public bool IsMaintenancePlanEnabled
        {
            get
            {
                // A date that was never assigned equals DateTime.MinValue, so a plan counts as
                // enabled only when some date other than either extreme was set.
                return (MaintenanceRenewalDate != DateTime.MinValue) && (MaintenanceRenewalDate != DateTime.MaxValue);
            }
        }
    }
}
