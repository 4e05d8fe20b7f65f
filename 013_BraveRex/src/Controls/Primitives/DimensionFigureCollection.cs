/*
 * Wraps a private List of DimensionFigure so it can be used both as a typed list and as a
 * non-generic IList. Every member passes straight through to that list, so order, duplicates,
 * nulls and index checks follow List<T>. The typed and non-generic views share the same storage,
 * so a change through one is seen through the other. A nested Enumerator struct can walk the items
 * by index through the public indexer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BraveRex.Controls.Primitives
{
	public class DimensionFigureCollection : IList<DimensionFigure>, IList
	{
		/// <summary>
		/// Backing store for every member below.
		/// </summary>
		private List<DimensionFigure> DimensionFigures;

		/// <summary>
		/// Copies the given sequence once; later changes to the source are not seen here.
		/// </summary>
		public DimensionFigureCollection(IEnumerable<DimensionFigure> collection)
		{
			DimensionFigures = new List<DimensionFigure>(collection);
		}

		public DimensionFigureCollection(int capacity)
		{
			DimensionFigures = new List<DimensionFigure>(capacity);
		}

		public IEnumerator<DimensionFigure> GetEnumerator()
		{
			return DimensionFigures.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return DimensionFigures.GetEnumerator();
		}

		public int IndexOf(DimensionFigure item)
		{
			return DimensionFigures.IndexOf(item);
		}

		public void Insert(int index, DimensionFigure item)
		{
			DimensionFigures.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			DimensionFigures.RemoveAt(index);
		}

		public DimensionFigure this[int index]
		{
			get { return DimensionFigures[index]; }
			set { DimensionFigures[index] = value; }
		}

		public void Add(DimensionFigure item)
		{
			DimensionFigures.Add(item);
		}

		public void Clear()
		{
			DimensionFigures.Clear();
		}

		public bool Contains(DimensionFigure item)
		{
			return DimensionFigures.Contains(item);
		}

		public void CopyTo(DimensionFigure[] array, int arrayIndex)
		{
			DimensionFigures.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return DimensionFigures.Count; }
		}

		public bool IsReadOnly
		{
			// Always false: callers may add, remove and replace items.
			get { return false; }
		}

		public bool Remove(DimensionFigure item)
		{
			return DimensionFigures.Remove(item);
		}

		/// <summary>
		/// Delegates to the list's non-generic Add, which rejects a value that is not a
		/// DimensionFigure and returns the new item's index.
		/// </summary>
		int IList.Add(object value)
		{
			return ((IList)DimensionFigures).Add(value);
		}

		void IList.Clear()
		{
			DimensionFigures.Clear();
		}

		bool IList.Contains(object value)
		{
			// The as-cast turns a value of another type into null, so the lookup searches for a
			// null entry instead.
			return DimensionFigures.Contains(value as DimensionFigure);
		}

		int IList.IndexOf(object value)
		{
			return DimensionFigures.IndexOf(value as DimensionFigure);
		}

		void IList.Insert(int index, object value)
		{
			DimensionFigures.Insert(index, value as DimensionFigure);
		}

		bool IList.IsFixedSize
		{
			get { return ((IList)DimensionFigures).IsFixedSize; }
		}

		bool IList.IsReadOnly
		{
			get { return ((IList)DimensionFigures).IsReadOnly; }
		}

		void IList.Remove(object value)
		{
			DimensionFigures.Remove(value as DimensionFigure);
		}

		void IList.RemoveAt(int index)
		{
			DimensionFigures.RemoveAt(index);
		}

		object IList.this[int index]
		{
			get { return DimensionFigures[index]; }
			set { DimensionFigures[index] = value as DimensionFigure; }
		}

		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)DimensionFigures).CopyTo(array, index);
		}

		int ICollection.Count
		{
			get { return DimensionFigures.Count; }
		}

		bool ICollection.IsSynchronized
		{
			get { return ((ICollection)DimensionFigures).IsSynchronized; }
		}

		object ICollection.SyncRoot
		{
			get { return ((ICollection)DimensionFigures).SyncRoot; }
		}

		/// <summary>
		/// Walks the collection by position, reading each item through the indexer rather than
		/// through the backing list.
		/// </summary>
		public struct Enumerator : IEnumerator<DimensionFigure>
		{
			private DimensionFigure current;
			private readonly DimensionFigureCollection collection;
			private int index;

			internal Enumerator(DimensionFigureCollection list)
			{
				collection = list;
				index = 0;
				current = null;
			}

			public DimensionFigure Current
			{
				get { return current; }
			}

			public void Dispose()
			{
			}

			object IEnumerator.Current
			{
				get { return current; }
			}

			public bool MoveNext()
			{
				if (index < collection.Count)
				{
					current = collection[index];
					index++;
					return true;
				}

				// With Count 2, calls return true, true and then false, leaving index at 3 and
				// Current null.
				index = collection.Count + 1;
				current = null;
				return false;
			}

			public void Reset()
			{
				index = 0;
				current = null;
			}
		}
	}
}
