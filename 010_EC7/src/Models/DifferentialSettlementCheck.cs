using System.Collections.Generic;
using System.Linq;
namespace EC7.Models
{	
	///<summary>
	///Differential settlement check class
	///</summary>
    public class DifferentialSettlementCheck
    {
		///<summary>
        ///The stresses and settlement maximums.
        ///</summary>
        public List<StressesSettlement> StressesSettlementMax{get;set;}
		///<summary>
        ///The stresses and settlement mnimums.
        ///</summary>
        public List<StressesSettlement> StressesSettlementMin{get;set;}
		///<summary>
        ///The settlement maximum.
        ///</summary>
        public double Smax{get;set;}
		///<summary>
        ///The settlement maximum on point O.
        ///</summary>
        public double S0max{get;set;}
		///<summary>
        ///The settlement maximum on point at distance A from O.
        ///</summary>
        public double S1max{get;set;}
		///<summary>
        ///The settlement minimum.
        ///</summary>
        public double Smin{get;set;}
		///<summary>
        ///The settlement minimum on point O.
        ///</summary>
        public double S0min{get;set;}
		///<summary>
        ///The settlement minimum on point at distance A from O.
        ///</summary>
        public double S1min{get;set;}
		///<summary>
        ///The settlement diference between Smax and Smin.
        ///</summary>
        public double Sdiff{get;set;}
		///<summary>
        ///Value to indicates if the check is positive (true).
        ///</summary>
        public bool SCondition{get;set;}
		///<summary>
        ///The diference between measured settlements in proportion (L/800, L/500).
        ///</summary>
        public double SProportion{get;set;}
		/// <summary>
        /// Initializes a new instance of the <see cref="DifferentialSettlementCheck"/> class.
        /// </summary>
        public DifferentialSettlementCheck()
        {
            // Both lists start empty rather than null, so callers can add to them or enumerate
            // them at once. A check with no reference points then has two empty lists. The setters
            // are public, though, so a caller can still put null back.
            StressesSettlementMin=new List<StressesSettlement>();	
            // The maximum list is built separately from the minimum list, so adding a point to one
            // never changes the other.
            StressesSettlementMax=new List<StressesSettlement>();
        }

		// Values the calculation stores here for the checks and the report.
		public double Disclinaison { get; set; }
		public double Sdmax { get; set; }
		public double Sdmin { get; set; }
		public double Smixt { get; set; }
		public bool AppreciationDisclinaison { get; set; }
	}
}
