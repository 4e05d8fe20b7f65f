/*
 * Wraps a double in a DataCell that carries a ClassVersion field and converts implicitly to and
 * from double. It prints its value through one converter, built with the mm resource and 3, that
 * every instance shares.
 */
using System;
using System.Text;
using BraveRex.Data;
using BraveRex.Common;
using BraveRex.Converters;

namespace EC2.Data
{
    public class BarThickness : DataCell
    {
        static DoubleDataToStringConverter gdoubleDataToStringConverter = new DoubleDataToStringConverter(EC7.Properties.Resources.mm, 3);

        public static uint CurrentVersion
        {
            get { return 1; }
        }

        public ClassVersion<BarThickness> _BarThicknessVersion;

        public BarThickness() : this(0d)
        {
        }

        public BarThickness(double value)
        {
            _BarThicknessVersion = new ClassVersion<BarThickness>();

            base.Value = value;
        }

        /// <summary>
        /// Reads Value from op, so converting a null BarThickness throws NullReferenceException.
        /// </summary>
        public static implicit operator double(BarThickness op)
        {
            return op.Value;
        }

        /// <summary>
        /// Each conversion from a double builds a new instance with a fresh version object.
        /// </summary>
        public static implicit operator BarThickness(double d)
        {
            return new BarThickness(d);
        }

        public override string ToString()
        {
            return gdoubleDataToStringConverter.Convert(base.Value, typeof(string), null, null) as string;
        }
    }
}
