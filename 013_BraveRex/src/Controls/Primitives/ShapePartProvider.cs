/*
 * A WPF shape that hosts groups of parts, where each group's ContainerVisual is both a rendered
 * visual child and a logical child of the shape. Subclasses create or add these containers.
 * Containers registered as hit-testable are also keyed by their visual, so that a hit visual can
 * be mapped back to the part that owns it. GetShapePart does that mapping by climbing the visual
 * tree. MeasureOverride sizes the shape from its geometry bounds plus the stroke thickness.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;

namespace BraveRex.Controls.Primitives
{
	/// <summary>
	/// The base for a <see cref="Shape"/> providing <see cref="IShapePart"/>s.
	/// </summary>
	public abstract class ShapePartProvider : Shape, IShapePartProvider
	{
		#region Fields

		/// <summary>
		/// Backs VisualChildrenCount and GetVisualChild, so only visuals added here are rendered as
		/// this shape's children.
		/// </summary>
		protected readonly VisualCollection containerVisuals;
		protected readonly HashSet<IShapePartContainer<IShapePart>> shapeParts;
		/// <summary>
		/// Holds only hit-testable containers. Dictionary.Add throws if the same container visual
		/// is registered twice.
		/// </summary>
		protected readonly Dictionary<ContainerVisual, IShapePartContainer<IShapePart>> hitTestableShapeParts;
		private readonly Pen pen;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the pen for drawing the composite.
		/// </summary>
		protected Pen Pen { get { return pen.Clone(); } }

		#endregion

		#region Construction

		public ShapePartProvider()
		{
			pen = new Pen();
			shapeParts = new HashSet<IShapePartContainer<IShapePart>>();
			containerVisuals = new VisualCollection(this);
			hitTestableShapeParts = new Dictionary<ContainerVisual, IShapePartContainer<IShapePart>>();
		}

		#endregion

		#region Methods

		#region Protected Methods

		protected internal void AddLogicalChild(object child)
		{
			base.AddLogicalChild(child);
		}

		protected internal void RemoveLogicalChild(object child)
		{
			base.RemoveLogicalChild(child);
		}

		#endregion

		#region Protected Abstract Methods

		protected override int VisualChildrenCount { get { return containerVisuals.Count; } }

		protected override Visual GetVisualChild(int index)
		{
			return containerVisuals[index];
		}

		/// <summary>
		/// availableSize is ignored. For example, bounds of 100x50 with StrokeThickness 2 give a
		/// size of 102x52.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			var size = DefiningGeometry.Bounds.Size;
			var strokeThickness = StrokeThickness;
			size.Width += strokeThickness;
			size.Height += strokeThickness;

			return size;
		}

		protected ShapePartContainer<T> CreateContainer<T>() where T : class, IShapePart
		{
			var result = new ShapePartContainer<T>();
			var container = result.Container;
			containerVisuals.Add(container);
			AddLogicalChild(container);
			return result;
		}

		/// <summary>
		/// Same as CreateContainer, but also registers the container so that GetShapePart can
		/// resolve parts inside it.
		/// </summary>
		protected ShapePartContainer<T> CreateHitTestableContainer<T>() where T : class, IShapePart
		{
			var result = new ShapePartContainer<T>();
			var container = result.Container;
			containerVisuals.Add(container);
			AddLogicalChild(container);
			hitTestableShapeParts.Add(container, result);
			return result;
		}

		protected void AddContainer(IShapePartContainer<IShapePart> container)
		{
			var visual = container.Container;
			containerVisuals.Add(visual);
			AddLogicalChild(visual);
		}

		protected void AddHitTestableContainer(IShapePartContainer<IShapePart> container)
		{
			var visual = container.Container;
			containerVisuals.Add(visual);
			AddLogicalChild(visual);
			hitTestableShapeParts.Add(visual, container);
		}

		/// <summary>
		/// Also valid for containers that are not hit-testable, because Dictionary.Remove simply
		/// returns false when the key is absent.
		/// </summary>
		protected void RemoveContainer(IShapePartContainer<IShapePart> container)
		{
			var visual = container.Container;
			hitTestableShapeParts.Remove(visual);
			RemoveLogicalChild(visual);
			containerVisuals.Remove(visual);
		}

		#endregion

		#region Interface Implementations

		IShapePart IShapePartProvider.GetShapePart(DependencyObject visualPart)
		{
			return GetShapePart(visualPart);
		}

		/// <summary>
		/// Climbs the visual tree from the hit visual until it reaches this shape's logical parent,
		/// or null when there is no parent. Returns the first part found in a registered container,
		/// or null otherwise.
		/// </summary>
		protected internal IShapePart GetShapePart(DependencyObject visualPart)
		{
			var parent = LogicalTreeHelper.GetParent(this);
			DependencyObject current = null;
			while (current != parent)
			{
				current = VisualTreeHelper.GetParent(visualPart);
				var container = current as ContainerVisual;
				if (container != null)
				{
					IShapePartContainer<IShapePart> partContainer;
					if (hitTestableShapeParts.TryGetValue(container, out partContainer))
					{
						var visual = visualPart as Visual;
						if (visual != null)
						{
							// visual is the direct child of container here, so the lookup uses the
							// ancestor directly under the container, not necessarily the
							// originally hit descendant.
							var shapePart = partContainer.FindByVisual(visual);
							if (shapePart != null) return shapePart;
						}
					}
				}

				visualPart = current;
			}

			return null;
		}

		#endregion

		#endregion
	}
}
