/*
 * Wraps a named WPF Visual as a shape part and forwards the line and label lookups to that visual
 * when it also implements IGeometryFromSectionVisual.
 */
namespace BraveRex.Controls.Primitives
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Media;
    using BraveRex.Controls.Viewers;

    public class VisualShapePart : IShapePart, IGeometryFromSectionVisual
    {
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => this.name = value;
        }

        public Visual Visual
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.visual;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => this.visual = value;
        }

        public Rect Bounds
        {
            // Always empty, so this part reports no extent of its own whatever the wrapped visual
            // draws.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Rect.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VisualShapePart(string name, Visual visual)
        {
            // Both values are kept as given; a null visual is accepted and simply makes the
            // forwarding properties below return null.
            Name = name;
            Visual = visual;
        }

        public DrawingVisual LineVisual
        {
            // A visual lacking IGeometryFromSectionVisual yields null here, and Label1 and Label2
            // behave the same way.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Visual is IGeometryFromSectionVisual visual ? visual.LineVisual : default;
        }

        public LabelShapePart Label1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Visual is IGeometryFromSectionVisual visual ? visual.Label1 : default;
        }

        public LabelShapePart Label2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Visual is IGeometryFromSectionVisual visual ? visual.Label2 : default;
        }

        private string name;

        private Visual visual;
    }
}
