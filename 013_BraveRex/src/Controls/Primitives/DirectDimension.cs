/*
 * Models a dimension measured between two pin-points. A vector between the points sets the
 * dimension line, a connection point sits at each end, and at most one extension line is attached
 * on one side. IDimension.InitializeDimensionSegment has to run before InitializeGeometries,
 * because the latter reads ConnectionPoint1 and ConnectionPoint2 and their StartDimension and
 * EndDimension. EditGeometries throws unless InitializeGeometries has already set IsInitialized.
 * dimensionLine holds the target end points, and dimensionLine1, the line actually listed in
 * geometries, is animated towards them with Duration and EasingFunction.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// Class that represents a dimension given between two points.
    /// </summary>
    public partial class DirectDimension : DimensionBase, IDimension
    {
        /// <summary>
        /// Gets the name of the dimension.
        /// </summary>
        /// <value>The name of the dimension.</value>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the text of the dimension.
        /// </summary>
        /// <value>The text of the dimension.</value>
        public string Text { get; private set; }

        /// <summary>
        /// Chooses two things: whether InitializeDimensionSegment passes a null orientation, and
        /// whether RearrangeConnectionPoints goes through SetVectorAndOientations. It is also
        /// handed to each ExtensionLine it creates.
        /// </summary>
        readonly bool isMirrored;
        /// <summary>
        /// Starting pin-points for InitializeDimensionSegment, which swaps them when IsMirrored is
        /// true.
        /// </summary>
        readonly PinPoint defaultPinPoint1;
        readonly PinPoint defaultPinPoint2;
        bool isLabeled;
        /// <summary>
        /// Null until InitializeGeometries creates it, so Shifter_LabelShifted and EditGeometries
        /// depend on that call having happened first.
        /// </summary>
        LineGeometry dimensionLine1;
        /// <summary>
        /// Its end points are written directly with no animation; Shifter_LabelShifted keeps one of
        /// them as the unchanged end.
        /// </summary>
        readonly LineGeometry dimensionLine;
        ILabel label;
        /// <summary>
        /// InitializeGeometries refills this list with three entries: the dimension line under
        /// Name, then each connection point's geometry under its owning dimension's name.
        /// </summary>
        protected readonly List<KeyValuePair<string, Geometry>> geometries;
        protected readonly List<KeyValuePair<string, ILabel>> labels;
        PinPoint pinPoint1;
        PinPoint pinPoint2;

        /// <summary>
        /// Gets or sets the area the dimension should keep clear of.
        /// </summary>
        /// <value>The geometry to avoid.</value>
        public Rect GeometryToAvoid { get; set; }

        /// <summary>
        /// Gets or sets the first pin-point of the dimension.
        /// </summary>
        /// <value>The first pin-point of the dimension.</value>
        public PinPoint PinPoint1
        {
            // While ExtensionLine1 exists its pin-point takes priority, so a value set here is not
            // visible through the getter until the extension line is removed.
            get { return ExtensionLine1 != null ? ExtensionLine1.PinPoint : pinPoint1; }
            set { pinPoint1 = value; }
        }

        /// <summary>
        /// Gets or sets the second pin-point of the dimension.
        /// </summary>
        /// <value>The second pin-point of the dimension.</value>
        public PinPoint PinPoint2
        {
            // Same rule for the second side: the ExtensionLine2 pin-point hides the stored field.
            get { return ExtensionLine2 != null ? ExtensionLine2.PinPoint : pinPoint2; }
            set { pinPoint2 = value; }
        }

        internal ConnectionPoint ConnectionPoint1 { get; set; }

        internal ConnectionPoint ConnectionPoint2 { get; set; }

        internal ExtensionLine ExtensionLine1 { get; set; }

        internal ExtensionLine ExtensionLine2 { get; set; }

        protected internal override IEnumerable<KeyValuePair<string, Geometry>> Geometries
        {
            get { return geometries; }
        }
        protected internal override IEnumerable<KeyValuePair<string, ILabel>> Labels
        {
            get { return labels; }
        }

        /// <summary>
        /// Treated as the offset from ConnectionPoint1 to ConnectionPoint2.
        /// RearrangeConnectionPoints checks that offset after rounding, and ShiftConnectionPoints
        /// restores it.
        /// </summary>
        protected internal Vector Vector
        {
            get { return vector; }
            protected set { vector = value; }
        }
        Vector vector;

        /// <summary>
        /// Sets the vector of the dimension.
        /// </summary>
        /// <param name="vector">The vector of the dimension.</param>
        public void SetVectorAndOientations(Vector vector)
        {
            Vector extension;

            Vector = vector;
            // GetPoint2 and GetPoint3 step along Orientation, so they follow the new direction
            // from here on.
            Orientation = vector.Normalise();

            // Computed once and given to both extension lines, so they stay parallel.
            extension = GetExtensionLineVector(vector);
            if (ExtensionLine1 != null)
                ExtensionLine1.SetVector(extension);
            if (ExtensionLine2 != null)
                ExtensionLine2.SetVector(extension);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectDimension"/> class with the specified name, 
        /// text, label, pin-point 1 and pin-point 2 and with an optional orientation.
        /// </summary>
        /// <param name="name">The name of the dimension.</param>
        /// <param name="text">The text of the dimension.</param>
        /// <param name="label">The label of the dimension.</param>
        /// <param name="pinPoint1">The pin-point 1 of the dimension.</param>
        /// <param name="pinPoint2">The pin-point 2 of the dimension.</param>
        /// <param name="orientation">The orientation of the dimension.</param>
        public DirectDimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null)
            : this(name, text, label, pinPoint1, pinPoint2, orientation, false, false)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DirectDimension"/> class with the specified name, 
        /// label, pin-point 1 and pin-point 2 and with an optional orientation.
        /// </summary>
        /// <param name="name">The name of the dimension.</param>
        /// <param name="label">The label of the dimension.</param>
        /// <param name="pinPoint1">The pin-point 1 of the dimension.</param>
        /// <param name="pinPoint2">The pin-point 2 of the dimension.</param>
        /// <param name="orientation">The orientation of the dimension.</param>
        public DirectDimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null)
            : this(name, name, label, pinPoint1, pinPoint2, orientation)
        {
        }

        /// <summary>
        /// Steps inward from the first connection point by e. With ConnectionPoint1 at (0,0),
        /// Orientation (1,0) and e=3, the result is (3,0).
        /// </summary>
        Point GetPoint2(double e)
        {
            return ConnectionPoint1.Point + (Orientation * e);
        }

        /// <summary>
        /// Mirror of GetPoint2. With ConnectionPoint2 at (10,0) and e=3 the result is (7,0), so the
        /// line runs from 3 to 7, inset by e at both ends.
        /// </summary>
        Point GetPoint3(double e)
        {
            return (ConnectionPoint2.Point - (Orientation * e));
        }

        /// <summary>
        /// Extends one end of the line outward from its connection point by e.Shift when the label
        /// moves sideways. Left normally moves the start and Right the end, and e.Swap exchanges
        /// the two. Any other direction returns without animating.
        /// </summary>
        void Shifter_LabelShifted(object generator, LabelShiftedEventArgs e)
        {
            var direction = label.ShiftDirection;

            switch (direction)
            {
                case ShiftDirection.Left:
                    if (e.Swap)
                        dimensionLine.EndPoint = ConnectionPoint2.Point + e.Shift;
                    else
                        dimensionLine.StartPoint = ConnectionPoint1.Point - e.Shift;
                    break;
                case ShiftDirection.Right:
                    if (e.Swap)
                        dimensionLine.StartPoint = ConnectionPoint1.Point - e.Shift;
                    else
                        dimensionLine.EndPoint = ConnectionPoint2.Point + e.Shift;
                    break;
                default:
                    return;
            }

            // The end that was not touched keeps the value last written by the initialize, edit or
            // rearrange methods.
            dimensionLine1.Edit(dimensionLine.StartPoint, dimensionLine.EndPoint, Duration, EasingFunction);
        }

        /// <summary>
        /// Initializes all the segments of the dimension.
        /// </summary>
        void IDimension.InitializeDimensionSegment()
        {
            PinPoint p1, p2;
            Point point1, point2;
            Vector normal, shifted, v, extension;
            Vector? orientation;
            ConnectionPoint start, end;

            // Once geometries exist, calling this again changes nothing.
            if (IsInitialized)
                return;

            // Both extension lines are cleared before the PinPoint assignments below, so the
            // getters return these new values.
            ExtensionLine1 = null;
            ExtensionLine2 = null;

            // A null orientation also makes the method return at the HasValue check, before any
            // extension line is built.
            if (isMirrored)
                orientation = null;
            else
                orientation = Orientation;

            if (IsMirrored)
            {
                p1 = defaultPinPoint2;
                p2 = defaultPinPoint1;
            }
            else
            {
                p1 = defaultPinPoint1;
                p2 = defaultPinPoint2;
            }

            Vector = GetVector(p1, p2, orientation);
            Orientation = Vector.Normalise();
            PinPoint1 = p1;
            PinPoint2 = p2;

            extension = GetExtensionLineVector(Vector);

            // Each end is registered as the start or end of this dimension; InitializeGeometries
            // later reads that owner's Name.
            start = new ConnectionPoint(p1.Point, 3.0);
            start.SetStartDimension(this);
            ConnectionPoint1 = start;

            end = new ConnectionPoint(p2.Point, 3.0);
            end.SetEndDimension(this);
            ConnectionPoint2 = end;

            if (!orientation.HasValue)
                return;

            point1 = p1.Point;
            point2 = p2.Point;
            v = GetExtensionLineVector(Vector);

            // Offset of one point from where it would sit if the pin-points were exactly Vector
            // apart; the mirrored case measures from the other end.
            if (IsMirrored)
                normal = point2 - (point1 + Vector);
            else
                normal = point1 - (point2 - Vector);
            normal.Normalize();

            // If extension is a unit vector, a squared length below 2 means it and the unit normal
            // are more than 90 degrees apart. For example, opposite unit vectors give 0 and equal
            // ones give 4.
            shifted = (v + normal).Round(Constants.RoundFactor);

            // A labelled dimension keeps its connection points but gets no extension line.
            if (isLabeled)
                return;

            // The XOR reverses the choice for mirrored dimensions; only the side that is chosen
            // receives an extension line, which takes over that side's connection point.
            if ((shifted.LengthSquared < 2) ^ IsMirrored)
            {
                ExtensionLine1 = new ExtensionLine(p1, extension, isMirrored);
                ExtensionLine1.ConnectionPoints.Add(ConnectionPoint1);
            }
            else
            {
                ExtensionLine2 = new ExtensionLine(p2, extension, isMirrored);
                ExtensionLine2.ConnectionPoints.Add(ConnectionPoint2);
            }
        }

        /// <summary>
        /// The protuberance is applied only to connection points without an extension line. The
        /// label spans the two connection points, with padding as its area height.
        /// </summary>
        protected internal override void InitializeGeometries(double protuberance, double padding)
        {
            Point start, end;

            // Clearing first stops repeated calls from adding duplicate entries.
            geometries.Clear();

            start = GetPoint2(protuberance);
            end = GetPoint3(protuberance);

            dimensionLine.StartPoint = start;
            dimensionLine.EndPoint = end;

            dimensionLine1 = new LineGeometry(start, end);
            geometries.Add(new KeyValuePair<string, Geometry>(Name, dimensionLine1));

            if (ExtensionLine1 == null)
                ConnectionPoint1.Protuberance = protuberance;

            if (ExtensionLine2 == null)
                ConnectionPoint2.Protuberance = protuberance;

            geometries.Add(new KeyValuePair<string, Geometry>(ConnectionPoint1.StartDimension.Name, ConnectionPoint1.Geometry));

            geometries.Add(new KeyValuePair<string, Geometry>(ConnectionPoint2.EndDimension.Name, ConnectionPoint2.Geometry));

            label.AreaHeight = padding;
            label.StartPoint = ConnectionPoint1.Point;
            label.EndPoint = ConnectionPoint2.Point;

            IsInitialized = true;
        }

        /// <summary>
        /// Animated version of InitializeGeometries that reuses the existing geometries list
        /// instead of rebuilding it.
        /// </summary>
        protected internal override void EditGeometries(double protuberance, double padding, bool ProhibitAnibation = false)
        {
            Point start, end;

            if (!IsInitialized)
                throw new InvalidOperationException();

            start = GetPoint2(protuberance);
            end = GetPoint3(protuberance);

            dimensionLine.StartPoint = start;
            dimensionLine.EndPoint = end;

            dimensionLine1.Edit(start, end, Duration, EasingFunction);

            if (ExtensionLine1 == null)
                ConnectionPoint1.EditProtuberance(protuberance, Duration, EasingFunction);

            if (ExtensionLine2 == null)
                ConnectionPoint2.EditProtuberance(protuberance, Duration, EasingFunction);

            label.AreaHeight = padding;
            label.StartPoint = ConnectionPoint1.Point;
            label.EndPoint = ConnectionPoint2.Point;
        }

        /// <summary>
        /// Snaps each connection point that has no extension line back onto its stored pin-point
        /// field, not the PinPoint getter.
        /// </summary>
        public void ArrangeConnectionPoints()
        {
            if (ExtensionLine1 == null)
                ConnectionPoint1.Point = pinPoint1.Point;

            if (ExtensionLine2 == null)
                ConnectionPoint2.Point = pinPoint2.Point;
        }

        /// <summary>
        /// Returns true only when the connection points had to be shifted. For example, with
        /// ConnectionPoint1 (0,0), ConnectionPoint2 (10,0) and Vector (12,0), the rounded
        /// difference is (-2,0), so a shift occurs.
        /// </summary>
        internal override bool RearrangeConnectionPoints(double distance, double protuberance)
        {
            var result = false;

            // The mirrored path also updates Orientation and both extension lines; the other path
            // keeps the current Orientation.
            if (isMirrored)
                SetVectorAndOientations(GetVector(PinPoint1, PinPoint2, null));
            else
                Vector = GetVector(PinPoint1, PinPoint2, Orientation);

            if ((ConnectionPoint2.Point - ConnectionPoint1.Point - Vector).Round(Constants.RoundFactor) != default(Vector))
            {
                ShiftConnectionPoints(distance);
                result = true;
            }

            // Only the unanimated line is updated here; dimensionLine1 keeps its old ends until
            // EditGeometries runs.
            dimensionLine.StartPoint = GetPoint2(protuberance);
            dimensionLine.EndPoint = GetPoint3(protuberance);

            return result;
        }


        /// <summary>
        /// Returns false on every path; its effect is moving the connection points.
        /// </summary>
        internal override bool ResizeGeometries(double distance)
        {
            var result = false;
            var o = GeometryToAvoid;

            // An all-zero rectangle means there is nothing to avoid.
            if (o.Equals(new Rect(0, 0, 0, 0)))
                return result;

            var p = ConnectionPoint1.Point;
            // A horizontal band at ConnectionPoint1's height, from its X coordinate to
            // ConnectionPoint2's.
            var o2 = new Rect(p, new Point(ConnectionPoint2.Point.X, p.Y));

            if (GeometryToAvoid.IntersectsWith(o2))
            {
                var start = ConnectionPoint1;
                // Each connection point with an extension line is pushed along that line's
                // direction by the given distance.
                if (ExtensionLine1 != null)
                    start.Point = start.Point + ExtensionLine1.Vector * distance;

                var end = ConnectionPoint2;
                if (ExtensionLine2 != null)
                    end.Point = end.Point + ExtensionLine2.Vector * distance;
            }

            return result;
        }

        /// <summary>
        /// Uses the same direction test as segment initialization, but with &lt;= 2 and no
        /// mirroring. One connection point is moved so the other is exactly Vector away, and that
        /// side's extension line is shifted by distance.
        /// </summary>
        void ShiftConnectionPoints(double distance)
        {
            Point point1, point2;
            Vector extension, normal, sum;

            point1 = ConnectionPoint1.Point;
            point2 = ConnectionPoint2.Point;
            extension = GetExtensionLineVector(Vector);

            normal = point1 - (point2 - Vector);
            normal.Normalize();

            sum = extension + normal;

            if (sum.LengthSquared <= 2)
            {
                ConnectionPoint1.Point = point2 - Vector;
                if (ExtensionLine1 != null)
                    ExtensionLine1.Shift(distance);
            }
            else
            {
                ConnectionPoint2.Point = point1 + Vector;
                if (ExtensionLine2 != null)
                    ExtensionLine2.Shift(distance);
            }
        }

        #region IDimension Members
        /// <summary>
        /// Exposes the unanimated line, not the animated one registered in geometries.
        /// </summary>
        LineGeometry IDimension.Geometry
        {
            get { return dimensionLine; }
        }

        /// <summary>
        /// Replacing a connection point here does not register it with SetStartDimension or
        /// SetEndDimension.
        /// </summary>
        ConnectionPoint IDimension.ConnectionPoint1
        {
          get { return ConnectionPoint1; }
          set
          {
              ConnectionPoint1 = value;
          }
        }

        /// <summary>
        /// Same as ConnectionPoint1: a replaced end point is not registered with SetEndDimension.
        /// </summary>
        ConnectionPoint IDimension.ConnectionPoint2
        {
          get { return ConnectionPoint2; }
          set
          {
              ConnectionPoint2 = value;
          }
        }

        /// <summary>
        /// Setting an extension line changes what PinPoint1 returns and stops later edits from
        /// applying protuberance to that side.
        /// </summary>
        ExtensionLine IDimension.ExtensionLine1
        {
          get { return ExtensionLine1; }
          set { ExtensionLine1 = value; }
        }

        ExtensionLine IDimension.ExtensionLine2
        {
          get { return ExtensionLine2; }
          set { ExtensionLine2 = value; }
        }

        Vector IDimension.Vector
        {
          get { return Vector; }
        }

        /// <summary>
        /// Forwards to the internal override so callers holding only the interface get the same
        /// shift result.
        /// </summary>
        bool IDimension.RearrangeConnectionPoints(double distance, double protuberance)
        {
            return RearrangeConnectionPoints(distance, protuberance);
        }
        #endregion
    }
}
