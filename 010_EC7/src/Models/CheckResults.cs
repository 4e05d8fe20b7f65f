using System.Collections.Generic;
using System.Linq;

namespace EC7.Models
{
	/// <summary>
	/// Result holder of the overturning check of one load combination, filled by Calc.CalcUltimaLimitStateModel.
	/// </summary>
	public class OverturningCheck
	{
		public double A { get; set; }
		public double Effect { get; set; }
		public double Resistance { get; set; }
		public double Check { get; set; }
		public double MO { get; set; }
		public double MOT { get; set; }
		public double MOTProportion { get; set; }
		public double Maxial { get; set; }
		public double Mres { get; set; }
		public double Msoil { get; set; }
		public double Msw { get; set; }
		public double MxO { get; set; }
		public double MxOT { get; set; }
		public double MxOTProportion { get; set; }
		public double MxOsoil { get; set; }
		public double Mxaxial { get; set; }
		public double Mxay { get; set; }
		public double Mxres { get; set; }
		public double Mxsw { get; set; }
		public double MyO { get; set; }
		public double MyOT { get; set; }
		public double MyOTProportion { get; set; }
		public double MyOsoil { get; set; }
		public double Myaxial { get; set; }
		public double Myres { get; set; }
		public double Mysw { get; set; }
		public bool MOTCondition { get; set; }
		public bool MxOCondition { get; set; }
		public bool MxOTCondition { get; set; }
		public bool MyOTCondition { get; set; }
	}

	/// <summary>
	/// Result holder of the uplift (UPL) check: destabilising action Vdstd against stabilising R.
	/// </summary>
	public class FailureByUplift
	{
		public double Gstbd { get; set; }
		public double R { get; set; }
		public double Stability { get; set; }
		public double Vdstd { get; set; }
		public double VdstdProportion { get; set; }
		public bool VdstdCondition { get; set; }
	}

	/// <summary>
	/// Ultimate bearing pressure of one soil layer under one load combination.
	/// </summary>
	public class SoilQult
	{
		public double qult { get; set; }
		public string nameSoil { get; set; }
		public string nameLC { get; set; }
	}

	/// <summary>
	/// Result holder of the punching-shear check (EN 1992-1-1 6.4) of one load combination, filled by Calc.CalcReinforcementModel.GetPunchingShearCheck.
	/// </summary>
	public class PunchingShearCheck
	{
		public double CRdc { get; set; }
		public double MuA { get; set; }
		public double MuB { get; set; }
		public double R { get; set; }
		public double RuABternary { get; set; }
		public double RuBternary { get; set; }
		public double TuA { get; set; }
		public double TuB { get; set; }
		public double TxuA { get; set; }
		public double TxuB { get; set; }
		public double U0B { get; set; }
		public double U0_byAx { get; set; }
		public double U1A { get; set; }
		public double U1B { get; set; }
		public double U1_byAX { get; set; }
		public double VEd { get; set; }
		public double VEdA { get; set; }
		public double VEdAred { get; set; }
		public double VEdB { get; set; }
		public double VEdBetter { get; set; }
		public double VEdBred { get; set; }
		public double VEdBtetrad { get; set; }
		public double VEdBtrad { get; set; }
		public double VEdPrimA { get; set; }
		public double VEdPrimcond { get; set; }
		public double VEdWithStability { get; set; }
		public double VRdc { get; set; }
		public double VRdcMax { get; set; }
		public double VRdcProportion { get; set; }
		public double VRdcStabilityCondition { get; set; }
		public double Vc { get; set; }
		public double Vmin { get; set; }
		public double Ws { get; set; }
		public double beta1 { get; set; }
		public double beta2 { get; set; }
		public double d { get; set; }
		public double eTu { get; set; }
		public double eTxuA { get; set; }
		public double eTxuB { get; set; }
		public double eTyuA { get; set; }
		public double eTyuB { get; set; }
		public double fwd { get; set; }
		public double k { get; set; }
		public double ro { get; set; }
		public double roL { get; set; }
		public double vmin_for_Vmin { get; set; }
		public double ws { get; set; }
		public bool VRdcCondition { get; set; }
		public StressesDistribution StressesDistribution { get; set; }
		public double VEdPrim { get { return VEdPrimA; } }
	}

	/// <summary>
	/// Governing bearing check of one load combination: the largest utilisation of the drained and
	/// undrained checks (Check) and the smallest design resistance qult,d among them (Value).
	/// </summary>
	public class BearingCapacityCheck
	{
		public double Check { get; set; }
		public double Value { get; set; }
	}

	/// <summary>
	/// Utilisation of the foundation pressure against its design resistance.
	/// </summary>
	public class FoundationPressureLimitState
	{
		public double Utilization { get; set; }
	}

	/// <summary>
	/// Largest and smallest vertical column reaction of one load combination.
	/// </summary>
	public class ReactionInGround
	{
		public double NkmaxOfColumnReactions { get; set; }
		public double NkminOfColumnReactions { get; set; }
	}

	/// <summary>
	/// Forces of one load combination at a column (A) and at the second column (B), as the punching
	/// check reads them (the names with a Cyrillic у stand as the check writes them).
	/// </summary>
	public class ResultStatement
	{
		public double TuA { get; set; }
		public double TuB { get; set; }
		public double MuB { get; set; }
		public double RуAtenary { get; set; }
		public double RуBtenary { get; set; }
	}

	public class AnalysisResults
	{
		public ReactionInGround ReactionInGround { get; set; }

		public AnalysisResults(Load load)
		{
			var columns = load == null || load.CollectionColumnLoads == null ? new List<ColumnLoads>() : load.CollectionColumnLoads;
			ReactionInGround = new ReactionInGround
			{
				NkmaxOfColumnReactions = columns.Count > 0 ? columns.Max(c => c.V) : 0,
				NkminOfColumnReactions = columns.Count > 0 ? columns.Min(c => c.V) : 0
			};
		}
	}
}
