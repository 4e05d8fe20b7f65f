/*
 * Holds a depth Z and two values, Kxx and Kxy, for data binding. Each setter stores a changed
 * value and raises PropertyChanged through OnPropertyChanged, and structural equality compares all
 * three fields.
 */
using System.Collections;
using System.ComponentModel;

namespace GeoSoilProfile.SoilViewer
{
    public class KResults : INotifyPropertyChanged, IStructuralEquatable
    {
        private double z;

        private double kxx;

        private double kxy;

        public double Z
        {
            get
            {
                return z;
            }
            set
            {
                // Assigning an equal value returns early, so listeners hear only of real changes;
                // because the check is exact ==, assigning NaN again still raises the event, since
                // NaN never equals itself.
                if (z == value)
                {
                    return;
                }
                z = value;
                // The name sent to listeners is the result of this numbered lookup, not a literal;
                // each setter passes its own number.
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1540));
            }
        }

        public double Kxx
        {
            get
            {
                return kxx;
            }
            set
            {
                if (kxx == value)
                {
                    return;
                }
                kxx = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1546));
            }
        }

        public double Kxy
        {
            get
            {
                return kxy;
            }
            set
            {
                if (kxy == value)
                {
                    return;
                }
                kxy = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1556));
            }
        }

        /// <summary>
        /// Gets or sets the event that's raised when the property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies listeners that a <see langword="KResults"/> property has been changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        public void OnPropertyChanged(string propertyName)
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler propChanged = PropertyChanged;
            // A null property name raises nothing, as does having no subscribers.
            if (propertyName != null && propChanged != null)
            {
                propChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        bool IStructuralEquatable.Equals(object other, IEqualityComparer comparer)
        {
            KResults result = other as KResults;
            if (result == null)
            {
                return false;
            }
            // The doubles are compared exactly, so 0.1+0.2 and 0.3 count as different; the
            // comparer argument is not used.
            return kxx == result.kxx && kxy == result.kxy && z == result.z;
        }

        int IStructuralEquatable.GetHashCode(IEqualityComparer comparer)
        {
            return 0;
        }
    }
}
