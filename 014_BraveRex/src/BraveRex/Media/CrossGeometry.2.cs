namespace BraveRex.Media
{
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// Represents the cross of two lines crossing in the middle of a 2D area with the X axis negative direction drawn to left
    /// and the Y axis negative direction drawn to the top.
    /// </summary>
    public class CrossGeometry : GeometryBaseImpl
    {
        /// <summary>
        /// Identifies the dependency property for the center of a <see cref="CrossGeometry" />.
        /// </summary>
        public static readonly DependencyProperty CenterProperty;

        /// <summary>
        /// Identifies the dependency property for the width of a <see cref="CrossGeometry" />.
        /// </summary>
        public static readonly DependencyProperty WidthProperty;

        /// <summary>
        /// Identifies the dependency property for the height of a <see cref="CrossGeometry" />.
        /// </summary>
        public static readonly DependencyProperty HeightProperty;

        /// <summary>
        /// Called when the value of the Center property changes.
        /// </summary>
        /// <param name="oldValue">The previous value of the Center property.</param>
        /// <param name="newValue">The current value of the Center property.</param>
        protected virtual void OnCenterChanged(Point oldValue, Point newValue)
        {
            // Width and Height are read from the current property values because only the center
            // changed here.
            this.FillGeometry(newValue, this.Width, this.Height);
        }

        /// <summary>
        /// Called when the value of the Width property changes.
        /// </summary>
        /// <param name="oldValue">The previous value of the Width property.</param>
        /// <param name="newValue">The current value of the Width property.</param>
        protected virtual void OnWidthChanged(double oldValue, double newValue)
        {
            // The new width is passed explicitly, so the redraw uses the value from the change
            // notification.
            this.FillGeometry(this.Center, newValue, this.Height);
        }

        /// <summary>
        /// Called when the value of the Height property changes.
        /// </summary>
        /// <param name="oldValue">The previous value of the Height property.</param>
        /// <param name="newValue">The current value of the Height property.</param>
        protected virtual void OnHeightChanged(double oldValue, double newValue)
        {
            // The new height is passed explicitly, so the redraw uses the value from the change
            // notification.
            this.FillGeometry(this.Center, this.Width, newValue);
        }
        /// <summary>
        /// Creates a new instance of the <see cref="CrossGeometry" /> class.
        /// </summary>
        /// <returns>A new instance of the <see cref="CrossGeometry" /> class.</returns>
        /// <seealso cref="System.Windows.Freezable.CreateInstance" />
        protected override Freezable CreateInstanceCore()
        {
            // Freezable clones need an instance of this exact type; returning the base type would
            // lose the cross properties on Clone or Freeze.
            return new CrossGeometry();
        }

        /// <summary>
        /// Gets or sets the center of the cross.
        /// </summary>
        /// <value>The center of the cross.</value>
        public Point Center
        {
            get { return (Point)this.GetValue(CenterProperty); }
            set { this.SetValue(CenterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the cross.
        /// </summary>
        /// <value>The width of the cross.</value>
        public double Width
        {
            get { return (double)this.GetValue(WidthProperty); }
            set { this.SetValue(WidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the cross.
        /// </summary>
        /// <value>The height of the cross.</value>
        public double Height
        {
            get { return (double)this.GetValue(HeightProperty); }
            set { this.SetValue(HeightProperty, value); }
        }

        /// <summary>
        /// Fills the geometry with a cross as defined by the specified values.
        /// </summary>
        /// <param name="center">The center of the cross.</param>
        /// <param name="width">The width of the cross.</param>
        /// <param name="height">The height of the cross.</param>
        private void FillGeometry(Point center, double width, double height)
        {
            // A zero width or height empties the shape instead of drawing a degenerate line. A
            // negative value does not match this check and still draws, with the line ends
            // swapped.
            if (width == 0 || height == 0)
            {
                this.geometry.Clear();
                return;
            }

            // Half the width on each side of the centre; for a centre of (10, 10) and a width of 4
            // the horizontal line runs from (6, 10) to (14, 10).
            Vector xCenter = new Vector(width / 2, 0);
            Vector yCenter = new Vector(0, height / 2);

            // Opening the stream geometry replaces its previous content, so each change redraws
            // the whole cross rather than adding to it.
            using (StreamGeometryContext geometryContext = this.geometry.Open())
            {
                // Each line is its own open, unfilled figure, so the two strokes cross without
                // being joined into a closed outline.
                geometryContext.BeginFigure(center - xCenter, false, false);
                geometryContext.LineTo(center + xCenter, true, false);
                geometryContext.BeginFigure(center - yCenter, false, false);
                geometryContext.LineTo(center + yCenter, true, false);
            }
        }

        /// <summary>
        /// Called when the center of the cross changes.
        /// </summary>
        /// <param name="target">The <see cref="CrossGeometry" /> that contains the cross.</param>
        /// <param name="e">Event data containing the previous and current center.</param>
        private static void CenterPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared per property, so the target is cast back to reach
            // the instance handlers.
            CrossGeometry crossGeometry = target as CrossGeometry;

            if (crossGeometry != null)
            {
                crossGeometry.OnCenterChanged((Point)e.OldValue, (Point)e.NewValue);
            }
        }

        /// <summary>
        /// Called when the width of the cross changes.
        /// </summary>
        /// <param name="target">The <see cref="CrossGeometry" /> that contains the cross.</param>
        /// <param name="e">Event data containing the previous and current width.</param>
        private static void WidthPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared per property, so the target is cast back to reach
            // the instance handlers.
            CrossGeometry crossGeometry = target as CrossGeometry;

            if (crossGeometry != null)
            {
                crossGeometry.OnWidthChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Called when the height of the cross changes.
        /// </summary>
        /// <param name="target">The <see cref="CrossGeometry" /> that contains the cross.</param>
        /// <param name="e">Event data containing the previous and current height.</param>
        private static void HeightPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static and shared per property, so the target is cast back to reach
            // the instance handlers.
            CrossGeometry crossGeometry = target as CrossGeometry;

            if (crossGeometry != null)
            {
                crossGeometry.OnHeightChanged((double)e.OldValue, (double)e.NewValue);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CrossGeometry" /> class.
        /// </summary>
        public CrossGeometry()
        {
        }

        /// <summary>
        /// Initializes the <see cref="CrossGeometry" /> class.
        /// </summary>
        static CrossGeometry()
        {
            // Reuses the existing Center property of EllipseGeometry instead of registering a new
            // one, so its name, type and default come from there; only the change callback is
            // specific to this class.
            CenterProperty = EllipseGeometry.CenterProperty.AddOwner(typeof(CrossGeometry), new UIPropertyMetadata(CenterPropertyChanged));

            // The default of 0.0 means a new instance draws nothing until both Width and Height
            // are set, because FillGeometry clears the shape when either is zero.
            WidthProperty = DependencyProperty.Register("Width", typeof(double), typeof(CrossGeometry), new UIPropertyMetadata(0.0, WidthPropertyChanged));

            HeightProperty = DependencyProperty.Register("Height", typeof(double), typeof(CrossGeometry), new UIPropertyMetadata(0.0, HeightPropertyChanged));
        }
    }
}
