/*
 * Keeps an ordered list of shape parts in step with the visual children they supply and with two
 * lookup tables, one keyed by part name and one by part visual. The mutating members (Add, Insert,
 * Remove, RemoveAt, Clear and the indexer setter) update the visual collection, both dictionaries
 * and the list together, so a part's position in the list matches its visual's position among the
 * visual children. The non-generic IList members pass into the typed ones after a null check and a
 * cast. The Find and RemoveBy methods use the dictionaries instead of scanning the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Media;
using BraveRex.Controls.Primitives;

namespace BraveRex.Controls
{
    public class ShapePartContainer<T> : IList, IList<T>, IShapePartContainer<T>
        where T : class, IShapePart
    {
        readonly private ContainerVisual container;
        /// <summary>
        /// The entries here pair with items index for index, and RemoveAt and the indexer setter
        /// depend on that pairing.
        /// </summary>
        readonly private VisualCollection visualChildren;
        readonly private List<T> items;
        readonly private Dictionary<string, T> itemsByName;
        readonly private Dictionary<Visual, T> itemsByVisual;

        public ContainerVisual Container
        {
            get { return container; }
        }

        internal ContainerVisual GetContainer()
        {
            return container;
        }

        public void Add(T item)
        {
            var visual = item.Visual;
            visualChildren.Add(visual);
            // A name already in use is kept here and then overwritten by the indexer below, so the
            // last part added wins the name lookup. A visual that is already registered makes
            // itemsByVisual.Add throw.
            if (!itemsByName.ContainsKey(item.Name))
                itemsByName.Add(item.Name, item);
            itemsByVisual.Add(item.Visual, item);
            itemsByName[item.Name] = item;
            itemsByVisual[item.Visual] = item;
            items.Add(item);
        }

        public void Clear()
        {
            var vc = visualChildren;
            var cnt = vc.Count;
            // An empty container needs no work; otherwise the visuals, both dictionaries and the
            // list are emptied together.
            if(cnt > 0)
            {
                var visuals = new Visual[cnt];
                for (int i = 0; i < cnt; i++)
                    visuals[i] = vc[i];
                vc.Clear();
                itemsByName.Clear();
                itemsByVisual.Clear();
                items.Clear();
            }
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public virtual int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Unlike Add, a duplicate name throws here, before the visual is inserted. The index must
        /// lie between 0 and Count, as for List.Insert.
        /// </summary>
        public void Insert(int index, T item)
        {
            var visual = item.Visual;
            itemsByName.Add(item.Name, item);
            visualChildren.Insert(index, visual);
            itemsByVisual.Add(visual, item);
            // Inserting at the same index in visualChildren and items keeps a part's list position
            // equal to its visual's position.
            items.Insert(index, item);
        }

        public bool Remove(T item)
        {
            var visual = item.Visual;
            visualChildren.Remove(visual);
            itemsByName.Remove(item.Name);
            itemsByVisual.Remove(visual);
            // The result reflects only the list, because the visual and dictionary removals run
            // even when the part was not in it.
            return items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            T item = default(T);
            Visual visual;
            // The item is read from items at the same index after its visual is removed, which
            // relies on the two lists holding matching positions.
            visualChildren.RemoveAt(index);
            item = items[index];
            itemsByName.Remove(item.Name);
            visual = item.Visual;
            itemsByVisual.Remove(visual);
            items.RemoveAt(index);
        }
        public virtual bool IsSynchronized
        {
            // Reports synchronized only when both the visual collection and the list do, and
            // SyncRoot is the container itself.
            get { return visualChildren.IsSynchronized && ((ICollection)items).IsSynchronized; }
        }

        public virtual object SyncRoot
        {
            get { return this; }
        }

        public T this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                // When ShapeDrawing.ALLOW_EDITING is false the assignment is ignored without
                // error. Assigning a part equal to the current one also changes nothing.
                if (ShapeDrawing.ALLOW_EDITING)
                {
                    var omg = items[index];
                    if (!omg.Equals(value))
                    {
                        // The old part's keys are removed before the new ones are added, so a
                        // replacement that reuses the old name or visual succeeds. A name or
                        // visual held by another part makes Add throw.
                        itemsByName.Remove(omg.Name);
                        itemsByVisual.Remove(omg.Visual);
                        visualChildren[index] = value.Visual;
                        itemsByName.Add(value.Name, value);
                        itemsByVisual.Add(value.Visual, value);
                        items[index] = value;
                    }
                }
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // A plain check: Contract.Requires<T> fails at run time unless the code-contracts rewriter ran.
        static void EnsureNotNull(object o)
        {
            if (o == null) throw new ArgumentNullException();
        }

        /// <summary>
        /// A null argument throws, while a non-null object that is not a T comes back as null.
        /// </summary>
        static T ToObject(object o)
        {
            EnsureNotNull(o);
            return o as T;
        }

        int IList.Add(object value)
        {
            Add(ToObject(value));
            // Add always appends, so the new part sits at the last index; a Count of 3 after the
            // call gives index 2.
            return Count - 1;
        }

        void IList.Clear()
        {
            Clear();
        }

        bool IList.Contains(object value)
        {
            return Contains(ToObject(value));
        }

        int IList.IndexOf(object value)
        {
            return IndexOf(ToObject(value));
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, ToObject(value));
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool IList.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            Remove(ToObject(value));
        }

        void IList.RemoveAt(int index)
        {
            RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                this[index] = ToObject(value);
            }
        }

        /// <summary>
        /// Returns null when no part has that name, because default(T) is null under the class
        /// constraint.
        /// </summary>
        public T FindByName(string name)
        {
            T outvalue;
            itemsByName.TryGetValue(name, out outvalue);
            return outvalue;
        }

        public T FindByVisual(Visual visual)
        {
            T outvalue;
            itemsByVisual.TryGetValue(visual, out outvalue);
            return outvalue;
        }

        public bool RemoveByName(string name)
        {
            // Unlike FindByName, an unknown name makes the dictionary indexer throw
            // KeyNotFoundException, and RemoveByVisual behaves the same way for an unknown visual.
            return Remove(itemsByName[name]);
        }

        public bool RemoveByVisual(System.Windows.Media.Visual visual)
        {
            return Remove(itemsByVisual[visual]);
        }
    }
}
