using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;
using BraveRex.Controls.Internals;

namespace BraveRex.Controls.OldPrimitives
{
    /// <summary>
    /// An auto-dimension rendering a straight distance line and two extension lines.
    /// </summary>
    public partial class Dimension : ExtendedDimension, IDimension2
    {
        private LineGeometry geometry;
        private LineGeometry helpGeometry;
        private LabelDescription label;
        private string name;
        private string text;
        private IConnectionPoint pinPoint1;
        private IConnectionPoint pinPoint2;
        private ExtensionLine extensionLine1;
        private ExtensionLine extensionLine2;
        /// <summary>
        /// These collections are keyed by Name. InitializeGeometries adds one geometry and one
        /// label entry under that key.
        /// </summary>
        private List<KeyValuePair<string, Geometry>> geometries;
        private List<KeyValuePair<string, LabelDescription>> labels;
        private Vector vector;
        private ShiftOffset shiftAlignment;

        /// <summary>
        /// Gets the name of the dimension.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            private set { this.name = value; }
        }

        /// <summary>
        /// Gets the text of the dimension.
        /// </summary>
        public string Text
        {
            get { return this.text; }
            private set { this.text = value; }
        }

        /// <summary>
        /// Sets the minimum distance of the extension line from the object, expressed as a proportional value to the dimension's length. Therefore, any value greater than or equal to 1 is ignored.
        /// </summary>
        public double Padding
        {
            // The value is write-only and is always applied to both extension lines, keeping them
            // equal.
            set
            {
                this.extensionLine1.padding = value;
                this.extensionLine2.padding = value;
            }
        }

        /// <summary>
        /// Gets the dimension's start pin point.
        /// </summary>
        /// <value>The dimension's start pin point.</value>
        public PinPoint PinPoint1
        {
            get { return this.extensionLine1.PinPoint; }
        }

        /// <summary>
        /// Gets the dimension's end pin point.
        /// </summary>
        /// <value>The dimension's end pin point.</value>
        public PinPoint PinPoint2
        {
            get { return this.extensionLine2.PinPoint; }
        }

        /// <summary>
        /// Gets or sets the dimension's start connection point.
        /// </summary>
        /// <value>The dimension's start connection point.</value>
        internal IConnectionPoint pinPointInternal1
        {
            get { return this.pinPoint1; }
            set { this.pinPoint1 = value; }
        }

        /// <summary>
        /// Gets or sets the dimension's end connection point.
        /// </summary>
        /// <value>The dimension's end connection point.</value>
        internal IConnectionPoint pinPointInternal2
        {
            get { return this.pinPoint2; }
            set { this.pinPoint2 = value; }
        }

        /// <summary>
        /// Gets or sets the extension line 1.
        /// </summary>
        /// <value>The extension line 1.</value>
        internal ExtensionLine extensionLine1property
        {
            get { return this.extensionLine1; }
            set { this.extensionLine1 = value; }
        }

        /// <summary>
        /// Gets or sets the extension line 2.
        /// </summary>
        /// <value>The extension line 2.</value>
        internal ExtensionLine extensionLine2property
        {
            get { return this.extensionLine2; }
            set { this.extensionLine2 = value; }
        }

        /// <summary>
        /// Gets a collection of the viewer object Geometries.
        /// </summary>
        protected internal override List<KeyValuePair<string, Geometry>> Geometries
        {
            get { return this.geometries; }
            protected set { this.geometries = value; }
        }

        /// <summary>
        /// Gets a collection of the viewer object Labels.
        /// </summary>
        protected internal override List<KeyValuePair<string, LabelDescription>> Labels
        {
            get { return this.labels; }
            protected set { this.labels = value; }
        }

        /// <summary>
        /// Gets the vector of the dimension / the direction the dimension is drawn.
        /// </summary>
        protected internal Vector Vector
        {
            get { return this.vector; }
            protected set { this.vector = value; }
        }

        /// <summary>
        /// Gets the shift alignment.
        /// </summary>
        protected internal ShiftOffset ShiftAlignment
        {
            get { return this.shiftAlignment; }
            protected set { this.shiftAlignment = value; }
        }

        /// <summary>
        /// Gets this instance's geometry.
        /// </summary>
        LineGeometry IDimension2.Geometry
        {
            get { return this.helpGeometry; }
        }

        /// <summary>
        /// Gets or sets the dimension's start connection point.
        /// </summary>
        /// <value>The dimension's start connection point.</value>
        IConnectionPoint IDimension2.ConnectionPoint1
        {
            get { return this.pinPointInternal1; }
            set { this.pinPointInternal1 = value; }
        }

