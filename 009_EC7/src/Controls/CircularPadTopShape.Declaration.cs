using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using BraveRex.Controls.Primitives;
using netDxf;
using netDxf.Entities;
using static EC7.Controls.PadTopShape;
using Dimension = BraveRex.Controls.Primitives.Dimension;
using EllipseGeometry = System.Windows.Media.EllipseGeometry;
using Point = System.Windows.Point;
using Vector = System.Windows.Vector;

namespace EC7.Controls
{
   /// <summary>
   /// A circular shape representing the shape of the top of a pad.
   /// </summary>
   public partial class CircularPadTopShape : PadTopShape
   {
   }
}
