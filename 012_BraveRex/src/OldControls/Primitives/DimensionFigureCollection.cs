/*
 * Wraps a private List of DimensionFigure so the same items can be used through the generic IList
 * and through the non-generic IList and ICollection interfaces. Each member forwards to that list,
 * so ordering, indexing and exceptions follow List behaviour. Most non-generic members cast
 * incoming objects with as, which turns a value of another type into null rather than failing. The
 * nested Enumerator struct walks the collection by index through the public indexer and Count.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BraveRex.OldControls;

namespace BraveRex.OldControls.Primitives
{
    public class DimensionFigureCollection : IList<DimensionFigure>, ICollection, IList
    {
        /// <summary>
        /// Backing store for every member; the copying constructor replaces it, so each instance
        /// uses exactly one list.
        /// </summary>
        private System.Collections.Generic.List<DimensionFigure> innerList = new System.Collections.Generic.List<DimensionFigure>();
        public DimensionFigureCollection()
        {
        }
        public DimensionFigureCollection(IEnumerable<DimensionFigure> collection)
        {
            // Copies the given items into a fresh list, so later changes to the source do not
            // reach this collection; a null source throws from the List constructor.
            this.innerList = new List<DimensionFigure>(collection);
        }
        #region IList Members
        public int IndexOf(DimensionFigure item)
        {
            return this.innerList.IndexOf(item);
        }
        public void Insert(int index, DimensionFigure item)
        {
            this.innerList.Insert(index, item);
        }
        public void RemoveAt(int index)
        {
            this.innerList.RemoveAt(index);
        }
        public DimensionFigure this[int index]
        {
            get
            {
                return this.innerList[index];
            }
            set
            {
                this.innerList[index] = value;
            }
        }
        #endregion

        #region ICollection Members
        public void Add(DimensionFigure item)
        {
            this.innerList.Add(item);
        }
        public void Clear()
        {
            this.innerList.Clear();
        }
        public bool Contains(DimensionFigure item)
        {
            return this.innerList.Contains(item);
        }
        public void CopyTo(DimensionFigure[] array, int arrayIndex)
        {
            this.innerList.CopyTo(array, arrayIndex);
        }
        public int Count
        {
            get
            {
                return this.innerList.Count;
            }
        }
        /// <summary>
        /// Always false, because items can be added and removed; the explicit IList.IsReadOnly asks
        /// the inner list instead.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        public bool Remove(DimensionFigure item)
        {
            return this.innerList.Remove(item);
        }
        #endregion

        #region IEnumerable Members
        public IEnumerator<DimensionFigure> GetEnumerator()
        {
            // The as conversion boxes the list's struct enumerator, which implements IEnumerator
            // of DimensionFigure, so the result is not null; it throws InvalidOperationException
            // if the list is modified mid-enumeration.
            return this.innerList.GetEnumerator() as IEnumerator<DimensionFigure>;
        }
        #endregion

        #region IEnumerable Members
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.innerList.GetEnumerator();
        }

        #endregion

        #region IList Members
        int IList.Add(object value)
        {
            // Uses the list's non-generic Add, which rejects a value that is not a DimensionFigure
            // with an ArgumentException and returns the new item's index.
            return (this.innerList as IList).Add(value);
        }
        void IList.Clear()
        {
            (this.innerList as IList).Clear();
        }
        bool IList.Contains(object value)
        {
            // A value of another type becomes null here, so the check looks for a null entry
            // instead of failing.
            return this.innerList.Contains(value as DimensionFigure);
        }
        int IList.IndexOf(object value)
        {
            return this.innerList.IndexOf(value as DimensionFigure);
        }
        void IList.Insert(int index, object value)
        {
            // A value of another type is inserted as null, unlike IList.Add, which throws.
            this.innerList.Insert(index, value as DimensionFigure);
        }
        bool IList.IsFixedSize
        {
            get
            {
                return (this.innerList as IList).IsFixedSize;
            }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return (this.innerList as IList).IsReadOnly;
            }
        }
        void IList.Remove(object value)
        {
            this.innerList.Remove(value as DimensionFigure);
        }
        void IList.RemoveAt(int index)
        {
            this.innerList.RemoveAt(index);
        }
        object IList.this[int index]
        {
            get
            {
                return this.innerList[index];
            }
            set
            {
                // As with Insert, a value that is not a DimensionFigure is stored as null.
                this.innerList[index] = value as DimensionFigure;
            }
        }
        #endregion

        #region ICollection Members
        void ICollection.CopyTo(System.Array array, int index)
        {
            (this.innerList as ICollection).CopyTo(array, index);
        }
        int ICollection.Count
        {
            get
            {
                return this.innerList.Count;
            }
        }
        bool ICollection.IsSynchronized
        {
            get
            {
                return (this.innerList as ICollection).IsSynchronized;
            }
        }
        object ICollection.SyncRoot
        {
            get
            {
                return (this.innerList as ICollection).SyncRoot;
            }
        }
        #endregion
        #region NESTED STRUCTURE
        /// <summary>
        /// Reads the collection through its indexer and Count at each step, so items added or
        /// removed between calls show up or are skipped rather than being detected.
        /// </summary>
        public struct Enumerator : IEnumerator<DimensionFigure>
        {   // Structure Enumerator.
            #region MUTABLE REFERENCE FIELDS
            private DimensionFigure current; // {readonly} Current element.
            private DimensionFigureCollection collection; // {readonly} Internal list.
            #endregion
            #region MUTABLE PRIMITIVE FIELDS
            /// <summary>
            /// Position of the next element to read; it is set to Count plus one once the end is
            /// passed.
            /// </summary>
            private int index; // Current index.
            #endregion

            #region CLASS CONSTRUCTORS
            internal Enumerator(DimensionFigureCollection list) 
            {   this.collection = list;
                this.current = null;
                this.index = 0;
            }   // constructor Enumerator.
            #endregion
            #region EXPOSED READONLY PROPERTIES
            public DimensionFigure Current 
            {   get { return this.current; }
            }   // property Current.
            #endregion

            #region IDisposable Members
            public void Dispose() 
            {   // Implementation left empty.
            }   // method Dispose.
            #endregion
            #region IEnumerator Members
            object System.Collections.IEnumerator.Current 
            {   get { return this.current; }
            }   // property Current.
            public bool MoveNext() 
            {   bool finalIndex = (index >= this.collection.Count);
                if (finalIndex) 
                {   index = this.collection.Count + 1;
                    current = null;
                    return false;
                }   // if (finalIndex).
                current = this.collection[index];
                index++;
                return true;
            }   // method MoveNext.
            public void Reset() 
            {   this.index = 0;
                this.current = null;
            }   // method Reset.
            #endregion
        }   // structure Enumerator.
        #endregion
    }
}
