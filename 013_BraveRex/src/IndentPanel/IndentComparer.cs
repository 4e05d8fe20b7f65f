/*
 * Orders indent entries by squared offset length, using the longer of the leading and trailing
 * offsets when both are present; an entry with neither offset makes the comparison throw.
 */
using System;
using System.Collections.Generic;

namespace IndentPanel
{
    internal class IndentComparer : IComparer<IndentEntry>
    {
        #region IComparer<IndentEntry> Members

        public int Compare(IndentEntry x, IndentEntry y)
        {
            if (x == null || y == null)
                throw new ArgumentNullException();

            // Convert.ToInt32 rounds half to even, so squared lengths 4.0 and 4.4 give -0.4, which
            // rounds to 0 and compares as equal; a difference beyond the int range throws
            // OverflowException.
            return Convert.ToInt32(GetIndentLength(x) - GetIndentLength(y));
        }

        #endregion

        private static double GetIndentLength(IndentEntry x)
        {
            if (x.GetLeading() != null && x.GetTrailing() != null)
            {
                var v0 = ((IndentOffset)x.GetLeading()).Vector;
                var v1 = ((IndentOffset)x.GetTrailing()).Vector;
                return Math.Max(v0.LengthSquared, v1.LengthSquared);
            }
            else if (x.GetLeading() != null)
            {
                var v = ((IndentOffset)x.GetLeading()).Vector;
                return v.LengthSquared;
            }
            else if (x.GetTrailing() != null)
            {
                var v = ((IndentOffset)x.GetTrailing()).Vector;
                return v.LengthSquared;
            }

            throw new ArgumentException(StringManipulation.GetString(786));
        }
    }

}
