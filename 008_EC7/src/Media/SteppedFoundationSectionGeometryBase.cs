/*
 * Gives each foundation section geometry two rectangle dependency properties: the main section and
 * its step. Setting either one runs its change callback, which calls the matching virtual handler,
 * which then calls the abstract Draw with both current rectangles. Setting both properties in turn
 * draws twice, and the first draw pairs the new value with the other property's current value,
 * which is the default at first.
 */
namespace EC7.Media
{
    using System.Windows;
    using BraveRex.Media;

    public abstract class SteppedFoundationSectionGeometryBase : GeometryBaseImpl
    {
        public static readonly DependencyProperty RectProperty = DependencyProperty.Register(
            "Rect", typeof(Rect), typeof(SteppedFoundationSectionGeometryBase),
            new UIPropertyMetadata(default(Rect), (d, e) => (d as SteppedFoundationSectionGeometryBase)?.OnRectChanged((Rect)e.OldValue, (Rect)e.NewValue)));

        public static readonly DependencyProperty StepRectProperty = DependencyProperty.Register(
            "StepRect", typeof(Rect), typeof(SteppedFoundationSectionGeometryBase),
            new UIPropertyMetadata(default(Rect), (d, e) => (d as SteppedFoundationSectionGeometryBase)?.OnStepRectChanged((Rect)e.OldValue, (Rect)e.NewValue)));

        protected abstract void Draw(Rect rect, Rect stepRect);

        /// <summary>
        /// A subclass that overrides this without calling the base version stops redrawing when
        /// Rect changes.
        /// </summary>
        protected virtual void OnRectChanged(Rect oldValue, Rect newValue)
        {
            this.Draw(newValue, this.StepRect);
        }

        /// <summary>
        /// This pairs the new step with the stored Rect, which may still be the empty default if
        /// Rect has not been set yet.
        /// </summary>
        protected virtual void OnStepRectChanged(Rect oldValue, Rect newValue)
        {
            this.Draw(this.Rect, newValue);
        }

        public Rect Rect
        {
            get
            {
                return (Rect)this.GetValue(RectProperty);
            }

            set
            {
                this.SetValue(RectProperty, value);
            }
        }

        public Rect StepRect
        {
            get
            {
                return (Rect)this.GetValue(StepRectProperty);
            }

            set
            {
                this.SetValue(StepRectProperty, value);
            }
        }
    }
}
