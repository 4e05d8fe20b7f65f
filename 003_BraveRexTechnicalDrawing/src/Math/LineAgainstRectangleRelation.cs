/*
 * A plain value record of how a line relates to a rectangle: two optional intersection points and
 * two flags for each endpoint. It is copied by value, and pass-through properties expose every
 * field again for serialization.
 */
using System;
using System.Drawing;

namespace BraveRex.TechnicalDrawing.Math
{
    public struct LineAgainstRectangleRelation
    {
        // If the line, entirely relative bounded have any point crossing.
        public PointF? IntersectionPointA;
        /// <summary>
        /// These are nullable, so an unset point is null rather than (0,0).
        /// </summary>
        public PointF? IntersectionPointB;

        // The Point of the Line is inside the Rectangle
        public bool fLinePoint1Inside;
        public bool fLinePoint2Inside;

        public bool fLinePoint1AtEnd;
        public bool fLinePoint2AtEnd;

        /// <summary>
        /// Because this is a struct, setting a property on a copy, such as one read from a list,
        /// changes only that copy.
        /// </summary>
        public PointF? PropertyForSerialization_IntersectionPointA { get { return IntersectionPointA; } set { IntersectionPointA = value; } }
        public PointF? PropertyForSerialization_IntersectionPointB { get { return IntersectionPointB; } set { IntersectionPointB = value; } }
        public bool PropertyForSerialization_fLinePoint1Inside { get { return fLinePoint1Inside; } set { fLinePoint1Inside = value; } }
        public bool PropertyForSerialization_fLinePoint2Inside { get { return fLinePoint2Inside; } set { fLinePoint2Inside = value; } }
        public bool PropertyForSerialization_fLinePoint1AtEnd { get { return fLinePoint1AtEnd; } set { fLinePoint1AtEnd = value; } }
        public bool PropertyForSerialization_fLinePoint2AtEnd { get { return fLinePoint2AtEnd; } set { fLinePoint2AtEnd = value; } }
    }
}
