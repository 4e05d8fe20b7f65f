using BraveRex.Data;
using CalculationData = GeoSoilSolver.Data;


namespace EC2.Data
{
	/// <summary>
	/// Map for reinforcing steels
	/// </summary>
	public class ReinforcementTypeMap : EnumToValueMap<CalculationData.ReinforcementType>
	{
	}
}
