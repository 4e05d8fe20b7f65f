/*
 * Builds a small marker geometry at a point, made of an axis line along a segment's direction and
 * a shorter cross line turned by the angle between that direction and the fixed vector (1, 1). The
 * constructor joins both lines into one GeometryGroup, which is the marker's geometry. Update and
 * Animate then reshape the drawing by changing those two line objects in place: Update sets them
 * at once, and Animate passes them to the Edit extension with a duration. Each method prefers the
 * segment and falls back to the base segment, and does nothing when both are null or the static
 * check fails. Two markers are equal when they hold the same pair of segments in either order.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using BraveRex.Extensions;

namespace BraveRex.OldControls.Primitives
{
	internal partial class SegmentMarker : IEquatable<SegmentMarker>
	{
		public Point GetPosition()
		{
			return this.position;
		}

		public void SetPosition(Point value)
		{
			this.position = value;
		}

		internal GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK GetSegment()
		{
			return this.segment;
		}

		internal void SetSegment(GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK value)
		{
			this.segment = value;
		}

		internal GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK GetBaseSegment()
		{
			return this.baseSegment;
		}

		internal void SetBaseSegment(GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK value)
		{
			this.baseSegment = value;
		}

		internal Geometry GetGeometry()
		{
			return this.geometry;
		}

		private void SetGeometry(Geometry value)
		{
			this.geometry = value;
		}

		/// <summary>
		/// Only the position is stored here. The lines keep their defaults until Update or Animate
		/// runs. SetSegment or SetBaseSegment must be called first, or those methods return without
		/// drawing.
		/// </summary>
		public SegmentMarker(Point position, double size = 3.0)
		{
			InitializeStatics();
			this.rotateTransform = new RotateTransform();
			this.axisLine = new LineGeometry();
			this.crossLine = new LineGeometry();
			this.referenceVector = new Vector(1.0, 1.0);
			AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(this);
			// The group holds references to axisLine and crossLine, so later changes to those
			// fields show up in the geometry returned by GetGeometry.
			GeometryGroup geometryGroup = new GeometryGroup();
			geometryGroup.Children.Add(this.axisLine);
			((GeometryCollection)GetChildren(geometryGroup)).Add(this.crossLine);
			this.SetGeometry(geometryGroup);
			this.SetPosition(position);
		}

		public void Update(double size)
		{
			if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(40))
			{
				return;
			}
			Vector orientation;
			if (this.GetSegment() != null)
			{
				orientation = GetOrientation(this.GetSegment());
			}
			else if (this.GetBaseSegment() != null)
			{
				orientation = GetOrientation(this.GetBaseSegment());
			}
			else
			{
				return;
			}
			// The axis line is centred on the position and reaches size on each side along the
			// orientation. For position (10, 10), orientation (1, 0) and size 3, it runs from (7,
			// 10) to (13, 10).
			SetStartPoint(this.axisLine, Subtract(this.GetPosition(), Multiply(orientation, size)));
			SetEndPoint(this.axisLine, Add(this.GetPosition(), orientation * size));
			SetCenterX(this.rotateTransform, this.GetPosition().X);
			SetCenterY(this.rotateTransform, this.GetPosition().Y);
			// Vector.AngleBetween gives a signed angle in degrees. With orientation (1, 0) and the
			// reference (1, 1), the angle is 45.
			SetAngle(this.rotateTransform, AngleBetween(orientation, this.referenceVector));
			// The cross line starts as a vertical segment of length size through the position and
			// is then rotated about the position. The centre and angle above must be set first,
			// because the transform is read here.
			SetStartPoint(this.crossLine, this.rotateTransform.Transform(new Point(this.GetPosition().X, this.GetPosition().Y - size / 2.0)));
			SetEndPoint(this.crossLine, TransformPoint(this.rotateTransform, new Point(this.GetPosition().X, this.GetPosition().Y + size / 2.0)));
		}

		/// <summary>
		/// Uses the same layout as Update, with two differences. The direction comes from the
		/// segment's Vector, normalised by the extension method. Both lines are changed through
		/// Edit over the given duration, with no easing function.
		/// </summary>
		public void Animate(Duration duration, double size)
		{
			if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(44))
			{
				return;
			}
			Vector direction;
			if (this.GetSegment() != null)
			{
				direction = NormaliseVector(GetVector(this.GetSegment()));
			}
			else if (this.GetBaseSegment() != null)
			{
				direction = NormaliseVector(GetVector(this.GetBaseSegment()));
			}
			else
			{
				return;
			}
			EditLine(this.axisLine, Subtract(this.GetPosition(), Multiply(direction, size)), Add(this.GetPosition(), Multiply(direction, size)), duration, null);
			// Centre and angle are set before the cross-line endpoints below are transformed,
			// because the transform is read at that moment.
			this.rotateTransform.CenterX = this.GetPosition().X;
			SetCenterY(this.rotateTransform, this.GetPosition().Y);
			this.rotateTransform.Angle = AngleBetween(direction, this.referenceVector);
			EditLine(this.crossLine, TransformPoint(this.rotateTransform, new Point(this.GetPosition().X, this.GetPosition().Y - size / 2.0)), TransformPoint(this.rotateTransform, new Point(this.GetPosition().X, this.GetPosition().Y + size / 2.0)), duration, null);
		}

		/// <summary>
		/// Requires the exact same runtime type, so an instance of a derived type never equals a
		/// plain SegmentMarker.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (AreSame(obj, null))
			{
				return false;
			}
			if (AreSame(this, obj))
			{
				return true;
			}
			return !TypesDiffer(base.GetType(), obj.GetType()) && this.Equals(obj as SegmentMarker);
		}

		/// <summary>
		/// Two null references compare equal. A null left side with a non-null right side gives
		/// false without calling Equals.
		/// </summary>
		public static bool operator ==(SegmentMarker b, SegmentMarker c)
		{
			return AreSame(b, c) || (!AreSame(b, null) && b.Equals(c));
		}

		public static bool operator !=(SegmentMarker b, SegmentMarker c)
		{
			return !(b == c);
		}

		/// <summary>
		/// The pair comparison ignores order: a marker with segment A and base B equals one with
		/// segment B and base A. Null fields match null fields through object.Equals.
		/// </summary>
		public bool Equals(SegmentMarker other)
		{
			return !AreSame(other, null) && ((object.Equals(this.GetSegment(), other.GetSegment()) && object.Equals(this.GetBaseSegment(), other.GetBaseSegment())) || (object.Equals(this.GetSegment(), other.GetBaseSegment()) && object.Equals(this.GetBaseSegment(), other.GetSegment())));
		}

		/// <summary>
		/// XOR also ignores order, which keeps the hash consistent with the swapped-pair equality.
		/// Null segments add nothing, and a marker whose two segments are the same object hashes to
		/// 0.
		/// </summary>
		public override int GetHashCode()
		{
			int num = 0;
			if (this.GetSegment() != null)
			{
				num ^= this.GetSegment().GetHashCode();
			}
			if (this.GetBaseSegment() != null)
			{
				num ^= this.GetBaseSegment().GetHashCode();
			}
			return num;
		}

		internal static void InitializeStatics()
		{
			PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
		}

		internal static object GetChildren(object group)
		{
			return ((GeometryGroup)group).Children;
		}

		internal static Vector GetOrientation(object segment)
		{
			return ((GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK)segment).Orientation;
		}

		internal static Vector Multiply(Vector vector, double factor)
		{
			return vector * factor;
		}

		internal static Point Subtract(Point point, Vector vector)
		{
			return point - vector;
		}

		internal static void SetStartPoint(object line, Point point)
		{
			((LineGeometry)line).StartPoint = point;
		}

		internal static Point Add(Point point, Vector vector)
		{
			return point + vector;
		}

		internal static void SetEndPoint(object line, Point point)
		{
			((LineGeometry)line).EndPoint = point;
		}

		internal static void SetCenterX(object transform, double value)
		{
			((RotateTransform)transform).CenterX = value;
		}

		internal static void SetCenterY(object transform, double value)
		{
			((RotateTransform)transform).CenterY = value;
		}

		internal static double AngleBetween(Vector vector1, Vector vector2)
		{
			return Vector.AngleBetween(vector1, vector2);
		}

		internal static void SetAngle(object transform, double value)
		{
			((RotateTransform)transform).Angle = value;
		}

		internal static Point TransformPoint(object transform, Point point)
		{
			return ((GeneralTransform)transform).Transform(point);
		}

		internal static Vector GetVector(object segment)
		{
			return ((GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK)segment).Vector;
		}

		internal static Vector NormaliseVector(Vector vector)
		{
			return vector.Normalise();
		}

		internal static void EditLine(object line, Point startPoint, Point endPoint, Duration duration, object easingFunction)
		{
			((LineGeometry)line).Edit(startPoint, endPoint, duration, (IEasingFunction)easingFunction);
		}

		internal static bool AreSame(object first, object second)
		{
			return ReferenceEquals(first, second);
		}

		internal static bool TypesDiffer(Type first, Type second)
		{
			return first != second;
		}

		/// <summary>
		/// Used by Update and Animate only to compute the cross-line endpoints; it is never added
		/// to the geometry itself.
		/// </summary>
		private readonly RotateTransform rotateTransform;

		private readonly LineGeometry axisLine;

		private readonly LineGeometry crossLine;

		/// <summary>
		/// The fixed direction that orientation angles are measured against, giving the cross
		/// line's rotation.
		/// </summary>
		private readonly Vector referenceVector;

		private Point position;

		private GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK segment;

		private GBCFPJKCEJLAPAMKJIAFOKEDMNCDKIIHKDKK baseSegment;

		private Geometry geometry;
	}
}
