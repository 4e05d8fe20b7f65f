using System.Windows;

namespace EC7.Controls
{
    /// <summary>
    /// Base of the foundation section views: the foundation depth h, the outline of the section
    /// (GeometryRect) and the column standing on it (ColumnRect).
    /// </summary>
    public abstract class FoundationSectionShape : FoundationShape
    {
        protected Rect geometryRect;
        protected Rect columnRect;

        public static readonly DependencyProperty hProperty = DependencyProperty.Register("h", typeof(double), typeof(FoundationSectionShape),
            new FrameworkPropertyMetadata(defaulth, (d, e) => (d as FoundationSectionShape)?.Updateh((double)e.NewValue), (d, value) => CoerceDimension((double)value)));

        public double h
        {
            get => (double)GetValue(hProperty);
            set => SetValue(hProperty, value);
        }

        private void Updateh(double value)
        {
            // data keeps the scaled depth; the property keeps the unscaled one.
            double newValue = ScaleValue(value);
            double oldValue = data.h;
            data.h = newValue;
            OnhChanged(oldValue, newValue);
        }

        protected virtual void OnhChanged(double oldValue, double newValue)
        {
            UpdateSize();
            InvalidateMeasure();
            InvalidateArrange();
        }

        /// <summary>The section outline; each assignment reports the change.</summary>
        protected Rect GeometryRect
        {
            get { return geometryRect; }
            set
            {
                Rect oldValue = geometryRect;
                geometryRect = value;
                OnGeometryRectChanged(oldValue, value);
            }
        }

        protected virtual void OnGeometryRectChanged(Rect oldValue, Rect newValue) { }

        /// <summary>The outline of the column on the section; each assignment reports the change.</summary>
        protected Rect ColumnRect
        {
            get { return columnRect; }
            set
            {
                Rect oldValue = columnRect;
                columnRect = value;
                OnColumnRectChanged(oldValue, value);
            }
        }

        protected virtual void OnColumnRectChanged(Rect oldValue, Rect newValue) { }

        protected override void UpdateScaledData(double scale)
        {
            base.UpdateScaledData(scale);
            data.h = ScaleValue(h);
        }
    }
}
