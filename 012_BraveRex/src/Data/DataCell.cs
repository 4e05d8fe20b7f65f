/*
 * Wraps a double as a serializable, comparable value with an optional mark string; implicit
 * conversions let it stand in for a double and be built from a double or numeric text. Equality,
 * hashing, ordering and ToString use only the double and ignore the mark.
 */
using System;

namespace BraveRex.Data
{
    [Serializable]
    public partial class DataCell : BaseData, IComparable
    {
        public ClassVersion<BaseData> _DataCellVersion;

        public static uint CurrentVersion { get; } = 2;

        private double mValue;

        public DataCell() : this(0.0) { }

        public DataCell(double value)
        {
            _DataCellVersion = new ClassVersion<BaseData>();
            mValue = value;
        }

        public double Value
        {
            get => mValue;
            set
            {
                mValue = value;
                OnPropertyChanged(nameof(IsAuto));
            }
        }

        private string mMark;

        public bool HasMark => !string.IsNullOrEmpty(mMark);

        private static readonly string mAuto;

        public bool IsAuto
        {
            // IsAuto is true only while the mark is the sentinel set in the static constructor;
            // setting it false clears the mark, so HasMark also becomes false.
            get => mMark == mAuto;
            set => mMark = value ? mAuto : null;
        }

        public static implicit operator double(DataCell op) => op.mValue;

        public static implicit operator DataCell(double d) => new DataCell(d);
        public static implicit operator DataCell(string s) => new DataCell(Convert.ToDouble(s));
        public DataCell FromString(string s) => new DataCell(Convert.ToDouble(s));

        public override string ToString() => mValue.ToString();

        public override bool Equals(object obj) => obj is DataCell rOp ? mValue == rOp.mValue : false;

        public override int GetHashCode() => mValue.GetHashCode();

        /// <summary>
        /// Any object that is not a DataCell, including null, sorts before this cell.
        /// </summary>
        public int CompareTo(Object other) => other is DataCell rOp ? mValue.CompareTo(rOp.mValue) : 1;

        static DataCell()
        {
            mAuto = nameof(mAuto);
        }
    }
}
