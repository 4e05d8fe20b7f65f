namespace BraveRex.Controls.Primitives {
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Delegates to the dimension's own Equals and GetHashCode.
    /// </summary>
    public class DimensionBaseComparer: IEqualityComparer<DimensionBase> {

        /// <summary>
        /// Throws when x is null.
        /// </summary>
        public bool Equals(DimensionBase x, DimensionBase y) => x.Equals(y);
        public int GetHashCode(DimensionBase obj) => obj.GetHashCode();

    }

}
