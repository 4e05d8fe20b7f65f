using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Xml.Schema;
using System.Xml.Serialization;
using BraveRex.Common;

namespace BraveRex.Data
{
	[Serializable]
	public partial class MultiSelectableCollection<T> : BaseData where T : BaseData, new()
	{
		/// <summary>
		/// Selectors hold indices into this list; every change to it is mirrored onto each
		/// selector's Index by OnItemsCollectionChanged.
		/// </summary>
		private ObservableCollection<T> _items;
		private bool _useClone;
		private int _maxInsertions;
		private SelectorList<T> _selectors;

		/// <summary>
		/// Subscribes to both collections, so _items and _selectors must already exist when this
		/// runs. A list made without arguments (the XML reader's, a material list) gives its
		/// selectors an editable clone of the selected item.
		/// </summary>
		public MultiSelectableCollection() : this(true) { }

		/// <summary>No insertion cap (-1).</summary>
		public MultiSelectableCollection(bool useClone)
		{
			_items = new ObservableCollection<T>();
			_selectors = new SelectorList<T>();
			Initialize(useClone, -1);
		}

		public MultiSelectableCollection(int maxInsertions) : this(false, maxInsertions) { }

		public MultiSelectableCollection(bool useClone, int maxInsertions)
		{
			_items = new ObservableCollection<T>();
			_selectors = new SelectorList<T>();
			Initialize(useClone, maxInsertions);
		}

		private void Initialize(bool useClone, int maxInsertions)
		{
			_useClone = useClone;
			_maxInsertions = maxInsertions;
			_items.CollectionChanged += OnItemsCollectionChanged;
			_selectors.CollectionChanged += OnSelectorsCollectionChanged;
		}

		/// <summary>
		/// Whether the selectors this collection creates filter their view.
		/// </summary>
		[XmlIgnore]
		public bool EnforceFilter { get; set; } = true;

		public ObservableCollection<T> Items
		{
			get { return _items; }
			set { _items = value; }
		}

		[XmlIgnore]
		public SelectorList<T> Selectors
		{
			get { return _selectors; }
			set
			{
				if(value == null || ReferenceEquals(value, _selectors)) return;

				// Unsubscribe first so the old list stops driving attach/detach once it is
				// replaced.
				_selectors.CollectionChanged -= OnSelectorsCollectionChanged;

				// clean-up old selectors
				foreach(Selector<T> s in _selectors) OnSelectorDetached(s);
				
				// initialize the new list
				_selectors = value;

				// attach new selectors
				foreach(Selector<T> s in _selectors) OnSelectorAttached(s);

				_selectors.CollectionChanged += OnSelectorsCollectionChanged;
			}
		}

		protected virtual void OnSelectorDetached(Selector<T> selector)
		{
			if(selector == null) return;

			selector.ItemsRetriever -= OnRetrieveSelectorItems;
			selector.View.Source = null;
		}

		protected virtual void OnSelectorAttached(Selector<T> selector)
		{
			if(selector == null) return;

			selector.ItemsRetriever += OnRetrieveSelectorItems;
			selector.View.Source = _items;

			// Reassigning Index makes the selector build its clone when cloning is on and none
			// exists yet.
			if(_useClone && selector.SelectedClone == null)	selector.Index = selector.Index; // update clone
		}

		public void Sort()
		{
			Sort(Comparer<T>.Default);
		}

		public void Sort(IComparer<T> comparer)
		{
			// track the original position of every item
			int[] origins = new int[_items.Count];
			for(int i = origins.Length - 1; i >= 0; --i) origins[i] = i;

			// actually sort the items, maintaining the index of all selectors in parallel
			int j;
			T swap;
			int origin;
			// Insertion sort done in place with indexer writes, so the list raises Replace rather
			// than Reset; stable because only a Compare result greater than 0 shifts an item.
			for(int i = 1; i < _items.Count; ++i)
			{
				swap = _items[i];
				origin = origins[i];
				for(j = i; j > 0 && comparer.Compare(_items[j - 1], swap) > 0; --j) {
					_items[j] = _items[j - 1];
					origins[j] = origins[j - 1];
				}
				// Skips writing an item back onto itself, which would raise a needless Replace.
				if(!object.ReferenceEquals(_items[j], swap)) {
					_items[j] = swap;
				}
				origins[j] = origin;
			}

			// Inverts origins into old-to-new positions; origins {2,0,1} gives indices {1,2,0}, so
			// a selector on old index 0 moves to 1.
			int[] indices = new int[origins.Length];
			for(int i = origins.Length - 1; i >= 0; --i) indices[origins[i]] = i;

			// update selectors to have the new index
			if(indices.Length > 0) foreach(Selector<T> s in _selectors) s.Index = indices[s.Index];
		}

		public bool Insert(T newItem, out int index)
		{
			return(Insert(newItem, Comparer<T>.Default, out index));
		}

		public bool Insert(T newItem, IComparer<T> comparer, out int index)
		{
			// First index whose item compares greater than newItem; -1 means append at the end.
			// The scan runs the whole list to catch a duplicate anywhere, so unsorted lists still
			// reject equal items.
			int insertIndex = -1;
			index = 0;

			while(index < Items.Count)
			{
				switch(Math.Sign(comparer.Compare(_items[index], newItem)))
				{
					case(0):
						// already exists
						return(false);
					case(1):
						if(insertIndex < 0) insertIndex = index;
						break;
				}

				++index;
			}

			Items.Insert((insertIndex < 0 ? index : insertIndex), newItem);

			return(true);
		}

		/// <summary>
		/// Uses Comparer`T`.Default.Compare() to search for the item.
		/// </summary>
		public bool Contains(T item)
		{
			return(Contains(item, Comparer<T>.Default));
		}

