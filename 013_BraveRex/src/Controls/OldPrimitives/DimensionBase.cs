/*
 * Provides the shared base for dimension drawings: subclasses supply named geometries and labels
 * and build or animate them, while the base computes measured vectors and perpendicular extension
 * directions rounded to 11 decimals. When a label's width changes, label_SpaceChanged checks
 * whether the label fits between the offset points of the two connection points. If it does not,
 * it moves the label outside the line along the orientation and asks the subclass, through
 * EnlargeGeometry, to stretch its drawing. The static helpers each expose a single property read
 * or vector operation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Controls.OldPrimitives
{
    public abstract class DimensionBase
    {
        private Vector orientation;

        /// <summary>
        /// Decimal places used when rounding computed vectors; the static constructor sets it to
        /// 11.
        /// </summary>
        internal static readonly int NumberOfSignificantDigits;

        internal protected abstract List<KeyValuePair<string, Geometry>> Geometries { get; protected set; }
        internal protected abstract List<KeyValuePair<string, LabelDescription>> Labels { get; protected set; }

        /// <summary>
        /// Obtiene o establece la orientación
        /// </summary>
        public Vector Orientation { get => orientation; protected set => orientation = value; }
        /// <summary>
        /// Static, so one instance serves every dimension; it rotates by -90 degrees, and replacing
        /// it changes extension lines for all dimensions.
        /// </summary>
        protected static RotateTransform transform;
        protected double protuberance;
        /// <summary>
        /// Reference direction that label_SpaceChanged measures the orientation's angle from.
        /// </summary>
        protected readonly Vector axisXVector;

        internal protected abstract void InitializeGeometries(double protuberance);
        internal protected abstract void EditGeometries(Duration duration, double protuberance);
        internal abstract bool RearrangeConnectionPoints(double distance);

        protected static Vector GetVector(PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation)
        {
            var vector = pinPoint2.Point - pinPoint1.Point;

            // With an orientation, the length passed to Lenghten is the scalar projection of the
            // pin-to-pin vector onto it. Example: vector (3,4) and orientation (1,0) give 5 *
            // cos(atan2(4,3) - 0) = 5 * 0.6 = 3.
            return orientation == null ? vector : orientation.Value.Lenghten(vector.Length * Math.Cos(Math.Atan2(vector.Y, vector.X) - Math.Atan2(orientation.Value.Y, orientation.Value.X))).Round(NumberOfSignificantDigits);
        }

        internal protected static Vector GetExtensionLineVector(Vector vector)
        {
            // The -90 degree rotation maps (x,y) to (y,-x), for example (1,0) to (0,-1). Rounding
            // removes the tiny residue left by cos(-90°).
            return transform.Transform(vector).Normalise().Round(NumberOfSignificantDigits);
        }

        protected void label_SpaceChanged(object sender, EventArgs e)
        {
            // Assumes this instance is an IDimensionLine, the sender is a LabelDescription and
            // both connection points implement IKeepLabelOffset; otherwise a dereference or cast
            // throws.
            var dimensionLine = this as IDimensionLine;
            var source = sender as LabelDescription;
            var space = source.CurrentWidth;
            var p0 = ((IKeepLabelOffset)dimensionLine.ConnectionPoint1).GetLabelOffsetPoint();
            var p21 = ((IKeepLabelOffset)dimensionLine.ConnectionPoint2).GetLabelOffsetPoint();

            // The label fits when the squared gap is at least 1.25 times its squared width. For a
            // width of 10 the threshold is 125, so a gap of 12 (144) fits, while a gap of 11 (121)
            // moves the label outside.
            if (!((p21 - p0).LengthSquared < space * space * 1.25))
            {
                // The label is edited when either of its ends differs from the offset points;
                // matching both ends skips the edit.
                if (source.StartPoint != p0 || source.EndPoint != p21)
                {
                    source.Edit(p0, p21, source.AnimationDuration);
                }
                return;
            }

            // Vector.AngleBetween returns signed degrees in (-180, 180].
            var angle = Vector.AngleBetween(axisXVector, Orientation);
            var startPoint = default(Point);
            var endPoint = default(Point);

            // When the orientation points leftward, Left and Right swap sides, so a label keeps
            // its visual side whichever way the line runs.
            if (angle < 90 && angle >= -90)
            {
                if (source.ShiftAlignment == ShiftOffset.Right)
                {
                    startPoint = dimensionLine.LineStartPoint;
                    endPoint = p21 + Orientation * space;
                    source.Edit(p21, endPoint, source.AnimationDuration);
                }
                else if (source.ShiftAlignment == ShiftOffset.Left)
                {
                    startPoint = p0 - Orientation * space;
                    endPoint = dimensionLine.LineEndPoint;
                    source.Edit(startPoint, p0, source.AnimationDuration);
                }
            }
            else if (source.ShiftAlignment == ShiftOffset.Left)
            {
                startPoint = dimensionLine.LineStartPoint;
                endPoint = p21 + Orientation * space;
                source.Edit(p21, endPoint, source.AnimationDuration);
            }
            else if (source.ShiftAlignment == ShiftOffset.Right)
            {
                startPoint = p0 - Orientation * space;
                endPoint = dimensionLine.LineEndPoint;
                source.Edit(startPoint, p0, source.AnimationDuration);
            }

            // Passes the line end that stays put and the label's far end, so the drawing can be
            // extended to reach the moved label.
            EnlargeGeometry(startPoint, endPoint, source.AnimationDuration);
        }

        /// <summary>
        /// No-op by default; subclasses override it to lengthen their geometry.
        /// </summary>
        protected virtual void EnlargeGeometry(Point startPoint, Point endPoint, Duration duration)
        {
        }

        static DimensionBase()
        {
            NumberOfSignificantDigits = 11;
            transform = new RotateTransform(-90);
        }

        /// <summary>
        /// These static helpers each forward one value or operation unchanged.
        /// </summary>
        internal static Vector GetVector(Transform transform, Vector toTransform)
        {
            return transform.Transform(toTransform);
        }

        internal static Vector GetVector(Vector toNormalise)
        {
            return toNormalise.Normalise();
        }

        internal static Vector GetVector(Vector toRound, int decimals)
        {
            return toRound.Round(decimals);
        }

        internal static double GetLabelCurrentWidth(LabelDescription instance)
        {
            return instance.CurrentWidth;
        }

        internal static object GetDimensionLineConnectionPoint1(IDimensionLine instance)
        {
            return instance.ConnectionPoint1;
        }

        internal static Point GetKeepLabelOffsetPoint(IKeepLabelOffset instance)
        {
            return instance.GetLabelOffsetPoint();
        }

        internal static object GetDimensionLineConnectionPoint2(IDimensionLine instance)
        {
            return instance.ConnectionPoint2;
        }

        /// <summary>
        /// Returns p1 - p2, the vector pointing from p2 to p1.
        /// </summary>
        internal static Vector GetVectorFromPoints(Point p1, Point p2)
        {
            return p1 - p2;
        }

        internal static double GetAngleFromVectors(Vector vector1, Vector vector2)
        {
            return Vector.AngleBetween(vector1, vector2);
        }

        internal static ShiftOffset GetLabelShiftAlignment(LabelDescription instance)
        {
            return instance.ShiftAlignment;
        }

        internal static Point GetDimensionLineLineStartPoint(IDimensionLine instance)
        {
            return instance.LineStartPoint;
        }

        internal static Vector VectorMultiplyDouble(Vector vector, double value)
        {
            return vector * value;
        }

        internal static Point GetPointFromPointAndVector(Point p1, Vector vector)
        {
            return p1 + vector;
        }

        internal static Duration GetLabelAnimationDuration(LabelDescription instance)
        {
            return instance.AnimationDuration;
        }

        internal static Point GetPointMinusVector(Point p1, Vector vector)
        {
            return p1 - vector;
        }

        internal static Point GetDimensionLineLineEndPoint(IDimensionLine instance)
        {
            return instance.LineEndPoint;
        }

        internal static void EnlargeGeometry(DimensionBase instance, Point startPoint, Point endPoint, Duration duration)
        {
            instance.EnlargeGeometry(startPoint, endPoint, duration);
        }

        internal static Point GetLabelStartPoint(LabelDescription instance)
        {
            return instance.StartPoint;
        }

        internal static bool PointsAreNotEqual(Point p1, Point p2)
        {
            return p1 != p2;
        }

        internal static Point GetLabelEndPoint(LabelDescription instance)
        {
            return instance.EndPoint;
        }
    }
}
