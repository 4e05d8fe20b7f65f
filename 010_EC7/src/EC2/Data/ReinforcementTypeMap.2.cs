using System.Resources;
using BraveRex.Data;

namespace EC2.Data
{
    /// <summary>
    /// Maps CalculationData.ReinforcementType enum members to strings resources
    /// </summary>
    public class ReinforcementTypeMap : EnumToValueMap<CalculationData.ReinforcementType>
    {
    }
}
