/*
 * Builds a cross-shaped marker from two line geometries grouped into one Geometry, which callers
 * read through MarkerGeometry. Update and Animate lay both lines out around Position using First,
 * falling back to Second, and change nothing when both are null. The lines are changed in place,
 * so anything holding MarkerGeometry sees the new shape. Equality and hashing depend only on the
 * First and Second pair, in either order.
 */
using BraveRex.Extensions;
using System;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.Viewers
{
    class JointMarker : IEquatable<JointMarker>
    {
		/// <summary>
		/// Used only to rotate points about Position; it is never attached to the geometry.
		/// </summary>
		private readonly System.Windows.Media.RotateTransform rotation = new System.Windows.Media.RotateTransform();

		private readonly System.Windows.Media.LineGeometry firstLine = new System.Windows.Media.LineGeometry();

		private readonly System.Windows.Media.LineGeometry secondLine = new System.Windows.Media.LineGeometry();

		/// <summary>
		/// Baseline for the rotation angle; Vector.AngleBetween ignores length, so (1,1) acts as a
		/// 45-degree direction.
		/// </summary>
		private readonly System.Windows.Vector reference = new System.Windows.Vector(1.0, 1.0);

		private System.Windows.Point position;

		private GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK first;

		private GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK second;

		private System.Windows.Media.Geometry markerGeometry;

		public System.Windows.Point Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

		internal GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK First
		{
			get
			{
				return first;
			}
			set
			{
				first = value;
			}
		}

		internal GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK Second
		{
			get
			{
				return second;
			}
			set
			{
				second = value;
			}
		}

		internal System.Windows.Media.Geometry MarkerGeometry
		{
			get
			{
				return markerGeometry;
			}
			private set
			{
				markerGeometry = value;
			}
		}

		/// <summary>
		/// The lines keep their default points until Update or Animate runs.
		/// </summary>
		public JointMarker(System.Windows.Point position, double size = 3.0)
		{
			System.Windows.Media.GeometryGroup group = new System.Windows.Media.GeometryGroup();
			group.Children.Add(firstLine);
			group.Children.Add(secondLine);
			MarkerGeometry = group;
			Position = position;
		}

		/// <summary>
		/// The first line runs through Position along the orientation, length on each side; the
		/// second, of total length, is turned by the angle from orientation to reference. E.g.
		/// Position (10,10), orientation (1,0), length 4: first line (6,10) to (14,10); angle 45,
		/// so (10,8)-(10,12) is turned 45 degrees about (10,10).
		/// </summary>
		public void Update(double length)
		{
			Vector orientation;
			if (First != null)
			{
				orientation = First.Orientation;
			}
			else
			{
				if (Second == null)
				{
					return;
				}
				orientation = Second.Orientation;
			}
			firstLine.StartPoint = Position - orientation * length;
			firstLine.EndPoint = Position + orientation * length;
			// The centre must be set before transforming, or the second line would swing around
			// the origin.
			rotation.CenterX = Position.X;
			rotation.CenterY = Position.Y;
			rotation.Angle = Vector.AngleBetween(orientation, reference);
			secondLine.StartPoint = rotation.Transform(new Point(Position.X, Position.Y - length / 2.0));
			secondLine.EndPoint = rotation.Transform(new Point(Position.X, Position.Y + length / 2.0));
		}

		/// <summary>
		/// Same layout as Update, but the direction is the normalised Vector of First or Second,
		/// and both lines are set through Edit with the given duration.
		/// </summary>
		public void Animate(Duration duration, double length)
		{
			Vector direction;
			if (First != null)
			{
				direction = First.Vector.Normalise();
			}
			else
			{
				if (Second == null)
				{
					return;
				}
				direction = Second.Vector.Normalise();
			}
			firstLine.Edit(Position - direction * length, Position + direction * length, duration, null);
			rotation.CenterX = Position.X;
			rotation.CenterY = Position.Y;
			rotation.Angle = Vector.AngleBetween(direction, reference);
			Point start = rotation.Transform(new Point(Position.X, Position.Y - length / 2.0));
			Point end = rotation.Transform(new Point(Position.X, Position.Y + length / 2.0));
			secondLine.Edit(start, end, duration, null);
		}

		public override bool Equals(object e)
		{
			if (this == null)
			{
				throw new NullReferenceException();
			}
			if (e == null || GetType() != e.GetType())
			{
				return false;
			}
			return Equals(e as JointMarker);
		}

		public bool Equals(JointMarker e)
		{
			if (this == null)
			{
				throw new NullReferenceException();
			}
			if (e == null)
			{
				return false;
			}
			if (object.ReferenceEquals(this, e))
			{
				return true;
			}
			// Equality rests on First and Second, in either order, and not on Position.
			return HaveSameSegments(this, e);
		}

		private static bool HaveSameSegments(JointMarker e, JointMarker o)
		{
			// object.Equals counts two nulls as equal, so two markers with no segments compare
			// equal.
			return (object.Equals(e.First, o.First) && object.Equals(e.Second, o.Second)) || (object.Equals(e.First, o.Second) && object.Equals(e.Second, o.First));
		}

		/// <summary>
		/// Backs == and !=; the reference checks keep a null on either side from reaching
		/// HaveSameSegments.
		/// </summary>
		public static bool AreEqual(JointMarker e, JointMarker o)
		{
			if (object.ReferenceEquals(e, o))
			{
				return true;
			}
			if (object.ReferenceEquals(e, null))
			{
				return false;
			}
			if (object.ReferenceEquals(o, null))
			{
				return false;
			}
			return HaveSameSegments(e, o);
		}

		public static bool operator ==(JointMarker e, JointMarker o)
		{
			return AreEqual(e, o);
		}

		public static bool operator !=(JointMarker e, JointMarker o)
		{
			return !AreEqual(e, o);
		}

		/// <summary>
		/// XOR ignores order, so swapped First and Second hash alike, as HaveSameSegments requires.
		/// Changing either while the marker is in a hashed collection breaks its lookup.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 0;
			if (First != null)
			{
				hash ^= First.GetHashCode();
			}
			if (Second != null)
			{
				hash ^= Second.GetHashCode();
			}
			return hash;
		}
	}
}
