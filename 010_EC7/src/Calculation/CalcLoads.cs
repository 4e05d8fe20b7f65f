using EC7.Models;
using static EC7.Calculation.Calc;
using static EC7.Calculation.mDisplacements;

namespace EC7.Calculation
{
    public static partial class Calc
    {
    }
}
