/*
 * Wraps a double with a flag for whether a value has been set and an error status, and raises
 * property-change notifications through the base class when either changes. Reading Value from an
 * unset cell throws, but the implicit double conversion and ToString read the stored number
 * directly. Equality and hashing compare only the number.
 */
namespace BraveRex.Data.V2
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    [Serializable]
    public partial class DataCell : BaseData
    {
        private double d;
        /// <summary>
        /// This is true only after the parameterless constructor, since the double constructor
        /// leaves it false.
        /// </summary>
        private bool invalid;
        private ErrorStatus err;

        /// <summary>A cell with no value yet: reading Value throws until one is set.</summary>
        public DataCell()
        {
            invalid = true;
        }

        public DataCell(double value)
        {
            d = value;
        }

        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!invalid) return d;
                throw new ENullValueException();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                d = value;
                invalid = false;
                // Any assignment clears an earlier error, so IsValid is true right after a set.
                err = ErrorStatus.eOk;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>
        /// This skips the invalid check, so an unset cell converts to 0 instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator double(DataCell op) { return op.d; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator DataCell(double d) { return new DataCell(d); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator DataCell(string s) { return new DataCell(Convert.ToDouble(s)); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataCell FromString(string s)
        {
            // This ignores the instance it is called on and returns a new cell.
            return new DataCell(Convert.ToDouble(s));
        }

        public ErrorStatus ErrorStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return err;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                err = value;
                OnPropertyChanged("ErrorStatus");
            }
        }

        [XmlIgnore]
        public bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return !invalid && err == ErrorStatus.eOk; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return d.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            var other = obj as DataCell;
            // The flag and error status are not compared, so an unset cell equals new DataCell(0).
            return (other != null) && (d == other.d);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return d.GetHashCode();
        }
    }
}
