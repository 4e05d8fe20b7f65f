/*
 * Models a straight dimension between two connection points: the drawn line runs from Point1 to
 * Point2, each end moved inward from its connection point by protuberance along Orientation, with
 * a centred text label. AddControlElementsForDesignView must run first, because it creates the
 * animated line and label that RedrawGeometries and EnlargeGeometry later edit.
 * RearrangeConnectionPoints recomputes Vector from the pin points and moves one connection point
 * until the gap between them equals it. An end that has an extension line takes its pin point from
 * that line and leaves its connection point's drawing to it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.OldControls.Primitives
{
    public partial class DirectDimension : DimensionBase, IDimension
    {
        /// <summary>
        /// Takes final end points at once and is exposed through IDimension.Geometry, while line
        /// below is the copy that is animated.
        /// </summary>
        private LineGeometry geometry;

        private LineGeometry line;

        private LabelDescription label;
        private PinPoint pinPoint1, pinPoint2;
        private string name;
        private string text;
        private ConnectionPoint connectionPoint1;
        private ConnectionPoint connectionPoint2;
        private ExtensionLine extensionLine1;
        private ExtensionLine extensionLine2;
        private List<KeyValuePair<string, Geometry>> geometries;
        private List<KeyValuePair<string, LabelDescription>> labels;
        private Vector vector;
        private ShiftOffset shiftAlignment;

        ///<summary>
        ///Gets the name of the <see cref="DirectDimension"/>.
        ///</summary>
        public string Name { get => name; private set => name = value; }

        /// <summary>
        /// Gets the value of the dimension.
        /// </summary>
        public string Text { get => text; private set => text = value; }

        /// <summary>
        /// Gets or sets the first end point of the <see cref="DirectDimension"/>. Returns the pin point of the first
        /// extension line if there is one.
        /// </summary>
        public PinPoint PinPoint1 { get => ExtensionLine1 == null ? pinPoint1 : ExtensionLine1.PinPoint; set => pinPoint1 = value; }

        /// <summary>
        /// Gets or sets the second end point of the <see cref="DirectDimension"/>. Returns the pin point of the second
        /// extension line if there is one.
        /// </summary>
        public PinPoint PinPoint2 { get => ExtensionLine2 == null ? pinPoint2 : ExtensionLine2.PinPoint; set => pinPoint2 = value; }

        #region IDimensionEx

        ConnectionPoint IDimension.ConnectionPoint1 { get => ConnectionPoint1; set => ConnectionPoint1 = value; }

        ConnectionPoint IDimension.ConnectionPoint2 { get => ConnectionPoint2; set => ConnectionPoint2 = value; }

        ExtensionLine IDimension.ExtensionLine1 { get => ExtensionLine1; set => ExtensionLine1 = value; }

        ExtensionLine IDimension.ExtensionLine2 { get => ExtensionLine2; set => ExtensionLine2 = value; }

        internal ConnectionPoint ConnectionPoint1 { get => connectionPoint1; set => connectionPoint1 = value; }

        internal ConnectionPoint ConnectionPoint2 { get => connectionPoint2; set => connectionPoint2 = value; }

        internal ExtensionLine ExtensionLine1 { get => extensionLine1; set => extensionLine1 = value; }

        internal ExtensionLine ExtensionLine2 { get => extensionLine2; set => extensionLine2 = value; }

        Vector IDimension.Vector => Vector;

        ShiftOffset IDimension.ShiftAlignment => ShiftAlignment;

        LineGeometry IDimension.Geometry => geometry;

        /// <summary>
        /// Reports the inset end Point1, not the connection point itself; likewise for
        /// LineEndPoint.
        /// </summary>
        Point IDimension.LineStartPoint => Point1;

        Point IDimension.LineEndPoint => Point2;

        #endregion IDimensionEx

        #region Overrides

        protected internal override List<KeyValuePair<string, Geometry>> Geometries { get => geometries; protected set => geometries = value; }

        protected internal override List<KeyValuePair<string, LabelDescription>> Labels { get => labels; protected set => labels = value; }

        protected internal Vector Vector { get => vector; protected set => vector = value; }

        protected internal ShiftOffset ShiftAlignment { get => shiftAlignment; protected set => shiftAlignment = value; }

        #endregion Overrides

        #region Protected Properties

        /// <summary>
        /// Reads protuberance, so it must be assigned before this is read; e.g. a connection point
        /// (0,0), Orientation (1,0) and protuberance 5 give (5,0), and Point2 moves the other way.
        /// </summary>
        private Point Point1 => ConnectionPoint1.Point + Orientation * protuberance;
        private Point Point2 => ConnectionPoint2.Point - Orientation * protuberance;

        #endregion Protected Properties

        #region Constructors

        public DirectDimension(string name, PinPoint pinPoint1, PinPoint pinPoint2,
            ShiftOffset shiftAlignment = ShiftOffset.Auto, Vector? orientation = null) :
            this(name, null, pinPoint1, pinPoint2, shiftAlignment, orientation)
        {
        }

        #endregion Constructors

        protected internal override void AddControlElementsForDesignView(double protuberance)
        {
            // Stored first because Point1 and Point2 below depend on it.
            this.protuberance = protuberance;

            geometry.StartPoint = Point1;
            geometry.EndPoint = Point2;

            line = new LineGeometry(Point1, Point2);

            Geometries.Add(new KeyValuePair<string, Geometry>(Name, line));

            // An end with an extension line does not add its own connection point elements here.
            if (ExtensionLine1 == null)
                ConnectionPoint1.AddControlElementsForDesignView(protuberance);

            if (ExtensionLine2 == null)
                ConnectionPoint2.AddControlElementsForDesignView(protuberance);

            // Both connection point geometries are still added, keyed by the names of the point's
            // Dimension1 and Dimension2, even when an extension line exists.
            Geometries.Add(new KeyValuePair<string, Geometry>(ConnectionPoint1.Dimension1.Name, ConnectionPoint1.Geometry));
            Geometries.Add(new KeyValuePair<string, Geometry>(ConnectionPoint2.Dimension2.Name, ConnectionPoint2.Geometry));

            // The label spans the connection points, not the inset line ends.
            label = new LabelDescription(Text, ConnectionPoint1.Point, ConnectionPoint2.Point, AlignmentX.Center, AlignmentY.Bottom, ShiftAlignment);

            label.SpaceChanged += label_SpaceChanged;

            Labels.Add(new KeyValuePair<string, LabelDescription>(Name, label));
        }

        protected override void EnlargeGeometry(Point startPoint, Point endPoint, Duration duration) =>
            line.Edit(startPoint, endPoint, duration, null);

        protected internal override void RedrawGeometries(Duration duration, double protuberance)
        {
            this.protuberance = protuberance;

            // geometry jumps to the new ends at once, while line is animated to them over
            // duration.
            var startPoint1 = Point1;
            var endPoint1 = Point2;

            geometry.StartPoint = startPoint1;
            geometry.EndPoint = endPoint1;

            line.Edit(Point1, Point2, duration, null);

            if (ExtensionLine1 == null)
                ConnectionPoint1.RedrawGeometries(duration, protuberance);

            if (ExtensionLine2 == null)
                ConnectionPoint2.RedrawGeometries(duration, protuberance);

            // Throws if AddControlElementsForDesignView has not yet created line and label.
            label.Edit(ConnectionPoint1.Point, ConnectionPoint2.Point, duration);
        }

        bool IDimension.RearrangeConnectionPoints(double distance) => RearrangeConnectionPoints(distance);

        public void ArrangeConnectionPoints()
        {
            // Uses the stored pin points directly, so an end with an extension line is left for
            // that line to place.
            if (ExtensionLine1 == null)
                ConnectionPoint1.Point = pinPoint1.Point;

            if (ExtensionLine2 == null)
                ConnectionPoint2.Point = pinPoint2.Point;
        }

        internal override bool RearrangeConnectionPoints(double distance)
        {
            var rearranged = false;

            // PinPoint1 and PinPoint2 here may come from extension lines.
            Vector = GetVector(PinPoint1, PinPoint2, Orientation);

            // The rounding to Precision keeps tiny floating-point differences from triggering a
            // move.
            if ((ConnectionPoint2.Point - ConnectionPoint1.Point - Vector).Round(Precision) != new Vector())
            {
                RearrangeExtensionLines(distance);
                rearranged = true;
            }

            // Updated whether or not anything moved, so geometry follows the current connection
            // points.
            geometry.StartPoint = Point1;
            geometry.EndPoint = Point2;

            return rearranged;
        }

        private void RearrangeExtensionLines(double distance)
        {
            var point1 = ConnectionPoint1.Point;
            var point2 = ConnectionPoint2.Point;
            var extensionLineVector = GetExtensionLineVector(Vector);

            // Points from where ConnectionPoint1 would need to be, point2 - Vector, to where it
            // is; it is non-zero because the check in RearrangeConnectionPoints found a mismatch.
            var direction = point1 - (point2 - Vector);
            direction.Normalize();

            // As direction has unit length, the squared sum equals the extension-line vector's
            // squared length plus 1 plus twice their dot product; for a unit extension-line
            // vector, this tests whether the two point the same way. E.g. Vector (100,0), point1
            // (0,10), point2 (100,0) gives direction (0,1); with an extension-line vector of
            // (0,1), the sum (0,2) has squared length 4, so ConnectionPoint2 moves to (100,10).
            if (!((extensionLineVector + direction).LengthSquared < 2d))
            {
                ConnectionPoint2.Point = point1 + Vector;

                // The moved end's extension line, if any, is edited with distance so that it
                // follows.
                if (ExtensionLine2 != null)
                    ExtensionLine2.Edit(distance);
            }
            else
            {
                ConnectionPoint1.Point = point2 - Vector;

                if (ExtensionLine1 != null)
                    ExtensionLine1.Edit(distance);
            }
        }
    }
}
