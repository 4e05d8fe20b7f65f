/*
 * Holds a line as two public endpoints and tests whether a point lies within a tolerance of the
 * straight line through them.
 */
using System;
using System.Drawing;

namespace BraveRex.TechnicalDrawing.Math
{
    public class CLine
    {
        /// <summary>
        /// Point[0]
        /// </summary>
        public PointF Pt0 = new PointF();

        /// <summary>
        /// Point[1]
        /// </summary>
        public PointF Pt1 = new PointF();

        /// <summary>
        /// These properties read and write the fields directly, so the field and the property
        /// always hold the same value.
        /// </summary>
        public PointF PropertyForSerialization_Pt0 { get { return Pt0; } set { Pt0 = value; } }
        public PointF PropertyForSerialization_Pt1 { get { return Pt1; } set { Pt1 = value; } }

        /// <summary>
        /// CLine
        /// </summary>
        public CLine(float x0, float y0, float x1, float y1)
        {
            Pt0 = new PointF(x0, y0);
            Pt1 = new PointF(x1, y1);
        }

        public CLine(PointF Pt0, PointF Pt1)
        {
            this.Pt0 = Pt0;
            this.Pt1 = Pt1;
        }

        /// <summary>
        /// Compares the cross product, which is distance times length, against tolerance times
        /// length, e.g. (0,0)-(3,4) with point (0,1) gives 3 against tolerance·5, which passes for
        /// a distance tolerance of 0.6 or more.
        /// </summary>
        public bool IsIntersectingBounds(float x, float y, float iTolerance)
        {
            double length = System.Math.Sqrt((Pt1.X - Pt0.X) * (Pt1.X - Pt0.X) + (Pt1.Y - Pt0.Y) * (Pt1.Y - Pt0.Y));
            return System.Math.Abs((Pt1.X - Pt0.X) * (y - Pt0.Y) - (Pt1.Y - Pt0.Y) * (x - Pt0.X)) <= System.Math.Abs(iTolerance) * length;
        }
    }
}
