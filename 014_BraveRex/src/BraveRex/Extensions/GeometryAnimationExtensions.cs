using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;
using BraveRex.Media.Animation;

namespace BraveRex.Extensions
{
	/// <summary>
	/// Properties which can be animate to a value from their current value.
	/// </summary>
	public static class GeometryAnimationExtensions
	{
		#region RectangleGeometry
		/// <summary>
		/// Animates the given properties to the new values.
		/// </summary>
		public static void Edit(this RectangleGeometry rectangle, double x, double y, double width, double height, Duration duration, IEasingFunction easingFunction = null)
		{
			// Duration.Automatic and Duration.Forever carry no time span, so both set the rect at
			// once. That branch first clears the animation, since a held animation would keep
			// overriding the newly set value.
			if (duration.HasTimeSpan)
			{
				// Animate the rectangle geometry.
				RectAnimation animation = new RectAnimation(new Rect(x, y, width, height), duration)
				{
					EasingFunction = easingFunction
				};
				// Only a To value is given, so the animation starts from the current, possibly
				// still animating, value and repeated calls continue smoothly. When finished it
				// holds the end value over the base Rect.
				rectangle.BeginAnimation(RectangleGeometry.RectProperty, animation);
			}
			else
			{
				// Stop any existing animation.
				rectangle.BeginAnimation(RectangleGeometry.RectProperty, null);

				// Change immediately.
				rectangle.Rect = new Rect(x, y, width, height);
			}
		}

		/// <summary>
		/// Animates the given property to the new value.
		/// </summary>
		public static void Edit(this RectangleGeometry rectangle, Size size, Duration duration, IEasingFunction easingFunction = null)
		{
			// The rect is always placed at the origin and only its size changes, e.g. Size(40, 20)
			// gives Rect(0, 0, 40, 20).
			if (duration.HasTimeSpan)
			{
				// Animate the rectangle geometry.
				RectAnimation animation = new RectAnimation(new Rect(new Point(0, 0), size), duration);
				animation.EasingFunction = easingFunction;
				rectangle.BeginAnimation(RectangleGeometry.RectProperty, animation);
			}
			else
			{
				// Stop any existing animation.
				rectangle.BeginAnimation(RectangleGeometry.RectProperty, null);

				// Change immediately.
				rectangle.Rect = new Rect(new Point(0, 0), size);
			}
		}

		/// <summary>
		/// Animates the corners of the given rectangle to the new value.
		/// </summary>
		public static void EditCorners(this RectangleGeometry rectangle, double r, Duration duration, IEasingFunction easingFunction = null)
		{
			// RadiusX and RadiusY both take r, so every corner becomes a circular arc of radius r.
			if (duration.HasTimeSpan)
			{
				// Animate the RadiusX.
				DoubleAnimation animationX = new DoubleAnimation(r, duration)
				{
					EasingFunction = easingFunction
				};
				rectangle.BeginAnimation(RectangleGeometry.RadiusXProperty, animationX);

				// Animate the RadiusY.
				DoubleAnimation animationY = new DoubleAnimation(r, duration)
				{
					EasingFunction = easingFunction
				};
				rectangle.BeginAnimation(RectangleGeometry.RadiusYProperty, animationY);
			}
			else
			{
				// Stop any existing XRadius animation.
				rectangle.BeginAnimation(RectangleGeometry.RadiusXProperty, null);

				// Change immediately.
				rectangle.RadiusX = r;

				// Stop any existing YRadius animation.
				rectangle.BeginAnimation(RectangleGeometry.RadiusYProperty, null);

				// Change immediately.
				rectangle.RadiusY = r;
			}
		}
		#endregion

		#region LineGeometry

		/// <summary>
		/// Edits the given LineGeometry to the new points with the given animation duration and easing function.
		/// </summary>
		public static void Edit(this LineGeometry line, double x1, double y1, double x2, double y2, Duration duration, IEasingFunction easingFunction = null)
		{
			// Both end points share one duration and easing, so they arrive together.
			if (duration.HasTimeSpan)
			{
				// Animate from the old points to the new points.
				PointAnimation startAnimation = new PointAnimation(new Point(x1, y1), duration)
				{
					EasingFunction = easingFunction
				};
				PointAnimation endAnimation = new PointAnimation(new Point(x2, y2), duration)
				{
					EasingFunction = easingFunction
				};

				line.BeginAnimation(LineGeometry.StartPointProperty, startAnimation);
				line.BeginAnimation(LineGeometry.EndPointProperty, endAnimation);
			}
			else
			{
				// Stop any existing start point animation.
				line.BeginAnimation(LineGeometry.StartPointProperty, null);

				// Change immediately.
				line.StartPoint = new Point(x1, y1);

				// Stop any existing end point animation.
				line.BeginAnimation(LineGeometry.EndPointProperty, null);

				// Change immediately.
				line.EndPoint = new Point(x2, y2);
			}
		}

