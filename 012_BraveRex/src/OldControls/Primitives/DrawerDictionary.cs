using System.Collections.Generic;

namespace BraveRex.OldControls.Primitives
{
    /// <summary>
    /// The drawers of a diagrammatic view by key (its content in XAML, each under its x:Key).
    /// </summary>
    public class DrawerDictionary : Dictionary<object, Drawer>
    {
    }
}
