namespace BraveRex.Controls.Primitives {
    using netDxf.Entities;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Delegates to the entity's own Equals and GetHashCode, so equality is whatever netDxf defines
    /// for dimensions.
    /// </summary>
    public class DimensionBaseComparer: IEqualityComparer<netDxf.Entities.DimensionBase> {

        /// <summary>
        /// Throws when x is null.
        /// </summary>
        public bool Equals(DimensionBase x, DimensionBase y) => x.Equals(y);
        public int GetHashCode(DimensionBase obj) => obj.GetHashCode();

    }

}
