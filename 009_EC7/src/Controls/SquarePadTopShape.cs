/*
 * Declares a pad-top shape that adds nothing to its base implementation except a nested struct of
 * seven double auto-properties.
 */
using System.Windows;
using BraveRex.Controls.Primitives;
using BraveRex.Media;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class SquarePadTopShape : SquarePadTopShapeBaseImpl
    {
        /// <summary>
        /// Because this is a struct, a default Data has every property at 0.
        /// </summary>
        protected internal struct Data
        {
            public double L { get; set; }
            public double B { get; set; }
            public double l1 { get; set; }
            public double b1 { get; set; }
            public double ey { get; set; }
            public double ex1 { get; set; }
            public double r1 { get; set; }
        }
    }
}
