    using System;
    using System.Windows;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;
    using BraveRex.Extensions;
    using BraveRex.Controls.Connections;

    namespace BraveRex.Controls.OldPrimitives
    {
        /// <summary>
        /// Represents a lines that stems from some entity and are used to pin a dimension line.
        /// </summary>
        public class ExtensionLine : IEquatable<ExtensionLine>
        {
            #region Private fields

            private LineGeometry _mainLine;

            #endregion


            #region Public properties

            /// <summary>
            /// Gets/sets whether to use custom padding instead of the one set in the parent dimension.
            /// </summary>
            public bool UseCustomPadding { get; set; }

            /// <summary>
            /// Gets the geometries that make up the main shape.
            /// </summary>
            public List<KeyValuePair<string, Geometry>> Geometries { get; private set; }

            /// <summary>
            /// Gets the connection points of this extension line.
            /// </summary>
            internal SortedSet<ConnectionPoint> Connections { get; private set; }

            /// <summary>
            /// Gets the labels that represent the different connection points.
            /// </summary>
            public List<KeyValuePair<string, LineGeometry>> Labels { get; protected set; }

            /// <summary>
            /// Gets/sets the geometries
            /// </summary>
            public Dictionary<string, GeometryDrawing> ConnectionLines { get; set; }
            internal Dictionary<ConnectionPoint, LineGeometry> ConnectionLabels { get; set; }

            /// <summary>
            /// Gets the pin point on the drawing.
            /// </summary>
            public PinPoint PinPoint { get; private set; }

            /// <summary>
            /// Gets the direction of the extension line (always unit direction).
            /// </summary>
            public Vector Direction { get; private set; }

            /// <summary>
            /// Gets the geometry for this extension line.
            /// </summary>
            public Geometry Geometry { get; private set; }


            #endregion


            #region Constructor

            /// <summary>
            /// Creates a new instance of the <see cref="ExtensionLine"/> class.
            /// </summary>
            /// <param name="pinPoint">The pin point on the object.</param>
            /// <param name="direction">The direction of the extension map</param>
            /// <param name="padding">The padding for the extension line.</param>
            public ExtensionLine(PinPoint pinPoint, Vector direction, double padding = 0) 
            {
                // A padding of zero means the padding of the parent dimension is used.
                if (padding != 0)
                    UseCustomPadding = true;
                else
                    UseCustomPadding = false;

                this.PinPoint = pinPoint;
                Direction = direction;
                this.padding = padding;
                Geometries = new List<KeyValuePair<string,Geometry>>(1);
                ConnectionLines = new Dictionary<string, GeometryDrawing>();
                // The comparer sets both the order walked by every loop here and which points
                // count as duplicates.
                Connections = new SortedSet<ConnectionPoint>(new ConnectionPointComparer());
                ConnectionLabels = new Dictionary<ConnectionPoint, LineGeometry>();
            }

            #endregion


            #region Internal Methods
            /// <summary>
            /// Initialize the geometries that belongs to this extension line.
            /// </summary>
            /// <param name="protuberance">The protuberance of the extension line (length after the dimension line).</param>
            /// <param name="exPadding">The padding for the extension line from the dimension line.</param>
            public void InitializeGeometries(double protuberance, double exPadding = 0)
            {
                Point startPoint = PinPoint.Point;
                // Cleared first because Dictionary.Add throws on a key that is already present.
                ConnectionLabels.Clear();
                Geometries.Clear();
                // Takes a snapshot in comparer order. Index i and the running startPoint follow
                // that order.
                var conPoints = Connections.ToList();

                for (int i = 0; i < conPoints.Count; i++)
                {
                    // Get the current connection
                    var conPoint = conPoints[i];
                    conPoint.InitializeGeometry(protuberance);

                    // Add the connection label geometry
                    var labelGeometry = new LineGeometry(startPoint, conPoint.Point);
                    // Each label runs from the previous point (or the pin point) to this one. It
                    // is shared by the line ending here and the line starting here.
                    ConnectionLabels.Add(conPoint, labelGeometry);

                    // Add the label and connection geometries for the line ending here.
                    if (conPoint.PreviousLine != null)
                    {
                        // Geometries are grouped by line name, so one line's pieces can be found
                        // by its name.
                        Geometries.Add(new KeyValuePair<string,Geometry>(conPoint.PreviousLine.Name, labelGeometry));
                        Geometries.Add(new KeyValuePair<string,Geometry>(conPoint.PreviousLine.Name, conPoint.Geometry));
                    }

                    // Add the label and connection geometries for the line starting here.
                    if (conPoint.NextLine != null)
                    {
                        Geometries.Add(new KeyValuePair<string,Geometry>(conPoint.NextLine.Name, labelGeometry));
                        Geometries.Add(new KeyValuePair<string,Geometry>(conPoint.NextLine.Name, conPoint.Geometry));
                    }

                    // Chains the labels so each segment starts where the last one ended.
                    startPoint = conPoint.Point;
                }

                if (conPoints.Count == 0)
                    return;

                // Move the start of the first label away from the pin point.
                var firstLabel = ConnectionLabels[conPoints.First()];
                // Only the first label is offset by exPadding, leaving a gap next to the pinned
                // entity.
                firstLabel.StartPoint = firstLabel.StartPoint + (Direction * exPadding);

                // The main line sticks out past the outermost connection by protuberance.
                var endPoint = startPoint + (Direction * protuberance);
                _mainLine = new LineGeometry(startPoint, endPoint);
                var lastConnectionPoint = conPoints.Last();

                if (lastConnectionPoint.PreviousLine != null)
                    Geometries.Add(new KeyValuePair<string, Geometry>(lastConnectionPoint.PreviousLine.Name, _mainLine));

                if (lastConnectionPoint.NextLine != null)
                    Geometries.Add(new KeyValuePair<string, Geometry>(lastConnectionPoint.NextLine.Name, _mainLine));
            }


            /// <summary>
            /// Edits the geometries.
            /// </summary>
            /// <param name="duration">Duration of the animation.</param>
            /// <param name="protuberance">The protuberance (length from the dimension line).</param>
            /// <param name="exPadding">Length of the padding from the dimension line.</param>
            public void EditGeometries(Duration duration, double protuberance, double exPadding = 0)
            {
                ConnectionPoint previous = null;

                foreach (var conPoint in Connections)
                {
                    // Must match the layout from InitializeGeometries: the first label starts
                    // exPadding past the pin point and the rest chain from point to point.
                    if (previous == null)
                        ConnectionLabels[conPoint].Edit(PinPoint.Point + (Direction * exPadding), conPoint.Point, duration);
                    else
                        ConnectionLabels[conPoint].Edit(previous.Point, conPoint.Point, duration);

                    conPoint.EditGeometry(duration, protuberance);
                    previous = conPoint;
                }

                // With no connections there is no last point to extend the main line from, so
                // nothing more is animated.
                if (previous == null)
                    return;

                Point other = previous.Point + (Direction * protuberance);

                _mainLine.Edit(previous.Point, other, duration);
            }

            /// <summary>
            /// Join the connection points if possible.
            /// </summary>
            internal void JoinConnectionPoints()
            {
                var withoutPrevious = conPointSorted();
                var withoutNext = conPointSortedFull();

                // Both lists follow the same reversed comparer order, and the i-th point with no
                // previous line pairs with the i-th point with no next line. Points left over on
                // the longer side stay unjoined.
                int count = Math.Min(withoutPrevious.Count, withoutNext.Count);

                for (int i = 0; i < count; i++)
                {
                    var closest = withoutPrevious[i];
                    var next = withoutNext[i];

                    // Both points are removed before the joined one is added, so the sorted set
                    // never holds the old points next to the new one at the same position.
                    Connections.Remove(closest);
                    Connections.Remove(next);

                    // Replace both points by a single one that carries both lines.
                    var joined = new ConnectionPoint(closest.Point, 3);
                    joined.PreviousLine = next.PreviousLine;
                    joined.NextLine = closest.NextLine;

                    Connections.Add(joined);

                    // Both lines must now point at the joined point, or they would keep drawing to
                    // the removed ones. This needs both lines to be non-null.
                    joined.PreviousLine.ConnectionPoint2 = joined;
                    joined.NextLine.ConnectionPoint1 = joined;
                }
            }

            /// <summary>
            /// Detects connection points that lie too close to the previous one and moves them apart.
            /// </summary>
            /// <param name="padding">Padding</param>
            /// <returns>Returns true if there is interference and false if not.</returns>
            internal bool DetectInterference(double padding)
            {
                // Without custom padding, take over the padding of the parent dimension.
                if (!UseCustomPadding)
                    this.padding = padding;
                else
                    padding += this.padding;

                bool interference = false;
                ConnectionPoint previous = null;

                foreach (var conPoint in Connections)
                {
                    if (previous == null)
                    {
                        // The first point is measured from the pin point, so it ends up at least
                        // one padding step away from the pinned entity. Rounding removes tiny
                        // floating-point leftovers before the comparison.
                        var distance = ((conPoint.Point - PinPoint.Point) + (Direction * padding)).Round(12);

                        // A point is moved only when its offset from the previous point, plus one
                        // padding step along Direction, is shorter than padding·√2. With Direction
                        // of unit length and padding 5, a point on top of the previous one gives a
                        // length of 5 (25 < 50) and is moved to 5 units past it. A point already 5
                        // units ahead gives 10 (100 ≥ 50) and stays.
                        if (distance.LengthSquared < (2 * (padding * padding)))
                        {
                            // Moving the point changes where the next point is measured from,
                            // since previous takes the moved position.
                            conPoint.Point = PinPoint.Point + (Direction * padding);
                            interference = true;
                        }
                    }
                    else
                    {
                        var distance = ((conPoint.Point - previous.Point) + (Direction * padding)).Round(DimensionBase.RoundingPrecision);

                        if (distance.LengthSquared < (2 * (padding * padding)))
                        {
                            conPoint.Point = previous.Point + (Direction * padding);
                            interference = true;
                        }
                    }

                    previous = conPoint;
                }

                return interference;
            }

            internal void ResetPostions()
            {
                // Collapses every point onto the pin point. DetectInterference then spreads them
                // out again one padding step at a time.
                foreach (var conPoint in Connections)
                    conPoint.Point = PinPoint.Point;
            }

            #endregion            


            #region Private Methods

            private List<ConnectionPoint> conPointSorted()
            {
                // Sort
                return Connections.Where(conPoint => conPoint.PreviousLine == null).Reverse().ToList();
            }

            private List<ConnectionPoint> conPointSortedFull()
            {
                // Sort
                return Connections.Where(conPoint => conPoint.NextLine == null).Reverse().ToList();
            }

            /// <summary>
            /// Gets/sets the padding for this extension line
            /// Applies only if UserCustomPadding is true.
            /// </summary>
            public double padding { get; set; }

            #endregion


            #region Interface methods

            /// <summary>
            /// Gets the hash code for this instance.
            /// </summary>
            /// <returns>Returns the hash code.</returns>
            public override int GetHashCode()
            {
                var hash = 0ul;
                hash |= (ulong) Direction.X.GetHashCode();
                // X now sits in the upper 32 bits and Y goes into the lower 32, so a swapped X and
                // Y give different values.
                hash <<= 32; // Shift the bits up since they are highly significant.
                // The cast to uint stops a negative Y hash from sign-extending into the upper 32
                // bits and wiping out the X bits by the OR.
                hash |= (uint) Direction.Y.GetHashCode();
                // Uses the same fields as Equals (direction and pin point), so equal lines hash
                // alike.
                return hash.GetHashCode() ^ PinPoint.GetHashCode();
            }

            /// <summary>
            /// Checks for equality.
            /// </summary>
            /// <param name="obj">The object to compare with.</param>
            /// <returns>Returns true if equal otherwise false.</returns>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;

                // The type check below keeps subclasses from comparing equal to a base instance.
                if (object.ReferenceEquals(this, obj))
                    return true;

                if (this.GetType() != obj.GetType())
                    return false;

                return Equals(obj as ExtensionLine);
            }

            /// <summary>
            /// Checks for equality.
            /// </summary>
            /// <param name="other">The <see cref="ExtensionLine"/> to compare with.</param>
            /// <returns>Returns true if equal otherwise false.</returns>
            public bool Equals(ExtensionLine other)
            {
                if (object.ReferenceEquals(other, null))
                    return false;

                // Compares exact coordinates, so two directions that differ only by rounding count
                // as different lines.
                return this.PinPoint == other.PinPoint && Direction == other.Direction;
            }

            #endregion
        }
    }
