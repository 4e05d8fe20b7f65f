/*
 * Holds an ordered list of DimensionSegment objects in a private List that the constructor
 * creates. The generic and non-generic list and collection members pass their work straight to
 * that List, so order, index checks and exceptions follow List rules. The non-generic IList
 * members take plain objects and convert them with a type cast before passing them on. A nested
 * struct offers a separate enumerator that steps through the collection by index, using the public
 * Count and indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BraveRex.Controls.OldPrimitives
{
    public class DimensionSegmentCollection : IList<DimensionSegment>, ICollection, IList
    {
        /// <summary>
        /// The only storage for the segments; it is set in the constructor, so every member can use
        /// it without a null check.
        /// </summary>
        List<DimensionSegment> items;

        #region IList<DimensionSegment> Members

        public int IndexOf(DimensionSegment item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, DimensionSegment item)
        {
            items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public DimensionSegment this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value;
            }
        }

        #endregion

        #region ICollection<DimensionSegment> Members

        public void Add(DimensionSegment item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public bool Contains(DimensionSegment item)
        {
            return items.Contains(item);
        }

        public void CopyTo(DimensionSegment[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public int Count => items.Count;

        /// <summary>
        /// Always false, because Add, Insert, Remove and the indexer setter all change the List.
        /// </summary>
        public bool IsReadOnly => false;

        public bool Remove(DimensionSegment item)
        {
            return items.Remove(item);
        }

        #endregion

        #region IEnumerable<DimensionSegment> Members

        /// <summary>
        /// Returns the List's own enumerator, so changing the collection during a foreach makes the
        /// next MoveNext throw InvalidOperationException.
        /// </summary>
        public IEnumerator<DimensionSegment> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Структура для перебора объектов в коллекции
        /// </summary>
        public struct Enumerator : IEnumerator<DimensionSegment>
        {
            DimensionSegment currentObjectCC;
            DimensionSegmentCollection listCC;
            int indexCC;

            /// <summary>
            /// Starts before the first element: the index is 0 and Current stays null until
            /// MoveNext is called.
            /// </summary>
            internal Enumerator(DimensionSegmentCollection list)
            {
                this.currentObjectCC = null;
                this.listCC = list;
                this.indexCC = 0;
            }

            /// <summary>
            /// indexCC always points at the next element to read. With Count 2, the calls return
            /// items 0 and 1 with true, then false.
            /// </summary>
            public bool MoveNext()
            {
                if (indexCC < listCC.Count)
                {
                    currentObjectCC = listCC[indexCC];
                }
                else
                {
                    // Moving the index past Count keeps later calls on the end branch, so each one
                    // again returns false with a null Current.
                    indexCC = listCC.Count + 1;
                    currentObjectCC = null;
                    return false;
                }
                indexCC++;
                return true;
            }

            public void Reset()
            {
                // Rewinds to the state the constructor gives, so the next MoveNext reads item 0
                // again.
                indexCC = 0;
                currentObjectCC = null;
            }

            /// <summary>
            /// Null before the first MoveNext and after the end has been reached.
            /// </summary>
            public DimensionSegment Current => currentObjectCC;

            object IEnumerator.Current => currentObjectCC;

            public void Dispose()
            {
            }
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// Копирует объекты коллекции в массив <see cref="Array"/>, с указанного индекса.
        /// </summary>
        /// <param name="array">Массив объектов для копирования.</param>
        /// <param name="index">Индекс, с которого копируем.</param>
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        int ICollection.Count => items.Count;

        /// <summary>
        /// Both sync members come from the List's ICollection view, so locking on SyncRoot locks
        /// the same object the List reports.
        /// </summary>
        bool ICollection.IsSynchronized => ((ICollection)items).IsSynchronized;

        object ICollection.SyncRoot => ((ICollection)items).SyncRoot;

        #endregion

        #region IList Members

        int IList.Add(object value)
        {
            // The List's non-generic Add throws ArgumentException for a value that is not a
            // DimensionSegment, and on success returns the index of the new item.
            return ((IList)items).Add(value);
        }

        void IList.Clear()
        {
            items.Clear();
        }

        bool IList.Contains(object value)
        {
            return items.Contains(value as DimensionSegment);
        }

        int IList.IndexOf(object value)
        {
            return items.IndexOf(value as DimensionSegment);
        }

        void IList.Insert(int index, object value)
        {
            items.Insert(index, value as DimensionSegment);
        }

        bool IList.IsFixedSize => ((IList)items).IsFixedSize;

        bool IList.IsReadOnly => ((IList)items).IsReadOnly;

        void IList.Remove(object value)
        {
            items.Remove(value as DimensionSegment);
        }

        void IList.RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value as DimensionSegment;
            }
        }

        #endregion

        /// <summary>
        /// Создает экземпляр объекта <see cref="DimensionSegmentCollection"/>.
        /// </summary>
        public DimensionSegmentCollection()
        {
            // Created empty, so Count is 0 until items are added.
            items = new List<DimensionSegment>();
        }
    }
}
