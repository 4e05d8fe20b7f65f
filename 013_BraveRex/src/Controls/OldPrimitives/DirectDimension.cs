using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows;


using BraveRex.Extensions;

namespace BraveRex.Controls.OldPrimitives
{
    public sealed partial class DirectDimension : DimensionBase, IConnectionLine
    {
        #region visual elements

        LineGeometry geometry;
        /// <summary>
        /// Always holds the current target endpoints, set directly, while the drawn geometry gets
        /// them through Edit with a duration; IConnectionLine.Geometry exposes this one.
        /// </summary>
        readonly LineGeometry tmpGeometry1 = new LineGeometry();
        LabelDescription label;

        #endregion
        public string Name { get; private set; }
        public string Text { get; private set; }
        PinPoint point1;
        PinPoint point2;

        public PinPoint PinPoint1
        {
            // When an extension line is attached, its pin point overrides the one stored in
            // point1.
            get
            {
                ExtensionLine line = ExtensionLine1;
                if (line != null)
                    return line.PinPoint;
                return point1;
            }
            set { point1 = value; }
        }

        public PinPoint PinPoint2
        {
            get
            {
                ExtensionLine line = ExtensionLine2;
                if (line != null)
                    return line.PinPoint;
                return point2;
            }
            set { point2 = value; }
        }
        IConnectionPoint _ConnectionPoint1;

        IConnectionPoint IConnectionLine.ConnectionPoint1
        {
            get { return ConnectionPoint1; }
            set { ConnectionPoint1 = value; }
        }

        internal IConnectionPoint ConnectionPoint1
        {
            get { return _ConnectionPoint1; }
            set { _ConnectionPoint1 = value; }
        }

        IConnectionPoint _ConnectionPoint2;

        IConnectionPoint IConnectionLine.ConnectionPoint2
        {
            get { return ConnectionPoint2; }
            set { ConnectionPoint2 = value; }
        }

        internal IConnectionPoint ConnectionPoint2
        {
            get { return _ConnectionPoint2; }
            set { _ConnectionPoint2 = value; }
        }
        ExtensionLine extensionLine1;

        ExtensionLine IConnectionLine.ExtensionLine1
        {
            get { return ExtensionLine1; }
            set { ExtensionLine1 = value; }
        }

        internal ExtensionLine ExtensionLine1
        {
            get { return extensionLine1; }
            set { extensionLine1 = value; }
        }
        ExtensionLine extensionLine2;

        ExtensionLine IConnectionLine.ExtensionLine2
        {
            get { return ExtensionLine2; }
            set { ExtensionLine2 = value; }
        }

        internal ExtensionLine ExtensionLine2
        {
            get { return extensionLine2; }
            set { extensionLine2 = value; }
        }

        protected internal override List<KeyValuePair<string, Geometry>> Geometries { get; protected set; }
        protected internal override List<KeyValuePair<string, LabelDescription>> Labels { get; protected set; }

        Vector vector;

        internal Vector Vector
        {
            get { return vector; }
            private set { vector = value; }
        }

        Vector IConnectionLine.Vector
        {
            get { return Vector; }
        }

        ShiftOffset shiftAlignment;

        internal ShiftOffset ShiftAlignment
        {
            get { return shiftAlignment; }
            private set { shiftAlignment = value; }
        }

        ShiftOffset IConnectionLine.ShiftAlignment
        {
            get { return ShiftAlignment; }
        }

        Point IConnectionLine.LineStartPoint
        {
            get { return LineStartPoint; }
        }
        Point IConnectionLine.LineEndPoint
        {
            get { return LineEndPoint; }
        }

        LineGeometry IConnectionLine.Geometry
        {
            get { return tmpGeometry1; }
        }

        /// <summary>
        /// Example: ConnectionPoint1 at (0,0), Orientation (1,0), protuberance 5 gives a start of
        /// (5,0); LineEndPoint subtracts the same offset, so both ends move inward along the
        /// orientation.
        /// </summary>
        Point LineStartPoint
        {
            get { return ConnectionPoint1.Point + Orientation * protuberance; }
        }
        Point LineEndPoint
        {
            get { return ConnectionPoint2.Point - (Orientation * protuberance); }
        }

        /// <summary>
        /// Passes null as the second argument of the chained constructor.
        /// </summary>
        public DirectDimension(string name, PinPoint pinPoint1, PinPoint pinPoint2, ShiftOffset shiftAlignment = ShiftOffset.Auto, Vector? orientation = null)
            : this(name, null, pinPoint1, pinPoint2, shiftAlignment, orientation) { }

