/*
 * Draws one dimension line between two connection points and keeps two line geometries and a text
 * label in step with them. CreateGeometries builds the animated line and the label and adds them
 * to the inherited Geometries and Labels lists; UpdateGeometries later moves those same objects
 * over a duration. RearrangeConnectionPoints recomputes the dimension vector from the two pin
 * points. When the connection points are not exactly that vector apart, it moves one of them and
 * increases the matching extension line's padding. The explicit IConnectedDimension members expose
 * this state, and the interface's Geometry is the line that is set directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;

using BraveRex.Extensions;
using System.Windows.Media.Animation;

namespace BraveRex.OldControls.Primitives
{
    public partial class Dimension : ExtendedDimension, DimensionElements.IConnectedDimension
    {
        /// <summary>
        /// Animated line: created in CreateGeometries, registered in Geometries under Name, and
        /// moved only through Edit with a duration.
        /// </summary>
        private LineGeometry leftLine;
        /// <summary>
        /// Line whose end points are assigned immediately on every create, update and
        /// rearrangement; it is the one returned by IConnectedDimension.Geometry.
        /// </summary>
        private LineGeometry rightLine;

        private LabelDescription label;

        private string _Name;
        private string _Text;

        private DimensionElements.ConnectionPoint _ConnectionPoint1;
        private DimensionElements.ConnectionPoint _ConnectionPoint2;

        private ExtensionLine _ExtensionLine1;
        private ExtensionLine _ExtensionLine2;

        private List<KeyValuePair<string, Geometry>> _Geometries;
        private List<KeyValuePair<string, LabelDescription>> _Labels;

        /// <summary>
        /// Set by RearrangeConnectionPoints from the pin points and Orientation, and read by
        /// ArrangeConnectionPoints as the required offset from ConnectionPoint1 to
        /// ConnectionPoint2.
        /// </summary>
        private Vector _Vector;
        private ShiftOffset _ShiftAlignment;

        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        public string Text
        {
            get { return _Text; }
            private set { _Text = value; }
        }

        /// <summary>
        /// Write-only; it sets the same padding on both extension lines, so both must already be
        /// assigned.
        /// </summary>
        public double Padding
        {
            set
            {
                ExtensionLine1.padding = value;
                ExtensionLine2.padding = value;
            }
        }

        public PinPoint PinPoint1
        {
            get { return ExtensionLine1.PinPoint; }
        }

        public PinPoint PinPoint2
        {
            get { return ExtensionLine2.PinPoint; }
        }

        internal DimensionElements.ConnectionPoint ConnectionPoint1
        {
            get { return _ConnectionPoint1; }
            set { _ConnectionPoint1 = value; }
        }

        internal DimensionElements.ConnectionPoint ConnectionPoint2
        {
            get { return _ConnectionPoint2; }
            set { _ConnectionPoint2 = value; }
        }

        internal ExtensionLine ExtensionLine1
        {
            get { return _ExtensionLine1; }
            set { _ExtensionLine1 = value; }
        }

        internal ExtensionLine ExtensionLine2
        {
            get { return _ExtensionLine2; }
            set { _ExtensionLine2 = value; }
        }

        protected internal override List<KeyValuePair<string, Geometry>> Geometries
        {
            get { return _Geometries; }
            protected set { _Geometries = value; }
        }

        protected internal override List<KeyValuePair<string, LabelDescription>> Labels
        {
            get { return _Labels; }
            protected set { _Labels = value; }
        }

        protected internal Vector Vector
        {
            get { return _Vector; }
            protected set { _Vector = value; }
        }

        protected internal ShiftOffset ShiftAlignment
        {
            get { return _ShiftAlignment; }
            protected set { _ShiftAlignment = value; }
        }

        private Point LineStartPoint
        {
            // The line is inset from each connection point by Orientation scaled by the stored
            // protuberance, so both end points follow the last value passed to CreateGeometries or
            // UpdateGeometries.
            get { return ConnectionPoint1.GetPosition() + Orientation * protuberance; }
        }

        private Point LineEndPoint
        {
            get { return ConnectionPoint2.GetPosition() - Orientation * protuberance; }
        }

        /// <summary>
        /// Delegates to another constructor overload, passing null as its second argument.
        /// </summary>
        public Dimension(string name, PinPoint pinPoint1, PinPoint pinPoint2,
            ShiftOffset shiftAlignment = ShiftOffset.Auto, Vector? orientation = null, double padding = 0)
            : this(name, null, pinPoint1, pinPoint2, shiftAlignment, orientation, padding) { }

        protected internal override void CreateGeometries(double protuberance)
        {
            // The protuberance is stored before the end points are read, because LineStartPoint
            // and LineEndPoint depend on it.
            this.protuberance = protuberance;

            // create geometries and labels

            rightLine.StartPoint = LineStartPoint;
            rightLine.EndPoint = LineEndPoint;

            leftLine = new LineGeometry(LineStartPoint, LineEndPoint);
            // Each call appends a new entry and subscribes the label again, so later changes go
            // through UpdateGeometries instead.
            Geometries.Add(new KeyValuePair<string, Geometry>(Name, leftLine));

            label = new LabelDescription(Text, ConnectionPoint1.GetPosition(), ConnectionPoint2.GetPosition(), AlignmentX.Center, AlignmentY.Bottom, ShiftAlignment);
            label.SpaceChanged += new EventHandler(label_SpaceChanged);
            Labels.Add(new KeyValuePair<string, LabelDescription>(Name, label));
        }

        protected override void EnlargeGeometry(Point startPoint, Point endPoint, Duration duration)
        {
            leftLine.Edit(startPoint, endPoint, duration, null);
        }

        protected internal override void UpdateGeometries(Duration duration, double protuberance)
        {
            Point startPoint, endPoint;

            this.protuberance = protuberance;

            startPoint = LineStartPoint;
            endPoint = LineEndPoint;

            rightLine.StartPoint = startPoint;
            rightLine.EndPoint = endPoint;

            leftLine.Edit(startPoint, endPoint, duration, null);

            label.Edit(ConnectionPoint1.GetPosition(), ConnectionPoint2.GetPosition(), duration);
            // The handler is called directly so the same handling runs after an edit as when the
            // label raises SpaceChanged itself. This relies on CreateGeometries having already
            // assigned leftLine and label.
            label_SpaceChanged(label, new EventArgs());
        }

        bool DimensionElements.IConnectedDimension.RearrangeConnectionPoints(double distance)
        {
            return RearrangeConnectionPoints(distance);
        }

        // determines whether the connection points had to be moved to fit the dimension's vector
        internal override bool RearrangeConnectionPoints(double distance)
        {
            // Example: pins giving Vector (100,0), with ConnectionPoint1 at (0,0) and
            // ConnectionPoint2 at (110,0), leave an overlap of (10,0), so the points are
            // rearranged.
            Vector = DimensionBase.GetVector(PinPoint1, PinPoint2, Orientation);
            bool rearrangement = false;

            // This is zero only when the points are exactly Vector apart. Any other
            // difference, however small, counts as overlap and triggers rearrangement.
            Vector overlapping = ConnectionPoint2.GetPosition() - ConnectionPoint1.GetPosition() - Vector;

            if (overlapping != new Vector(0, 0))
            {
                ArrangeConnectionPoints(distance);
                rearrangement = true;
            }

            // rightLine is refreshed whether or not a point moved, because Vector or the positions
            // may have changed.
            rightLine.StartPoint = LineStartPoint;
            rightLine.EndPoint = LineEndPoint;

            return rearrangement;
        }

        private void ArrangeConnectionPoints(double distance)
        {
            Point startPoint1 = ConnectionPoint1.GetPosition();
            Point endPoint1 = ConnectionPoint2.GetPosition();
            Vector extensionLineVector = DimensionBase.GetExtensionLineVector(Vector);

            // This gives the offset of ConnectionPoint1 from where ConnectionPoint2 requires it to
            // be. It is the negated overlap, so it is never zero here and Normalize has a length
            // to divide by.
            Vector movingVector = startPoint1 - (endPoint1 - Vector);
            movingVector.Normalize();

            // If the extension-line vector has unit length, |a+b|² = 2 + 2a·b, so the test below
            // asks whether the displacement points against the extension-line direction. Example:
            // extension (0,1), start (0,10), end (100,0) and Vector (100,0) give a moving
            // direction of (0,1), test (0,2) and squared length 4. In that case ConnectionPoint2
            // moves to (100,10).
            Vector testVector = extensionLineVector + movingVector;

            if (!(testVector.LengthSquared < 2))
            {
                // The moved point gets the extra padding on its own extension line, so each
                // point's extension line changes along with it.
                ConnectionPoint2.SetPosition(startPoint1 + Vector);
                ExtensionLine2.IncreasePadding(distance);
            }
            else
            {
                ConnectionPoint1.SetPosition(endPoint1 - Vector);
                ExtensionLine1.IncreasePadding(distance);
            }
        }

        /// <summary>
        /// Callers of the interface receive rightLine rather than the animated leftLine.
        /// </summary>
        LineGeometry DimensionElements.IConnectedDimension.Geometry
        {
            get { return rightLine; }
        }

        DimensionElements.ConnectionPoint DimensionElements.IConnectedDimension.ConnectionPoint1
        {
            get { return ConnectionPoint1; }
            set { ConnectionPoint1 = value; }
        }

        DimensionElements.ConnectionPoint DimensionElements.IConnectedDimension.ConnectionPoint2
        {
            get { return ConnectionPoint2; }
            set { ConnectionPoint2 = value; }
        }

        ExtensionLine DimensionElements.IConnectedDimension.ExtensionLine1
        {
            get { return ExtensionLine1; }
            set { ExtensionLine1 = value; }
        }

        ExtensionLine DimensionElements.IConnectedDimension.ExtensionLine2
        {
            get { return ExtensionLine2; }
            set { ExtensionLine2 = value; }
        }

        Vector DimensionElements.IConnectedDimension.Vector
        {
            get { return Vector; }
        }

        ShiftOffset DimensionElements.IConnectedDimension.ShiftAlignment
        {
            get { return ShiftAlignment; }
        }

        Point DimensionElements.IConnectedDimension.LineStartPoint
        {
            get { return LineStartPoint; }
        }

        Point DimensionElements.IConnectedDimension.LineEndPoint
        {
            get { return LineEndPoint; }
        }
    }
}
