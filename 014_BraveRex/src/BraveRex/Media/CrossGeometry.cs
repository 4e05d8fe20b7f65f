/*
 * Describes a cross as a WPF geometry: one horizontal segment of length Width and one vertical
 * segment of length Height, both centred on Center. Each of the three dependency properties has a
 * static change callback that forwards to a virtual instance handler. That handler rebuilds the
 * inherited geometry from the changed value plus the other two current values. Since Width and
 * Height default to 0, nothing is drawn until both are set to non-zero values.
 */
using System.Windows;
using System.Windows.Media;


namespace BraveRex.Media
{

    public class CrossGeometry : GeometryBaseImpl
    {

        // Using a DependencyProperty as the backing store for Center.
        public static readonly DependencyProperty CenterProperty =
            EllipseGeometry.CenterProperty.AddOwner(typeof(CrossGeometry), new UIPropertyMetadata(new PropertyChangedCallback(CenterProperty_Changed)));

        private static void CenterProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The `as` cast means callbacks on any other owner type are ignored.
            CrossGeometry cross = d as CrossGeometry;
            if (cross != null)
                cross.OnCenterChanged((Point)e.OldValue, (Point)e.NewValue);
        }

        protected virtual void OnCenterChanged(Point oldValue, Point newValue)
        {
            UpdateGeometry(newValue, Width, Height);
        }

        public Point Center
        {
            get { return (Point)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }


        // Using a DependencyProperty as the backing store for Width.
        public static readonly DependencyProperty WidthProperty =
            DependencyProperty.Register("Width", typeof(double), typeof(CrossGeometry), new UIPropertyMetadata(0.0, new PropertyChangedCallback(WidthProperty_Changed)));

        private static void WidthProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CrossGeometry cross = d as CrossGeometry;
            if (cross != null)
                cross.OnWidthChanged((double)e.OldValue, (double)e.NewValue);
        }

        protected virtual void OnWidthChanged(double oldValue, double newValue)
        {
            UpdateGeometry(Center, newValue, Height);
        }

        public double Width
        {
            get { return (double)GetValue(WidthProperty); }
            set { SetValue(WidthProperty, value); }
        }


        // Using a DependencyProperty as the backing store for Height.
        public static readonly DependencyProperty HeightProperty =
            DependencyProperty.Register("Height", typeof(double), typeof(CrossGeometry), new UIPropertyMetadata(0.0, new PropertyChangedCallback(HeightProperty_Changed)));

        private static void HeightProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CrossGeometry cross = d as CrossGeometry;
            if (cross != null)
                cross.OnHeightChanged((double)e.OldValue, (double)e.NewValue);
        }

        protected virtual void OnHeightChanged(double oldValue, double newValue)
        {
            UpdateGeometry(Center, Width, newValue);
        }

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }


        /// <summary>
        /// Freezable clones and frozen copies are created through this, so they stay CrossGeometry
        /// instances.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new CrossGeometry();
        }


        private void UpdateGeometry(Point center, double width, double height)
        {
            // If either size is zero, no lines are drawn, even when the other size is non-zero. A
            // negative size is not rejected; it only swaps that segment's endpoints.
            if (width == 0 || height == 0)
            {
                geometry.Clear();
                return;
            }

            // Half-extents: center (10,10), width 4 and height 6 give the segments (8,10)-(12,10)
            // and (10,7)-(10,13).
            Vector v = new Vector(width / 2, 0);
            Vector u = new Vector(0, height / 2);

            using (StreamGeometryContext ctx = geometry.Open())
            {
                // Each arm is its own open, unfilled figure, and only its LineTo is stroked.
                ctx.BeginFigure(center - v, false, false);
                ctx.LineTo(center + v, true, false);
                ctx.BeginFigure(center - u, false, false);
                ctx.LineTo(center + u, true, false);
            }
        }

    }

}