        /// <summary>
        /// Stores protuberance before anything else because LineStartPoint and LineEndPoint read
        /// it.
        /// </summary>
        protected internal override void InitializeGeometries(double protuberance)
        {
            this.protuberance = protuberance;
            tmpGeometry1.StartPoint = LineStartPoint;
            tmpGeometry1.EndPoint = LineEndPoint;

            geometry = new LineGeometry(ConnectionPoint1.Point + Orientation * protuberance, ConnectionPoint2.Point - (Orientation * protuberance));
            Geometries.Add(new KeyValuePair<string, Geometry>(Name, geometry));
            // Connection points that carry an extension line are not told about the protuberance
            // here.
            if (ExtensionLine1 == null)
                ConnectionPoint1.ProtuberanceChanged(protuberance);
            if (ExtensionLine2 == null)
                ConnectionPoint2.ProtuberanceChanged(protuberance);
            // The corporeal geometries are keyed by ConnectionPoint1.Line.Name and
            // ConnectionPoint2.Owner.Name, not by this dimension's Name.
            Geometries.Add(new KeyValuePair<string, Geometry>(ConnectionPoint1.Line.Name, ConnectionPoint1.CorporealGeometry));
            Geometries.Add(new KeyValuePair<string, Geometry>(ConnectionPoint2.Owner.Name, ConnectionPoint2.CorporealGeometry));

            // The label spans the raw connection points, not the inset line ends, and is centred
            // and bottom-aligned using the stored shiftAlignment.
            label = new LabelDescription(Text, ConnectionPoint1.Point, ConnectionPoint2.Point, System.Windows.Media.AlignmentX.Center, System.Windows.Media.AlignmentY.Bottom, shiftAlignment);
            label.SpaceChanged += new EventHandler(label_SpaceChanged);
            Labels.Add(new KeyValuePair<string, LabelDescription>(Name, label));
        }

        protected override void EnlargeGeometry(Point startPoint, Point endPoint, Duration duration)
        {
            geometry.Edit(startPoint, endPoint, duration);
        }

        protected internal override void EditGeometries(Duration duration, double protuberance)
        {
            // Same steps as InitializeGeometries, but the line and label are updated through Edit
            // over the duration instead of being created.
            this.protuberance = protuberance;
            Point startPoint = LineStartPoint;
            Point endPoint = LineEndPoint;
            tmpGeometry1.StartPoint = startPoint;
            tmpGeometry1.EndPoint = endPoint;
            geometry.Edit(LineStartPoint, LineEndPoint, duration);
            if (ExtensionLine1 == null)
                ConnectionPoint1.ProtuberanceChanged(duration, protuberance);
            if (ExtensionLine2 == null)
                ConnectionPoint2.ProtuberanceChanged(duration, protuberance);
            label.Edit(ConnectionPoint1.Point, ConnectionPoint2.Point, duration);
        }
        bool IConnectionLine.RearrangeConnectionPoints(double distance)
        {
            return ((DimensionBase)this).RearrangeConnectionPoints(distance);
        }
        #region functions

        /// <summary>
        /// Reads the point1 and point2 fields directly, not the PinPoint properties, and skips any
        /// side that has an extension line.
        /// </summary>
        public void ArrangeConnectionPoints()
        {
            if (ExtensionLine1 == null)
                ConnectionPoint1.MoveTo(point1.Point);
            if (ExtensionLine2 == null)
                ConnectionPoint2.MoveTo(point2.Point);
        }

        /// <summary>
        /// The vector field is overwritten on every call; MoveConnectionPoints depends on it being
        /// current.
        /// </summary>
        internal override bool RearrangeConnectionPoints(double distance)
        {
            vector = GetVector(PinPoint1, PinPoint2, Orientation);
            bool changed = false;
            // The actual offset minus the expected one is rounded to DecimalPlaces, so differences
            // too small to survive that rounding count as no change.
            if (((ConnectionPoint2.Point - ConnectionPoint1.Point) - vector).Round(DecimalPlaces) != new Vector())
            {
                MoveConnectionPoints(distance);
                changed = true;
            }
            tmpGeometry1.StartPoint = LineStartPoint;
            tmpGeometry1.EndPoint = LineEndPoint;
            return changed;
        }

        /// <summary>
        /// Moves exactly one connection point so that ConnectionPoint2 minus ConnectionPoint1
        /// equals vector.
        /// </summary>
        void MoveConnectionPoints(double distance)
        {
            Point startPoint = ConnectionPoint1.Point;
            Point endPoint = ConnectionPoint2.Point;
            var CalcVector = GetExtensionLineVector(vector);
            // This is the offset of ConnectionPoint1 from where it would sit if ConnectionPoint2
            // stayed put; it is non-zero here because the caller only gets here after finding a
            // difference.
            Vector direction = startPoint - (endPoint - vector);
            direction.Normalize();

            // With direction normalized, the squared length equals the squared length of
            // CalcVector plus 1 plus twice their dot product; for a unit CalcVector it is below 2
            // exactly when the dot product is negative. Example: CalcVector (0,1), direction
            // (0,-1) gives (0,0), length 0, so ConnectionPoint1 moves; direction (0,1) gives
            // (0,2), length 4, so ConnectionPoint2 moves.
            if ((CalcVector + direction).LengthSquared < 2)
            {
                ConnectionPoint1.MoveTo(endPoint - vector);
                // Only the extension line on the side that moved is re-initialized with the
                // distance.
                if (ExtensionLine1 != null)
                    ExtensionLine1.Initialize(distance);
            }
            else
            {
                ConnectionPoint2.MoveTo(startPoint + vector);
                if (ExtensionLine2 != null)
                    ExtensionLine2.Initialize(distance);
            }
        }
        #endregion
    }
}
