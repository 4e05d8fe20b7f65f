using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BraveRex.OldControls.Primitives;

namespace BraveRex.OldControls
{
    /// <summary>
    /// Basic Panel which allows layering of UIElements
    /// </summary>
    public class LayerPanel : System.Windows.Controls.Panel
    {

        /// <summary>
        /// When overridden in a derived class, positions child elements and determines a size for a System.Windows.FrameworkElement derived class.
        /// </summary>
        /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
        /// <returns>The actual size that is used after the element is arranged in layout.</returns>
        protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
        {
            double max = default(double);
            System.Windows.UIElement child = default(System.Windows.UIElement);
            double childOffset = default(double);
            double size = default(double);

            double stroke = default(double);
            double x = default(double);
            double y = default(double);
            System.Windows.Size final = default(System.Windows.Size);
            System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
            // All stroked layers are aligned to the thickest stroke, and with no VisualLayer
            // children the maximum falls back to zero instead of throwing.
            max = this.Children.OfType<VisualLayer>().Select(layer => layer.StrokeThickness).DefaultIfEmpty(0d).Max();
            try
            {
                enumerator = this.Children.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    child = (System.Windows.UIElement)enumerator.Current;
                    if (child is VisualLayer)
                    {
                        // Handle VisualLayers
                        stroke = ((VisualLayer) child).StrokeThickness;
                        // Thinner strokes are inset by half the difference on each side so their
                        // stroke centres meet the thickest one; for example, a max of 4 and a
                        // stroke of 2 give an offset of 2 and a 1 pixel inset.
                        childOffset = max - stroke;
                        size = childOffset / 2d;
                        // The floor of 0.1 keeps the width and height positive when the stroke
                        // difference exceeds the final size.
                        x = Math.Max(finalSize.Width - childOffset, 0.1);
                        y = Math.Max(finalSize.Height - childOffset, 0.1);
                        child.Arrange(new Rect(new Point(size, size), new Size(x, y)));
                    }
                    else
                    {
                        // Handle other layers
                        child.Arrange(new Rect(finalSize));
                    }
                }
            }
            finally
            {
                if (enumerator is IDisposable) 
                {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }
            // The panel always takes the full size it was given, whatever its children measured.
            final = finalSize;
            return final;
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the System.Windows.FrameworkElement-derived class.
        /// </summary>
        /// <param name="availableSize">The available size that parent elements can give to child elements.</param>
        /// <returns>The size that this element determines it needs during layout, based on its calculations of child element sizes.</returns>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            double max = default(double);
            Rect size = default(Rect);
            System.Windows.Size infinity = default(System.Windows.Size);
            System.Windows.UIElement child = default(System.Windows.UIElement);
            Rect childRect = default(Rect);
            double offset = default(double);
            System.Windows.Size result = default(System.Windows.Size);
            System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
            
            // Find out how much room we need based on the largest child element
            max = this.Children.OfType<VisualLayer>().Select(item => item.StrokeThickness).DefaultIfEmpty(0d).Max();
            size = new Rect();
            infinity = new Size(Double.PositiveInfinity, Double.PositiveInfinity);
            enumerator = this.Children.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    child = (System.Windows.UIElement)enumerator.Current;
                    // Don't let children be their own size, make them go (assuming)
                    // as large as possible
                    child.Measure(infinity);
                    
                    // Now size to fit the child element goal post
                    childRect = new Rect(child.DesiredSize);

                    // See if we are dealing with a VisualLayer and if so fix it's offset if necessary
                    if (child is VisualLayer)
                    {
                        offset = ((VisualLayer) child).StrokeThickness;
                        // The difference is added back so that a thinner layer, which arrange will
                        // shrink by this amount, still gets its natural size; a stroke of 1 under
                        // a max of 3 adds 2 in each direction.
                        childRect.Height += (max - offset);
                        childRect.Width += (max - offset);
                    }

                    // Every rectangle starts at the origin, so the union is simply the largest
                    // width and the largest height of all children.
                    size.Union(childRect);

                }
            }
            finally
            {
                if (enumerator is IDisposable) 
                {
                    ((System.IDisposable)enumerator).Dispose();
                }
            }

            // The available size is ignored, so the panel may ask for more than its parent can
            // offer.
            result = size.Size;

            return result;
        }
    }
}
