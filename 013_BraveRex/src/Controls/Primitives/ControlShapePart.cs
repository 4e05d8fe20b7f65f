/*
 * Places a WPF control as a shape part and keeps its Bounds in step with five dependency
 * properties: Control, Position, Size and the two alignment axes. Each property's change callback
 * forwards to a virtual On...Changed method. That method recomputes Bounds through UpdateBounds,
 * using the new value together with the current values of the others. Bounds comes only from these
 * properties, not from the control's own measured layout.
 */
namespace BraveRex.Controls.Primitives {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class ControlShapePart<T> : DependencyObject, IShapePart where T : System.Windows.Controls.Control {

        /// <summary>
        /// WPF calls this callback only when the stored value actually changes, and it forwards
        /// only for ControlShapePart&lt;T&gt; instances.
        /// </summary>
        public static readonly DependencyProperty ControlProperty = DependencyProperty.Register(
            "Control", typeof(T), typeof(ControlShapePart<T>), new PropertyMetadata(null,
                (e, o) => {
                    if(e is ControlShapePart<T> p) p.OnControlChanged((T)o.OldValue, (T)o.NewValue);
                })
        );

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            "Position", typeof(Point), typeof(ControlShapePart<T>), new UIPropertyMetadata(default(Point),
                (e, o) => {
                    if(e is ControlShapePart<T> p) p.OnPositionChanged((Point)o.OldValue, (Point)o.NewValue);
                })
        );

        /// <summary>
        /// Both axes default to Center, so an untouched part treats Position as the middle of the
        /// rectangle rather than its top-left corner.
        /// </summary>
        public static readonly DependencyProperty PositionAlignmentXProperty = DependencyProperty.Register(
            "PositionAlignmentX", typeof(AlignmentX), typeof(ControlShapePart<T>), new PropertyMetadata(AlignmentX.Center,
                (e, o) => {
                    if(e is ControlShapePart<T> p) p.OnPositionAlignmentXChanged((AlignmentX)o.OldValue, (AlignmentX)o.NewValue);
                })
        );

        public static readonly DependencyProperty PositionAlignmentYProperty = DependencyProperty.Register(
            "PositionAlignmentY", typeof(AlignmentY), typeof(ControlShapePart<T>), new PropertyMetadata(AlignmentY.Center,
                (e, o) => {
                    if(e is ControlShapePart<T> p) p.OnPositionAlignmentYChanged((AlignmentY)o.OldValue, (AlignmentY)o.NewValue);
                })
        );

        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size", typeof(Size), typeof(ControlShapePart<T>), new UIPropertyMetadata(default(Size),
                (e, o) => {
                    if(e is ControlShapePart<T> p) p.OnSizeChanged((Size)o.OldValue, (Size)o.NewValue);
                })
        );

        public string Name { get; private set; }
        /// <summary>
        /// Exposes the control itself as the visual, so this is null whenever Control is unset.
        /// </summary>
        public Visual Visual => this.Control;

        public Rect Bounds { get; private set; }

        /// <summary>
        /// Passes the incoming value explicitly, alongside the current values of the other
        /// properties. An override that skips the base call stops Bounds from updating.
        /// </summary>
        protected virtual void OnControlChanged(T oldValue, T newValue) {
            this.UpdateBounds(newValue, this.Position, this.Size, this.PositionAlignmentX, this.PositionAlignmentY);
        }

        public T Control {
            get => (T)this.GetValue(ControlProperty);
            set => this.SetValue(ControlProperty, value);
        }

        protected virtual void OnPositionChanged(Point oldValue, Point newValue) {
            this.UpdateBounds(this.Control, newValue, this.Size, this.PositionAlignmentX, this.PositionAlignmentY);
        }

        public Point Position {
            get => (Point)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }

        protected virtual void OnPositionAlignmentXChanged(AlignmentX oldValue, AlignmentX newValue) {
            this.UpdateBounds(this.Control, this.Position, this.Size, newValue, this.PositionAlignmentY);
        }

        public AlignmentX PositionAlignmentX {
            get => (AlignmentX)this.GetValue(PositionAlignmentXProperty);
            set => this.SetValue(PositionAlignmentXProperty, value);
        }

        protected virtual void OnPositionAlignmentYChanged(AlignmentY oldValue, AlignmentY newValue) {
            this.UpdateBounds(this.Control, this.Position, this.Size, this.PositionAlignmentX, newValue);
        }

        public AlignmentY PositionAlignmentY {
            get => (AlignmentY)this.GetValue(PositionAlignmentYProperty);
            set => this.SetValue(PositionAlignmentYProperty, value);
        }

        protected virtual void OnSizeChanged(Size oldValue, Size newValue) {
            this.UpdateBounds(this.Control, this.Position, newValue, this.PositionAlignmentX, this.PositionAlignmentY);
        }

        public Size Size {
            get => (Size)this.GetValue(SizeProperty);
            set => this.SetValue(SizeProperty, value);
        }

        /// <summary>
        /// A null control empties the bounds even when Position and Size are set. Setting Control
        /// later recomputes them from the stored values.
        /// </summary>
        private void UpdateBounds(T control, Point p, Size s, AlignmentX x, AlignmentY y) {
            this.Bounds = control == null ? Rect.Empty : GetBounds(p, s, x, y);
        }

        /// <summary>
        /// Moves Position from the anchored point to the top-left corner: Left and Top leave it
        /// unchanged, Right and Bottom subtract the full extent, and Center subtracts half.
        /// Example: Position (100,50) and Size (40,20) with Center/Center give top-left (80,40) and
        /// Rect (80,40,40,20), while Right/Bottom would give (60,30). The point p is a copy, so
        /// Position itself is untouched.
        /// </summary>
        private static Rect GetBounds(Point p, Size s, AlignmentX x, AlignmentY y) {
            switch(x) {
                case AlignmentX.Center: p.X -= s.Width / 2; break;
                case AlignmentX.Right: p.X -= s.Width; break;
            }
            switch(y) {
                case AlignmentY.Center: p.Y -= s.Height / 2; break;
                case AlignmentY.Bottom: p.Y -= s.Height; break;
            }
            return new(p, s);
        }

    }

    /// <summary>
    /// Fixes the generic type argument to Control, so any control type can be held without naming a
    /// type argument.
    /// </summary>
    public class ControlShapePart : ControlShapePart<Control> {

    }

}