		/// <summary>
		/// Uses a given IComparer`T` to search for an item.
		/// </summary>
		public bool Contains(T item, IComparer<T> comparer)
		{
			return(IndexOf(item, comparer) >= 0);
		}

		/// <summary>
		/// Uses Comparer`T`.Default.Compare() to search for the item.
		/// </summary>
		/// <returns>The 0-based index of item if found or -1 otherwise.</returns>
		public int IndexOf(T item)
		{
			return(IndexOf(item, Comparer<T>.Default));
		}

		/// <summary>
		/// Uses a given IComparer`T` to search for an item.
		/// </summary>
		/// <returns>The 0-based index of item if found or -1 otherwise.</returns>
		public int IndexOf(T item, IComparer<T> comparer)
		{
			for(int i = Items.Count - 1; i >= 0; --i)
			{
				if(comparer.Compare(_items[i], item) == 0) return (i);
			}

			return(-1);
		}

		public bool UseClone
		{
			get { return _useClone; }
			set { _useClone = value; }
		}

		public int MaxInsertions
		{
			get { return _maxInsertions; }
			set
			{
				_maxInsertions = value;
				// A negative value means no cap; otherwise trailing items past the cap are removed
				// from the end, each raising its own Remove.
				if(_maxInsertions < 0 || _maxInsertions >= _items.Count) return;

				for(int i = _items.Count - 1; i >= _maxInsertions; --i)
				{
					_items.RemoveAt(i);
				}
			}
		}

		#region event handlers

		private void OnRetrieveSelectorItems(object sender, MultiSelectEventArgs<T> e)
		{
			e.Items = this;
		}

		private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// items changed; check all selectors' indexes
			foreach(Selector<T> s in _selectors) OnItemsCollectionChanged(s, e);
		}

		private void OnItemsCollectionChanged(Selector<T> selector, NotifyCollectionChangedEventArgs e)
		{
			int _index = selector.Index;

			switch(e.Action)
			{
				case(NotifyCollectionChangedAction.Replace):
					selector.Index = _index;
					break;

				case(NotifyCollectionChangedAction.Add):
					// An insertion at or before the selection pushes it right by the number added,
					// e.g. index 3, two items added at 1, gives 5.
					if(_index >= e.NewStartingIndex) _index += e.NewItems.Count;
					break;

				case(NotifyCollectionChangedAction.Remove):
					// Removal after the selection leaves its index valid; only a refresh is
					// needed.
					if(_index < e.OldStartingIndex)
					{
						selector.Refresh();
						return;
					}
					// "else"
					if(_index >= e.OldStartingIndex + e.OldItems.Count)
					{
						_index -= e.OldItems.Count;
					}
					else
					{
						// When the selected item itself was removed, the selection falls back to
						// the item just before the removed range, or to 0.
						_index = (e.OldStartingIndex == 0 ? 0 : e.OldStartingIndex - 1);
					}
					break;

				case(NotifyCollectionChangedAction.Move):
					// Selection inside the moved block travels with it; selection between the
					// old and new positions shifts opposite to the move direction.
					if(_index >= e.OldStartingIndex && _index < e.OldStartingIndex + e.OldItems.Count)
					{
						_index -= e.OldStartingIndex;
						_index += e.NewStartingIndex;
					}
					else if(_index >= Math.Min(e.NewStartingIndex, e.OldStartingIndex) && _index < Math.Max(e.NewStartingIndex, e.OldStartingIndex) + e.NewItems.Count)
					{
						if(e.NewStartingIndex > e.OldStartingIndex)
						{
							_index -= e.NewItems.Count;
						}
						else
						{
							_index += e.NewItems.Count;
						}
					}
					break;

				case(NotifyCollectionChangedAction.Reset):
					T oldData = default(T);
					if(e.OldItems != null && e.OldItems.Count > 0)
					{
						// Uses the selector's current index to find the previously selected item
						// in the old items.
						oldData = e.OldItems[_index] as T;
					}

					if(oldData != null) // was not default(T)
					{
						_index = e.NewItems.IndexOf(oldData);
					}

					// Clamp into [0, Count-1], and 0 for an empty or missing new list.
					if(_index < 0 || e.NewItems == null || e.NewItems.Count == 0)
					{
						_index = 0;
					}
					else if(_index >= e.NewItems.Count)
					{
						_index = e.NewItems.Count - 1;
					}

					break;
			}

			// just in case it didn't get updated
			selector.Index = _index;
			selector.Refresh();
		}

		private void OnSelectorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch(e.Action)
			{
				// selectors added, removed or replaced
				case(NotifyCollectionChangedAction.Add):
				case(NotifyCollectionChangedAction.Remove):
				case(NotifyCollectionChangedAction.Replace):
				case(NotifyCollectionChangedAction.Reset):
					// Old selectors are detached before new ones attach, so a Replace never leaves
					// one wired twice.
					if(e.OldItems != null)
					{
						for(int i = e.OldItems.Count - 1; i >= 0; --i)
						{
							OnSelectorDetached(e.OldItems[i] as Selector<T>);
						}
					}
					if(e.NewItems != null)
					{
						for(int i = e.NewItems.Count - 1; i >= 0; --i)
						{
							OnSelectorAttached(e.NewItems[i] as Selector<T>);
						}
					}
					break;
			}
		}
		#endregion

        public void RefreshAllViews()
        {
            foreach (Selector<T> selector in Selectors)
                selector.Refresh();
        }

		[Serializable]
		public class SelectorList<S> : ObservableCollection<Selector<S>> where S : BaseData, new()
		{
			protected override void ClearItems()
			{
				for(int i = Count - 1; i >= 0; --i) RemoveAt(i);
			}
		}
	}
}
