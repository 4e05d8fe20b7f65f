using System;
using System.Collections;


namespace BraveRex.Collections.Specialized {
    /// <summary>
    /// Provides data for the <see cref="NotifyDictionary.DictionaryChanged"/> event.
    /// </summary>
    public class NotifyDictionaryChangedEventArgs : EventArgs {
        /// <summary>
        /// These fields are assigned only during construction, so an instance does not change once
        /// built. For Reset both item dictionaries stay null, for Add only newItems is set, and for
        /// Remove only oldItems is set.
        /// </summary>
        NotifyDictionaryChangedAction action;
        IDictionary newItems;
        IDictionary oldItems;

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyDictionaryChangedEventArgs"/>.
        /// </summary>
        /// <param name="action">The <see cref="NotifyDictionaryChangedAction"/> that caused the event.</param>
        /// <remarks>
        /// The constructor is thread-safe under all conditions.
        /// </remarks>
        public NotifyDictionaryChangedEventArgs( NotifyDictionaryChangedAction action ) {
            // Parameter check.
            if( action != NotifyDictionaryChangedAction.Reset )
                throw new ArgumentException( Strings.WrongNotifyDictionaryChangedActionCtor, Strings.Action );

            // Set properties.
            SetNewItems( action, null );
        }

        /// <summary>
        /// Initializes a new instance of <see cref="NotifyDictionaryChangedEventArgs"/>.
        /// </summary>
        /// <param name="action">The <see cref="NotifyDictionaryChangedAction"/> that caused the event.</param>
        /// <param name="changedItems">Dictionary of added or removed items.</param>
        /// <remarks>
        /// The constructor is thread-safe under all conditions.
        /// </remarks>
        public NotifyDictionaryChangedEventArgs( NotifyDictionaryChangedAction action, IDictionary changedItems ) {
            // Parameter checks.
            if( (action != NotifyDictionaryChangedAction.Add) && (action != NotifyDictionaryChangedAction.Remove) && (action != NotifyDictionaryChangedAction.Reset) )
                throw new ArgumentException( Strings.WrongNotifyDictionaryChangedActionCtor, Strings.Action );

            // Reset reports that the whole collection changed, so it may not carry a list of
            // entries. Only a null changedItems gets through this branch.
            if( action == NotifyDictionaryChangedAction.Reset ) {
                if( changedItems != null )
                    throw new ArgumentException( Strings.WrongNotifyDictionaryChangedActionCtor, Strings.Action );

                // Set properties.
                SetNewItems( action, null );
            }
            else {
                // Add and Remove must name the entries involved. An empty dictionary is still
                // accepted, because only null is checked.
                if( changedItems == null )
                    throw new ArgumentNullException( Strings.ChangedItems );

                // Set properties.
                SetAddOrRemove( action, changedItems );
            }
        }

        /// <summary>
        /// Gets the action that caused the event.
        /// </summary>
        public NotifyDictionaryChangedAction Action {
            get { return action; }
        }

        /// <summary>
        /// Gets a <see cref="IDictionary"/> of the new items involved in the change.
        /// </summary>
        public IDictionary NewItems {
            // This is null unless Action is Add. It returns the same dictionary reference the
            // constructor received.
            get { return newItems; }
        }

        /// <summary>
        /// Gets a <see cref="IDictionary"/> of the old items affected by the change.
        /// </summary>
        public IDictionary OldItems {
            // This is null unless Action is Remove. It returns the same dictionary reference the
            // constructor received.
            get { return oldItems; }
        }

        /// <summary>
        /// For Reset this is called with null, so NewItems and OldItems both read as null.
        /// </summary>
        void SetNewItems( NotifyDictionaryChangedAction action, IDictionary newItems ) {
            // Set properties.
            this.action = action;
            this.newItems = newItems;
        }

        /// <summary>
        /// Add stores the entries as NewItems and Remove stores them as OldItems. The other
        /// property stays null. The constructor has already rejected every other action.
        /// </summary>
        void SetAddOrRemove( NotifyDictionaryChangedAction action, IDictionary changedItems ) {
            if( action == NotifyDictionaryChangedAction.Add )
                SetNewItems( action, changedItems );
            else if( action == NotifyDictionaryChangedAction.Remove )
                SetOldItems( action, changedItems );
        }

        void SetAction( NotifyDictionaryChangedAction action, IDictionary newItems, IDictionary oldItems ) {
            // Set properties.
            this.action = action;
            this.newItems = newItems;
            this.oldItems = oldItems;
        }

        /// <summary>
        /// This leaves newItems at its default of null.
        /// </summary>
        void SetOldItems( NotifyDictionaryChangedAction action, IDictionary oldItems ) {
            // Set properties.
            this.action = action;
            this.oldItems = oldItems;
        }
    }
}
