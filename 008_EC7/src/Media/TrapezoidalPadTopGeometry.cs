/*
 * Draws a wireframe of two rectangle outlines joined corner to corner by four lines into the
 * inherited geometry field. Setting FoundationRect or BaseRect triggers a rebuild through its
 * property-changed callback, which pairs the new value with the current value of the other
 * property. Nothing is drawn while that field is null.
 */
using BraveRex;
using BraveRex.Media;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using Geom = System.Windows.Media.Geometry;

namespace EC7.Media
{
    public class TrapezoidalPadTopGeometry : GeometryBaseImpl
    {
        /// <summary>
        /// Defaults to an empty Rect at (0,0). WPF runs the callback only when the value actually
        /// changes, so assigning an equal Rect does not rebuild.
        /// </summary>
        public static readonly DependencyProperty FoundationRectProperty = DependencyProperty.Register("FoundationRect", typeof(Rect), typeof(TrapezoidalPadTopGeometry), new UIPropertyMetadata(new Rect(), FoundationRectPropertyChanged));

        static void FoundationRectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The as cast makes the callback ignore an owner of any other type instead of
            // throwing.
            var me = d as TrapezoidalPadTopGeometry;
            if (me != null)
                me.OnFoundationRectChanged((Rect)e.OldValue, (Rect)e.NewValue);
        }

        protected virtual void OnFoundationRectChanged(Rect oldValue, Rect newValue)
        {
            // Until BaseRect is set, the base outline collapses to points at the origin.
            ComputeGeometry(newValue, this.BaseRect);
        }

        public Rect FoundationRect
        {
            get { return (Rect)this.GetValue(FoundationRectProperty); }
            set { this.SetValue(FoundationRectProperty, value); }
        }


        public static readonly DependencyProperty BaseRectProperty = DependencyProperty.Register("BaseRect", typeof(Rect), typeof(TrapezoidalPadTopGeometry), new UIPropertyMetadata(new Rect(), BaseRectPropertyChanged));

        static void BaseRectPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as TrapezoidalPadTopGeometry;
            if (me != null)
                me.OnBaseRectChanged((Rect)e.OldValue, (Rect)e.NewValue);
        }

        protected virtual void OnBaseRectChanged(Rect oldValue, Rect newValue)
        {
            // Until FoundationRect is set, the outer outline collapses to points at the origin.
            ComputeGeometry(this.FoundationRect, newValue);
        }

        public Rect BaseRect
        {
            get { return (Rect)this.GetValue(BaseRectProperty); }
            set { this.SetValue(BaseRectProperty, value); }
        }


        /// <summary>
        /// Freezable needs this override so that copies such as Clone come out as this type.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new TrapezoidalPadTopGeometry();
        }


        private void ComputeGeometry(Rect foundationRect, Rect baseRect)
        {
            // The result is written only into this inherited field, so while it is null a property
            // change leaves no drawing behind.
            if (geometry != null)
            {
                // With false and true passed to BeginFigure, each rectangle is an unfilled closed
                // outline, so its fourth side back to TopLeft is stroked without another LineTo.
                using (var context = geometry.Open())
                {
                    // Top outline
                    context.BeginFigure(foundationRect.TopLeft, false, true);
                    context.LineTo(foundationRect.TopRight, true, true);
                    context.LineTo(foundationRect.BottomRight, true, true);
                    context.LineTo(foundationRect.BottomLeft, true, true);

                    // Base outline
                    context.BeginFigure(baseRect.TopLeft, false, true);
                    context.LineTo(baseRect.TopRight, true, true);
                    context.LineTo(baseRect.BottomRight, true, true);
                    context.LineTo(baseRect.BottomLeft, true, true);

                    // Corner edges
                    context.BeginFigure(foundationRect.TopLeft, false, false);
                    // Each open figure is one stroked segment between matching corners. For
                    // foundation (0,0,10,10) and base (2,2,6,6), the segments run (0,0) to (2,2),
                    // (10,0) to (8,2), (10,10) to (8,8) and (0,10) to (2,8).
                    context.LineTo(baseRect.TopLeft, true, true);
                    context.BeginFigure(foundationRect.TopRight, false, false);
                    context.LineTo(baseRect.TopRight, true, true);
                    context.BeginFigure(foundationRect.BottomRight, false, false);
                    context.LineTo(baseRect.BottomRight, true, true);
                    context.BeginFigure(foundationRect.BottomLeft, false, false);
                    context.LineTo(baseRect.BottomLeft, true, true);
                }
            }
        }
    }
}
