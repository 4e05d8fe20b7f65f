#region Using Directives

using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using BraveRex.Media.Animation;

#endregion

// ReSharper disable once CheckNamespace

namespace BraveRex.Extensions
{
	/// <summary>
	/// Every member here replaces whatever animation currently holds the touched properties; with a
	/// duration that has a time span, the new animation starts from the value currently shown, so a
	/// shape caught mid-animation continues smoothly from where it is.
	/// </summary>
	public static class GeometryAnimationExtensions
	{
		/// <summary>
		/// Smoothly move/resize this rectangle to the given location and size.
		/// Disables current rectangle animation if duration has no time span.
		/// </summary>
		/// <param name="rectangle">Rectangle geometry to edit/animate.</param>
		/// <param name="x">X coordinate of the rectangle.</param>
		/// <param name="y">Y coordinate of the rectangle.</param>
		/// <param name="width">Width of the rectangle.</param>
		/// <param name="height">Height of the rectangle.</param>
		/// <param name="duration">Rectangle animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">(Optional) Function to determine the animation's velocity curve.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(this RectangleGeometry rectangle, double x, double y, double width, double height, Duration duration, IEasingFunction easingFunction = null)
		{
			// Disable current rectangle animation.
			if (!duration.HasTimeSpan)
			{
				// Clearing the animation must come before the assignment, otherwise the running or
				// held animated value keeps overriding the new local Rect and the change would not
				// be visible.
				rectangle.BeginAnimation(RectangleGeometry.RectProperty, null);
				rectangle.Rect = new Rect(x, y, width, height);
				return;
			}

			// Set rectangle value after current animation.
			var animation = new RectAnimation(new Rect(x, y, width, height), duration);
			// A null easing function leaves the animation linear.
			animation.EasingFunction = easingFunction;
			rectangle.BeginAnimation(RectangleGeometry.RectProperty, animation);
		}

		/// <summary>
		/// Smoothly resize this rectangle at its original location.
		/// Disables current rectangle animation if duration has no time span.
		/// </summary>
		/// <param name="rectangle">Rectangle geometry to edit/animate.</param>
		/// <param name="size">New size for the rectangle.</param>
		/// <param name="duration">Rectangle animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">(Optional) Function to determine the animation's velocity curve.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(this RectangleGeometry rectangle, Size size, Duration duration, IEasingFunction easingFunction = null)
		{
			// Disable current rectangle animation.
			if (!duration.HasTimeSpan)
			{
				// Same order as above: remove the animation first so the local value is what gets
				// displayed.
				rectangle.BeginAnimation(RectangleGeometry.RectProperty, null);
				// The rectangle is placed at the origin, for example size 40 by 20 gives Rect(0,
				// 0, 40, 20), so any earlier X and Y are dropped rather than kept.
				rectangle.Rect = new Rect(size);
				return;
			}

			// Set rectangle value after current animation.
			var animation = new RectAnimation(new Rect(new Point(), size), duration);
			animation.EasingFunction = easingFunction;
			rectangle.BeginAnimation(RectangleGeometry.RectProperty, animation);
		}

		/// <summary>
		/// Smoothly animate the corner radius of this rectangle geometry.
		/// Disables current rectangle animations if duration has no time span.
		/// </summary>
		/// <param name="rectangle">Rectangle geometry to edit/animate.</param>
		/// <param name="r">New corner radius value.</param>
		/// <param name="duration">Rectangle animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">(Optional) Function to determine the animation's velocity curve.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void EditCorners(this RectangleGeometry rectangle, double r, Duration duration, IEasingFunction easingFunction = null)
		{
			// Disable current rectangle animations.
			if (!duration.HasTimeSpan)
			{
				// Set corner radius for both axes.
				rectangle.BeginAnimation(RectangleGeometry.RadiusXProperty, null);
				// Both radii get the same value r, so the corners stay circular rather than
				// elliptical.
				rectangle.RadiusX = r;
				rectangle.BeginAnimation(RectangleGeometry.RadiusYProperty, null);
				rectangle.RadiusY = r;
				return;
			}

			// Animate x corner radius.
			var xanimation = new DoubleAnimation(r, duration);
			// Two separate animations are needed because RadiusX and RadiusY are independent
			// properties; sharing duration and easing keeps them in step.
			xanimation.EasingFunction = easingFunction;
			rectangle.BeginAnimation(RectangleGeometry.RadiusXProperty, xanimation);

			// Animate y corner radius.
			var yanimation = new DoubleAnimation(r, duration);
			yanimation.EasingFunction = easingFunction;
			rectangle.BeginAnimation(RectangleGeometry.RadiusYProperty, yanimation);
		}

		/// <summary>
		/// Smoothly move/resize this line to the given start and end points.
		/// Disables current line animations if duration has no time span.
		/// </summary>
		/// <param name="line">Line geometry to edit/animate.</param>
		/// <param name="x1">X coordinate of the starting point of the line.</param>
		/// <param name="y1">Y coordinate of the starting point of the line.</param>
		/// <param name="x2">X coordinate of the ending point of the line.</param>
		/// <param name="y2">Y coordinate of the ending point of the line.</param>
		/// <param name="duration">Line animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">(Optional) Function to determine the animation's velocity curve.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(this LineGeometry line, double x1, double y1, double x2, double y2, Duration duration, IEasingFunction easingFunction = null)
		{
			// Disable current line animations.
			if (!duration.HasTimeSpan)
			{
				// Each end point has its own animation, so each must be cleared before its local
				// value is set.
				line.BeginAnimation(LineGeometry.StartPointProperty, null);
				line.StartPoint = new Point(x1, y1);
				line.BeginAnimation(LineGeometry.EndPointProperty, null);
				line.EndPoint = new Point(x2, y2);
				return;
			}

			// Set line value after current animation.
			var startAnimation = new PointAnimation(new Point(x1, y1), duration);
			// Start and end animate with the same duration and easing, so both ends arrive
			// together.
			startAnimation.EasingFunction = easingFunction;
			line.BeginAnimation(LineGeometry.StartPointProperty, startAnimation);

			var endAnimation = new PointAnimation(new Point(x2, y2), duration);
			endAnimation.EasingFunction = easingFunction;
			line.BeginAnimation(LineGeometry.EndPointProperty, endAnimation);
		}

