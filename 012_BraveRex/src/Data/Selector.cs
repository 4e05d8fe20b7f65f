/*
 * Tracks one selected position in a MultiSelectableCollection that it never stores: every access
 * raises ItemsRetriever to ask for the current collection. Setting Index checks the value against
 * that collection. When a filter hides the requested item, Index moves to the nearest item the
 * CollectionViewSource accepts, then raises SelectionChanged and property notifications. In clone
 * mode it also refreshes SelectedClone with a copy. Insertion pushes an item to the front, trims
 * to MaxInsertions and selects it. AttachTo and Detach manage the selector's entry in a
 * collection's Selectors list, then re-apply the stored index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Data;

namespace BraveRex.Data
{
    [Serializable()]
    public class Selector<S> : BaseData where S : BaseData, new()
    {
        /// <summary>
        /// -1 means nothing selected; the Index setter rejects negatives, so the property cannot
        /// restore it.
        /// </summary>
        int m_Index = -1;
        /// <summary>
        /// Copy of the selected item, maintained only when the collection's UseClone is set.
        /// </summary>
        S m_Clone;
        /// <summary>
        /// Item the selection last resolved to; compared with the new item to tell whether Selected
        /// changed.
        /// </summary>
        S m_Current;

        /// <summary>
        /// Handlers put the collection to use into MultiSelectEventArgs.Items; GetItems raises this
        /// on every access.
        /// </summary>
        public event EventHandler<MultiSelectEventArgs<S>> ItemsRetriever;
        protected CollectionViewSource m_View = null;
        [XmlIgnore]
        public CollectionViewSource View { get { return m_View; } }

        public event EventHandler<SelectionChangedEventArgs<S>> SelectionChanged;
        public event EventHandler<SelectionChangedEventArgs<S>> SelectionCloneChanged;

        public int Index
        {
            get { return m_Index; }
            set
            {
                if (value < 0) return;
                MultiSelectableCollection<S> curCollection = GetItems();
                // With no collection the value is stored silently, to be re-applied when AttachTo
                // re-reads it.
                if (curCollection == null) { m_Index = value; return; }

                int oldCount = curCollection.Items.Count;
                // Out-of-range values are ignored and leave the selection unchanged.
                if (value >= oldCount) return;

                S oldItem = m_Current, newItem = GetItem(value);
                int newIndex = value;
                if (m_View.View != null)
                {
                    // Example: with 5 items, value 3, and items 3 and 4 filtered out, the forward
                    // scan reaches 5, so the search restarts at 0 and stops at the first visible
                    // item below 3.
                    if (!m_View.View.Contains(newItem))
                    {
                        // find the nearest item that passes the view's filter, wrapping around
                        int i = value + 1;
                        while (i < oldCount && !m_View.View.Contains(GetItem(i))) i++;
                        // If nothing is visible, the second scan ends at value, so the requested
                        // hidden item is selected anyway.
                        if (i >= oldCount)
                        {
                            i = 0;
                            while (i < value && !m_View.View.Contains(GetItem(i))) i++;
                        }
                        newIndex = i;
                        newItem = GetItem(newIndex);
                    }
                    if (newItem != null)
                        m_View.View.MoveCurrentTo(newItem);
                }
                int oldIdx = m_Index;
                m_Index = newIndex;
                m_Current = newItem;
                bool isDiffrernt = (oldItem != newItem);
                // Fires when either the item or the position changed, e.g. the same item now
                // sitting at another index.
                if (SelectionChanged != null && (isDiffrernt || m_Index != oldIdx))
                {
                    SelectionChangedEventArgs<S> eventArgs = new SelectionChangedEventArgs<S>();
                    eventArgs.OldIndex = oldIdx;
                    eventArgs.NewIndex = m_Index;
                    eventArgs.OldItem = oldItem;
                    eventArgs.NewItem = newItem;
                    SelectionChanged(this, eventArgs);
                }
                // Selected is notified only when the item itself changes.
                if (isDiffrernt)
                    OnPropertyChanged("Selected");

                // The clone is replaced for a new item or created when missing; reselecting the
                // same item keeps the existing clone.
                if (curCollection.UseClone && newItem != null && (isDiffrernt || m_Clone == null))
                    SelectedClone = newItem;
                OnPropertyChanged("Index");
            }
        }
        [XmlIgnore]
        public S Selected
        {
            // Reads through GetItem, so it returns null when there is no collection or m_Index is
            // out of range.
            get { return GetItem(m_Index); }
            set // set by item instead of index (if a subclass wants to add it automatically)
            {
                MultiSelectableCollection<S> curCollection = GetItems();
                // Without a collection the given item is ignored and index 0 is stored for later.
                if (curCollection == null) Index = 0;
                else
                {
                    for (int i = 0; i < curCollection.Items.Count; i++)
                    {
                        // First match wins; an item not found leaves the selection unchanged.
                        if (curCollection.Items[i] == value) { Index = i; break; }
                    }
                }
            }
        }

        public S SelectedClone
        {
            get { return m_Clone; }
            set
            {
                S old = m_Clone;
                // Stores the copy made by DeepCloner.XMLClone, not the value passed in.
                m_Clone = value == null ? null : DeepCloner.XMLClone(value);
                if (SelectionCloneChanged != null && old != m_Clone)
                {
                    SelectionChangedEventArgs<S> eventArgs = new SelectionChangedEventArgs<S>();
                    eventArgs.OldItem = old;
                    eventArgs.NewItem = m_Clone;
                    SelectionCloneChanged(this, eventArgs);
                }
                OnPropertyChanged("SelectedClone");
            }
        }

        [XmlIgnore]
        public S Insertion
        {
            get {
                MultiSelectableCollection<S> curCollection = GetItems();
                if (curCollection == null) return null;
                // Clone mode returns the copy, otherwise the live selected item.
                return curCollection.UseClone ? m_Clone : Selected; 
            }
            set
            {
                MultiSelectableCollection<S> curCollection = GetItems();
                if (curCollection == null) return;
                // In clone mode the copy from DeepCloner.DeepClone is what gets inserted or looked
                // up.
                S clone = curCollection.UseClone ? DeepCloner.DeepClone(value) : value;
                int newIndex = curCollection.Items.IndexOf(clone);
                // Example: MaxInsertions 3 with 3 items; a new item makes 4 at the front, then the
                // last is removed, leaving 3. An existing match is moved to the front instead, so
                // nothing is dropped. MaxInsertions of 0 or less means no limit.
                if (newIndex < 0)
                {
                    curCollection.Items.Insert(0, clone);
                    if (curCollection.MaxInsertions > 0 && curCollection.Items.Count > curCollection.MaxInsertions)
                        curCollection.Items.RemoveAt(curCollection.Items.Count - 1);
                }
                else 
                    curCollection.Items.Move(newIndex, 0);
                // The front item is then selected through the normal Index path, so the usual
                // events fire.
                Index = 0;
                OnPropertyChanged("Insertion");
            }
        }

        public Selector()
        {
            m_View = new CollectionViewSource();
        }

        bool m_EnforceFilter;
        /// <summary>
        /// While set, the view shows only the items CheckFilter accepts.
        /// </summary>
        [XmlIgnore]
        public bool EnforceFilter
        {
            get { return m_EnforceFilter; }
            set
            {
                // The guard keeps the filter handler from being added twice or removed when
                // absent.
                if (m_EnforceFilter == value) return;
                m_EnforceFilter = value;
                if (value) m_View.Filter += m_View_Filter; else m_View.Filter -= m_View_Filter;
                // Re-evaluates the filter; has no effect while the view has no source.
                Refresh();
            }
        }

        /// <summary>
        /// Returns false when there is no view to refresh.
        /// </summary>
        public bool Refresh()
        {
            bool res;
            if (m_View.View == null) res = false; else { m_View.View.Refresh(); res = true; }
            return res; 
        }
        /// <summary>
        /// Subclasses override this to hide items while EnforceFilter is on; the base accepts
        /// everything.
        /// </summary>
        public virtual bool CheckFilter(object sender, object item) { return true; }

        #region Attach + Detach
        public void AttachTo(MultiSelectableCollection<S> newCollection, bool detachIfNewEmpty = false)
        {
            MultiSelectableCollection<S> curCollection = GetItems();
            // The same collection, including both being null, is a no-op.
            if (object.ReferenceEquals(curCollection, newCollection)) return;
            // Moving to another collection drops the old registration; moving to null keeps it
            // unless detachIfNewEmpty is set.
            if (curCollection != null && (detachIfNewEmpty || newCollection != null))
            {
                curCollection.Selectors.Remove(this);
            }
            if (newCollection != null)
            {
                newCollection.Selectors.Add(this);
            }
            // Example: a stored index of 7 on a 3-item collection is ignored, and m_Index stays 7.
            Index = m_Index; // re-read from new source
        }

        public void AttachTo(Selector<S> selector, bool detachIfNewEmpty = false)
        {
            if (object.ReferenceEquals(this, selector)) return; // don't attach to self
            if (selector == null) return;
            MultiSelectableCollection<S> curCollection = GetItems();
            // Uses the collection the other selector resolves, then follows the same steps as
            // AttachTo with a collection.
            MultiSelectableCollection<S> newCollection = selector.GetItems();
            if (object.ReferenceEquals(curCollection, newCollection)) return;
            if (curCollection != null && (detachIfNewEmpty || newCollection != null))
            {
                curCollection.Selectors.Remove(this);
            }
            if (newCollection != null)
            {
                newCollection.Selectors.Add(this);
            }
            Index = m_Index; // re-read from new source
        }

        public void Detach()
        {
            // Leaves m_Index and the ItemsRetriever handlers untouched.
            GetItems()?.Selectors.Remove(this);
        }

        #endregion
        #region Private Methods

        S GetItem(int i)
        {
            MultiSelectableCollection<S> curCollection = GetItems();
            // Returns null for no collection or any out-of-range index, so callers need no bounds
            // checks.
            if (curCollection == null || i < 0) return null;
            if (i >= curCollection.Items.Count) return null;
            return curCollection.Items[i];
        }

        MultiSelectableCollection<S> GetItems()
        {
            MultiSelectEventArgs<S> evt = new MultiSelectEventArgs<S>();
            // All handlers share one args object, so the last to set Items decides the result.
            if (ItemsRetriever != null) ItemsRetriever(this, evt);
            return evt.Items;
        }

        void m_View_Filter(object sender, FilterEventArgs e)
        {
            // Hooked only while EnforceFilter is true.
            e.Accepted = CheckFilter(sender, e.Item);
        }


        #endregion        
    }
}
