/*
 * Orders dimension segments by the squared length of their longer figure, for use wherever an
 * IComparer of DimensionSegment is taken. Compare asks GetLengthSquared for each segment and
 * returns the sign of the rounded difference.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace DimensionSegments
{
    /// <summary>
    /// Класс-обработчик для сравнения сегментов в последовательности
    /// </summary>
    class SegmentLengthComparer : IComparer<DimensionSegment>
    {
        public int Compare(DimensionSegment x, DimensionSegment y)
        {
            // The difference is rounded to a whole number, so segments whose squared lengths differ by
            // under half compare as equal.
            return Math.Sign(Math.Round(GetLengthSquared(x) - GetLengthSquared(y)));
        }

        /// <summary>
        /// Each present figure is cast to ILineApproximate and its vector's squared length is used;
        /// with both figures present, the larger one wins, e.g. vectors (3,4) and (1,1) give
        /// max(25, 2) = 25.
        /// </summary>
        private static double GetLengthSquared(DimensionSegment x)
        {
            var firstFigure = x.GetFirstFigure();
            var secondFigure = x.GetSecondFigure();

            Vector vecA;
            double dblLengthSquared;

            if (firstFigure != null && secondFigure != null)
            {
                vecA = ((ILineApproximate)firstFigure).Vector;

                dblLengthSquared = vecA.LengthSquared;

                vecA = ((ILineApproximate)secondFigure).Vector;

                dblLengthSquared = Math.Max(dblLengthSquared, vecA.LengthSquared);
            }
            else if (firstFigure != null)
            {
                vecA = ((ILineApproximate)firstFigure).Vector;

                dblLengthSquared = vecA.LengthSquared;
            }
            else if (secondFigure != null)
            {
                vecA = ((ILineApproximate)secondFigure).Vector;

                dblLengthSquared = vecA.LengthSquared;
            }
            else
            {
                // A segment with neither figure has no length to compare, so the comparison stops
                // with an exception.
                throw new System.ArgumentNullException("Compare(): x is null");
            }

            return dblLengthSquared;
        }
    }
}
