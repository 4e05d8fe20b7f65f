/*
 * Holds one row of results, a depth Z with values kxx and kxy, for binding to a grid. Each setter
 * raises PropertyChanged only when its value actually changes. Equality compares all three fields.
 * Two generic comparers offer value and reference comparison, and every hash code they return is
 * 0, so hashed lookups fall back entirely on Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace GeoSoilProfile.SoilViewer
{
    // https://stackoverflow.com/questions/5456925/insert-itemsource-value-to-datagrid-without-start-inserting-a-new-blank-line/5459392#5459392

    public class kResults : INotifyPropertyChanged, IStructuralEquatable
    {
        private double _Z;
        public double Z
        {
            get { return _Z; }
            set
            {
                // The comparison skips the event for an unchanged value, but NaN never equals
                // itself, so assigning NaN raises it every time.
                if (_Z != value)
                {
                    _Z = value;
                    this.OnPropertyChanged("Z");
                }
            }
        }

        private double _kxx;
        public double kxx
        {
            get { return _kxx; }
            set
            {
                if (_kxx != value)
                {
                    _kxx = value;
                    this.OnPropertyChanged("kxx");
                }
            }
        }

        private double _kxy;
        public double kxy
        {
            get { return _kxy; }
            set
            {
                if (_kxy != value)
                {
                    _kxy = value;
                    this.OnPropertyChanged("kxy");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised while no handler is subscribed or when the name is null.
            if (propertyName != null && this.PropertyChanged != null) { 
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        bool IStructuralEquatable.Equals(object other, IEqualityComparer comparer)
        {
            // Null and any other type compare unequal, and the comparer argument is never used.
            if (!(other is kResults)) return false;

            kResults results = (kResults)other;

            // Doubles are compared exactly, so 0.1 + 0.2 differs from 0.3, while 0.0 and -0.0 are
            // equal.
            if (this.kxx == results.kxx &&
                this.kxy == results.kxy &&
                this.Z == results.Z
            ) return true;

            return false;
        }

        int IStructuralEquatable.GetHashCode(IEqualityComparer comparer)
        {
            return 0;
        }
    }
    public class StructuralEqualityComparer<T> : IEqualityComparer<T>
    {
        public static IEqualityComparer<T> Default = new StructuralEqualityComparer<T>();
        protected StructuralEqualityComparer() { }

        public bool Equals(T x, T y)
        {
            bool equal = false;

            // Both null gives false, as does an x that does not implement IStructuralEquatable.
            if (x != null && y != null && x is IStructuralEquatable)
            {
                equal = ((IStructuralEquatable)x).Equals(y, System.Collections.Generic.EqualityComparer<T>.Default);
            }

            return equal;
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
    public class ReferenceEqualityComparer<T> : IEqualityComparer<T>
    {
        public static IEqualityComparer<T> Default = new ReferenceEqualityComparer<T>();

        protected ReferenceEqualityComparer() { }

        public bool Equals(T x, T y)
        {
            bool equal = false;

            // Unlike a bare ReferenceEquals call, two nulls are reported as unequal here.
            if (x != null && y != null)
            {
                equal = ReferenceEquals(x, y);
            }

            return equal;
        }

        public int GetHashCode(T obj)
        {
            return 0;
        }
    }
}
