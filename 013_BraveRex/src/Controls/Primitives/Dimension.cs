/*
 * Models a dimension between two pin points: a measured segment joining two connection points,
 * each attached to its own extension line, with a label spanning the segment.
 * InitializeDimensionSegment must run first to build the extension lines and connection points,
 * then InitializeGeometries creates the drawn line; EditGeometries, RearrangeConnectionPoints and
 * the label handler later move it. Two line geometries are kept: line holds the target end points
 * and is exposed through IDimension.Geometry, while displayLine is the one added to Geometries and
 * is moved towards line through Edit with Duration and EasingFunction. Vector and Orientation are
 * shared by every method that places points.
 */
using BraveRex.Extensions;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.Primitives
{
    public partial class Dimension : ExtendedDimension, IDimension
    {
        private readonly bool isAligned;
        /// <summary>
        /// Original end points as given; InitializeDimensionSegment may swap them when IsMirrored
        /// is set.
        /// </summary>
        private readonly PinPoint pinPoint1, pinPoint2;
        /// <summary>
        /// Drawn geometry, created by InitializeGeometries and later animated; it stays null until
        /// then.
        /// </summary>
        private LineGeometry displayLine;
        /// <summary>
        /// Target end points without animation, updated even where displayLine is not.
        /// </summary>
        private readonly LineGeometry line;
        private ILabel label;
        
        protected readonly List<KeyValuePair<string, Geometry>> geometries;
        protected readonly List<KeyValuePair<string, ILabel>> labels;

        public string Name { get; private set; }
        public string Text { get; private set; }
        public Rect GeometryToAvoid { get; set; }
        /// <summary>
        /// Read from the extension line, so after mirroring this returns the pinPoint2 field.
        /// </summary>
        public PinPoint PinPoint1
        {
            get { return ExtensionLine1.PinPoint; }
        }
        public PinPoint PinPoint2
        {
            get { return ExtensionLine2.PinPoint; }
        }
        
        internal ConnectionPoint ConnectionPoint1
        {
            get;
            set;
        }
        
        internal ConnectionPoint ConnectionPoint2
        {
            get;
            set;
        }
        
        internal ExtensionLine ExtensionLine1
        {
            get;
            set;
        }
        
        internal ExtensionLine ExtensionLine2
        {
            get;
            set;
        }
        
        protected internal override IEnumerable<KeyValuePair<string, Geometry>> Geometries
        {
            get { return geometries; }
        }
        protected internal override IEnumerable<KeyValuePair<string, ILabel>> Labels
        {
            get { return labels; }
        }
        protected internal Vector Vector { get; protected set; }

        /// <summary>
        /// Needs ExtensionLine1 and ExtensionLine2 to exist, so it can only follow
        /// InitializeDimensionSegment. Both extension lines get the same orientation.
        /// </summary>
        public void SetVectorAndOientations(Vector vector)
        {
            Vector = vector;
            Orientation = vector.Normalise();
            Vector extensionLineVector = GetExtensionLineVector(vector);
            ExtensionLine1.Orientation = extensionLineVector;
            ExtensionLine2.Orientation = extensionLineVector;
        }
        public Dimension(string name, string text, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null)
            : this(name, text, label, pinPoint1, pinPoint2, orientation, false)
        {
        }

        /// <summary>
        /// Uses name as the displayed text as well.
        /// </summary>
        public Dimension(string name, ILabel label, PinPoint pinPoint1, PinPoint pinPoint2, Vector? orientation = null)
            : this(name, name, label, pinPoint1, pinPoint2, orientation)
        {
        }

        /// <summary>
        /// With ConnectionPoint1 at (0,0), Orientation (1,0) and distance 2, this gives (2,0);
        /// Protuberance2 on ConnectionPoint2 at (10,0) gives (8,0).
        /// </summary>
        private Point Protuberance1(double distance)
        {
            return ConnectionPoint1.Point + Orientation * distance;
        }

        private Point Protuberance2(double distance)
        {
            return ConnectionPoint2.Point - Orientation * distance;
        }

        /// <summary>
        /// Moves one end of line by the label's shift, chosen by ShiftDirection and Swap. Left and
        /// Right with the X-only form keep ConnectionPoint2's Y; Top and Bottom keep
        /// ConnectionPoint1's X.
        /// </summary>
        private void Label_PositionChanged(object sender, LabelShiftedEventArgs e)
        {
            switch (label.ShiftDirection)
            {
            case ShiftDirection.Left:
                if (e.Swap)
                {
                    line.EndPoint = new Point(ConnectionPoint2.Point.X + e.Shift.X, ConnectionPoint2.Point.Y);
                }
                else
                {
                    line.StartPoint = ConnectionPoint1.Point - e.Shift;
                }
                break;

            case ShiftDirection.Top:
                if (e.Swap)
                {
                    line.StartPoint = new Point(ConnectionPoint1.Point.X, ConnectionPoint1.Point.Y + e.Shift.Y);
                }
                else
                {
                    line.EndPoint = ConnectionPoint2.Point + e.Shift;
                }
                break;

            case ShiftDirection.Right:
                if (e.Swap)
                {
                    line.StartPoint = ConnectionPoint1.Point - e.Shift;
                }
                else
                {
                    line.EndPoint = new Point(ConnectionPoint2.Point.X + e.Shift.X, ConnectionPoint2.Point.Y);
                }
                break;

            case ShiftDirection.Bottom:
                if (e.Swap)
                {
                    line.EndPoint = ConnectionPoint2.Point + e.Shift;
                }
                else
                {
                    line.StartPoint = new Point(ConnectionPoint1.Point.X, ConnectionPoint1.Point.Y + e.Shift.Y);
                }
                break;

            default:
                // An unknown direction leaves both geometries untouched.
                return;
            }
            // displayLine is animated to whatever line now holds, so the unchanged end is re-sent
            // as well.
            displayLine.Edit(line.StartPoint, line.EndPoint, Duration, EasingFunction);
        }

        void IDimension.InitializeDimensionSegment()
        {
            // Returns early once InitializeGeometries has set IsInitialized, so the segment is not
            // rebuilt.
            if (IsInitialized)
            {
                return;
            }
            // An aligned dimension passes no orientation, so GetVector derives the direction from
            // the points alone.
            Vector? orientation = isAligned ? null : Orientation;
            PinPoint start, end;
            if (IsMirrored)
            {
                start = pinPoint2;
                end = pinPoint1;
            }
            else
            {
                start = pinPoint1;
                end = pinPoint2;
            }
            Vector = GetVector(start, end, orientation);
            Orientation = Vector.Normalise();
            Vector extensionLineVector = GetExtensionLineVector(Vector);

            ExtensionLine1 = new ExtensionLine(start, extensionLineVector, isAligned);
            ConnectionPoint connectionPoint1 = new ConnectionPoint(start.Point, 3.0);
            // Links the connection points to this dimension as next on the first and previous on
            // the second.
            connectionPoint1.NextDimension = this;
            ConnectionPoint1 = connectionPoint1;
            ExtensionLine1.ConnectionPoints.Add(ConnectionPoint1);

            ExtensionLine2 = new ExtensionLine(end, extensionLineVector, isAligned);
            ConnectionPoint connectionPoint2 = new ConnectionPoint(end.Point, 3.0);
            connectionPoint2.PreviousDimension = this;
            ConnectionPoint2 = connectionPoint2;
            ExtensionLine2.ConnectionPoints.Add(ConnectionPoint2);
        }
        
        protected internal override void InitializeGeometries(double protuberance, double padding)
        {
            // Cleared so repeated calls leave one entry instead of duplicates.
            geometries.Clear();
            Point startPoint = Protuberance1(protuberance);
            Point endPoint = Protuberance2(protuberance);
            line.StartPoint = startPoint;
            line.EndPoint = endPoint;
            displayLine = new LineGeometry(startPoint, endPoint);
            geometries.Add(new KeyValuePair<string, Geometry>(Name, displayLine));
            label.AreaHeight = padding;
            label.StartPoint = ConnectionPoint1.Point;
            label.EndPoint = ConnectionPoint2.Point;
            // Enables EditGeometries, which throws until this flag is set.
            IsInitialized = true;
        }
        
        /// <summary>
        /// Same placement as InitializeGeometries, but reuses displayLine and animates it instead
        /// of replacing it.
        /// </summary>
        protected internal override void EditGeometries(double protuberance, double padding, bool ProhibitAnibation = false)
        {
            if (!IsInitialized)
            {
                throw new InvalidOperationException();
            }
            Point startPoint = Protuberance1(protuberance);
            Point endPoint = Protuberance2(protuberance);
            line.StartPoint = startPoint;
            line.EndPoint = endPoint;
            displayLine.Edit(startPoint, endPoint, Duration, EasingFunction);
            label.AreaHeight = padding;
            label.StartPoint = ConnectionPoint1.Point;
            label.EndPoint = ConnectionPoint2.Point;
        }
        
        /// <summary>
        /// Recomputes Vector from the current pin points; an aligned dimension also refreshes
        /// Orientation and the extension line orientations, the others keep their fixed
        /// Orientation. Returns true only when the connection points had to be shifted.
        /// </summary>
        internal override bool RearrangeConnectionPoints(double distance, double protuberance)
        {
            bool result;
            if (isAligned)
            {
                SetVectorAndOientations(GetVector(PinPoint1, PinPoint2, null));
            }
            else
            {
                Vector = GetVector(PinPoint1, PinPoint2, Orientation);
            }
            // Equal after rounding means ConnectionPoint2 already sits at ConnectionPoint1 plus
            // Vector, so nothing moves.
            if ((ConnectionPoint2.Point - ConnectionPoint1.Point - Vector).Round(Constants.RoundFactor) == default(Vector))
            {
                result = false;
            }
            else
            {
                ShiftConnectionPoints(distance);
                result = true;
            }
            // line is reset in both branches, but displayLine is not animated here.
            line.StartPoint = Protuberance1(protuberance);
            line.EndPoint = Protuberance2(protuberance);
            return result;
        }

        internal override bool ResizeGeometries(double distance)
        {
            // An all-zero rectangle is treated as nothing to avoid.
            if (GeometryToAvoid.Equals(new Rect(0.0, 0.0, 0.0, 0.0)))
            {
                return false;
            }
            // The test area runs from ConnectionPoint1 to ConnectionPoint2's X at
            // ConnectionPoint1's Y, so only the horizontal span is checked.
            Rect area = new Rect(ConnectionPoint1.Point, new Point(ConnectionPoint2.Point.X, ConnectionPoint1.Point.Y));
            if (GeometryToAvoid.IntersectsWith(area))
            {
                // Both points move along their own extension line orientation by the same
                // distance; the method returns false either way.
                ConnectionPoint1.Point = ConnectionPoint1.Point + ExtensionLine1.Orientation * distance;
                ConnectionPoint2.Point = ConnectionPoint2.Point + ExtensionLine2.Orientation * distance;
            }
            return false;
        }
        
        /// <summary>
        /// Brings the connection point lying further back along the extension direction level with
        /// the other, then shifts that point's extension line.
        /// </summary>
        private void ShiftConnectionPoints(double distance)
        {
            Point point1 = ConnectionPoint1.Point;
            Point point2 = ConnectionPoint2.Point;
            Vector extensionLineVector = GetExtensionLineVector(Vector);
            // Direction from where ConnectionPoint1 should be, point2 minus Vector, to where it
            // is.
            Vector offset = point1 - (point2 - Vector);
            offset.Normalize();
            // If both vectors are unit length, the squared length is 2 plus twice their dot
            // product, so this holds when the offset does not point along the extension. Example:
            // extension (0,-1), offset (0,1) gives 0, so ConnectionPoint1 moves; offset (0,-1)
            // gives 4, so ConnectionPoint2 moves.
            if ((extensionLineVector + offset).LengthSquared <= 2.0)
            {
                ConnectionPoint1.Point = point2 - Vector;
                ExtensionLine1.Shift(distance);
            }
            else
            {
                ConnectionPoint2.Point = point1 + Vector;
                ExtensionLine2.Shift(distance);
            }
        }

        /// <summary>
        /// Exposes the target line, not the animated displayLine.
        /// </summary>
        LineGeometry IDimension.Geometry
        {
            get
            {
                return line;
            }
        }
        ConnectionPoint IDimension.ConnectionPoint1
        {
            get
            {
                return ConnectionPoint1;
            }
            set
            {
                ConnectionPoint1 = value;
            }
        }
        ConnectionPoint IDimension.ConnectionPoint2
        {
            get
            {
                return ConnectionPoint2;
            }
            set
            {
                ConnectionPoint2 = value;
            }
        }
        ExtensionLine IDimension.ExtensionLine1
        {
            get
            {
                return ExtensionLine1;
            }
            set
            {
                ExtensionLine1 = value;
            }
        }
        ExtensionLine IDimension.ExtensionLine2
        {
            get
            {
                return ExtensionLine2;
            }
            set
            {
                ExtensionLine2 = value;
            }
        }
        Vector IDimension.Vector
        {
            get
            {
                return Vector;
            }
        }
        bool IDimension.RearrangeConnectionPoints(double distance, double protuberance)
        {
            return RearrangeConnectionPoints(distance, protuberance);
        }
    }
}
