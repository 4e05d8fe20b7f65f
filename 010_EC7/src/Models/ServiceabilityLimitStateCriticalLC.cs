using GeoSoilProfile;

namespace EC7.Models
{
    public class ServiceabilityLimitStateCriticalLC
    {
		///<summary>
        ///Settlement Check values object
        ///</summary>
        public SettlementCheck SettlementValid{get;set;}
		///<summary>
        ///Differential Settlement Check values object
        ///</summary>
        public DifferentialSettlementCheck DifferentialSettlementValid{get;set;}
		///<summary>
        ///Current critical load object
        ///</summary>
        public Load CurrentLC{get;set;}
		///<summary>
        ///Critical load combination object
        ///</summary>
        public ECriticalLoadCombinationsServiceability CriticalLoadCombinations{get;set;}
		
		/// <summary>
        /// Initializes a new instance of the <see cref="ServiceabilityLimitStateCriticalLC"/> class.
        /// </summary>
        public ServiceabilityLimitStateCriticalLC()
        {
            // Both check objects are created here, so a new instance never holds null checks.
            // CurrentLC is not set and stays null until it is assigned.
            SettlementValid=new SettlementCheck();
            DifferentialSettlementValid=new DifferentialSettlementCheck();
        }
		
		/// <summary>
        /// Clone of the current object
        /// </summary>
		public ServiceabilityLimitStateCriticalLC Clone()
		{
			// MemberwiseClone makes a shallow copy. The clone shares the same SettlementCheck,
			// DifferentialSettlementCheck and Load instances with the original, so changing a
			// value inside them shows up in both. Replacing one of these properties on the clone
			// leaves the original alone.
			return (ServiceabilityLimitStateCriticalLC)this.MemberwiseClone();
		}

		// Values the calculation stores here for the checks and the report.
		public double Ratio { get; set; }
		public double RatioApply { get; set; }
		public double sCenter { get { return SettlementValid == null ? 0 : SettlementValid.S; } }
		public double DifferentialSettlement { get { return DifferentialSettlementValid == null ? 0 : DifferentialSettlementValid.Sdiff; } }

        public AnalysisResults AnalysisResults { get { return new AnalysisResults(CurrentLC); } }
	}
}
