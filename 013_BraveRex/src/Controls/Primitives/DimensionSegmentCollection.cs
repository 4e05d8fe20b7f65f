/*
 * Wraps a private List<DimensionSegment> so that it can be used through both the generic and the
 * non-generic list and collection interfaces. Every member forwards to that one list, either
 * directly or through small static helpers that take the list as object and cast it back to
 * List<DimensionSegment>, IList or ICollection before calling it. Most non-generic members turn
 * incoming objects into segments with an as-cast, while non-generic Add hands the object to the
 * list's own IList.Add. A nested struct enumerator walks the collection by index through its
 * public indexer and Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Primitives
{
    public partial class DimensionSegmentCollection : IList<DimensionSegment>, ICollection, IList, IEnumerable, IEnumerable<DimensionSegment>, ICollection<DimensionSegment>
    {
        /// <summary>
        /// The only storage; it is created in the constructor, so every member can assume it is
        /// non-null.
        /// </summary>
        private List<DimensionSegment> items;

        /// <summary>
        /// Returns the zero-based position of the first equal entry, or -1 when the segment is
        /// absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(DimensionSegment item)
        {
            return this.items.IndexOf(item);
        }

        /// <summary>
        /// The index may equal Count, which appends; anything outside 0..Count makes the list throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, DimensionSegment item)
        {
            this.items.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        /// <summary>
        /// Both accessors accept only 0..Count-1; the setter replaces an entry in place and does
        /// not change Count.
        /// </summary>
        public DimensionSegment this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.items[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.items[index] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(DimensionSegment item)
        {
            this.items.Add(item);
        }

        /// <summary>
        /// Goes through the static helper, which casts the field back to
        /// List&lt;DimensionSegment&gt;; the generic and non-generic Clear end in the same call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            ClearList(this.items);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(DimensionSegment item)
        {
            return this.items.Contains(item);
        }

        /// <summary>
        /// Copies into a typed array starting at arrayIndex; the list throws if the array is too
        /// short for Count entries from that offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(DimensionSegment[] array, int arrayIndex)
        {
            this.items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Read through the helper, so it always matches the non-generic Count, which reads the
        /// list directly.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetListCount(this.items);
            }
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Removes only the first equal entry and reports whether one was found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(DimensionSegment item)
        {
            return this.items.Remove(item);
        }

        /// <summary>
        /// Hands out the list's own enumerator, not the nested struct below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<DimensionSegment> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        /// <summary>
        /// The list's IList.Add rejects a value of any other type with ArgumentException and
        /// returns the new index, e.g. 3 when three segments were already present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int System.Collections.IList.Add(object value)
        {
            return AddToList(this.items, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.Clear()
        {
            ClearList(this.items);
        }

        /// <summary>
        /// A value of another type becomes null through the as-cast, so this then reports whether a
        /// null entry exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool System.Collections.IList.Contains(object value)
        {
            return this.items.Contains(value as DimensionSegment);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        int System.Collections.IList.IndexOf(object value)
        {
            return this.items.IndexOf(value as DimensionSegment);
        }

        /// <summary>
        /// As with Contains, a value that is not a DimensionSegment is inserted as null rather than
        /// refused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.Insert(int index, object value)
        {
            this.items.Insert(index, value as DimensionSegment);
        }

        /// <summary>
        /// Taken from the wrapped list, so this answers false, since a List can grow.
        /// </summary>
        bool System.Collections.IList.IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsListFixedSize(this.items);
            }
        }

        /// <summary>
        /// Both IsReadOnly forms report false, since the wrapped list can be changed.
        /// </summary>
        bool System.Collections.IList.IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsListReadOnly(this.items);
            }
        }

        /// <summary>
        /// A value of another type becomes null here, so the first null entry, if any, is what gets
        /// removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.Remove(object value)
        {
            this.items.Remove(value as DimensionSegment);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.IList.RemoveAt(int index)
        {
            RemoveFromListAt(this.items, index);
        }

        object System.Collections.IList.this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.items[index];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A value of another type is stored as null at that index.
                this.items[index] = value as DimensionSegment;
            }
        }

        /// <summary>
        /// The list's ICollection.CopyTo works on an untyped Array, so the list throws if the
        /// array's element type cannot hold segments or if it is multidimensional.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            CopyListTo(this.items, array, index);
        }

        int System.Collections.ICollection.Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Answers false, since the wrapped list is not thread-safe.
        /// </summary>
        bool System.Collections.ICollection.IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return IsListSynchronized(this.items);
            }
        }

        /// <summary>
        /// Callers that lock for shared access must all lock on this same object.
        /// </summary>
        object System.Collections.ICollection.SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return GetListSyncRoot(this.items);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DimensionSegmentCollection()
        {
            this.items = new List<DimensionSegment>();
        }

        /// <summary>
        /// These helpers accept the list as object and cast it back; passing anything other than
        /// the items list throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearList(object list)
        {
            ((List<DimensionSegment>) list).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list)
        {
            return ((List<DimensionSegment>) list).Count;
        }

        /// <summary>
        /// Uses the non-generic IList.Add so the type check and the returned index come from the
        /// list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object value)
        {
            return ((IList) list).Add(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsListFixedSize(object list)
        {
            return ((IList) list).IsFixedSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsListReadOnly(object list)
        {
            return ((IList) list).IsReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveFromListAt(object list, int index)
        {
            ((List<DimensionSegment>) list).RemoveAt(index);
        }

        /// <summary>
        /// Both arguments arrive as object and are cast to ICollection and Array before the copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyListTo(object list, object array, int index)
        {
            ((ICollection) list).CopyTo((Array) array, index);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsListSynchronized(object list)
        {
            return ((ICollection) list).IsSynchronized;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListSyncRoot(object list)
        {
            return ((ICollection) list).SyncRoot;
        }

        /// <summary>
        /// Walks the collection by position through its public indexer and Count, without taking a
        /// copy of the entries.
        /// </summary>
        public struct Enumerator : IEnumerator<DimensionSegment>, IDisposable, IEnumerator
        {
            private DimensionSegment current;
            private DimensionSegmentCollection collection;
            /// <summary>
            /// Position of the next entry to yield: 0 before the first call, 1 after the first
            /// entry, and so on.
            /// </summary>
            private int index;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal Enumerator(DimensionSegmentCollection list)
            {
                this.collection = list;
                this.index = 0;
                this.current = null;
            }

            public DimensionSegment Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.current;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
            }

            object IEnumerator.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// For two segments, the first two calls yield items 0 and 1 and return true; the third
            /// finds index 2 not below Count and returns false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MoveNext()
            {
                if (this.index < this.collection.Count)
                {
                    this.current = (DimensionSegment) GetItem(this.collection, this.index);
                    this.index += 1;
                    return true;
                }
                // Once the end is reached the index moves past Count, e.g. to 3 for two segments,
                // so further calls keep returning false while Count stays the same.
                this.index = GetCount(this.collection) + 1;
                this.current = null;
                return false;
            }

            /// <summary>
            /// Puts the walk back before the first entry; the next MoveNext yields item 0 again.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset()
            {
                this.index = 0;
                this.current = null;
            }

            /// <summary>
            /// Reads through the collection's indexer, so an index at or past Count throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetItem(object collection, int index)
            {
                return ((DimensionSegmentCollection) collection)[index];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetCount(object collection)
            {
                return ((DimensionSegmentCollection) collection).Count;
            }
        }
    }
}
