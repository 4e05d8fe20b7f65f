/*
 * Builds a line from StartPoint to EndPoint, with an optional point pattern drawn at each end, and
 * exposes all eight inputs as dependency properties. Each property's static change callback
 * forwards to a virtual On…Changed method. That method calls UpdateGeometry with the new value
 * plus the current values of the other seven properties. UpdateGeometry rewrites the inherited
 * geometry as one unfilled figure for the line, then one figure per end pattern placed by
 * DrawPattern. DrawPattern reconfigures the shared transform fields before each pattern, so the
 * two patterns are placed strictly one after the other.
 */
namespace BraveRex.Media
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    public class ArrowGeometry : GeometryBaseImpl
    {
        /// <summary>
        /// Working state for DrawPattern: scale, translation and rotation are overwritten for every
        /// pattern, and pattern points are then mapped through transformGroup, so these values only
        /// mean something during a single DrawPattern call.
        /// </summary>
        private readonly ScaleTransform scaleTransform;
        private readonly TranslateTransform translateTransform;
        private readonly RotateTransform rotateTransform;
        private readonly TransformGroup transformGroup;
        /// <summary>
        /// Rotation reference for patterns: each pattern is turned by the signed angle from this
        /// vector to the vector running from its tip toward the opposite end of the line.
        /// </summary>
        private readonly Vector referenceDirection;
        public static readonly DependencyProperty StartPointProperty;
        public static readonly DependencyProperty EndPointProperty;
        public static readonly DependencyProperty StartPatternProperty;
        public static readonly DependencyProperty EndPatternProperty;
        public static readonly DependencyProperty StartPatternSizeProperty;
        public static readonly DependencyProperty EndPatternSizeProperty;
        public static readonly DependencyProperty IsStartPatternClosedProperty;
        public static readonly DependencyProperty IsEndPatternClosedProperty;

        /// <summary>
        /// WPF calls this only when the stored value really changes, so assigning the same point
        /// again does not rebuild the geometry; the cast check ignores any other object type.
        /// </summary>
        private static void StartPointChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnStartpointChanged((Point)e.OldValue, (Point)e.NewValue);
            }
        }

        /// <summary>
        /// The new point is passed explicitly and the other inputs are read from their properties;
        /// an override that does not call this base method stops the geometry from following
        /// StartPoint.
        /// </summary>
        protected virtual void OnStartpointChanged(Point oldValue, Point newValue)
        {
            UpdateGeometry(newValue, EndPoint, StartPattern, EndPattern, StartPatternSize, EndPatternSize, IsStartPatternClosed, IsEndPatternClosed);
        }

        public Point StartPoint
        {
            get
            {
                return (Point)GetValue(StartPointProperty);
            }
            set
            {
                SetValue(StartPointProperty, value);
            }
        }

        private static void EndPointChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnEndPointChanged((Point)e.OldValue, (Point)e.NewValue);
            }
        }

        protected virtual void OnEndPointChanged(Point oldValue, Point newValue)
        {
            UpdateGeometry(StartPoint, newValue, StartPattern, EndPattern, StartPatternSize, EndPatternSize, IsStartPatternClosed, IsEndPatternClosed);
        }

        public Point EndPoint
        {
            get
            {
                return (Point)GetValue(EndPointProperty);
            }
            set
            {
                SetValue(EndPointProperty, value);
            }
        }

        private static void StartPatternChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnStartPatternChanged((PointCollection)e.OldValue, (PointCollection)e.NewValue);
            }
        }

        protected virtual void OnStartPatternChanged(PointCollection oldValue, PointCollection newValue)
        {
            UpdateGeometry(StartPoint, EndPoint, newValue, EndPattern, StartPatternSize, EndPatternSize, IsStartPatternClosed, IsEndPatternClosed);
        }

        public PointCollection StartPattern
        {
            get
            {
                return (PointCollection)GetValue(StartPatternProperty);
            }
            set
            {
                SetValue(StartPatternProperty, value);
            }
        }

        private static void EndPatternChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnEndPatternChanged((PointCollection)e.OldValue, (PointCollection)e.NewValue);
            }
        }

        protected virtual void OnEndPatternChanged(PointCollection oldValue, PointCollection newValue)
        {
            UpdateGeometry(StartPoint, EndPoint, StartPattern, newValue, StartPatternSize, EndPatternSize, IsStartPatternClosed, IsEndPatternClosed);
        }

        public PointCollection EndPattern
        {
            get
            {
                return (PointCollection)GetValue(EndPatternProperty);
            }
            set
            {
                SetValue(EndPatternProperty, value);
            }
        }

        private static void StartPatternSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnStartPatternSizeChanged((Size)e.OldValue, (Size)e.NewValue);
            }
        }

        protected virtual void OnStartPatternSizeChanged(Size oldValue, Size newValue)
        {
            UpdateGeometry(StartPoint, EndPoint, StartPattern, EndPattern, newValue, EndPatternSize, IsStartPatternClosed, IsEndPatternClosed);
        }

        public Size StartPatternSize
        {
            get
            {
                return (Size)GetValue(StartPatternSizeProperty);
            }
            set
            {
                SetValue(StartPatternSizeProperty, value);
            }
        }

        private static void EndPatternSizeChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnEndPatternSizeChanged((Size)e.OldValue, (Size)e.NewValue);
            }
        }

        protected virtual void OnEndPatternSizeChanged(Size oldValue, Size newValue)
        {
            UpdateGeometry(StartPoint, EndPoint, StartPattern, EndPattern, StartPatternSize, newValue, IsStartPatternClosed, IsEndPatternClosed);
        }

        public Size EndPatternSize
        {
            get
            {
                return (Size)GetValue(EndPatternSizeProperty);
            }
            set
            {
                SetValue(EndPatternSizeProperty, value);
            }
        }

        private static void IsStartPatternClosedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnIsStartPatternClosedChanged((bool)e.OldValue, (bool)e.NewValue);
            }
        }

        protected virtual void OnIsStartPatternClosedChanged(bool oldValue, bool newValue)
        {
            UpdateGeometry(StartPoint, EndPoint, StartPattern, EndPattern, StartPatternSize, EndPatternSize, newValue, IsEndPatternClosed);
        }

        public bool IsStartPatternClosed
        {
            get
            {
                return (bool)GetValue(IsStartPatternClosedProperty);
            }
            set
            {
                SetValue(IsStartPatternClosedProperty, value);
            }
        }

        private static void IsEndPatternClosedChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var arrow = d as ArrowGeometry;
            if (arrow != null)
            {
                arrow.OnIsEndPatternClosedChanged((bool)e.OldValue, (bool)e.NewValue);
            }
        }

        protected virtual void OnIsEndPatternClosedChanged(bool oldValue, bool newValue)
        {
            UpdateGeometry(StartPoint, EndPoint, StartPattern, EndPattern, StartPatternSize, EndPatternSize, IsStartPatternClosed, newValue);
        }

        public bool IsEndPatternClosed
        {
            get
            {
                return (bool)GetValue(IsEndPatternClosedProperty);
            }
            set
            {
                SetValue(IsEndPatternClosedProperty, value);
            }
        }

        /// <summary>
        /// Freezable uses this to create the blank instance that Clone and freezing copies fill
        /// with property values, so the copy starts from the registered defaults.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new ArrowGeometry();
        }

        /// <summary>
        /// Rebuilds the whole figure set from scratch on every property change rather than patching
        /// it, so the result depends only on the eight arguments.
        /// </summary>
        private void UpdateGeometry(Point startPoint, Point endPoint, PointCollection startPattern, PointCollection endPattern, Size startPatternSize, Size endPatternSize, bool isStartPatternClosed, bool isEndPatternClosed)
        {
            // Equal points give a zero direction vector, which leaves no angle to orient the
            // patterns, so the geometry is emptied instead of drawn.
            if (startPoint != endPoint)
            {
                using (var context = geometry.Open())
                {
                    // The line figure is unfilled and open, so only its stroke is visible.
                    context.BeginFigure(startPoint, false, false);
                    context.LineTo(endPoint, true, true);
                    // The end pattern swaps tip and other, so each pattern is oriented by the
                    // direction pointing back along the line from its own end.
                    DrawPattern(context, startPoint, endPoint, startPattern, startPatternSize, isStartPatternClosed);
                    DrawPattern(context, endPoint, startPoint, endPattern, endPatternSize, isEndPatternClosed);
                }
            }
            else
            {
                geometry.Clear();
            }
        }

        /// <summary>
        /// Adds one figure for a pattern, whose points are scaled by size, turned to match the line
        /// and moved to the tip before being joined with straight segments.
        /// </summary>
        private void DrawPattern(StreamGeometryContext context, Point tip, Point other, PointCollection pattern, Size size, bool isClosed)
        {
            // A null pattern or one with fewer than two points cannot form a segment, so that end
            // is left bare.
            if (pattern == null || pattern.Count < 2)
            {
                return;
            }
            var direction = other - tip;
            // Vector.AngleBetween returns signed degrees in the range -180 to 180; for example,
            // the vectors (1,0) and (0,1) give 90.
            var angle = Vector.AngleBetween(referenceDirection, direction);
            scaleTransform.ScaleX = size.Width;
            scaleTransform.ScaleY = size.Height;
            // Offsets by half the size so the scaled pattern sits around the tip; with the tip at
            // (10,20) and the default 5 by 5 size, X becomes 7.5 and Y becomes 17.5.
            translateTransform.X = tip.X - size.Width / 2d;
            translateTransform.Y = tip.Y - size.Height / 2d;
            rotateTransform.Angle = angle;
            // Transforms a copy so that the PointCollection held by the pattern property is left
            // unchanged.
            var points = pattern.ToList();
            for (var index = 0; index < points.Count; index++)
            {
                points[index] = transformGroup.Transform(points[index]);
            }
            using (var enumerator = points.GetEnumerator())
            {
                // This first MoveNext always succeeds because the count check above guarantees at
                // least two points.
                enumerator.MoveNext();
                // The pattern figure is filled, and it is closed back to its first point only when
                // isClosed is true.
                context.BeginFigure(enumerator.Current, true, isClosed);
                while (enumerator.MoveNext())
                {
                    context.LineTo(enumerator.Current, true, true);
                }
            }
        }

        /// <summary>
        /// Registers the eight properties with their defaults: both points at (0,0), no patterns, 5
        /// by 5 pattern sizes and open patterns; a callback fires only when a value moves away from
        /// its current value.
        /// </summary>
        static ArrowGeometry()
        {
            StartPointProperty = DependencyProperty.Register(nameof(StartPoint), typeof(Point), typeof(ArrowGeometry), new UIPropertyMetadata(default(Point), StartPointChangedCallback));
            EndPointProperty = DependencyProperty.Register(nameof(EndPoint), typeof(Point), typeof(ArrowGeometry), new UIPropertyMetadata(default(Point), EndPointChangedCallback));
            StartPatternProperty = DependencyProperty.Register(nameof(StartPattern), typeof(PointCollection), typeof(ArrowGeometry), new UIPropertyMetadata(null, StartPatternChangedCallback));
            EndPatternProperty = DependencyProperty.Register(nameof(EndPattern), typeof(PointCollection), typeof(ArrowGeometry), new UIPropertyMetadata(null, EndPatternChangedCallback));
            // The size is used directly as the pattern scale factors, so pattern points are
            // presumably given in units where 1 spans the full width or height.
            StartPatternSizeProperty = DependencyProperty.Register(nameof(StartPatternSize), typeof(Size), typeof(ArrowGeometry), new UIPropertyMetadata(new Size(5d, 5d), StartPatternSizeChangedCallback));
            EndPatternSizeProperty = DependencyProperty.Register(nameof(EndPatternSize), typeof(Size), typeof(ArrowGeometry), new UIPropertyMetadata(new Size(5d, 5d), EndPatternSizeChangedCallback));
            IsStartPatternClosedProperty = DependencyProperty.Register(nameof(IsStartPatternClosed), typeof(bool), typeof(ArrowGeometry), new PropertyMetadata(false, IsStartPatternClosedChangedCallback));
            IsEndPatternClosedProperty = DependencyProperty.Register(nameof(IsEndPatternClosed), typeof(bool), typeof(ArrowGeometry), new PropertyMetadata(false, IsEndPatternClosedChangedCallback));
        }
    }
}
