/*
 * Groups dimension objects, each mapped to a string, and extension lines, each mapped to an int,
 * with a shared pen and three drawing containers. The containers start empty and only this class
 * can replace them, so outside code fills their child collections.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace BraveRex.OldControls.Primitives {
    /// <summary>Represents a group of Dimensions.</summary>
    public class CombinedDimension {
        /// <summary>
        /// A public field, so callers add entries directly, keyed by the dimension object itself.
        /// </summary>
        public Dictionary<ExtendedDimension, string> Dimensions;
        public Dictionary<ExtensionLine, int> ExtensionLines;
        public Pen pen;
        private DrawingGroup _Drawing;
        public DrawingGroup Drawing {
            get { return _Drawing; }
            private set { _Drawing = value; }
        }
        private GeometryGroup _DimensionGeometries;
        public GeometryGroup DimensionGeometries {
            get { return _DimensionGeometries; }
            private set { _DimensionGeometries = value; }
        }
        private DrawingGroup _DimensionDrawings;
        public DrawingGroup DimensionDrawings {
            get { return _DimensionDrawings; }
            private set { _DimensionDrawings = value; }
        }

        /// <summary>
        /// Every container exists after construction. The pen is stored as passed.
        /// </summary>
        public CombinedDimension(Pen pen) {
            Drawing = new DrawingGroup();
            DimensionGeometries = new GeometryGroup();
            DimensionDrawings = new DrawingGroup();
            Dimensions = new Dictionary<ExtendedDimension, string>();
            ExtensionLines = new Dictionary<ExtensionLine, int>();
            this.pen = pen;
        }
    }
}
