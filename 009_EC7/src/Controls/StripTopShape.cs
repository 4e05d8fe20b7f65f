using System.Windows;

using BraveRex.Controls;
using BraveRex.Controls.Primitives;

namespace EC7.Controls
{
    /// <summary>
    /// 띠의 수직 단면을 표시합니다.
    /// </summary>

    public class StripTopShape : StripTopShapeBase
    {
        /// <summary>
        /// <see cref="StripTopShape"/>를 나타냅니다.
        /// </summary>

        protected internal struct Data
        {
            /// <summary>
            /// 총 폭을 표시합니다.
            /// </summary>

            public double L { get; set; }

            /// <summary>
            /// 총 깊이를 표시합니다.
            /// </summary>

            public double B { get; set; }

            /// <summary>
            /// 하단면으로부터 하단 돌출부로의 높이를 표시합니다.
            /// </summary>

            public double b1 { get; set; }

            /// <summary>
            /// 하단면으로부터 돌출되지 않는 부분까지의 높이를 표시합니다.
            /// </summary>

            public double ey { get; set; }
        }
    }
}
