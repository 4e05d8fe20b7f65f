/*
 * Builds the stream geometry of a discontinuity line between two points and rebuilds it whenever
 * StartPoint, EndPoint or Height changes. Each of the three dependency properties has a static
 * changed callback that forwards to a virtual On...Changed method. Each of those methods calls
 * CalculateGeometry with the new value plus the current values of the other two properties.
 * GeometryCalculator supplies the points, which are written into the geometry as one open,
 * unfilled polyline. Height also passes through a coerce hook before it is stored.
 */
namespace BraveRex.Media
{
    using System.Windows;
    using System.Windows.Media;

    public class DiscontinuityLineGeometry : GeometryBaseImpl
    {
        private static readonly RotateTransform OpenSubpathRotationTransform = new RotateTransform(-90);

        public static readonly DependencyProperty StartPointProperty =
            DependencyProperty.Register("StartPoint", typeof(Point), typeof(DiscontinuityLineGeometry),
                                        new UIPropertyMetadata(default(Point), StartPointPropertyChangedCallback));

        [System.Diagnostics.DebuggerStepThrough]
        private static void StartPointPropertyChangedCallback(DependencyObject dependencyObject,
                                                              DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            // The as-cast yields null for any other DependencyObject type, and the change is then
            // ignored rather than throwing.
            var geometry = dependencyObject as DiscontinuityLineGeometry;
            if (geometry == null) return;
            geometry.OnStartPointChanged((Point)dependencyPropertyChangedEventArgs.OldValue,
                                             (Point)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Rebuilds with the incoming point, while EndPoint and Height are read back from their
        /// properties, so unset ones give (0,0) and 10.
        /// </summary>
        protected virtual void OnStartPointChanged(Point oldValue, Point newValue)
        {
            CalculateGeometry(newValue, EndPoint, Height);
        }

        public Point StartPoint
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return (Point)GetValue(StartPointProperty);
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                SetValue(StartPointProperty, value);
            }
        }

        public static readonly DependencyProperty EndPointProperty =
            DependencyProperty.Register("EndPoint", typeof(Point), typeof(DiscontinuityLineGeometry),
                                        new UIPropertyMetadata(default(Point), EndPointPropertyChangedCallback));

        [System.Diagnostics.DebuggerStepThrough]
        private static void EndPointPropertyChangedCallback(DependencyObject dependencyObject,
                                                            DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var geometry = dependencyObject as DiscontinuityLineGeometry;
            if (geometry == null) return;
            geometry.OnEndPointChanged((Point)dependencyPropertyChangedEventArgs.OldValue,
                                           (Point)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Mirrors OnStartPointChanged, with the end point taken from the change and the start
        /// point read from its property.
        /// </summary>
        protected virtual void OnEndPointChanged(Point oldValue, Point newValue)
        {
            CalculateGeometry(StartPoint, newValue, Height);
        }

        public Point EndPoint
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return (Point)GetValue(EndPointProperty);
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                SetValue(EndPointProperty, value);
            }
        }

        /// <summary>
        /// Height defaults to 10. Coercion runs before the changed callback, so the value
        /// OnCoerceHeight returns is the one stored and handed to OnHeightChanged as newValue.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(DiscontinuityLineGeometry),
                                        new UIPropertyMetadata(10.0, HeightPropertyChangedCallback, HeightPropertyCoerceValueCallback));

        [System.Diagnostics.DebuggerStepThrough]
        private static object HeightPropertyCoerceValueCallback(DependencyObject dependencyObject, object value)
        {
            var geometry = dependencyObject as DiscontinuityLineGeometry;
            if (geometry != null)
            {
                return geometry.OnCoerceHeight((double)value);
            }
            return value;
        }

        [System.Diagnostics.DebuggerStepThrough]
        private static void HeightPropertyChangedCallback(DependencyObject dependencyObject,
                                                          DependencyPropertyChangedEventArgs
                                                              dependencyPropertyChangedEventArgs)
        {
            var geometry = dependencyObject as DiscontinuityLineGeometry;
            if (geometry == null) return;
            geometry.OnHeightChanged((double)dependencyPropertyChangedEventArgs.OldValue,
                                         (double)dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Returns the value unchanged, so any double, negative included, reaches
        /// CalculateGeometry. A subclass that overrides this to return 0 for -5 would make Height
        /// read 0 and draw with 0.
        /// </summary>
        protected virtual double OnCoerceHeight(double value)
        {
            return value;
        }

        protected virtual void OnHeightChanged(double oldValue, double newValue)
        {
            // With StartPoint (0,0) and EndPoint (100,0), changing Height from 10 to 20 ends here
            // as CalculateGeometry((0,0), (100,0), 20).
            CalculateGeometry(StartPoint, EndPoint, newValue);
        }

        public double Height
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return (double)GetValue(HeightProperty);
            }
            [System.Diagnostics.DebuggerStepThrough]
            set
            {
                SetValue(HeightProperty, value);
            }
        }

        /// <summary>
        /// Freezable calls this to create new instances when cloning. A subclass that does not
        /// override it gets clones of this type instead of its own.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new DiscontinuityLineGeometry();
        }

        /// <summary>
        /// No calculation runs here, and default values do not raise the changed callbacks. The
        /// line is therefore first built when one of the three properties is set to a value
        /// different from its current one.
        /// </summary>
        public DiscontinuityLineGeometry() : base() { }

        private void CalculateGeometry(Point start, Point end, double height)
        {
            // Only indices 1 through 6 are read below, so CalculateDiscontinuityLine must return
            // at least seven points; indices 0 and 7 are never drawn.
            Point[] subpathPoints = GeometryCalculator.CalculateDiscontinuityLine(start, end, height);
            // Opening the stream geometry replaces its previous figures, and disposing the context
            // at the end of the using block commits the new ones. Each recalculation therefore
            // redraws the whole line rather than adding to it.
            using (StreamGeometryContext context = geometry.Open())
            {
                // The figure is neither filled nor closed, so it stays a stroked open path with no
                // segment running back from point 6 to point 1.
                context.BeginFigure(subpathPoints[1], false, false);
                // Five LineTo calls draw the segments from point 1 through point 6.
                for (var x = 2; x < 7; x++)
                    context.LineTo(subpathPoints[x], true, true);
            }
        }

    }
}
