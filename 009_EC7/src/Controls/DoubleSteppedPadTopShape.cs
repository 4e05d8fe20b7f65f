/*
 * Declares a shape class with no members of its own; all behaviour comes from its base.
 */
using System.Windows;
using BraveRex.Controls.Primitives;
namespace EC7.Controls
{
public class DoubleSteppedPadTopShape : DoubleSteppedPadTopShapeBase
{
}
}
