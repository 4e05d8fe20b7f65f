/*
 * Builds a freezable column-section outline from a bounding Rect and a Height. Setting either
 * dependency property runs its changed callback, which forwards to a virtual handler. That handler
 * rebuilds the inherited geometry from the current Rect and Height. The outline rises from the
 * bottom-left corner, follows a break line computed along the top edge, and ends at the
 * bottom-right corner.
 */
using System.Windows;
using System.Windows.Media;

using BraveRex.Media;

namespace EC7.Media
{
    public class ColumnSectionGeometry : GeometryBaseImpl
    {
        /// <summary>
        /// Changed callbacks do not run for default values, so no figure is built until Rect or
        /// Height is actually set.
        /// </summary>
        public static readonly DependencyProperty RectProperty = DependencyProperty.Register(nameof(Rect), typeof(Rect), typeof(ColumnSectionGeometry),
             new UIPropertyMetadata(new Rect(), OnRectChanged_Callback));

        private static void OnRectChanged_Callback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColumnSectionGeometry geometry)
                geometry.OnRectChanged((Rect)e.OldValue, (Rect)e.NewValue);
        }

        public Rect Rect
        {
            get { return (Rect)GetValue(RectProperty); }
            set { SetValue(RectProperty, value); }
        }

        protected virtual void OnRectChanged(Rect oldValue, Rect newValue)
        {
            UpdateFigure(newValue, Height);
        }

        /// <summary>
        /// The default Height is 10. Every value passes through OnCoerceHeight before it is stored.
        /// </summary>
        public static readonly DependencyProperty HeightProperty = DependencyProperty.Register(nameof(Height), typeof(double), typeof(ColumnSectionGeometry),
            new UIPropertyMetadata(10.0, OnHeightChanged_Callback, OnCoerceHeightProperty));

        private static object OnCoerceHeightProperty(DependencyObject d, object baseValue)
        {
            if (d is ColumnSectionGeometry geometry)
                return geometry.OnCoerceHeight((double)baseValue);
            return baseValue;
        }
        private static void OnHeightChanged_Callback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ColumnSectionGeometry geometry)
                geometry.OnHeightChanged((double)e.OldValue, (double)e.NewValue);
        }
        /// <summary>
        /// The coercion hook returns the value unchanged, so a subclass can override it to clamp
        /// Height.
        /// </summary>
        protected virtual double OnCoerceHeight(double value)
        {
            return value;
        }

        public double Height
        {
            get { return (double)GetValue(HeightProperty); }
            set { SetValue(HeightProperty, value); }
        }
        protected virtual void OnHeightChanged(double oldValue, double newValue)
        {
            UpdateFigure(Rect, newValue);
        }

        /// <summary>
        /// Freezable needs this method to create new instances when the object is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new ColumnSectionGeometry();
        }

        /// <summary>
        /// The rectangle and height arrive as arguments, so a Rect change pairs with the stored
        /// Height and a Height change pairs with the stored Rect.
        /// </summary>
        private void UpdateFigure(Rect r, double h)
        {
            // The break-line points are computed between the top corners, and the height h shapes
            // them.
            Point[] pts = GeometryCalculator.CalculateDiscontinuityLine(r.TopLeft, r.TopRight, h);

            using (StreamGeometryContext stream = geometry.Open())
            {
                // The figure is neither filled nor closed, so the bottom edge is never stroked.
                stream.BeginFigure(r.BottomLeft, false, false);

                // The stream context is disposed when the using block ends, which commits the
                // figure.
                stream.PolyLineTo(pts, true, true);

                stream.LineTo(r.BottomRight, true, true);
            }

        }
    }
}
