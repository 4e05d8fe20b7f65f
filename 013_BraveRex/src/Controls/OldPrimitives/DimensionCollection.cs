/*
 * Keeps a set of DimensionBase objects by wrapping a private HashSet and forwarding every
 * collection and set operation to it. Both constructors give the HashSet a DimensionBaseComparer,
 * which hands equality and hashing to the DimensionBase objects themselves. Null items are
 * rejected only by the two Add methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows;

namespace BraveRex.Controls.OldPrimitives
{
  public class DimensionCollection : ICollection<DimensionBase>, ISet<DimensionBase>
  {
    readonly private HashSet<DimensionBase> hashSet;

    public DimensionCollection()
    {
      // Both constructors use the same comparer, so sets built either way treat the same items as
      // duplicates.
      hashSet = new HashSet<DimensionBase>(new DimensionBaseComparer());
    }
    public DimensionCollection(IEnumerable<DimensionBase> collection)
    {
      // Items in collection that compare equal are kept only once. A null collection makes the
      // HashSet constructor throw.
      hashSet = new HashSet<DimensionBase>(collection, new DimensionBaseComparer());
    }

    /// <summary>
    /// Returns false when an equal item is already stored. For example, adding the same item twice
    /// returns true and then false, and Count rises only once.
    /// </summary>
    public bool Add(DimensionBase item)
    {
      if (item == null)
        throw new ArgumentNullException();
      return hashSet.Add(item);
    }
    public void ExceptWith(IEnumerable<DimensionBase> other)
    {
      hashSet.ExceptWith(other);
    }
    public void IntersectWith(IEnumerable<DimensionBase> other)
    {
      hashSet.IntersectWith(other);
    }
    public bool IsProperSubsetOf(IEnumerable<DimensionBase> other)
    {
      return hashSet.IsProperSubsetOf(other);
    }
    public bool IsProperSupersetOf(IEnumerable<DimensionBase> other)
    {
      return hashSet.IsProperSupersetOf(other);
    }
    public bool IsSubsetOf(IEnumerable<DimensionBase> other)
    {
      return hashSet.IsSubsetOf(other);
    }
    public bool IsSupersetOf(IEnumerable<DimensionBase> other)
    {
      return hashSet.IsSupersetOf(other);
    }
    public bool Overlaps(IEnumerable<DimensionBase> other)
    {
      return hashSet.Overlaps(other);
    }
    public bool SetEquals(IEnumerable<DimensionBase> other)
    {
      return hashSet.SetEquals(other);
    }
    public void SymmetricExceptWith(IEnumerable<DimensionBase> other)
    {
      hashSet.SymmetricExceptWith(other);
    }
    public void UnionWith(IEnumerable<DimensionBase> other)
    {
      hashSet.UnionWith(other);
    }

    /// <summary>
    /// The explicit ICollection version applies the same null check but drops the result, so a
    /// duplicate is ignored silently.
    /// </summary>
    void ICollection<DimensionBase>.Add(DimensionBase item)
    {
      if (item == null)
        throw new ArgumentNullException();
      hashSet.Add(item);
    }
    public void Clear()
    {
      hashSet.Clear();
    }

    public bool Contains(DimensionBase item)
    {
      return hashSet.Contains(item);
    }

    public void CopyTo(DimensionBase[] array, int arrayIndex)
    {
      hashSet.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return hashSet.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool Remove(DimensionBase item)
    {
      return hashSet.Remove(item);
    }

    public IEnumerator<DimensionBase> GetEnumerator()
    {
      return hashSet.GetEnumerator();
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      return hashSet.GetEnumerator();
    }
  }

  public class DimensionBaseComparer : IEqualityComparer<DimensionBase>
  {
    #region IEqualityComparer<DimensionBase> Members

    /// <summary>
    /// Calls x's own Equals, so membership follows whatever equality DimensionBase defines.
    /// </summary>
    public bool Equals(DimensionBase x, DimensionBase y)
    {
      return x.Equals(y);
    }

    public int GetHashCode(DimensionBase obj)
    {
      return obj.GetHashCode();
    }

    #endregion
  }
}
