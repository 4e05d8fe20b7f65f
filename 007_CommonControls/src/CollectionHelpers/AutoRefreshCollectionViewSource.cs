/*
 * Keeps a WPF collection view's sorting and grouping current when properties of its items change.
 * When the source is replaced, the old source and its items are unsubscribed and the new source
 * and its items subscribed. As the collection changes, added items gain the item handler and
 * removed items lose it. An item property change refreshes the view only when that property names
 * a sort description or a property group description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Data;

namespace CommonControls.CollectionHelpers
{
    public class AutoRefreshCollectionViewSource : CollectionViewSource
    {
        /// <summary>
        /// Unhooking the old source first means items of a collection no longer shown stop
        /// triggering refreshes of this view.
        /// </summary>
        protected override void OnSourceChanged(object oldSource, object newSource)
        {
            if (oldSource != null)
                HookupCollectionChangedEvent(oldSource, true);
            if (newSource != null)
                HookupCollectionChangedEvent(newSource, false);
            base.OnSourceChanged(oldSource, newSource);
        }

        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // One refresh covers every description, so each loop returns at its first match; a
            // change to Name with both a sort and a group on Name refreshes once.
            foreach (SortDescription sortDescription in SortDescriptions)
                if (sortDescription.PropertyName == e.PropertyName)
                {
                    View.Refresh();
                    return;
                }

            foreach (GroupDescription groupDescription in GroupDescriptions)
            {
                var propertyGroupDescription = groupDescription as PropertyGroupDescription;
                if (propertyGroupDescription != null && propertyGroupDescription.PropertyName == e.PropertyName)
                {
                    View.Refresh();
                    return;
                }
            }
        }

        void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Subscriptions follow membership, so an item taken out of the collection can no
            // longer refresh the view.
            if (e.Action == NotifyCollectionChangedAction.Add) // A new value was added
                HookupPropertyChangedEvent(e.NewItems, false);
            else if (e.Action == NotifyCollectionChangedAction.Remove) // An existing value was removed
                HookupPropertyChangedEvent(e.OldItems, true);
        }

        /// <summary>
        /// Items are hooked even when the source raises no collection-change events; only later
        /// additions and removals then go unseen.
        /// </summary>
        void HookupCollectionChangedEvent(object e, bool removeEvent)
        {
            // if the source collection supports the INotifyCollectionChanged interface
            var propertyAccess = e as INotifyCollectionChanged;
            if (propertyAccess != null)
            {
                if (removeEvent) propertyAccess.CollectionChanged -= OnSourceCollectionChanged;
                else propertyAccess.CollectionChanged += OnSourceCollectionChanged;
            }

            // hook up the property changed event of every item in the collection
            HookupPropertyChangedEvent(e, removeEvent);
        }

        void HookupPropertyChangedEvent(object e, bool removeEvent)
        {
            // A non-enumerable argument makes this cast throw; items without property-change
            // notification are skipped.
            foreach (object item in (IEnumerable)e)
            {
                var notify = item as INotifyPropertyChanged;
                if (notify != null)
                {
                    if (removeEvent)
                        notify.PropertyChanged -= OnItemPropertyChanged;
                    else
                        notify.PropertyChanged += OnItemPropertyChanged;
                }
            }
        }
    }
}
