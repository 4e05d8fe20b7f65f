/*
 * Groups shape parts of type T into one part whose visual is the children collection's container
 * and whose bounds cover every child. ContainerShapePart fixes T to IShapePart, so it can hold any
 * shape part.
 */
namespace BraveRex.Controls.Primitives {
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class ContainerShapePartGeneric<T> : IShapePart where T : class, IShapePart {

        public ContainerShapePartGeneric(string name) {
            this.Name = name;
            this.Children = new ShapePartContainer<T>();
            this.Visual = this.Children.Container;
        }

        public string Name { get; private set; }
        public Visual Visual { get; private set; }

        public Rect Bounds {
            get {
                // Starting from Rect.Empty means an empty Children yields an empty rectangle, and
                // the first union simply takes on that child's bounds.
                var b = Rect.Empty;
                foreach(var c in this.Children) { b.Union(c.Bounds); }
                return b;
            }
        }
        public ShapePartContainer<T> Children { get; private set; }

    }

    /// <remarks>
    /// This class is limited to the <see cref="IShapePart"/> interface implementation and the shape parts enumeration
    /// functionality.
    /// </remarks>
    public class ContainerShapePart : ContainerShapePartGeneric<IShapePart> {
        public ContainerShapePart(string name) : base(name) { }
    }

}