        /// <summary>
        /// Gets or sets the dimension's end connection point.
        /// </summary>
        /// <value>The dimension's end connection point.</value>
        IConnectionPoint IDimension2.ConnectionPoint2
        {
            get { return this.pinPointInternal2; }
            set { this.pinPointInternal2 = value; }
        }

        /// <summary>
        /// Gets or sets the extension line 1.
        /// </summary>
        /// <value>The extension line 1.</value>
        ExtensionLine IDimension2.ExtensionLine1
        {
            get { return this.extensionLine1property; }
            set { this.extensionLine1property = value; }
        }

        /// <summary>
        /// Gets or sets the extension line 2.
        /// </summary>
        /// <value>The extension line 2.</value>
        ExtensionLine IDimension2.ExtensionLine2
        {
            get { return this.extensionLine2property; }
            set { this.extensionLine2property = value; }
        }

        /// <summary>
        /// Gets the vector of the dimension / the direction the dimension is drawn.
        /// </summary>
        Vector IDimension2.Vector
        {
            get { return this.Vector; }
        }

        /// <summary>
        /// Gets the shift alignment.
        /// </summary>
        ShiftOffset IDimension2.ShiftAlignment
        {
            get { return this.ShiftAlignment; }
        }

        /// <summary>
        /// Gets the dimension's line start point.
        /// </summary>
        Point IDimension2.LineStartPoint
        {
            get { return this.GetLineStartPoint(); }
        }

        /// <summary>
        /// Gets the dimension's line end point.
        /// </summary>
        Point IDimension2.LineEndPoint
        {
            get { return this.GetLineEndPoint(); }
        }

        /// <summary>
        /// A null second argument is passed to the chained constructor. Orientation, shift
        /// alignment and padding are forwarded unchanged.
        /// </summary>
        public Dimension(string name, PinPoint pinPoint1, PinPoint pinPoint2, ShiftOffset shiftAlignment = ShiftOffset.Auto, Vector? orientation = null, double padding = 0)
            : this(name, null, pinPoint1, pinPoint2, shiftAlignment, orientation, padding)
        {
        }

        /// <summary>
        /// Gets the dimension's line start point.
        /// </summary>
        private Point GetLineStartPoint()
        {
            // The line is offset from the pin along Orientation by protuberance. For example, with
            // pin1 (0,0), pin2 (100,0), Orientation (1,0) and protuberance 5, the line runs from
            // (5,0) to (95,0).
            return this.pinPoint1.GetPosition() + this.Orientation * this.protuberance;
        }

        /// <summary>
        /// Gets the dimension's line end point.
        /// </summary>
        private Point GetLineEndPoint()
        {
            // The end point is offset in the opposite sense to the start, so both ends move
            // symmetrically relative to their pins.
            return this.pinPoint2.GetPosition() - this.Orientation * this.protuberance;
        }

        /// <summary>
        /// Initializes the dimension's geometries.
        /// </summary>
        /// <param name="protuberance">Determine, in how far a dimension protrudes the connection points.</param>
        protected internal override void InitializeGeometries(double protuberance)
        {
            // Protuberance must be stored before the line points are computed, because
            // GetLineStartPoint and GetLineEndPoint read it.
            this.protuberance = protuberance;

            // helpGeometry is updated in place rather than replaced. Callers holding the instance
            // returned by IDimension2.Geometry therefore see the new points.
            this.helpGeometry.StartPoint = this.GetLineStartPoint();
            this.helpGeometry.EndPoint = this.GetLineEndPoint();

            // The drawn geometry is a separate LineGeometry from helpGeometry. The drawn one can
            // be animated through Edit, while helpGeometry always holds the final, unanimated
            // points.
            this.geometry = new LineGeometry(this.GetLineStartPoint(), this.GetLineEndPoint());
            this.Geometries.Add(new KeyValuePair<string, Geometry>(this.Name, this.geometry));

            // The label spans the pin positions, not the protruded line points. It is centred
            // horizontally and aligned to the bottom.
            this.label = new LabelDescription(this.Text, this.pinPoint1.GetPosition(), this.pinPoint2.GetPosition(), AlignmentX.Center, AlignmentY.Bottom, ShiftAlignment);
            this.label.SpaceChanged += label_SpaceChanged;

            this.Labels.Add(new KeyValuePair<string, LabelDescription>(this.Name, this.label));
        }

