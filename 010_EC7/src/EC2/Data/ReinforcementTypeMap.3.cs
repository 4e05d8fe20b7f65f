using System.Linq;
using System.Resources;
using EC7.Properties;

namespace EC2.Data
{
  /// <summary>
  /// Maps codes for reinforcement type to strings from resources.
  /// </summary>
  public class ReinforcementTypeMap : BraveRex.Data.EnumToValueMap<ReinforcementType>
  {
  }
}
