using System;
using System.ComponentModel;
using System.Windows;

namespace BraveRex.Controls
{
    /// <summary>
    /// Represents a shape with input hit-testing that is composied of multiple
    /// parts (which are Freezable objects) and supports scaling.
    /// </summary>
    /// <seealso cref="CompositeInputShape" />
    /// <seealso cref="IScalable" />
    public abstract class CompositeScalableShape : CompositeInputShape, IScalable
    {
        /// <summary>
        /// The default scale factor.
        /// </summary>
        protected const double defaultScale = 200;
        /// <summary>
        /// Identifies the <see cref="PixelScale"/> dependency property.
        /// This field is read-only.
        /// </summary>
        public static readonly DependencyProperty PixelScaleProperty =
            DependencyProperty.Register("PixelScale", typeof(Double), typeof(CompositeScalableShape),
                new UIPropertyMetadata(defaultScale, OnPixelScaleChanged));
        /// <summary>
        /// Identifies the <see cref="Scale"/> dependency property.
        /// This field is read-only.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.Register("Scale", typeof(Double), typeof(CompositeScalableShape),
                new UIPropertyMetadata(defaultScale, OnScaleChanged, CoerceScale));

        /// <summary>
        /// This starts at the product of the two default factors and is afterwards set only from
        /// the two change callbacks.
        /// </summary>
        private Double totalScale = defaultScale * defaultScale;

        /// <summary>The size of the shape's geometry with the total scale taken out.</summary>
        public Size OriginalSize
        {
            get
            {
                Rect bounds = DefiningGeometry.Bounds;
                return bounds.IsEmpty || TotalScale == 0.0 ? new Size() : new Size(bounds.Width / TotalScale, bounds.Height / TotalScale);
            }
        }

        /// <summary>
        /// Gets or sets the scale factor (<see cref="TotalScale"/>).
        /// </summary>
        protected Double TotalScale
        {
            get { return this.totalScale; }
            set
            {
                Double oldValue = this.totalScale;
                this.totalScale = value;
                // The change hook runs on every assignment, even when the value is unchanged, so
                // the parts are pushed the factor again.
                OnTotalScaleChanged(oldValue, value);
            }
        }

        private static void OnPixelScaleChanged(DependencyObject e, DependencyPropertyChangedEventArgs o)
        {
            CompositeScalableShape d = e as CompositeScalableShape;
            // Change notifications for objects of other types are ignored.
            if (d != null)
                d.OnPixelScaleChanged((Double)o.OldValue, (Double)o.NewValue);
        }
        /// <summary>
        /// Called when the <see cref="PixelScale"/> property value changes.
        /// </summary>
        /// <param name="oldValue">The old shape pixel scale factor.</param>
        /// <param name="newValue">The new shape pixel scale factor.</param>
        protected virtual void OnPixelScaleChanged(Double oldValue, Double newValue)
        {
            // The combined factor is Scale times PixelScale, e.g. 200 * 200 = 40000 with both
            // defaults. The new PixelScale is used because the property already holds it when this
            // callback runs.
            this.TotalScale = this.Scale * newValue;
        }
        /// <summary>
        /// Gets or sets a unitless multiplier to use internally when scaling
        /// logically scalable parts in order to deal with practical pixel
        /// level scaling limitations.
        /// </summary>
        [Category("Appearance")]
        public Double PixelScale
        {
            get { return (Double)GetValue(PixelScaleProperty); }
            set { SetValue(PixelScaleProperty, value); }
        }

        private static object CoerceScale(DependencyObject e, object o)
        {
            CompositeScalableShape d = e as CompositeScalableShape;
            // Objects of other types keep the value as given.
            if (d != null)
                return d.CoerceScale((Double)o);
            return o;
        }
        private static void OnScaleChanged(DependencyObject e, DependencyPropertyChangedEventArgs o)
        {
            CompositeScalableShape d = e as CompositeScalableShape;
            if (d != null)
                d.OnScaleChanged((Double)o.OldValue, (Double)o.NewValue);
        }
        /// <summary>
        /// Coerces the <see cref="Scale"/> property value.
        /// </summary>
        /// <param name="value">The current scale value.</param>
        /// <returns>The coerced value.</returns>
        private Double CoerceScale(Double value)
        {
            return value;
        }
        /// <summary>
        /// Called when the <see cref="Scale"/> property value changes.
        /// </summary>
        /// <param name="oldValue">The old shape scale factor.</param>
        /// <param name="newValue">The new shape scale factor.</param>
        private void OnScaleChanged(Double oldValue, Double newValue)
        {
            // This is the same product as when PixelScale changes, so the result does not depend
            // on which of the two properties was set last.
            this.TotalScale = newValue * this.PixelScale;
        }
        /// <summary>
        /// Gets or sets the scale of the shape being represented.  (See
        /// <see cref="TotalScale"/>.)
        /// </summary>
        public Double Scale
        {
            get { return (Double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Called when the total scale (<see cref="TotalScale"/>) changes.
        /// </summary>
        /// <param name="oldValue">The old shape scale factor.</param>
        /// <param name="newValue">The new shape scale factor.</param>
        protected virtual void OnTotalScaleChanged(Double oldValue, Double newValue)
        {
            // Every part provider must be a ScalableShapePartProvider, or this cast throws
            // InvalidCastException. Each provider gets the combined factor, not Scale alone.
            foreach (var provider in this.PartProviders)
                ((Primitives.ScalableShapePartProvider)provider).Scale = newValue;
        }

        /// <summary>
        /// Scales a value by <see cref="TotalScale"/>.
        /// </summary>
        /// <param name="value">The value to scale.</param>
        /// <returns>The scaled value.</returns>
        protected Double ScaleValue(Double value)
        {
            // This uses the combined factor, e.g. 0.5 * 40000 = 20000 with both defaults once
            // TotalScale has been set.
            return value * this.TotalScale;
        }
    }
}
