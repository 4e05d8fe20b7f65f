/*
 * Wraps a HashSet of DimensionBase and raises CollectionChanged after the set has been updated.
 * Single-item Add and Remove report the affected item. Bulk set operations report a Reset, and
 * only when the contents actually changed. Clear reports a Reset every time. Queries such as
 * Contains, IsSubsetOf and SetEquals forward to the inner set and raise nothing. Handlers run
 * synchronously, on the caller's thread, inside the mutating call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using System.Linq;

namespace BraveRex.Controls.Primitives
{
    public class ObservableDimensionCollection : ICollection<DimensionBase>, ISet<DimensionBase>, INotifyCollectionChanged
    {
        /// <summary>
        /// DimensionBaseComparer decides uniqueness, so a second instance the comparer treats as
        /// equal is not added and raises no event.
        /// </summary>
        readonly HashSet<DimensionBase> _collection;
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public ObservableDimensionCollection()
        {
            _collection = new HashSet<DimensionBase>(new DimensionBaseComparer());
        }

        public ObservableDimensionCollection(IEnumerable<DimensionBase> collection)
        {
            _collection = new HashSet<DimensionBase>(collection, new DimensionBaseComparer());
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (CollectionChanged != null)
            {
                CollectionChanged(this, e);
            }
        }

        public bool Add(DimensionBase item)
        {
            bool result;
            // Throws before the set is touched, so a null never enters through this method.
            if (item == null)
            {
                throw new ArgumentNullException();
            }
            result = _collection.Add(item);
            if (result)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
            }
            return result;
        }

        /// <summary>
        /// Returns true if at least one item was new; an Add event is raised for each item that
        /// was actually added.
        /// </summary>
        public bool AddRange(params DimensionBase[] items)
        {
            bool result = false;
            var added = new List<DimensionBase>();
            // For items {a, b, a}, where a is new and b is already held, added becomes [a]. One
            // event is raised and true is returned.
            for (int i = 0; i < items.Length; i++)
            {
                var item = items[i];
                if (_collection.Add(item))
                {
                    result = true;
                    added.Add(item);
                }
            }
            // Events wait until the loop ends, so every handler sees all the new items already
            // present.
            foreach (var addedItem in added)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, addedItem));
            }
            return result;
        }

        public void ExceptWith(IEnumerable<DimensionBase> other)
        {
            // Removing can only shrink the set, so an unchanged count means nothing was removed
            // and no Reset is raised.
            int oldCount = Count;
            _collection.ExceptWith(other);
            if (oldCount != Count)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void IntersectWith(IEnumerable<DimensionBase> other)
        {
            // Intersecting never adds items, so a smaller count is the only possible change.
            int oldCount = Count;
            _collection.IntersectWith(other);
            if (oldCount != Count)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public bool IsProperSubsetOf(IEnumerable<DimensionBase> other)
        {
            return _collection.IsProperSubsetOf(other);
        }

        public bool IsProperSupersetOf(IEnumerable<DimensionBase> other)
        {
            return _collection.IsProperSupersetOf(other);
        }

        public bool IsSubsetOf(IEnumerable<DimensionBase> other)
        {
            return _collection.IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<DimensionBase> other)
        {
            return _collection.IsSupersetOf(other);
        }

        public bool Overlaps(IEnumerable<DimensionBase> other)
        {
            return _collection.Overlaps(other);
        }

        public bool SetEquals(IEnumerable<DimensionBase> other)
        {
            return _collection.SetEquals(other);
        }

        public void SymmetricExceptWith(IEnumerable<DimensionBase> other)
        {
            // A count check would miss swaps, so a snapshot is compared instead. For example, {a,
            // b} with other {b, c} gives {a, c}: the size is the same but the contents differ, so
            // Reset is raised.
            var oldItems = _collection.ToList();
            _collection.SymmetricExceptWith(other);
            if (!_collection.SetEquals(oldItems))
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        public void UnionWith(IEnumerable<DimensionBase> other)
        {
            int oldCount;
            // Nulls are rejected before the union so the set never holds a null item.
            var items = other.ToList();
            if (items.Any(o => o == null))
            {
                throw new ArgumentNullException();
            }
            // The count is read after validation, so a rejected call leaves both the set and the
            // listeners untouched. A larger count afterwards means at least one item was new.
            oldCount = Count;
            _collection.UnionWith(items);
            if (oldCount != Count)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        /// <summary>
        /// ICollection's Add returns nothing, so the bool result is dropped. Null still throws, and
        /// the Add event still fires.
        /// </summary>
        void ICollection<DimensionBase>.Add(DimensionBase item)
        {
            Add(item);
        }

        public void Clear()
        {
            _collection.Clear();
            // Reset fires even when the set was already empty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(DimensionBase item)
        {
            return _collection.Contains(item);
        }

        public void CopyTo(DimensionBase[] array, int arrayIndex)
        {
            _collection.CopyTo(array, arrayIndex);
        }

        public int Count { get { return _collection.Count; } }

        public bool IsReadOnly { get { return false; } }

        public bool Remove(DimensionBase item)
        {
            bool result;
            // Removing an item that is not held returns false and raises nothing.
            result = _collection.Remove(item);
            if (result)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
            }
            return result;
        }

        public IEnumerator<DimensionBase> GetEnumerator()
        {
            // Enumeration follows the inner HashSet, whose order need not match insertion order.
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
    }
}
