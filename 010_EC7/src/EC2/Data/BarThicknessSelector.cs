/*
 * A selector over BarThickness values that adds nothing to Selector.
 */
using System;
using BraveRex.Data;

namespace EC2.Data
{
    [Serializable]
    public class BarThicknessSelector : Selector<BarThickness>
    {
    }
}