		/// <summary>
		/// Edits the given LineGeometry to the new points with the given animation duration and easing function.
		/// </summary>
		public static void Edit(this LineGeometry line, Point startPoint, Point endPoint, Duration duration, IEasingFunction easingFunction = null)
		{
			if (duration.HasTimeSpan)
			{
				// Animate from the old start point to the new start point.
				PointAnimation startAnimation = new PointAnimation(startPoint, duration)
				{
					EasingFunction = easingFunction
				};
				line.BeginAnimation(LineGeometry.StartPointProperty, startAnimation);

				// Animate from the old end point to the new end point.
				PointAnimation endAnimation = new PointAnimation(endPoint, duration)
				{
					EasingFunction = easingFunction
				};
				line.BeginAnimation(LineGeometry.EndPointProperty, endAnimation);
			}
			else
			{
				// Stop any existing start point animation.
				line.BeginAnimation(LineGeometry.StartPointProperty, null);

				// Change immediately.
				line.StartPoint = startPoint;

				// Stop any existing end point animation.
				line.BeginAnimation(LineGeometry.EndPointProperty, null);

				// Change immediately.
				line.EndPoint = endPoint;
			}
		}
		#endregion

		#region EllipseGeometry
		/// <summary>
		/// Animates the radii and the center of the ellipse at the same time.
		/// </summary>
		public static void Edit(this EllipseGeometry ellipse, double radiusX, double radiusY, Point center, Duration duration, IEasingFunction easingFunction = null)
		{
			// Radii and center share one duration and easing, so shape and position change in
			// step. Without a time span each animation is removed before its property is set;
			// otherwise the held value would hide the change.
			if (duration.HasTimeSpan)
			{
				// Animate the RadiusX property.
				DoubleAnimation xAnimation = new DoubleAnimation(radiusX, duration);
				xAnimation.EasingFunction = easingFunction;
				ellipse.BeginAnimation(EllipseGeometry.RadiusXProperty, xAnimation);

				// Animate the RadiusY property.
				DoubleAnimation yAnimation = new DoubleAnimation(radiusY, duration);
				yAnimation.EasingFunction = easingFunction;
				ellipse.BeginAnimation(EllipseGeometry.RadiusYProperty, yAnimation);

				// Animate the Center property.
				PointAnimation animationCenter = new PointAnimation(center, duration);
				animationCenter.EasingFunction = easingFunction;
				ellipse.BeginAnimation(EllipseGeometry.CenterProperty, animationCenter);
			}
			else
			{
				// Stop any existing RadiusX animation.
				ellipse.BeginAnimation(EllipseGeometry.RadiusXProperty, null);

				// Change immediately.
				ellipse.RadiusX = radiusX;

				// Stop any existing RadiusY animation.
				ellipse.BeginAnimation(EllipseGeometry.RadiusYProperty, null);

				// Change immediately.
				ellipse.RadiusY = radiusY;

				// Stop any existing Center animation.
				ellipse.BeginAnimation(EllipseGeometry.CenterProperty, null);

				// Change immediately.
				ellipse.Center = center;
			}
		}
		#endregion

		#region PathFigure

		/// <summary>
		/// The figure's first segment must be a PolyLineSegment. With no segments, or another
		/// segment type, the call throws.
		/// </summary>
		public static void Edit(this PathFigure figure, Point startPoint, PointCollection points, Duration duration, IEasingFunction easingFunction = null)
		{
			if (duration.HasTimeSpan)
			{
				figure.BeginAnimation(PathFigure.StartPointProperty, new PointAnimation(startPoint, duration) { EasingFunction = easingFunction }); 
				(figure.Segments[0] as PolyLineSegment).BeginAnimation(PolyLineSegment.PointsProperty, new PointCollectionAnimation(points, duration));
			}
			else
			{
				figure.BeginAnimation(PathFigure.StartPointProperty, null);
				figure.StartPoint = startPoint;
				(figure.Segments[0] as PolyLineSegment).BeginAnimation(PolyLineSegment.PointsProperty, null);
				(figure.Segments[0] as PolyLineSegment).Points = points;
			}
		}

		#endregion
	}
}
