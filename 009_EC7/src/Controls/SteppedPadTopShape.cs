/*
 * Declares a stepped pad-top shape that inherits all behaviour unchanged.
 */
using BraveRex.Controls.Primitives;

#pragma warning disable 649
#pragma warning disable 414
#pragma warning disable 169
#pragma warning disable 1998

namespace EC7.Controls
{
    public class SteppedPadTopShape : SteppedPadTopShapeBase
    {
    }
}
