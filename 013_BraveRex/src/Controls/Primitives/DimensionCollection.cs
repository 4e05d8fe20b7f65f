/*
 * Holds DimensionBase objects as a mutable set whose equality is decided by DimensionBaseComparer,
 * passing each ICollection and ISet member on to one private HashSet built with that comparer.
 * Both Add overloads refuse null items, while the set operations hand their argument straight to
 * the HashSet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;

namespace BraveRex.Controls.Primitives
{
    public class DimensionCollection : ICollection<DimensionBase>, ISet<DimensionBase>
    {
        /// <summary>
        /// This initializer also runs for the second constructor, which then replaces the HashSet
        /// with its own, so both constructors end up using the same comparer.
        /// </summary>
        private readonly HashSet<DimensionBase> dimensions = new HashSet<DimensionBase>(new DimensionBaseComparer());
        public DimensionCollection()
        {

        }
        public DimensionCollection(IEnumerable<DimensionBase> collection)
        {
            // Entries in collection that the comparer judges equal collapse to one, and a null
            // collection makes the HashSet constructor throw ArgumentNullException.
            dimensions = new HashSet<DimensionBase>(collection, new DimensionBaseComparer());
        }
        /// <summary>
        /// Returns false and leaves the set unchanged when an equal dimension is already present;
        /// adding the same instance twice gives true, then false, and Count stays at 1.
        /// </summary>
        public bool Add(DimensionBase item)
        {
            if (item == null) throw new ArgumentNullException();
            return dimensions.Add(item);
        }

        public void ExceptWith(IEnumerable<DimensionBase> other)
        {
            dimensions.ExceptWith(other);
        }

        public void IntersectWith(IEnumerable<DimensionBase> other)
        {
            dimensions.IntersectWith(other);
        }

        public bool IsProperSubsetOf(IEnumerable<DimensionBase> other)
        {
            return dimensions.IsProperSubsetOf(other);
        }

        public bool IsProperSupersetOf(IEnumerable<DimensionBase> other)
        {
            return dimensions.IsProperSupersetOf(other);
        }

        public bool IsSubsetOf(IEnumerable<DimensionBase> other)
        {
            return dimensions.IsSubsetOf(other);
        }

        public bool IsSupersetOf(IEnumerable<DimensionBase> other)
        {
            return dimensions.IsSupersetOf(other);
        }

        public bool Overlaps(IEnumerable<DimensionBase> other)
        {
            return dimensions.Overlaps(other);
        }

        public bool SetEquals(IEnumerable<DimensionBase> other)
        {
            return dimensions.SetEquals(other);
        }

        public void SymmetricExceptWith(IEnumerable<DimensionBase> other)
        {
            dimensions.SymmetricExceptWith(other);
        }

        public void UnionWith(IEnumerable<DimensionBase> other)
        {
            dimensions.UnionWith(other);
        }

        /// <summary>
        /// The explicit ICollection form makes the same null check as Add but drops the HashSet
        /// result, so a duplicate is ignored without being reported.
        /// </summary>
        void ICollection<DimensionBase>.Add(DimensionBase item)
        {
            var item_ = item;
            if (item_ == null) throw new ArgumentNullException();
            dimensions.Add(item_);
        }

        public void Clear()
        {
            dimensions.Clear();
        }

        /// <summary>
        /// Membership and removal go through the comparer, so a different instance that the
        /// comparer judges equal to a stored one counts as present.
        /// </summary>
        public bool Contains(DimensionBase item)
        {
            return dimensions.Contains(item);
        }

        /// <summary>
        /// Copies in the HashSet's enumeration order, which is not necessarily the order in which
        /// items were added.
        /// </summary>
        public void CopyTo(DimensionBase[] array, int arrayIndex)
        {
            dimensions.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return dimensions.Count; }
        }

        /// <summary>
        /// The set is always writable, so ICollection callers may add, remove and clear.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(DimensionBase item)
        {
            return dimensions.Remove(item);
        }

        /// <summary>
        /// Enumerates the HashSet directly, so changing the collection inside a foreach makes the
        /// enumerator throw.
        /// </summary>
        public IEnumerator<DimensionBase> GetEnumerator()
        {
            return dimensions.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return dimensions.GetEnumerator();
        }
    }
}
