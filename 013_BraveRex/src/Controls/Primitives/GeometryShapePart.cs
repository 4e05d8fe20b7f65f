using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.Controls.Primitives
{
    /// <summary>
    /// Represents a shape part with its geometries.
    /// </summary>
    /// <seealso cref="System.Windows.DependencyObject" />
    /// <seealso cref="System.Collections.Generic.ICollection{System.Windows.Media.Geometry}" />
    /// <seealso cref="System.Collections.Generic.ISet{System.Windows.Media.Geometry}" />
    /// <seealso cref="BraveRex.Controls.Primitives.IShapePart" />
    /// <seealso cref="System.Collections.Generic.IEnumerable{System.Windows.Media.Geometry}" />
    public class GeometryShapePart : DependencyObject, ICollection<Geometry>, ISet<Geometry>, IShapePart
    {
        private readonly Dictionary<Geometry, GeometryDrawing> _drawings;
        private readonly DrawingCollection _drawingCollection;
        private readonly DrawingVisual _drawingVisual;

        /// <summary>
        /// Identifies the <see cref="Pen"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PenProperty =
            DependencyProperty.Register(nameof(Pen), typeof(Pen), typeof(GeometryShapePart),
            new PropertyMetadata(null, OnPenChanged));

        /// <summary>
        /// Identifies the <see cref="Brush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BrushProperty =
            DependencyProperty.Register(nameof(Brush), typeof(Brush), typeof(GeometryShapePart),
            new PropertyMetadata(null, OnBrushChanged));

        /// <summary>
        /// Gets or sets the name of this shape part.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the visual representation.
        /// </summary>
        public Visual Visual => _drawingVisual;

        /// <summary>
        /// Gets the bounds of this shape part.
        /// </summary>
        public Rect Bounds { get; private set; }

        /// <summary>
        /// Gets the drawings of this shape part.
        /// </summary>
        public IEnumerable<GeometryDrawing> Drawings => _drawingCollection.Cast<GeometryDrawing>();

        private static void OnPenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so the instance is recovered from d before the virtual
            // handler runs.
            var shapePart = d as GeometryShapePart;
            shapePart?.OnPenChanged((Pen)e.OldValue, (Pen)e.NewValue);
        }

        /// <summary>
        /// Called when the pen changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnPenChanged(Pen oldValue, Pen newValue)
        {
            // Changing the pen updates every existing drawing in place, so the visual keeps
            // showing one shared outline.
            foreach (var drawing in _drawingCollection.Cast<GeometryDrawing>())
            {
                drawing.Pen = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the pen.
        /// </summary>
        public Pen Pen
        {
            get => (Pen)GetValue(PenProperty);
            set => SetValue(PenProperty, value);
        }

        private static void OnBrushChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is static, so the instance is recovered from d before the virtual
            // handler runs.
            var shapePart = d as GeometryShapePart;
            shapePart?.OnBrushChanged((Brush)e.OldValue, (Brush)e.NewValue);
        }

        /// <summary>
        /// Called when the brush changed.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnBrushChanged(Brush oldValue, Brush newValue)
        {
            // Changing the brush updates every existing drawing in place, so all shapes keep one
            // shared fill.
            foreach (var drawing in _drawingCollection.Cast<GeometryDrawing>())
            {
                drawing.Brush = newValue;
            }
        }

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        public Brush Brush
        {
            get => (Brush)GetValue(BrushProperty);
            set => SetValue(BrushProperty, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryShapePart"/> class.
        /// </summary>
        public GeometryShapePart(string name) : this(name, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryShapePart"/> class.
        /// </summary>
        public GeometryShapePart(string name, params Geometry[] geometries) : this(name, (IEnumerable<Geometry>)geometries)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GeometryShapePart"/> class.
        /// </summary>
        public GeometryShapePart(string name, IEnumerable<Geometry> geometries)
        {
            // The dictionary, the drawing collection and the visual must exist before AddRange
            // runs, because it writes to all three.
            _drawings = new Dictionary<Geometry, GeometryDrawing>();
            _drawingCollection = new DrawingCollection();
            _drawingVisual = new DrawingVisual();

            Name = name;
            // The initial geometries go through the public AddRange so that Bounds is set when
            // construction finishes.
            AddRange(geometries);
        }

        /// <summary>
        /// Adds the specified items.
        /// </summary>
        /// <param name="items">The items to add.</param>
        public void AddRange(IEnumerable<Geometry> items)
        {
            // AddRangeInternal leaves Bounds alone, so it is recalculated here.
            AddRangeInternal(items);
            UpdateMeasures();
        }

        /// <summary>
        /// Adds the specified items.
        /// </summary>
        /// <param name="items">The items to add.</param>
        protected void AddRangeInternal(IEnumerable<Geometry> items)
        {
            // A null sequence adds nothing. The name-only constructor relies on this by passing
            // null.
            if (items == null)
            {
                return;
            }

            // Create drawings from new geometries and add to collections
            var newItems = items.Except(_drawings.Keys);
            foreach (var geometry in newItems)
            {
                // New drawings take the current Brush and Pen, so they match the drawings already
                // present. Later changes reach them through OnPenChanged and OnBrushChanged.
                var drawing = new GeometryDrawing(Brush, Pen, geometry);
                _drawingCollection.Add(drawing);
                _drawings.Add(geometry, drawing);
            }

            // Rerender drawing visual
            using (var context = _drawingVisual.RenderOpen())
            {
                foreach (var drawing in _drawingCollection)
                {
                    context.DrawDrawing(drawing);
                }
            }
        }

        /// <summary>
        /// Adds an element to the current set.
        /// </summary>
        /// <param name="item">The element to add to the current set.</param>
        public bool Add(Geometry item)
        {
            // AddInternal leaves Bounds alone, so it is recalculated here even when the item
            // already existed.
            var result = AddInternal(item);
            UpdateMeasures();
            return result;
        }

        /// <summary>
        /// Adds an element to the current set.
        /// </summary>
        /// <param name="item">The element to add to the current set.</param>
        protected bool AddInternal(Geometry item)
        {
            // Adding a geometry that is already present changes nothing and skips the re-render.
            // Add then returns false, as ISet requires.
            var exists = _drawings.ContainsKey(item);
            if (!exists)
            {
                // Create drawing from new geometry and add to collections
                var drawing = new GeometryDrawing(Brush, Pen, item);
                _drawingCollection.Add(drawing);
                _drawings.Add(item, drawing);

                // Rerender drawing visual
                using (var context = _drawingVisual.RenderOpen())
                {
                    foreach (var entry in _drawingCollection)
                    {
                        context.DrawDrawing(entry);
                    }
                }
            }

            return !exists;
        }

        /// <summary>
        /// Removes all elements in the specified collection from the current
        /// set.
        /// </summary>
        /// <param name="other">The collection of items to remove from the
        /// set.</param>
        public void ExceptWith(IEnumerable<Geometry> other)
        {
            // Ignore if set is empty
            if (_drawings.Count != 0)
            {
                // Special case if other is this
                if (other == this)
                {
                    // When other is this set, removing every element leaves it empty. Clearing
                    // directly also avoids looping over the dictionary while removing from it.
                    ClearInternal();
                }
                else
                {
                    // Items that are not in the set are ignored, because RemoveInternal just
                    // returns false for them.
                    foreach (var item in other)
                    {
                        RemoveInternal(item);
                    }
                }
            }

            UpdateMeasures();
        }

        /// <summary>
        /// Modifies the current set so that it contains only elements that are
        /// also in a specified collection.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public void IntersectWith(IEnumerable<Geometry> other)
        {
            // Ignore if set is empty
            if (_drawings.Count != 0)
            {
                // Intersection with empty set is empty
                if (other is ICollection<Geometry> otherAsCollection)
                {
                    // Intersecting with an empty collection always yields an empty set.
                    if (otherAsCollection.Count == 0)
                    {
                        ClearInternal();
                        UpdateMeasures();
                        return;
                    }

                    // Special-case GeometryShapePart
                    if (other is GeometryShapePart otherAsShapePart)
                    {
                        RemoveIfNotInOther(otherAsShapePart);
                        UpdateMeasures();
                        return;
                    }
                }

                // General sequences go through a hash set, so each element of this set costs one
                // lookup.
                RemoveIfNotInOther(other);
            }

            UpdateMeasures();
        }

        private void RemoveIfNotInOther(IEnumerable<Geometry> other)
        {
            // The other sequence is enumerated exactly once, into a hash set, so each membership
            // test below is a constant-time lookup. This also works when the sequence can only be
            // read once.
            var otherHash = new HashSet<Geometry>(other);
            // The keys are copied to an array first because RemoveInternal removes from the
            // dictionary being looped over, and a Dictionary enumerator throws once its dictionary
            // changes.
            foreach (var item in _drawings.Keys.ToArray())
            {
                if (!otherHash.Contains(item))
                {
                    RemoveInternal(item);
                }
            }
        }

        private void RemoveIfNotInOther(GeometryShapePart other)
        {
            // The keys are copied for the same reason. The other part's Contains is already a
            // dictionary lookup, so no extra hash set is built.
            foreach (var item in _drawings.Keys.ToArray())
            {
                if (!other.Contains(item))
                {
                    RemoveInternal(item);
                }
            }
        }

        /// <summary>
        /// Determines whether a set is a proper subset of the specified
        /// collection.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public bool IsProperSubsetOf(IEnumerable<Geometry> other)
        {
            // Set comparisons are delegated to a HashSet built from a copy of the keys. Each call
            // therefore costs one copy of the current contents.
            var hash = new HashSet<Geometry>(_drawings.Keys);
            return hash.IsProperSubsetOf(other);
        }

        /// <summary>
        /// Determines whether the current set is a proper superset of a
        /// specified collection.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public bool IsProperSupersetOf(IEnumerable<Geometry> other)
        {
            if (other == null)
            {
                // The null check makes the argument error name this method's parameter.
                throw new ArgumentNullException(nameof(other));
            }

            var hash = new HashSet<Geometry>(_drawings.Keys);
            return hash.IsProperSupersetOf(other);
        }

        /// <summary>
        /// Determines whether a set is a subset of a specified collection.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public bool IsSubsetOf(IEnumerable<Geometry> other)
        {
            // The empty set is a subset of any set
            if (_drawings.Count == 0)
            {
                // The empty set is a subset of anything, so no copy is built.
                return true;
            }

            var hash = new HashSet<Geometry>(_drawings.Keys);
            return hash.IsSubsetOf(other);
        }

        /// <summary>
        /// Determines whether the current set is a superset of a specified
        /// collection.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public bool IsSupersetOf(IEnumerable<Geometry> other)
        {
            var hash = new HashSet<Geometry>(_drawings.Keys);
            return hash.IsSupersetOf(other);
        }

        /// <summary>
        /// Determines whether the current set overlaps with the specified
        /// collection.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public bool Overlaps(IEnumerable<Geometry> other)
        {
            // Return false if set is empty
            if (_drawings.Count != 0)
            {
                // Enumeration stops at the first shared element.
                foreach (var item in other)
                {
                    if (Contains(item))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether the current set and the specified collection
        /// contain the same elements.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public bool SetEquals(IEnumerable<Geometry> other)
        {
            var hash = new HashSet<Geometry>(_drawings.Keys);
            return hash.SetEquals(other);
        }

        /// <summary>
        /// Modifies the current set so that it contains only elements that are
        /// present either in the current set or in the specified collection,
        /// but not both.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public void SymmetricExceptWith(IEnumerable<Geometry> other)
        {
            // Special-case empty current set
            if (_drawings.Count == 0)
            {
                // When this set is empty, the symmetric difference is simply the other collection.
                UnionWithInternal(other);
            }
            // Special case if other is this
            else if (other == this)
            {
                // A set's symmetric difference with itself is always empty.
                ClearInternal();
            }
            else
            {
                // Special-case GeometryShapePart
                if (other is GeometryShapePart otherAsShapePart)
                {
                    SymmetricExceptWithShapePart(otherAsShapePart);
                }
                // Others
                else
                {
                    SymmetricExceptWithOther(other);
                }
            }

            UpdateMeasures();
        }

        private void SymmetricExceptWithOther(IEnumerable<Geometry> other)
        {
            // Duplicates in the other sequence are collapsed first, so each element toggles only
            // once. For example, with other = {a, a} and a not yet present, a single pass adds a;
            // a second pass would remove it again.
            var otherHash = new HashSet<Geometry>(other);
            foreach (var item in otherHash)
            {
                // A false result from RemoveInternal means the item was not present, so it belongs
                // to exactly one side and is added.
                if (!RemoveInternal(item))
                {
                    AddInternal(item);
                }
            }
        }

        private void SymmetricExceptWithShapePart(GeometryShapePart other)
        {
            // The other part is copied to an array before this set is changed. Every element is
            // then checked against the current contents of this set.
            foreach (var item in other.ToArray())
            {
                if (Contains(item))
                {
                    RemoveInternal(item);
                }
                else
                {
                    AddInternal(item);
                }
            }
        }

        /// <summary>
        /// Modifies the current set so that it contains all elements that are
        /// present in the current set, in the specified collection, or in both.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        public void UnionWith(IEnumerable<Geometry> other)
        {
            UnionWithInternal(other);
            UpdateMeasures();
        }

        /// <summary>
        /// Modifies the current set so that it contains all elements that are
        /// present in the current set, in the specified collection, or in both.
        /// </summary>
        /// <param name="other">The collection to compare to the current
        /// set.</param>
        protected void UnionWithInternal(IEnumerable<Geometry> other)
        {
            // A union is the same as adding every missing element, including the handling of
            // duplicates and null.
            AddRangeInternal(other);
        }

        void ICollection<Geometry>.Add(Geometry item)
        {
            Add(item);
        }

        /// <summary>
        /// Removes every <see cref="Geometry"/> from the current collection.
        /// </summary>
        public void Clear()
        {
            // Bounds becomes Rect.Empty once the set is empty.
            ClearInternal();
            UpdateMeasures();
        }

        /// <summary>
        /// Removes every <see cref="Geometry"/> from the current collection.
        /// </summary>
        protected void ClearInternal()
        {
            _drawings.Clear();
            _drawingCollection.Clear();

            // Rerender drawing visual
            using (_drawingVisual.RenderOpen())
            {
            }
        }

        /// <summary>
        /// Determines whether a <see cref="Geometry"/> is in the current
        /// collection.
        /// </summary>
        /// <param name="item">The object to locate in the current
        /// collection.</param>
        /// <returns>
        ///   <see langword="true" /> if <paramref name="item" /> is found in
        /// the current collection; otherwise, <see langword="false" />.
        /// </returns>
        public bool Contains(Geometry item)
        {
            return _drawings.ContainsKey(item);
        }

        /// <summary>
        /// Copies the elements of the current <see cref="Geometry" />
        /// collection to an <see cref="T:System.Array" />, starting at a
        /// specific <see cref="T:System.Array" /> index.
        /// </summary>
        /// <param name="array">The one-dimensional
        /// <see cref="T:System.Array" /> that is the destination of the
        /// <see cref="Geometry" /> elements copied from the current collection.
        /// The <see cref="T:System.Array" /> must have zero-based
        /// indexing.</param>
        /// <param name="arrayIndex">The zero-based index in
        /// <paramref name="array" /> at which copying begins.</param>
        public void CopyTo(Geometry[] array, int arrayIndex)
        {
            // Elements are copied in the dictionary's key order.
            _drawings.Keys.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Gets the number of <see cref="Geometry" />s contained in this
        /// instance.
        /// </summary>
        public int Count => _drawings.Count;

        /// <summary>
        /// Gets a value indicating whether the this geometry shape part is
        /// read-only.
        /// </summary>
        public bool IsReadOnly => false;

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="Geometry" /> from this
        /// instance.
        /// </summary>
        /// <param name="item">The object to remove from this instance.</param>
        /// <returns>
        ///   <see langword="true" /> if <paramref name="item" /> was
        /// successfully removed from this instance; otherwise,
        /// <see langword="false" />. This method also returns
        /// <see langword="false" /> if <paramref name="item" /> is not found in
        /// the original collection.
        /// </returns>
        public bool Remove(Geometry item)
        {
            // Bounds is recalculated even when nothing was removed.
            var result = RemoveInternal(item);
            UpdateMeasures();
            return result;
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="Geometry" /> from this
        /// instance.
        /// </summary>
        /// <param name="item">The object to remove from this instance.</param>
        /// <returns>
        ///   <see langword="true" /> if <paramref name="item" /> was
        /// successfully removed from this instance; otherwise,
        /// <see langword="false" />. This method also returns
        /// <see langword="false" /> if <paramref name="item" /> is not found in
        /// the original collection.
        /// </returns>
        protected bool RemoveInternal(Geometry item)
        {
            if (!_drawings.TryGetValue(item, out var drawing))
            {
                return false;
            }

            _drawings.Remove(item);
            _drawingCollection.Remove(drawing);

            // Rerender drawing visual
            using (var context = _drawingVisual.RenderOpen())
            {
                foreach (var entry in _drawingCollection)
                {
                    context.DrawDrawing(entry);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.Generic.IEnumerator`1" /> that
        /// can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<Geometry> GetEnumerator()
        {
            // Enumeration runs over the dictionary keys, so changing the set while enumerating
            // throws.
            return _drawings.Keys.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Measures this instance.
        /// </summary>
        protected virtual Rect Measure()
        {
            // The bounds start from Rect.Empty, so an empty set reports Rect.Empty. For example,
            // uniting (0,0,10,10) with (5,5,10,10) gives (0,0,15,15).
            var bounds = Rect.Empty;
            foreach (var geometry in _drawings.Keys)
            {
                bounds.Union(geometry.Bounds);
            }
            return bounds;
        }

        private void UpdateMeasures()
        {
            // Every public mutator calls this once, after its Internal step. Composite operations
            // that call several Internal methods therefore measure only once at the end.
            Bounds = Measure();
        }
    }
}