        /// <summary>
        /// Enlarges the geometry by the specified amounts by horizontally and vertically translating its
        /// bounding rectangle.
        /// </summary>
        /// <remarks>
        /// This method adjusts the size of its bounding rectangle, but it does not scale its content.
        /// </remarks>
        /// <param name="startPoint">The new start point of the dimension.</param>
        /// <param name="endPoint">The new end point of the dimension.</param>
        /// <param name="duration">The duration of the animation if one is specified, otherwise null.</param> 
        protected override void EnlargeGeometry(Point startPoint, Point endPoint, Duration duration)
        {
            // Only the drawn geometry changes here. helpGeometry and the label keep their current
            // points.
            this.geometry.Edit(startPoint, endPoint, duration, null); // start-, endpoint
        }

        /// <summary>
        /// Edits the dimension's geometries.
        /// </summary>
        /// <param name="duration">The duration of the animation if one is specified, otherwise null.</param>
        /// <param name="protuberance">Determine, in how far a dimension protrudes the connection points.</param>
        protected internal override void EditGeometries(Duration duration, double protuberance)
        {
            Point startPoint;
            Point endPoint;

            // As in InitializeGeometries, protuberance is stored first because the point getters
            // below depend on it.
            this.protuberance = protuberance;
            startPoint = GetLineStartPoint();
            endPoint = GetLineEndPoint();

            this.helpGeometry.StartPoint = startPoint;
            this.helpGeometry.EndPoint = endPoint;
            this.geometry.Edit(startPoint, endPoint, duration, null);
            // The label follows the pins with the same duration, so it animates together with the
            // line.
            this.label.Edit(this.pinPoint1.GetPosition(), this.pinPoint2.GetPosition(), duration);

            // The handler is called directly so that its work runs after every edit, not only when
            // the label raises SpaceChanged.
            label_SpaceChanged(this.label, new EventArgs());
        }

        bool IDimension2.RearrangeConnectionPoints(double distance)
        {
            return this.RearrangeConnectionPoints(distance);
        }

        internal override bool RearrangeConnectionPoints(double distance)
        {
            bool rearranged = false;

            // Vector must be recomputed before the comparison below, because both the test and
            // RearrangeExtensionLines read it.
            this.Vector = DimensionBase.GetVector(this.PinPoint1, this.PinPoint2, this.Orientation);

            // The mismatch between the actual pin offset and the computed Vector is rounded first,
            // so floating-point noise alone does not trigger a rearrangement. A zero vector after
            // rounding means the pins already match the dimension direction.
            if ((this.pinPoint2.GetPosition() - this.pinPoint1.GetPosition() - this.Vector).Round(DimensionBase.RoundingDecimals) != new Vector())
            {
                this.RearrangeExtensionLines(distance);
                rearranged = true;
            }

            // This is refreshed whether or not anything moved. A pin may have been repositioned
            // above, and the line points depend on both pins.
            this.helpGeometry.StartPoint = this.GetLineStartPoint();
            this.helpGeometry.EndPoint = this.GetLineEndPoint();

            return rearranged;
        }

        private void RearrangeExtensionLines(double distance)
        {
            Point startPoint = this.pinPoint1.GetPosition();
            Point endPoint = this.pinPoint2.GetPosition();
            Vector extensionLineVector = DimensionBase.GetExtensionLineVector(this.Vector);
            // This is the negated difference tested in RearrangeConnectionPoints. It is only
            // reached when that difference is non-zero after rounding, so Normalize does not see a
            // zero vector.
            Vector offset = startPoint - (endPoint - this.Vector);
            offset.Normalize();

            // Both vectors are compared by direction. With unit-length vectors, a squared sum
            // below 2 means they are more than 90 degrees apart, so pin point 1 lies on the side
            // opposite the extension line direction. In that case pin point 1 is the one moved;
            // otherwise pin point 2 is moved.
            if ((extensionLineVector + offset).LengthSquared < 2)
            {
                // This moves pin point 1 so that pinPoint2 - pinPoint1 equals Vector exactly. The
                // matching extension line is then rearranged to its new anchor.
                this.pinPoint1.SetPosition(endPoint - this.Vector);
                this.extensionLine1.Rearrange(distance);
            }
            else
            {
                // This is the mirror case. Pin point 2 is moved to pinPoint1 + Vector, and
                // extension line 2 follows it.
                this.pinPoint2.SetPosition(startPoint + this.Vector);
                this.extensionLine2.Rearrange(distance);
            }
        }
    }
}
