/*
 * Base class for dimension annotations. Derived classes supply named geometries and labels, and
 * implement sizing, arrangement and connection-point rearrangement. Static helpers compute the
 * measured vector along an optional orientation and the perpendicular extension-line direction.
 * When a label's width changes, the handler keeps the label between the connection points if it
 * fits; otherwise it moves the label outside and lets the subclass enlarge its geometry.
 */
using BraveRex.Extensions;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives
{
    public abstract class DimensionBase
    {
        /// <summary>
        /// Shared -90 degree rotation that turns a dimension vector into its extension-line
        /// direction.
        /// </summary>
        protected static RotateTransform transform;
        /// <summary>
        /// Decimal places used to round computed vectors, set to 11 in the static constructor.
        /// </summary>
        internal static readonly int RoundingDigits;
        protected double protuberance;
        /// <summary>
        /// Unit X axis, used as the reference for measuring the orientation angle.
        /// </summary>
        protected readonly Vector axisXVector;

        public Vector Orientation { get; protected set; }

        protected internal abstract List<KeyValuePair<string, Geometry>> Geometries { get; protected set; }
        protected internal abstract List<KeyValuePair<string, LabelDescription>> Labels { get; protected set; }

        protected static Vector GetVector(PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            Vector vector = pinPoint2.Point - pinPoint1.Point;
            if (!orientation.HasValue)
                return vector;
            Vector result = orientation.Value;
            // Passes the scalar projection of the span onto the orientation to Lenghten: for a
            // span (3,4) and orientation (1,0), the value is 5 × cos(atan2(4,3)) = 3.
            return result.Lenghten(vector.Length * Math.Cos(Math.Atan2(vector.Y, vector.X) - Math.Atan2(result.Y, result.X))).Round(RoundingDigits);
        }

        protected internal static Vector GetExtensionLineVector(Vector vector)
        {
            // Rotating by -90 degrees gives a direction perpendicular to the dimension vector.
            return transform.Transform(vector).Normalise().Round(RoundingDigits);
        }

        protected DimensionBase()
        {
            axisXVector = new Vector(1, 0);
        }

        static DimensionBase()
        {
            RoundingDigits = 11;
            transform = new RotateTransform(-90);
        }

        protected internal abstract void SetDimensionAndOffset(double protuberance);
        protected internal abstract void Arrange(Duration duration, double protuberance);
        internal abstract bool RearrangeConnectionPoints(double distance);

        protected void label_SpaceChanged(object sender, EventArgs e)
        {
            var ld = this as IDimensionBase;
            var viewLabel = sender as LabelDescription;
            double labelWidth = viewLabel.CurrentWidth;
            Point point1 = ld.ConnectionPoint1.FromHere();
            Point point2 = ld.ConnectionPoint2.FromHere();
            Vector line = point2 - point1;
            // The label fits when the line is at least about 1.118 times its width. For example, a
            // width of 40 needs LengthSquared ≥ 2000, a length of about 44.7.
            if (line.LengthSquared >= labelWidth * labelWidth * 1.25)
            {
                // Editing happens only when the endpoints moved, which avoids restarting the
                // animation.
                if (viewLabel.StartPoint != point1 || viewLabel.EndPoint != point2)
                    viewLabel.Edit(point1, point2, viewLabel.AnimationDuration);
                return;
            }

            var angle = Vector.AngleBetween(axisXVector, Orientation);
            Point startPoint = new Point();
            Point endPoint = new Point();
            // An angle in [-90, 90) means the orientation points rightward. For other orientations
            // the Left and Right branches swap, so the label lands on the same visual side.
            if (angle >= -90d && angle < 90d)
            {
                if (viewLabel.ShiftAlignment == ShiftOffset.Right)
                {
                    startPoint = ld.LineStartPoint;
                    endPoint = point2 + (Orientation * viewLabel.CurrentWidth);
                    viewLabel.Edit(point2, endPoint, viewLabel.AnimationDuration);
                }
                else if (viewLabel.ShiftAlignment == ShiftOffset.Left)
                {
                    startPoint = point1 - (Orientation * viewLabel.CurrentWidth);
                    endPoint = ld.LineEndPoint;
                    viewLabel.Edit(startPoint, point1, viewLabel.AnimationDuration);
                }
            }
            else
            {
                if (viewLabel.ShiftAlignment == ShiftOffset.Left)
                {
                    startPoint = ld.LineStartPoint;
                    endPoint = point2 + (Orientation * viewLabel.CurrentWidth);
                    viewLabel.Edit(point2, endPoint, viewLabel.AnimationDuration);
                }
                else if (viewLabel.ShiftAlignment == ShiftOffset.Right)
                {
                    startPoint = point1 - (Orientation * viewLabel.CurrentWidth);
                    endPoint = ld.LineEndPoint;
                    viewLabel.Edit(startPoint, point1, viewLabel.AnimationDuration);
                }
            }
            // Passes the span from the line end to the outer edge of the moved label.
            EnlargeGeometry(startPoint, endPoint, viewLabel.AnimationDuration);
        }

        protected virtual void EnlargeGeometry(Point startPoint, Point endPoint, Duration duration) { }
    }
}
