using System.Windows;
using BraveRex.Controls.Primitives;
using BraveRex.Common.Extensions;
using EC7.Controls.Shapes;
namespace EC7.Controls
{
/// <summary>
/// Stepped variant; it adds nothing to its base class.
/// </summary>
public class DoubleSteppedPadTopShape : DoubleSteppedPadTopShapeBase
{
}
}