		/// <summary>
		/// Smoothly move/resize this line to the given start and end points.
		/// Disables current line animations if duration has no time span.
		/// </summary>
		/// <param name="line">Line geometry to edit/animate.</param>
		/// <param name="startPoint">New starting point of the line.</param>
		/// <param name="endPoint">New ending point of the line.</param>
		/// <param name="duration">Line animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">
		/// (Optional) Function to determine the animation's velocity curve.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(this LineGeometry line, Point startPoint, Point endPoint, Duration duration, IEasingFunction easingFunction = null)
		{
			// Disable current line animations.
			if (!duration.HasTimeSpan)
			{
				// Clear before set for each point; setting EndPoint while its animation still runs
				// would have no visible effect.
				line.BeginAnimation(LineGeometry.StartPointProperty, null);
				line.StartPoint = startPoint;
				line.BeginAnimation(LineGeometry.EndPointProperty, null);
				line.EndPoint = endPoint;
				return;
			}

			// Set line value after current animation.
			PointAnimation startAnimation = new PointAnimation(startPoint, duration);
			// Same paired animation as the coordinate overload; only the way points are passed
			// differs.
			startAnimation.EasingFunction = easingFunction;
			line.BeginAnimation(LineGeometry.StartPointProperty, startAnimation);

			var endAnimation = new PointAnimation(endPoint, duration);
			endAnimation.EasingFunction = easingFunction;
			line.BeginAnimation(LineGeometry.EndPointProperty, endAnimation);
		}

		/// <summary>
		/// Smoothly resize and/or move this ellipse geometry.
		/// Disables current ellipse animations if duration has no time span.
		/// </summary>
		/// <param name="ellipse">Ellipse geometry to edit/animate.</param>
		/// <param name="radiusX">New radius on the X-axis. To create a circle, set the radius on both axes to the same value.</param>
		/// <param name="radiusY">New radius on the Y-axis. To create a circle, set the radius on both axes to the same value.</param>
		/// <param name="center">New center point of this ellipse geometry.</param>
		/// <param name="duration">Ellipse animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">(Optional) Function to determine the animation's velocity curve.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(this EllipseGeometry ellipse, double radiusX, double radiusY, Point center, Duration duration, IEasingFunction easingFunction = null)
		{
			// Disable current animations.
			if (!duration.HasTimeSpan)
			{
				// Three independent properties, each cleared before its local value is set so none
				// stays driven by an older animation.
				ellipse.BeginAnimation(EllipseGeometry.RadiusXProperty, null);
				ellipse.RadiusX = radiusX;
				ellipse.BeginAnimation(EllipseGeometry.RadiusYProperty, null);
				ellipse.RadiusY = radiusY;
				ellipse.BeginAnimation(EllipseGeometry.CenterProperty, null);
				ellipse.Center = center;
				return;
			}

			// Animate ellipse radius.
			var xanimation = new DoubleAnimation(radiusX, duration);
			// Radii and center animate with one duration and easing so the ellipse reshapes and
			// moves as one motion.
			xanimation.EasingFunction = easingFunction;
			ellipse.BeginAnimation(EllipseGeometry.RadiusXProperty, xanimation);

			var yanimation = new DoubleAnimation(radiusY, duration);
			yanimation.EasingFunction = easingFunction;
			ellipse.BeginAnimation(EllipseGeometry.RadiusYProperty, yanimation);

			// Animate ellipse center point.
			var panimation = new PointAnimation(center, duration);
			panimation.EasingFunction = easingFunction;
			ellipse.BeginAnimation(EllipseGeometry.CenterProperty, panimation);
		}

		/// <summary>
		/// Smoothly move and/or redefine the points of this polyline segment.
		/// Disables current polyline animations if duration has no time span.
		/// </summary>
		/// <param name="figure">Path figure to edit/animate.</param>
		/// <param name="startPoint">New starting point of the figure.</param>
		/// <param name="points">New points of the polyline segment.</param>
		/// <param name="duration">Polyline animation duration. No animation will occur if it has no time span.</param>
		/// <param name="easingFunction">(Optional) Function to determine the animation's velocity curve.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Edit(this PathFigure figure, Point startPoint, PointCollection points, Duration duration, IEasingFunction easingFunction = null)
		{
			// The first segment is expected to be a PolyLineSegment; if it is another type the
			// cast yields null and the member access throws a NullReferenceException, and an empty
			// Segments collection throws on index 0.
			if (!duration.HasTimeSpan)
			{
				figure.BeginAnimation(PathFigure.StartPointProperty, null);
				figure.StartPoint = startPoint;
				(figure.Segments[0] as PolyLineSegment).BeginAnimation(PolyLineSegment.PointsProperty, null);
				(figure.Segments[0] as PolyLineSegment).Points = points;
				// The given collection is assigned directly rather than copied.
				return;
			}

			// Animate both the start point of the figure and the polyline segment.
			figure.BeginAnimation(PathFigure.StartPointProperty, new PointAnimation(startPoint, duration) { EasingFunction = easingFunction });
			(figure.Segments[0] as PolyLineSegment).BeginAnimation(PolyLineSegment.PointsProperty, new PointCollectionAnimation(points, duration));
		}
	}
}
