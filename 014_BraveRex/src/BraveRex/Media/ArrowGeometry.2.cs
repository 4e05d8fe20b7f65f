/*
 * Builds an arrow as geometry: a stroked line from StartPoint to EndPoint, with an optional marker
 * figure at each end. Eight dependency properties hold the inputs. Each property's change callback
 * calls Update with that property's new value and the current values of the other seven, so any
 * change rebuilds the whole shape. Update writes the line and then calls CreatePattern once for
 * each end. CreatePattern sets the shared transform fields for that end, maps the pattern's points
 * through them and adds the result as a filled figure.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Media
{
    public class ArrowGeometry : GeometryBaseImpl
    {
        /// <summary>
        /// Both CreatePattern calls share this field and the two below it. Each call overwrites the
        /// scale, offset and angle before it transforms anything, so the start marker's settings
        /// never carry over to the end marker.
        /// </summary>
        readonly ScaleTransform scaleTransform;
        readonly TranslateTransform translateTransform;
        readonly RotateTransform rotateTransform;
        /// <summary>
        /// CreatePattern maps each pattern point through this group, so the marker's final shape
        /// depends on the transforms the group holds.
        /// </summary>
        readonly TransformGroup transformGroup;
        /// <summary>
        /// This is the reference direction for the marker angle. Vector.AngleBetween measures from
        /// it to the line's direction, in degrees.
        /// </summary>
        readonly Vector horizontalVector;

        #region StartPoint

        public static readonly DependencyProperty StartPointProperty;

        /// <summary>
        /// Passes the change to the instance. The as-cast and null check skip any object that is
        /// not an ArrowGeometry.
        /// </summary>
        static void StartPointPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnStartpointChanged((Point)e.OldValue, (Point)e.NewValue);
        }

        protected virtual void OnStartpointChanged(Point oldValue, Point newValue)
        {
            // Uses the new start point and reads the other seven inputs from their current values,
            // so the geometry is rebuilt in full.
            Update(newValue, EndPoint, StartPattern, EndPattern, StartPatternSize, EndPatternSize,
                IsStartPatternClosed, IsEndPatternClosed);
        }

        public Point StartPoint
        {
            get { return (Point)GetValue(StartPointProperty); }
            set { SetValue(StartPointProperty, value); }
        }

        #endregion

        #region EndPoint

        public static readonly DependencyProperty EndPointProperty;

        static void EndPointPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnEndPointChanged((Point)e.OldValue, (Point)e.NewValue);
        }

        protected virtual void OnEndPointChanged(Point oldValue, Point newValue)
        {
            // Same full rebuild as for StartPoint, with the new end point in place of the current
            // one.
            Update(StartPoint, newValue, StartPattern, EndPattern, StartPatternSize, EndPatternSize,
                IsStartPatternClosed, IsEndPatternClosed);
        }

        public Point EndPoint
        {
            get { return (Point)GetValue(EndPointProperty); }
            set { SetValue(EndPointProperty, value); }
        }

        #endregion

        #region StartPattern

        public static readonly DependencyProperty StartPatternProperty;

        static void StartPatternPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnStartPatternChanged((System.Windows.Media.PointCollection)e.OldValue, (System.Windows.Media.PointCollection)e.NewValue);
        }

        protected virtual void OnStartPatternChanged(System.Windows.Media.PointCollection oldValue, System.Windows.Media.PointCollection newValue)
        {
            // Replacing the collection rebuilds both markers and the line, not only the start
            // marker.
            Update(StartPoint, EndPoint, newValue, EndPattern, StartPatternSize, EndPatternSize,
                IsStartPatternClosed, IsEndPatternClosed);
        }

        public System.Windows.Media.PointCollection StartPattern
        {
            get { return (System.Windows.Media.PointCollection)GetValue(StartPatternProperty); }
            set { SetValue(StartPatternProperty, value); }
        }

        #endregion

        #region EndPattern

        public static readonly DependencyProperty EndPatternProperty;

        static void EndPatternPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnEndPatternChanged((System.Windows.Media.PointCollection)e.OldValue, (System.Windows.Media.PointCollection)e.NewValue);
        }

        protected virtual void OnEndPatternChanged(System.Windows.Media.PointCollection oldValue, System.Windows.Media.PointCollection newValue)
        {
            Update(StartPoint, EndPoint, StartPattern, newValue, StartPatternSize, EndPatternSize,
                IsStartPatternClosed, IsEndPatternClosed);
        }

        public System.Windows.Media.PointCollection EndPattern
        {
            get { return (System.Windows.Media.PointCollection)GetValue(EndPatternProperty); }
            set { SetValue(EndPatternProperty, value); }
        }

        #endregion

        #region StartPatternSize

        public static readonly DependencyProperty StartPatternSizeProperty;

        static void StartPatternSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnStartPatternSizeChanged((Size)e.OldValue, (Size)e.NewValue);
        }

        protected virtual void OnStartPatternSizeChanged(Size oldValue, Size newValue)
        {
            // The size becomes the scale factors for the start marker the next time CreatePattern
            // runs.
            Update(StartPoint, EndPoint, StartPattern, EndPattern, newValue, EndPatternSize,
                IsStartPatternClosed, IsEndPatternClosed);
        }

        public Size StartPatternSize
        {
            get { return (Size)GetValue(StartPatternSizeProperty); }
            set { SetValue(StartPatternSizeProperty, value); }
        }

        #endregion

        #region EndPatternSize

        public static readonly DependencyProperty EndPatternSizeProperty;

        static void EndPatternSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnEndPatternSizeChanged((Size)e.OldValue, (Size)e.NewValue);
        }

        protected virtual void OnEndPatternSizeChanged(Size oldValue, Size newValue)
        {
            Update(StartPoint, EndPoint, StartPattern, EndPattern, StartPatternSize, newValue,
                IsStartPatternClosed, IsEndPatternClosed);
        }

        public Size EndPatternSize
        {
            get { return (Size)GetValue(EndPatternSizeProperty); }
            set { SetValue(EndPatternSizeProperty, value); }
        }

        #endregion

        #region IsStartPatternClosed

        public static readonly DependencyProperty IsStartPatternClosedProperty;

        static void IsStartPatternClosedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnIsStartPatternClosedChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        protected virtual void OnIsStartPatternClosedChanged(bool oldValue, bool newValue)
        {
            // Only changes whether the start marker's outline is closed; the whole geometry is
            // still rewritten.
            Update(StartPoint, EndPoint, StartPattern, EndPattern, StartPatternSize, EndPatternSize,
                newValue, IsEndPatternClosed);
        }

        public bool IsStartPatternClosed
        {
            get { return (bool)GetValue(IsStartPatternClosedProperty); }
            set { SetValue(IsStartPatternClosedProperty, value); }
        }

        #endregion

        #region IsEndPatternClosed

        public static readonly DependencyProperty IsEndPatternClosedProperty;

        static void IsEndPatternClosedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrowGeometry arrow = d as ArrowGeometry;
            if (arrow != null)
                arrow.OnIsEndPatternClosedChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        protected virtual void OnIsEndPatternClosedChanged(bool oldValue, bool newValue)
        {
            Update(StartPoint, EndPoint, StartPattern, EndPattern, StartPatternSize, EndPatternSize,
                IsStartPatternClosed, newValue);
        }

        public bool IsEndPatternClosed
        {
            get { return (bool)GetValue(IsEndPatternClosedProperty); }
            set { SetValue(IsEndPatternClosedProperty, value); }
        }

        #endregion

        /// <summary>
        /// Freezable calls this to get a blank instance of the same type when it makes clones and
        /// frozen copies.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new ArrowGeometry();
        }

        void Update(Point startPoint, Point endPoint, System.Windows.Media.PointCollection startPattern,
            System.Windows.Media.PointCollection endPattern, Size startPatternSize, Size endPatternSize,
            bool isStartPatternClosed, bool isEndPatternClosed)
        {
            // Equal end points give no direction to orient the markers, so the geometry is cleared
            // instead of drawn.
            if (startPoint != endPoint)
            {
                // The line and both markers are written in one open context; disposing it at the
                // end of the using block commits the figures.
                using (StreamGeometryContext context = geometry.Open())
                {
                    // The shaft is neither filled nor closed, so it renders as a plain stroked
                    // segment.
                    context.BeginFigure(startPoint, false, false);
                    context.LineTo(endPoint, true, true);
                    CreatePattern(context, startPoint, endPoint, startPattern, startPatternSize, isStartPatternClosed);
                    // The points are swapped for the end marker, so it is oriented along the
                    // end-to-start direction, mirroring the start marker.
                    CreatePattern(context, endPoint, startPoint, endPattern, endPatternSize, isEndPatternClosed);
                }
            }
            else
                geometry.Clear();
        }

        void CreatePattern(StreamGeometryContext context, Point fromPoint, Point toPoint,
            System.Windows.Media.PointCollection pattern, Size pattern_size, bool isPatternClosed)
        {
            // A marker needs at least two points, one for BeginFigure and one for LineTo. A null
            // or shorter pattern adds nothing at that end and leaves the plain line.
            if (pattern == null || pattern.Count < 2)
                return;

            var delta = toPoint - fromPoint;
            // This is the signed angle, in degrees, from horizontalVector to the direction that
            // points toward the other end of the arrow.
            var angle = Vector.AngleBetween(horizontalVector, delta);
            // The pattern's coordinates are multiplied by the marker size, so the pattern is given
            // in units of that size.
            this.scaleTransform.ScaleX = pattern_size.Width;
            this.scaleTransform.ScaleY = pattern_size.Height;
            // The offset is the end point less half the pattern size. For example, fromPoint (10,
            // 20) with the default 5 by 5 size gives X = 7.5 and Y = 17.5.
            this.translateTransform.X = fromPoint.X - pattern_size.Width / 2;
            this.translateTransform.Y = fromPoint.Y - pattern_size.Height / 2;
            this.rotateTransform.Angle = angle;

            // ToList copies the points into a new list, so transforming them in place leaves the
            // bound PointCollection unchanged.
            var list = pattern.ToList();
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = this.transformGroup.Transform(list[i]);
            }
            using (var points = list.GetEnumerator())
            {
                // This first MoveNext always succeeds, because the count check above guaranteed at
                // least two points.
                points.MoveNext();
                // Markers are filled, and isPatternClosed decides whether the outline's last point
                // joins back to its first.
                context.BeginFigure(points.Current, true, isPatternClosed);
                while (points.MoveNext())
                    context.LineTo(points.Current, true, true);
            }
        }

        /// <summary>
        /// Both points default to (0, 0), so Update clears the geometry until they differ. Change
        /// callbacks run only when a value actually changes, so the defaults alone never call
        /// Update.
        /// </summary>
        static ArrowGeometry()
        {
            StartPointProperty = DependencyProperty.Register("StartPoint",
               typeof(Point), typeof(ArrowGeometry), new UIPropertyMetadata(new Point(), StartPointPropertyChanged));

            EndPointProperty = DependencyProperty.Register("EndPoint",
                typeof(Point), typeof(ArrowGeometry), new UIPropertyMetadata(new Point(), EndPointPropertyChanged));
            
            // Both patterns default to null, so no marker is drawn at either end until a
            // PointCollection is set.
            StartPatternProperty = DependencyProperty.Register(
                "StartPattern", typeof(System.Windows.Media.PointCollection), typeof(ArrowGeometry),
                new UIPropertyMetadata(null, StartPatternPropertyChanged));

            EndPatternProperty = DependencyProperty.Register("EndPattern",
                typeof(System.Windows.Media.PointCollection), typeof(ArrowGeometry),
                new UIPropertyMetadata(null, EndPatternPropertyChanged));

            // Markers default to a 5 by 5 scale. A zero width or height would collapse the marker
            // onto a line or a point.
            StartPatternSizeProperty = DependencyProperty.Register(
                "StartPatternSize", typeof(Size), typeof(ArrowGeometry), new UIPropertyMetadata(new Size(5, 5),
                    StartPatternSizePropertyChanged));

            EndPatternSizeProperty = DependencyProperty.Register(
                "EndPatternSize", typeof(Size), typeof(ArrowGeometry), new UIPropertyMetadata(new Size(5, 5),
                    EndPatternSizePropertyChanged));

            // Markers start open; setting these to true joins each marker's last point back to its
            // first.
            IsStartPatternClosedProperty = DependencyProperty.Register(
                "IsStartPatternClosed", typeof(bool), typeof(ArrowGeometry), new PropertyMetadata(false,
                    IsStartPatternClosedPropertyChanged));

            IsEndPatternClosedProperty = DependencyProperty.Register(
                "IsEndPatternClosed", typeof(bool), typeof(ArrowGeometry), new PropertyMetadata(false,
                    IsEndPatternClosedPropertyChanged));

        }
    }
}
