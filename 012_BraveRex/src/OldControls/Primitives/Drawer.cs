using System;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// Subclasses must supply ReceiveWeakEvent; the layer dictionaries, guideline sets and duration
    /// are public state that this base never populates or reads itself.
    /// </summary>
    public abstract class Drawer : ISupportInitialize, IWeakEventListener
    {
        /// <summary>
        /// Occurs only when a layer is removed from this block.
        /// </summary>
        public event EventHandler<LayerChangedEventArgs> LayerInvalidated;

        /// <summary>
        /// Occurs when a new layer is added to the block or a drawing is updated on one or all layers.
        /// </summary>
        public event EventHandler<LayerChangedEventArgs> LayerUpdated;

        /// <summary>
        /// Identifies if this instance is currently in the process of initization and thus this type should not be modified further via the callee.
        /// </summary>
        protected bool isInitializing;

        /// <summary>
        /// Holds <see cref="GuidelineSet"/> instances for each layer name.
        /// </summary>
        /// <value>
        /// The layer name can be any string.
        /// The dictionary key for guidelines applied to an entire layer is <see cref="String.Empty"/>, otherwise
        /// the dictionary key is the unique name for the entity the guidelines will be applied to.
        /// </value>
        public Dictionary<string, IDictionary<string, GuidelineSet>> Guidelines;

        /// <summary>
        /// Gets the object which holds all layers of the block, each containing a unique graphical <see cref="Geometry"/> object identified by a <see cref="string"/> value.
        /// </summary>
        /// <value>The geometries.</value>
        public Dictionary<string, ILookup<string, Geometry>> Geometries { get; protected set; }

        /// <summary>
        /// Gets a collection of all labels for this instance.
        /// </summary>
        /// <value>A collection of <see cref="LabelDescription"/> one or more per layer.</value>
        public Dictionary<string, ILookup<string, LabelDescription>> Labels { get; protected set; }

        /// <summary>
        /// Gets or sets the duration to animate, if any, when changing the <see cref="P:Geometries"/> of this instance between one state and another.
        /// </summary>
        /// <remarks>
        /// Changes to an instance's <see cref="P:Geometries"/> do not automatically update the appearance of this instance.
        /// </remarks>
        /// <value>The duration.</value>
        public Duration Duration { get; set; }

        #region Methods

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the event manager calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns><c>true</c> if the listener handled the event; otherwise <c>false</c>.</returns>
        public abstract bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e);

        /// <summary>
        /// Marks this instance as being in the process of initialization and thus any modifications should be disregarded by callees.
        /// </summary>
        /// <seealso cref="isInitializing"/>
        public virtual void BeginInit()
        {
            // Only sets the flag; nothing here blocks changes to Geometries, Labels or Guidelines,
            // so derived code must check isInitializing itself before reacting to edits.
            isInitializing = true;
        }

        /// <summary>
        /// Marks this instance as having been initialized and thus any modifications should be allowed
        /// by callees.
        /// </summary>
        public virtual void EndInit()
        {
            // Flags are not counted, so nested BeginInit and EndInit pairs end initialisation at
            // the first EndInit; no redraw or LayerUpdated event is raised here.
            isInitializing = false;
        }

        /// <summary>
        /// Raises the <see cref="E:LayerInvalidated"/> event.
        /// </summary>
        /// <param name="e">The <see cref="LayerChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnLayerInvalidated(LayerChangedEventArgs e)
        {
            // The null check skips raising the event when no handler is attached; the delegate is
            // read twice, so a handler removed on another thread between the check and the call
            // could leave it null.
            if (LayerInvalidated != null) LayerInvalidated(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:LayerUpdated"/> event.
        /// </summary>
        /// <param name="e">The <see cref="LayerChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void OnLayerUpdated(LayerChangedEventArgs e)
        {
            // Same pattern as OnLayerInvalidated: with no subscribers nothing is raised, and
            // subclasses overriding this method should call the base to keep listeners notified.
            if (LayerUpdated != null) LayerUpdated(this, e);
        }
        #endregion
    }
}
