using EC7.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Media3D;
namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
        /// <summary>
        /// Value struct, so every copy is independent; changing a field on a copy never alters the
        /// stored shape state.
        /// </summary>
        protected internal struct Data
        {
            public double R { get; set; }

            public double l1 { get; set; }

            public double b1 { get; set; }

            public double ey { get; set; }

            public double ex1 { get; set; }

            public double r1 { get; set; }

            /// <summary>
            /// When true, the column is drawn round using r1.
            /// </summary>
            public bool isCircCol { get; set; }

            /// <summary>
            /// Shift of the ninth pin point along the line from the column centre to the pad centre
            /// (Rebuild); no fragment sets them, so that pin stays on the pad centre.
            /// </summary>
            public double OffsetX { get; set; }

            public double OffsetY { get; set; }
        }
    }
}
