using System;
using System.Runtime.CompilerServices;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// Name has a private setter and no constructor assigns it, so every instance carries a null
    /// Name as shown.
    /// </summary>
    public class LayerChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the name of the layer that was affected by an update to a <see cref="Drawer"/> implementor in an implementation independent manner.
        /// </summary>
        /// <value>The name of the layer that was updated.</value>
        public string Name { get; private set; }
    }
}
