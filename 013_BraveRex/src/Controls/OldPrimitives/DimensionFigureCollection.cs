/*
 * Wraps a List<DimensionFigure> and exposes it through the generic IList<T> interface and the
 * non-generic IList and ICollection interfaces, forwarding each member to the inner list. The
 * generic members pass items straight through. Most non-generic members first convert the object
 * with an as cast. IList.Add instead hands the raw object to the list's own non-generic Add.
 * GetEnumerator returns the inner list's enumerator, while a separate Enumerator struct walks the
 * collection by index through the public indexer and Count.
 */
namespace BraveRex.Controls.OldPrimitives
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class DimensionFigureCollection
        : IList<DimensionFigure>, System.Collections.ICollection, System.Collections.IList
    {
        #region [FIELDS]

        /// <summary>
        /// Backing store for every member; it is assigned only in the constructors and never
        /// replaced, so it is never null after construction.
        /// </summary>
        private List<DimensionFigure> _Collection;

        #endregion

        #region [FACTORY]

        public DimensionFigureCollection()
        {
            _Collection = new List<DimensionFigure>();
        }

        public DimensionFigureCollection(IEnumerable<DimensionFigure> collection)
        {
            // Copies the given items into a new list, so later changes to the source sequence do
            // not affect this collection; List throws ArgumentNullException if collection is null.
            _Collection = new List<DimensionFigure>(collection);
        }

        public DimensionFigureCollection(int capacity)
        {
            // Capacity only pre-sizes the inner list: Count still starts at zero, and a negative
            // value makes List throw ArgumentOutOfRangeException.
            _Collection = new List<DimensionFigure>(capacity);
        }

        #endregion

        #region IList<DimensionFigure> Members

        public int IndexOf(DimensionFigure item)
        {
            return _Collection.IndexOf(item);
        }

        public void Insert(int index, DimensionFigure item)
        {
            _Collection.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _Collection.RemoveAt(index);
        }

        public DimensionFigure this[int index]
        {
            get { return _Collection[index]; }
            set { _Collection[index] = value; }
        }

        #endregion

        #region ICollection<DimensionFigure> Members

        public void Add(DimensionFigure item)
        {
            _Collection.Add(item);
        }

        public void Clear()
        {
            _Collection.Clear();
        }

        public bool Contains(DimensionFigure item)
        {
            return _Collection.Contains(item);
        }

        public void CopyTo(DimensionFigure[] array, int arrayIndex)
        {
            _Collection.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return _Collection.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(DimensionFigure item)
        {
            return _Collection.Remove(item);
        }

        #endregion

        #region IEnumerable<DimensionFigure> Members

        public IEnumerator<DimensionFigure> GetEnumerator()
        {
            return _Collection.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _Collection.GetEnumerator();
        }

        #endregion

        #region IList Members

        int System.Collections.IList.Add(object value)
        {
            // Forwards the raw object to List's non-generic Add, which throws ArgumentException
            // for a value that is not a DimensionFigure, unlike Insert and the indexer setter
            // below.
            return ((System.Collections.IList)_Collection).Add(value);
        }

        void System.Collections.IList.Clear()
        {
            _Collection.Clear();
        }

        bool System.Collections.IList.Contains(object value)
        {
            // The as cast yields null for any value that is not a DimensionFigure, so such a value
            // is looked up as a null entry; IndexOf and Remove behave the same way.
            return _Collection.Contains(value as DimensionFigure);
        }

        int System.Collections.IList.IndexOf(object value)
        {
            return _Collection.IndexOf(value as DimensionFigure);
        }

        void System.Collections.IList.Insert(int index, object value)
        {
            // A value of another type is stored as null rather than rejected, because the as cast
            // turns it into null; the indexer setter does the same.
            _Collection.Insert(index, value as DimensionFigure);
        }

        bool System.Collections.IList.IsFixedSize
        {
            get { return ((System.Collections.IList)_Collection).IsFixedSize; }
        }

        bool System.Collections.IList.IsReadOnly
        {
            get { return ((System.Collections.IList)_Collection).IsReadOnly; }
        }

        void System.Collections.IList.Remove(object value)
        {
            _Collection.Remove(value as DimensionFigure);
        }

        void System.Collections.IList.RemoveAt(int index)
        {
            _Collection.RemoveAt(index);
        }

        object System.Collections.IList.this[int index]
        {
            get { return _Collection[index]; }
            set { _Collection[index] = value as DimensionFigure; }
        }

        #endregion

        #region ICollection Members

        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            ((System.Collections.ICollection)_Collection).CopyTo(array, index);
        }

        int System.Collections.ICollection.Count
        {
            get { return _Collection.Count; }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get { return ((System.Collections.ICollection)_Collection).IsSynchronized; }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get { return ((System.Collections.ICollection)_Collection).SyncRoot; }
        }

        #endregion

        #region [STRUCTS]

        /// <summary>
        /// Keeps _Position as the index of the next item to read and fetches each item through the
        /// collection's indexer.
        /// </summary>
        public struct Enumerator
            : IEnumerator<DimensionFigure>
        {
            #region [FIELDS]

            private DimensionFigure _Current;
            private readonly DimensionFigureCollection _List;
            private int _Position;

            #endregion

            #region [FACTORY]

            internal Enumerator(DimensionFigureCollection list)
            {
                _List = list;
                _Position = 0;
                // Current is null until the first successful MoveNext call.
                _Current = null;
            }

            #endregion

            #region IEnumerator<DimensionFigure> Members

            public DimensionFigure Current
            {
                get { return _Current; }
            }

            public void Dispose()
            {
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get { return _Current; }
            }

            public bool MoveNext()
            {
                // Example with two items: the first two calls return true, moving _Position to 1
                // and then 2, and the third call fails this check and returns false.
                if (_Position < _List.Count)
                {
                    _Current = _List[_Position];
                    _Position++;

                    return true;
                }

                // Parking _Position past Count keeps further MoveNext calls returning false while
                // the count is unchanged, and clearing _Current makes Current null after the end.
                _Position = _List.Count + 1;
                _Current = null;

                return false;
            }

            public void Reset()
            {
                // Puts the enumerator back before the first item, so the next MoveNext reads index
                // zero again.
                _Position = 0;
                _Current = null;
            }

            #endregion
        }

        #endregion
    }
}
