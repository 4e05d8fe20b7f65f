using System.Collections.Generic;
using System.Windows;

namespace BraveRex.Collections.Specialized
{
    /// <summary>
    /// Notifies listeners of changes in a dictionary.
    /// </summary>
    public interface INotifyDictionaryChanged
    {
        /// <summary>
        /// Occurs when the dictionary changes.
        /// </summary>
        event NotifyDictionaryChangedEventHandler DictionaryChanged;
    }

    /// <summary>
    /// Defines the possible actions required from a <see cref="INotifyDictionaryChanged"/> collection or a <see cref="BraveRex.Collections.Dictionary&lt;TKey,TValue&gt;"/> collection.
    /// </summary>
    /// <remarks>
    /// Unlike <see cref="System.Collections.Specialized.NotifyCollectionChangedAction"/>, it specifias no Move operation.
    /// </remarks>
    public enum NotifyDictionaryChangedAction
    {
        /// <summary>
        /// Specifies that an item was added to the collection.
        /// </summary>
        Add,

        /// <summary>
        /// Specifies that an item was removed from the collection.
        /// </summary>
        Remove,

        /// <summary>
        /// Specifies that an item was replaced in the collection.
        /// </summary>
        Replace,

        /// <summary>
        /// Specifies that the content of the collection was cleared.
        /// </summary>
        Reset,
    }

    /// <summary>
    /// Represents the method that handles the <see cref="INotifyDictionaryChanged.DictionaryChanged"/> event.
    /// </summary>
    /// <param name="sender">The object that raised the event.</param>
    /// <param name="e">Information about the event.</param>
    public delegate void NotifyDictionaryChangedEventHandler(object sender, NotifyDictionaryChangedEventArgs e);
}
