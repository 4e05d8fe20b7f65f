/*
 * Keeps an ordered set of shape parts in four parallel stores: a WPF VisualCollection, a list, and
 * two dictionaries keyed by each part's Name and by its Visual. All of these are exposed through
 * list, collection and both dictionary interfaces. Add, Insert, Remove, RemoveAt, Clear and the
 * int indexer update the stores together, attach or detach the part's visual as a logical child of
 * the input shape when one is set, and then invalidate the owner's measure. The list and the
 * visual collection share indices. The interface-specific members check keys against the part and
 * forward to those core methods.
 */
namespace BraveRex.Controls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows;
	using BraveRex.Controls.Primitives;
	
	#region Using System.Windows.Media
	using System.Windows.Media;
	
	#endregion

	public class ShapePartCollection<T> : ICollection, IEnumerable<T>, IList, ICollection<T>, IEnumerable<KeyValuePair<Visual, T>>, IEnumerable<KeyValuePair<string, T>>, IDictionary<Visual, T>, IDictionary<string, T>, IList<T> where T : class, IShapePart
	{
		/// <summary>
		/// Owner whose measure is invalidated after each change; it is only acted on when it is a
		/// UIElement.
		/// </summary>
		private readonly Visual oOwner;
		/// <summary>
		/// Optional shape that receives logical-child registrations; when null, visuals are only
		/// added to the visual collection.
		/// </summary>
		private readonly InputShape iShape;
		private readonly VisualCollection vColl;
		/// <summary>
		/// Defines the collection's order and Count; its indices match vColl, so RemoveAt and
		/// Insert use one index for both.
		/// </summary>
		private readonly List<T> kList;
		private readonly Dictionary<string, T> kNameDict;
		private readonly Dictionary<Visual, T> kVisDict;
		
		#region ICollection<T> Members
		
		/// <summary>
		/// Called at the end of every mutating method so that layout is redone after the set of
		/// parts changes.
		/// </summary>
		private void UpdateVisual()
		{
			UIElement vis = oOwner as UIElement;
		
			if (vis != null)
				vis.InvalidateMeasure();
		}

		public void Add(T item)
		{
			Visual visItem = item.Visual;
			
			this.SetLogicalParent(visItem);
			this.vColl.Add(visItem);
			this.kNameDict.Add(item.Name, item);
			this.kVisDict.Add(item.Visual, item);
			this.kList.Add(item);
			
			this.UpdateVisual();
		}

		protected void SetLogicalParent(Visual visual)
		{
			if (this.iShape != null)
				this.iShape.AddLogicalChild(visual);
		}
		
		/// <summary>
		/// Does nothing when there are no visuals, so clearing an empty collection does not
		/// invalidate the owner.
		/// </summary>
		public void Clear()
		{
			int viscount = this.vColl.Count;
			
			if (viscount > 0)
			{
				// The visuals are copied out first so they can still be detached as logical
				// children after the visual collection has been emptied.
				Visual[] children = new Visual[viscount];
				
				for (int i = 0; i < viscount; i++)
					children[i] = this.vColl[i];
				
				this.vColl.Clear();
				
				for (int i = 0; i < viscount; i++)
					this.ClearLogicalParent(children[i]);
				
				this.kNameDict.Clear();
				this.kVisDict.Clear();
				this.kList.Clear();
				
				this.UpdateVisual();
			}
		}

		protected void ClearLogicalParent(Visual visual)
		{
			if (this.iShape != null)
				this.iShape.RemoveLogicalChild(visual);
		}

		public bool Contains(T item)
		{
			return this.kList.Contains(item);
		}

		public void CopyTo(Array array, int index)
		{
			((ICollection)this.kList).CopyTo(array, index);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			this.kList.CopyTo(array, arrayIndex);
		}

		public virtual int Count
		{
			get
			{
				return this.kList.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public int IndexOf(T item)
		{
			return this.kList.IndexOf(item);
		}

		public void Insert(int index, T item)
		{
			Visual visItem = item.Visual;
			
			this.SetLogicalParent(visItem);
			this.vColl.Insert(index, visItem);
			this.kNameDict.Add(item.Name, item);
			this.kVisDict.Add(visItem, item);
			this.kList.Insert(index, item);
			
			this.UpdateVisual();
		}

		/// <summary>
		/// The visual and dictionary entries are removed whether or not the item was present; the
		/// result comes only from the list removal.
		/// </summary>
		public bool Remove(T item)
		{
			Visual visItem = item.Visual;
			
			this.vColl.Remove(visItem);
			this.ClearLogicalParent(visItem);
			this.kNameDict.Remove(item.Name);
			this.kVisDict.Remove(visItem);
			bool result = this.kList.Remove(item);
			
			this.UpdateVisual();
			
			return result;
		}

		/// <summary>
		/// The item is read before any removal because its Name and Visual are needed to remove its
		/// dictionary entries.
		/// </summary>
		public void RemoveAt(int index)
		{
			T item = this.kList[index];
			Visual visItem = item.Visual;
			
			this.vColl.RemoveAt(index);
			this.ClearLogicalParent(visItem);
			this.kNameDict.Remove(item.Name);
			this.kVisDict.Remove(visItem);
			this.kList.RemoveAt(index);
			
			this.UpdateVisual();
		}

		#endregion //ICollection<T> Members

		#region ICollection Members
		
		public virtual bool IsSynchronized
		{
			get
			{
				// Reports true only when both the visual collection and the list report being
				// synchronized.
				return this.vColl.IsSynchronized && ((ICollection)this.kList).IsSynchronized;
			}
		}

		public virtual object SyncRoot
		{
			get
			{
				return this;
			}
		}
		#endregion //ICollection Members

		#region IList<T> and IList Members

		public T this[int index]
		{
			get
			{
				return this.kList[index];
			}
			set
			{
				T oldValue = this.kList[index];
				
				// Assigning an item equal to the current one at that index changes nothing, so no
				// detach, reattach or re-measure happens.
				if (oldValue.Equals(value))
					return;
				
				Visual oldValVis = oldValue.Visual;
				
				this.ClearLogicalParent(oldValVis);
				this.kNameDict.Remove(oldValue.Name);
				this.kVisDict.Remove(oldValVis);
				// The replacement takes the same index in both the visual collection and the list,
				// so the position is kept.
				this.vColl[index] = value.Visual;
				
				this.SetLogicalParent(value.Visual);
				this.kNameDict.Add(value.Name, value);
				this.kVisDict.Add(value.Visual, value);
				this.kList[index] = value;
				
				this.UpdateVisual();
			}
		}
		
		public IEnumerator<T> GetEnumerator()
		{
			return this.kList.GetEnumerator();
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion //IList<T> and IList Members

		#region IList Members
		
		/// <summary>
		/// Uses an "as" cast, so a value that is not a T becomes null before it is passed on.
		/// </summary>
		private T ConvertObject(object value)
		{
			return value as T;
		}
		
		int IList.Add(object value)
		{
			this.Add(ConvertObject(value));
			
			// Add always appends, so the new item's index is the last one; with two items already
			// present it returns 2.
			return this.Count - 1;
		}

		void IList.Clear()
		{
			this.Clear();
		}

		bool IList.Contains(object value)
		{
			return this.Contains(ConvertObject(value));
		}

		int IList.IndexOf(object value)
		{
			return this.IndexOf(ConvertObject(value));
		}

		void IList.Insert(int index, object value)
		{
			this.Insert(index, ConvertObject(value));
		}
		
		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		bool IList.IsReadOnly
		{
			get
			{
				return this.IsReadOnly;
			}
		}

		void IList.Remove(object value)
		{
			this.Remove(ConvertObject(value));
		}

		void IList.RemoveAt(int index)
		{
			this.RemoveAt(index);
		}
		
		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = ConvertObject(value);
			}
		}
		
		#endregion //IList Members

		#region IDictionary<string, T> Members

		void IDictionary<string, T>.Add(string key, T value)
		{
			// The key must match the part's Name because the name dictionary is filled from that
			// property, not from the key.
			if (key != value.Name)
				throw new ArgumentException("The provided key must equal the 'Name' property of the value.");
			
			this.Add(value);
		}

		bool IDictionary<string, T>.ContainsKey(string key)
		{
			return this.kNameDict.ContainsKey(key);
		}

		ICollection<string> IDictionary<string, T>.Keys
		{
			get
			{
				return this.kNameDict.Keys;
			}
		}

		bool IDictionary<string, T>.Remove(string key)
		{
			// An absent key makes the dictionary lookup throw KeyNotFoundException instead of
			// returning false.
			return this.Remove(this.kNameDict[key]);
		}

		bool IDictionary<string, T>.TryGetValue(string key, out T value)
		{
			return this.kNameDict.TryGetValue(key, out value);
		}

		ICollection<T> IDictionary<string, T>.Values
		{
			get
			{
				return this.kNameDict.Values;
			}
		}

		T IDictionary<string, T>.this[string key]
		{
			get
			{
				return this.kNameDict[key];
			}
			// This is a remove followed by an append, so the new part goes to the end rather than
			// taking the old position. With parts at indices 0, 1 and 2, setting the key of the
			// part at 0 leaves the new part at index 2.
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				
				this.Remove(this.kNameDict[key]);
				this.Add(value);
			}
		}

		#endregion

		#region ICollection<KeyValuePair<string, T>> Members

		void ICollection<KeyValuePair<string, T>>.Add(KeyValuePair<string, T> item)
		{
			if (item.Key != item.Value.Name)
				throw new ArgumentException();
			
			this.Add(item.Value);
		}

		void ICollection<KeyValuePair<string, T>>.Clear()
		{
			this.Clear();
		}

		/// <summary>
		/// A pair whose key does not match its value's Name throws instead of returning false; a
		/// match checks membership in the list only.
		/// </summary>
		bool ICollection<KeyValuePair<string, T>>.Contains(KeyValuePair<string, T> item)
		{
			if (item.Key != item.Value.Name)
				throw new ArgumentException();
			
			return this.Contains(item.Value);
		}

		/// <summary>
		/// Pairs are written in the name dictionary's enumeration order, which is not tied to the
		/// list order.
		/// </summary>
		void ICollection<KeyValuePair<string, T>>.CopyTo(KeyValuePair<string, T>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<string, T>>)this.kNameDict).CopyTo(array, arrayIndex);
		}

		int ICollection<KeyValuePair<string, T>>.Count
		{
			get
			{
				return this.Count;
			}
		}

		bool ICollection<KeyValuePair<string, T>>.IsReadOnly
		{
			get
			{
				return this.IsReadOnly;
			}
		}

		bool ICollection<KeyValuePair<string, T>>.Remove(KeyValuePair<string, T> item)
		{
			if (item.Key != item.Value.Name)
				throw new ArgumentException();
			
			return this.Remove(item.Value);
		}
		#endregion

		#region IDictionary<Visual, T> Members

		/// <summary>
		/// The key must match the part's Visual because the visual dictionary is filled from that
		/// property.
		/// </summary>
		void IDictionary<Visual, T>.Add(Visual key, T value)
		{
			if (key != value.Visual)
				throw new ArgumentException("The provided key must equal the 'Visual' property of the value.");
			
			this.Add(value);
		}

		bool IDictionary<Visual, T>.ContainsKey(Visual key)
		{
			return this.kVisDict.ContainsKey(key);
		}

		ICollection<Visual> IDictionary<Visual, T>.Keys
		{
			get
			{
				return this.kVisDict.Keys;
			}
		}

		/// <summary>
		/// As with the name-keyed removal, a visual that is not present throws from the dictionary
		/// lookup.
		/// </summary>
		bool IDictionary<Visual, T>.Remove(Visual key)
		{
			return this.Remove(this.kVisDict[key]);
		}

		bool IDictionary<Visual, T>.TryGetValue(Visual key, out T value)
		{
			return this.kVisDict.TryGetValue(key, out value);
		}

		ICollection<T> IDictionary<Visual, T>.Values
		{
			get
			{
				return this.kVisDict.Values;
			}
		}

		T IDictionary<Visual, T>.this[Visual key]
		{
			get
			{
				return this.kVisDict[key];
			}
			// Like the name-keyed setter, the replacement is appended at the end instead of taking
			// the removed part's index.
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				
				this.Remove(this.kVisDict[key]);
				this.Add(value);
			}
		}

		void ICollection<KeyValuePair<Visual, T>>.Add(KeyValuePair<Visual, T> item)
		{
			if (item.Key != item.Value.Visual)
				throw new ArgumentException();
			
			this.Add(item.Value);
		}

		void ICollection<KeyValuePair<Visual, T>>.Clear()
		{
			this.Clear();
		}

		bool ICollection<KeyValuePair<Visual, T>>.Contains(KeyValuePair<Visual, T> item)
		{
			if (item.Key != item.Value.Visual)
				throw new ArgumentException();
			
			return this.Contains(item.Value);
		}

		void ICollection<KeyValuePair<Visual, T>>.CopyTo(KeyValuePair<Visual, T>[] array, int arrayIndex)
		{
			((ICollection<KeyValuePair<Visual, T>>)this.kVisDict).CopyTo(array, arrayIndex);
		}

		int ICollection<KeyValuePair<Visual, T>>.Count
		{
			get
			{
				return this.Count;
			}
		}

		bool ICollection<KeyValuePair<Visual, T>>.IsReadOnly
		{
			get
			{
				return this.IsReadOnly;
			}
		}

		bool ICollection<KeyValuePair<Visual, T>>.Remove(KeyValuePair<Visual, T> item)
		{
			if (item.Key != item.Value.Visual)
				throw new ArgumentException();
			
			return this.Remove(item.Value);
		}

		/// <summary>
		/// Enumerates visual and part pairs in the visual dictionary's own order, whereas the plain
		/// enumerator follows the list.
		/// </summary>
		IEnumerator<KeyValuePair<Visual, T>> IEnumerable<KeyValuePair<Visual, T>>.GetEnumerator()
		{
			return this.kVisDict.GetEnumerator();
		}

		#endregion

		#region IEnumerable<KeyValuePair<string, T>> Members

		/// <summary>
		/// Enumerates name and part pairs in the name dictionary's own order, not in list order.
		/// </summary>
		IEnumerator<KeyValuePair<string, T>> IEnumerable<KeyValuePair<string, T>>.GetEnumerator()
		{
			return this.kNameDict.GetEnumerator();
		}

		#endregion
	}
}
