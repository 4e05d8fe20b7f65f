/*
 * Keeps a selected index and item in step with a wrapped ObservableCollection, raising Index and
 * Selected notifications. Accepted Index changes, Insertion writes and every list change event all
 * pass through SelectionChanged, which clamps the index and records the newly selected item. With
 * cloning on, a deep copy of the selection is kept apart, and Insertion puts items at the front
 * with an optional size cap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Linq;

namespace BraveRex.Data
{
	public class SelectableCollection<T> : BaseData where T : BaseData, new()
	{
		ObservableCollection<T> items;
		Int32 index;
		Boolean useClone;
		T insertion;
		/// <summary>
		/// Item-count cap applied by the Insertion setter; zero or negative means no cap.
		/// </summary>
		Int32 maxInsertions;
		/// <summary>
		/// Item found at the selected index after the last update, used to tell whether a list
		/// change altered the selection.
		/// </summary>
		T lastSelected;

		public SelectableCollection(ObservableCollection<T> items)
		{
			this.index = 0;
			this.useClone = false;
			this.insertion = null;
			this.maxInsertions = -1;
			this.SetupItems(items, false, -1);
		}
		public SelectableCollection(ObservableCollection<T> items, Boolean useClone)
		{
			this.index = 0;
			this.useClone = false;
			this.insertion = null;
			this.maxInsertions = -1;
			this.SetupItems(items, useClone, -1);
		}
		public SelectableCollection(ObservableCollection<T> items, Int32 maxInsertions)
		{
			this.index = 0;
			this.useClone = false;
			this.insertion = null;
			this.maxInsertions = -1;
			this.SetupItems(items, false, maxInsertions);
		}
		public SelectableCollection(ObservableCollection<T> items, Boolean useClone, Int32 maxInsertions)
		{
			this.index = 0;
			this.useClone = false;
			this.insertion = null;
			this.maxInsertions = -1;
			this.SetupItems(items, useClone, maxInsertions);
		}

		void SetupItems(ObservableCollection<T> items, Boolean useClone, Int32 maxInsertions)
		{
			this.items = items != null ? items : new ObservableCollection<T>();
			this.items.CollectionChanged += OnItemsCollectionChanged;
			this.lastSelected = SelectableCollection<T>.GetSelected(this.items, this.index);
			this.useClone = useClone;
			if (this.useClone)
				this.index = SelectionChanged(this.items, this.items, this.index, this.index);
			this.maxInsertions = maxInsertions;
		}

		public ObservableCollection<T> Items { get { return this.items; } }

		public T this[Int32 index]
		{
			get { return SelectableCollection<T>.GetSelected(items, index); }
			set
			{
				Int32 i = SelectableCollection<T>.SetSelected(items, index, value);
				// Replacing the selected item re-runs the Index setter so the change notifications
				// fire; a failed set returns -1, which never matches.
				if (i == this.index)
					this.Index = i;
			}
		}

		public Int32 Index
		{
			get { return index; }
			set
			{
				// Out-of-range values, including any value on an empty list, are ignored without
				// notification.
				if (value >= 0 && value < items.Count)
				{
					Int32 i = index;
					index = value;
					OnPropertyChanged("Index");
					this.index = SelectionChanged(items, items, i, this.index);
				}
			}
		}

		[XmlIgnore]
		public T Selected
		{
			get { return SelectableCollection<T>.GetSelected(items, index); }
			set
			{
				for (Int32 i = 0; i < items.Count; ++i)
					if (items[i] == value) { this.Index = i; break; }
			}
		}

		[XmlIgnore]
		public T Insertion
		{
			get { return this.useClone ? this.insertion : this.Selected; }
			set
			{
				T item = this.useClone ? value.DeepClone() : value;
				int csi = items.IndexOf(item);

				// A new item goes to the front; with maxInsertions 5 and five items, a sixth
				// insert drops the last item. An item that IndexOf already finds is moved to the
				// front instead.
				if (csi < 0)
				{
					items.Insert(0, item);
					if (this.maxInsertions > 0 && items.Count > this.maxInsertions)
						items.RemoveAt(items.Count - 1);
				}
				else
				{
					items.Move(csi, 0);
				}

				Index = SelectionChanged(items, items, index, 0);
				OnPropertyChanged("Insertion");
			}
		}

		public T SelectedClone
		{
			get { return this.insertion; }
			set { this.insertion = value.DeepClone(); OnPropertyChanged("SelectedClone"); }
		}

		void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Compares the old selection with whatever now sits at the same index; removing item 0
			// leaves the index at 0 but changes the item, so Selected fires.
			this.index = SelectionChanged(new T[] { this.lastSelected }, items, 0, index);
		}

		Int32 SelectionChanged(IList oldItems, IList newItems, Int32 oldIndex, Int32 newIndex)
		{
			T oldValue = SelectableCollection<T>.GetSelected(oldItems, oldIndex);

			// Clamps to the last item: a count of 3 with index 5 gives 2, and an empty list gives
			// 0, whose lookup yields null.
			if (newItems != null && newIndex >= newItems.Count)
			{
				newIndex = newItems.Count - 1;
				if (newIndex < 0)
					newIndex = 0;
				this.OnPropertyChanged("Index");
			}

			T newValue = SelectableCollection<T>.GetSelected(newItems, newIndex);

			if (!(oldValue == newValue))
				this.OnPropertyChanged("Selected");

			if (this.useClone)
				if (newValue != null)
					this.SelectedClone = newValue;

			this.lastSelected = newValue;
			return newIndex;
		}

		#region Utility

		public static T GetSelected(IList items, Int32 index)
		{
			// A null list, a negative or out-of-range index, or an item not of type T all give
			// null.
			if (items == null || index < 0) return null;
			if (!(index < items.Count)) return null;
			return items[index] as T;
		}

		public static Int32 SetSelected(IList items, Int32 index, T item)
		{
			if (items == null || index < 0) return -1;
			if (!(index < items.Count)) return -1;
			if (item == null) return -1;
			items[index] = item;
			return index;
		}

		#endregion
	}
}
