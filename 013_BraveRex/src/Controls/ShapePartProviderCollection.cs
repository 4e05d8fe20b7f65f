/*
 * Keeps an ordered list of ShapePartProvider items in step with two trees: each item becomes a
 * visual child of the given parent and a logical child of a CompositeInputShape. The visual side
 * is the parent's own Children when the parent is a ContainerVisual, otherwise a new
 * VisualCollection owned by the parent. Reads such as Count, Contains, IndexOf, the indexer getter
 * and enumeration come only from the internal list. Each mutating call updates the logical parent,
 * the visual collection and the list, then asks a UIElement parent for a new measure pass. The
 * non-generic IList members check the element type and forward to the typed members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;

namespace BraveRex.Controls
{
	// Manages Visual and Logical Parents of the collection of ShapePartProvider objects.
	// Uses equivalent methods to Children.Add() and Children.Remove() but with in a way that 
	// the same API methods that would normally be used for Children collections can be used also for this collection.
	public class ShapePartProviderCollection : ICollection<ShapePartProvider>, IList, IList<ShapePartProvider>, IEnumerable, IEnumerable<ShapePartProvider>, ICollection
	{
		readonly Visual                    m_VisualParent;
		readonly CompositeInputShape       m_LogicalParent;
		/// <summary>
		/// The visual collection and the list must hold the same items in the same order, because
		/// Insert, RemoveAt and the indexer setter use one index for both.
		/// </summary>
		readonly VisualCollection          m_VisualCollection;
		readonly List<ShapePartProvider>   m_LogicalCollection;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapePartProviderCollection(Visual visualParent, CompositeInputShape logicalParent)
		{
			m_VisualParent    = visualParent;
			m_LogicalParent   = logicalParent;
			// A ContainerVisual parent's Children are reused so that the items show up directly as
			// that visual's children.
			ContainerVisual c = visualParent as ContainerVisual;

			if (c != null)
			     m_VisualCollection = c.Children;
			else m_VisualCollection = new VisualCollection(visualParent); 

			m_LogicalCollection = new List<ShapePartProvider>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void invalidate()
		{
			// Ensure that the visual tree is updated again. 
			// Get rendered again and recalculated
			UIElement el = m_VisualParent as UIElement;
			// Only a UIElement parent can be re-measured; any other Visual parent is left as it
			// is.
			if (el != null)
				el.InvalidateMeasure();
		}

		#region ICollection<ShapePartProvider> Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(ShapePartProvider item)
		{
			// Steps run logical parent, then visual collection, then list; an exception in a later
			// step leaves the earlier steps applied.
			m_LogicalParent.AddLogicalChild(item);

			m_VisualCollection.Add(item); 
			m_LogicalCollection.Add(item);

			invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			// The count comes from the visual collection, not the list, so with a ContainerVisual
			// parent every child is removed and unregistered; for example, 2 items in a parent
			// with 3 children removes all 3.
			int count = m_VisualCollection.Count;
			if (count <= 0) return;

			// A snapshot is taken because the visuals can no longer be reached by index once the
			// visual collection is cleared.
			Visual[] list = new Visual[count];
			for (int i = 0; i < count; i++)
				list[i] = m_VisualCollection[i];

			m_VisualCollection.Clear();

			for (int i = 0; i < count; i++)
				m_LogicalParent.RemoveLogicalChild(list[i]);

			m_LogicalCollection.Clear();

			invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Contains(ShapePartProvider item)
		{
			return m_LogicalCollection.Contains(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index)
		{
			((ICollection)m_LogicalCollection).CopyTo(array, index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(ShapePartProvider[] array, int arrayIndex)
		{
			m_LogicalCollection.CopyTo(array, arrayIndex);
		}

		public virtual int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_LogicalCollection.Count; }
		}

		public bool IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { Contract.Ensures(Contract.Result<bool>() == false); return false; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(ShapePartProvider item)
		{
			return m_LogicalCollection.IndexOf(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(int index, ShapePartProvider item)
		{
			m_LogicalParent.AddLogicalChild(item);

			m_VisualCollection.Insert(index, item);
			m_LogicalCollection.Insert(index, item);

			invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Remove(ShapePartProvider item)
		{
			// The logical removal and the measure request run even when the item is absent; only
			// the list result tells the caller whether anything was removed.
			m_VisualCollection.Remove(item);		// does not throw an exception if not contained.
			m_LogicalParent.RemoveLogicalChild(item);

			bool ok = m_LogicalCollection.Remove(item);
			invalidate();
			return ok;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index)
		{
			// The visual is removed first, then the list item at the same index is read so that it
			// can be unregistered as a logical child.
			m_VisualCollection.RemoveAt(index);

			ShapePartProvider item = m_LogicalCollection[index];
			m_LogicalParent.RemoveLogicalChild(item);

			m_LogicalCollection.RemoveAt(index);
			invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator<ShapePartProvider> GetEnumerator()
		{
			return m_LogicalCollection.GetEnumerator();
		}

		#endregion ICollection<ShapePartProvider> Members

		#region IList, IEnumerable Members

		[ContractVerification(false)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		static void verify(object e)
		{
			// Null or any non-ShapePartProvider value fails this requirement; if the check is not
			// enforced, verifiedCast's `as` yields null for such values.
			Contract.Requires(e is ShapePartProvider, "ShapePartProviderCollection: Object value must be derived from 'ShapePartProvider'!");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		ShapePartProvider verifiedCast(object e)
		{
			verify(e);
			return e as ShapePartProvider;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int IList.Add(object value)
		{
			         Add(verifiedCast(value));
			// The item is appended, so its index is Count - 1; with 3 items the new one lands at
			// index 3, Count becomes 4, and 3 is returned.
			return   Count - 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.Clear()
		{
			Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		bool IList.Contains(object value)
		{
			return Contains(verifiedCast(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		int IList.IndexOf(object value)
		{
			return IndexOf(verifiedCast(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.Insert(int index, object value)
		{
			Insert(index, verifiedCast(value));
		}

		bool IList.IsFixedSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { Contract.Ensures(Contract.Result<bool>() == false); return false; }
		}

		bool IList.IsReadOnly
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return  IsReadOnly; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.Remove(object value)
		{
			Remove(verifiedCast(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IList.RemoveAt(int index)
		{
			RemoveAt(index);
		}

		object IList.this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this[index]; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set { this[index] = verifiedCast(value); }
		}

		#endregion IList, IEnumerable Members

		#region ICollection Members (IsSynchronized, SyncRoot)

		public virtual bool IsSynchronized
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_VisualCollection.IsSynchronized && ((ICollection)m_LogicalCollection).IsSynchronized; }
		}

		public virtual object SyncRoot
		{
			// The collection itself serves as the lock object for callers.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return this; }
		}

		public ShapePartProvider this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return m_LogicalCollection[index]; }

			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
				ShapePartProvider oldItem = m_LogicalCollection[index];
				// Setting the same item again returns early with no tree changes and no measure
				// request.
				if (oldItem.Equals(value)) return;

				// The old item is unregistered before the new one takes its index in the visual
				// collection and is registered.
				m_LogicalParent.RemoveLogicalChild(oldItem);

				m_VisualCollection  [index] = value;
				m_LogicalParent.AddLogicalChild   (value);

				m_LogicalCollection [index] =        value;

				invalidate();
			} 
		}

		#endregion ICollection Members (IsSynchronized, SyncRoot)

		#region IEnumerable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator is the list's enumerator, so it walks the list's items
			// and order.
			return this.GetEnumerator();
		}

		#endregion IEnumerable Members
	}
}
