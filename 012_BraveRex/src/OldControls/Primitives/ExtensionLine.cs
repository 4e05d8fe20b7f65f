/*
 * Models a line that runs from a pin point along a direction vector and carries a chain of
 * connection points, kept in the order given by a sorted set. InitializeGeometries builds one line
 * segment from the pin to the first point, one between each pair of neighbouring points, and an
 * end segment that extends past the last point. EditGeometries later moves those same segments, so
 * InitializeGeometries must have built them for the current set of points first. CollisionDetect
 * spaces the points out along the direction, and ReorganizeRelationPoints merges points that have
 * no label with points that have no source label. Equality compares hash codes built from the pin
 * point and the angle of the direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BraveRex.Extensions;

namespace BraveRex.OldControls.Primitives
{
	public class ExtensionLine : IEquatable<ExtensionLine>
	{
		#region Properties

		/// <summary>
		/// End segment from the last point's destination outward by the protuberance;
		/// InitializeGeometries creates it and EditGeometries moves it, so it stays null until
		/// InitializeGeometries has run with at least one point.
		/// </summary>
		LineGeometry lineGeometry;

		/// <summary>
		/// Spacing used by CollisionDetect; without custom padding it is overwritten by the
		/// caller's value, otherwise it is added to that value.
		/// </summary>
		public double padding { get; set; } = 0;
		public bool UseCustomPadding { get; set; }
        public List<KeyValuePair<string, Geometry>> Geometries { get; private set; }
        public List<KeyValuePair<string, LineGeometry>> Labels { get; protected set; }
        public Dictionary<string, GeometryDrawing> ConnectionLines { get; set; }
        /// <summary>
        /// Order set by LabelConnectionPointOrdering decides the chain order; a point the comparer
        /// ranks equal to an existing one is not added.
        /// </summary>
        internal SortedSet<LabelRelations.LabelConnectionPoint> RelationPoints { get; private set; }
        internal Dictionary<LabelRelations.LabelConnectionPoint, LineGeometry> RelationLines { get; set; }
		public string Name { get; set; }
		public PinPoint PinPoint { get; private set; }
		public Vector Direction { get; private set; }
		public Geometry Geometry { get; private set; }

		#endregion

		#region Constructors

		public ExtensionLine(PinPoint pinPoint, Vector direction, double padding = 0)
		{
			PinPoint = pinPoint;
			Direction = direction;
			RelationPoints = new SortedSet<LabelRelations.LabelConnectionPoint>(new LabelRelations.LabelConnectionPointOrdering());
			ConnectionLines = new Dictionary<string, GeometryDrawing>();
			RelationLines = new Dictionary<LabelRelations.LabelConnectionPoint, LineGeometry>();
			Geometries = new List<KeyValuePair<string, Geometry>>(1);

			// A padding of 0 counts as "no custom padding", so CollisionDetect will use the
			// caller's value instead.
			if(padding != 0) {
				UseCustomPadding = true;
				this.padding = padding;
			} else {
				UseCustomPadding = false;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Each relation line runs from the previous point's destination, starting at the pin, so
		/// the lines chain in set order. With no RelationPoints only the lists are cleared.
		/// </summary>
		public void InitializeGeometries(double protuberance, double exPadding = 0)
		{
            Point destination = PinPoint.Point;

            RelationLines.Clear();
            Geometries.Clear();
            List<LabelRelations.LabelConnectionPoint> ordered = RelationPoints.ToList();

            for (int d = 0; d < ordered.Count; d++)
            {
                LabelRelations.LabelConnectionPoint point = ordered[d];
                // Must run before point.Geometry is read below.
                point.InitializeGeometry(protuberance);

                // Generate relation line.
                LineGeometry relationGeometry = new LineGeometry(destination, point.Destination);
                RelationLines.Add(point, relationGeometry);

                if (point.Label != null)
                {
                    Geometries.Add(new KeyValuePair<string, Geometry>(point.Label.Name, relationGeometry));
                    Geometries.Add(new KeyValuePair<string, Geometry>(point.Label.Name, point.Geometry));
                }
                if (point.SourceLabel != null)
                {
                    Geometries.Add(new KeyValuePair<string, Geometry>(point.SourceLabel.Name, relationGeometry));
                    Geometries.Add(new KeyValuePair<string, Geometry>(point.SourceLabel.Name, point.Geometry));
                }

                // Adds the point's own geometry again once per point from d onward, so with 3
                // points the first point's labels get it three more times.
                for (int i = d; i < ordered.Count; i++)
                {
                    if (point.Label != null)
                        Geometries.Add(new KeyValuePair<string, Geometry>(point.Label.Name, point.Geometry));
                    if (point.SourceLabel != null)
                        Geometries.Add(new KeyValuePair<string, Geometry>(point.SourceLabel.Name, point.Geometry));
                }

                // Adds the relation line once more per point in the list, for each label present.
                for (int i = 0; i < ordered.Count; i++)
                {
                    if (point.Label != null)
                        Geometries.Add(new KeyValuePair<string, Geometry>(point.Label.Name, relationGeometry));
                    if (point.SourceLabel != null)
                        Geometries.Add(new KeyValuePair<string, Geometry>(point.SourceLabel.Name, relationGeometry));
                }

                destination = point.Destination;
            }

            // With no points, lineGeometry is left as it was, which matters to EditGeometries.
            if (ordered.Count == 0)
                return;

            LineGeometry firstLine = RelationLines[ordered.First()];
            // Shifts only the pin end of the first segment; with pin (0,0), direction (1,0) and
            // exPadding 2 it starts at (2,0).
            firstLine.StartPoint = firstLine.StartPoint + (Direction * exPadding);

            Point end = destination + (Direction * protuberance);

            lineGeometry = new LineGeometry(destination, end);

            // The end segment is filed under the last point's labels.
            LabelRelations.LabelConnectionPoint last = ordered.Last();
            if (last.Label != null)
            {
                Geometries.Add(new KeyValuePair<string, Geometry>(last.Label.Name, lineGeometry));
            }
            if (last.SourceLabel != null)
            {
                Geometries.Add(new KeyValuePair<string, Geometry>(last.SourceLabel.Name, lineGeometry));
            }
		}
        
		/// <summary>
		/// Moves each segment to its new end points over the duration, in the same set order and
		/// with the same exPadding offset as InitializeGeometries. Every point must already have an
		/// entry in RelationLines, or the lookup throws.
		/// </summary>
		public void EditGeometries(Duration duration, double protuberance, double exPadding = 0)
		{
            LabelRelations.LabelConnectionPoint previous = null;
            foreach (LabelRelations.LabelConnectionPoint point in RelationPoints)
            {
                if (previous == null)
                {
                    RelationLines[point].Edit(PinPoint.Point + (Direction * exPadding), point.Destination, duration, null);
                }
                else
                {
                    RelationLines[point].Edit(previous.Destination, point.Destination, duration, null);
                }
                point.EditGeometry(duration, protuberance);
                previous = point;
            }
            if (previous != null)
            {
                Point end = previous.Destination + (Direction * protuberance);
                lineGeometry.Edit(previous.Destination, end, duration, null);
            }
        }
		#endregion
		
		#region Calculations
		
		/// <summary>
		/// Pairs the i-th point without a label with the i-th point without a source label,
		/// counting from the end of the set. It replaces each pair with one point at the first
		/// point's destination that carries both labels, then points each label back at the merged
		/// point.
		/// </summary>
		internal void ReorganizeRelationPoints()
		{
			List<LabelRelations.LabelConnectionPoint> relationPointsCopy = GetRelationPointsCopy();
			List<LabelRelations.LabelConnectionPoint> relationPinPointsCopy = GetRelationPinPointsCopy();
			
			// Leftover points in the longer list stay unmerged.
			int capacity = Math.Min(relationPointsCopy.Count, relationPinPointsCopy.Count);
			
			for (int i = 0; i < capacity; i++)
			{
                LabelRelations.LabelConnectionPoint withoutLabel = relationPointsCopy[i];
                LabelRelations.LabelConnectionPoint withoutSource = relationPinPointsCopy[i];
                RelationPoints.Remove(withoutLabel);
                RelationPoints.Remove(withoutSource);

                LabelRelations.LabelConnectionPoint merged = new LabelRelations.LabelConnectionPoint(withoutLabel.Destination, 3);
                merged.Label = withoutSource.Label;
                merged.SourceLabel = withoutLabel.SourceLabel;
                RelationPoints.Add(merged);
                merged.Label.ConnectionPoint2 = merged;
                merged.SourceLabel.ConnectionPoint1 = merged;
			}
		}
		
		/// <summary>
		/// Walks the points in order and, when a point lies too close to the one before it (the pin
		/// for the first point), snaps it to the previous position plus Direction times padding.
		/// Returns whether any point moved. Example: direction (1,0), padding 1, previous point
		/// (0,0), destination (0,0): offset (1,0) has length squared 1 &lt; 2, so the point moves
		/// to (1,0). A destination of (3,0) gives 16, so it stays.
		/// </summary>
		internal bool CollisionDetect(double padding)
		{
			if (!UseCustomPadding) {
				this.padding = padding;
			} else {
				padding += this.padding;
			}

			bool result = false;
			
			LabelRelations.LabelConnectionPoint previous = null;
			foreach (var relationPoint in RelationPoints) 
			{
				if (previous == null)
				{
					var offset = ((relationPoint.Destination - PinPoint.Point) + (Direction * padding)).Round(12);
					if (offset.LengthSquared < 2 * (padding * padding))
					{
						relationPoint.Destination = PinPoint.Point + (Direction * padding);
						result = true;
					}
				}
				else
				{
					Vector delta = ((relationPoint.Destination - previous.Destination) + (Direction * padding)).Round(DimensionBase.Precision);
					if (delta.LengthSquared < 2 * (padding * padding))
					{
						relationPoint.Destination = previous.Destination + (Direction * padding);
						result = true;
					}
				}
				// previous holds the point's possibly moved destination, so one shift can push the
				// points after it along too.
				previous = relationPoint;
			}
			return result;
		}
		
		/// <summary>
		/// Collapses the chain by putting every destination on the pin.
		/// </summary>
		internal void UpdateLabelPinPintRelations()
		{
			foreach (var relationPoint in RelationPoints) 
			{
				relationPoint.Destination = PinPoint.Point;
			}
		}
		
		List<LabelRelations.LabelConnectionPoint> GetRelationPointsCopy()
		{
			// Reversed, so ReorganizeRelationPoints pairs the points from the end of the set
			// first.
			return RelationPoints.Where<LabelRelations.LabelConnectionPoint>(p=>p.Label == null).Reverse().ToList();
		}
		
		List<LabelRelations.LabelConnectionPoint> GetRelationPinPointsCopy()
		{
			return RelationPoints.Where<LabelRelations.LabelConnectionPoint>(p=>p.SourceLabel == null).Reverse().ToList();
		}
		#endregion
		#region Equality
		#region GetHashCode override

		public override int GetHashCode()
		{
			// Uses only the angle of Direction, so parallel directions of different length hash
			// the same.
			return PinPoint.GetHashCode() ^ Math.Atan2(Direction.Y, Direction.X).GetHashCode();
		}

		#endregion

		#region	Equals override

		/// <summary>
		/// Rejects null and objects of another exact type, then compares by hash.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj == null ? false :
						 ReferenceEquals(this, obj) ? true :
						 GetType() != obj.GetType() ? false :
						 Equals(obj as ExtensionLine);
		}

		#endregion

		#region IEquatable<ExtensionLine> Members

		/// <summary>
		/// Two lines with the same pin hash and direction angle count as equal; Name, padding and
		/// points are ignored.
		/// </summary>
		public bool Equals(ExtensionLine other)
		{
			return GetHashCode() == other.GetHashCode();
		}

		#endregion
		#endregion
	}
}
