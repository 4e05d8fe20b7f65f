/*
 * Models settlement results for the serviceability check as plain data. StressesSettlement holds
 * one row of stresses, thickness, settlement parts and report values. SettlementCheck gathers
 * those rows in a list alongside the totals, allowable settlement and condition flag. Apart from
 * Si, every member only stores what a caller assigns. Si sums S0i and S1i on each read and passes
 * the sum through ValueToMilli. The calculation code must therefore keep related values, such as
 * S, S0 and S1, in step itself.
 */
using System.Collections.Generic;
using BraveRex.Converters;

namespace EC7.Models
{
    /// <summary>
    /// StressesSettlement
    /// </summary>
    public partial class StressesSettlement 
    {
        /// <summary>
        /// Every backing field in this class is a plain double with no checks, so zero, negative or
        /// NaN input is stored and returned unchanged, and each value stays 0 until set.
        /// </summary>
        private double _qLVL;
        // sigmazqLVL 
        /// <summary>
        /// [kN/m2] sigmazqLVL
        /// </summary>
        public double qLVL
        {
            get { return _qLVL; }
            set { _qLVL = value; }
        }

        private double _qwater;
        // sigmaz0,2 
        /// <summary>
        /// [kN/m2] sigmaz0,2water
        /// </summary>
        public double qwater
        {
            get { return _qwater; }
            set { _qwater = value; }
        }

        private double _sigmazpFL;
        /// <summary>
        /// [kN/m2] sigmazpFL
        /// </summary>
        public double sigmazpFL
        {
            get { return _sigmazpFL; }
            set { _sigmazpFL = value; }
        }

        private double _sigmaop;
        /// <summary>
        /// [kN/m2] σ'op
        /// </summary>
        public double sigmaop
        {
            get { return _sigmaop; }
            set { _sigmaop = value; }
        }

        private double _sigmazp;
        /// <summary>
        /// [kN/m2] σ'zp
        /// </summary>
        public double sigmazp
        {
            get { return _sigmazp; }
            set { _sigmazp = value; }
        }

        private double _sigmazp_i_prim;
        /// <summary>
        /// [kN/m2] σ'zp,i
        /// </summary>
        public double sigmazp_i_prim
        {
            get { return _sigmazp_i_prim; }
            set { _sigmazp_i_prim = value; }
        }

        private double _sigmazq;
        /// <summary>
        /// [kN/m2] σ'zq
        /// </summary>
        public double sigmazq {
            get { return _sigmazq; }
            set { _sigmazq = value; }
        }

        private double _sigmazsi;
        /// <summary>
        /// [kN/m2] σ'zsi
        /// </summary>
        public double sigmazsi {
            get { return _sigmazsi; }
            set { _sigmazsi = value; }
        }

        private double _sigmazdi;
        /// <summary>
        /// [kN/m2] σ'zdi
        /// </summary>
        public double sigmazdi
        {
            get { return _sigmazdi; }
            set { _sigmazdi = value; }
        }

        private double _hi;
        /// <summary>
        /// [m] hi
        /// </summary>
        public double hi
        {
            get { return _hi; }
            set { _hi = value; }
        }

        /// <summary>
        /// S0i and S1i are the two terms Si adds on each read, so changing either one changes Si at
        /// once with no recalculation step.
        /// </summary>
        private double _S0i;
        /// <summary>
        /// [m] S0i
        /// </summary>
        public double S0i
        {
            get { return _S0i; }
            set { _S0i = value; }
        }

        private double _S1i;
        /// <summary>
        /// [m] S1i
        /// </summary>
        public double S1i
        {
            get { return _S1i; }
            set { _S1i = value; }
        }

        private double _n;
        /// <summary>
        /// [-] n
        /// </summary>
        public double n
        {
            get { return _n; }
            set { _n = value; }
        }

        private double _a;
        /// <summary>
        /// [-] a
        /// </summary>
        public double a
        {
            get { return _a; }
            set { _a = value; }
        }

        private double _b;
        public double b
        {
            get { return _b; }
            set { _b = value; }
        }

        private double _qswt;
        public double qswt
        {
            get { return _qswt; }
            set { _qswt = value; }
        }

        private double _q;
        public double q
        {
            get { return _q; }
            set { _q = value; }
        }

        private double _qSLS;
        public double qSLS
        {
            get { return _qSLS; }
            set { _qSLS = value; }
        }

        private double _H;
        public double H
        {
            get { return _H; }
            set { _H = value; }
        }

        private double _Z;
        public double Z
        {
            get { return _Z; }
            set { _Z = value; }
        }

        /// <summary>
        /// Settlement
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public double Si
        {
            // Computed on each read with no backing field; XmlIgnore keeps it out of XML
            // serialization, so after loading it is rebuilt from the stored S0i and S1i.
            get{
                double res = 0;
                // The sum comes first and ValueToMilli is applied once to it: S0i = 0.012 and S1i
                // = 0.003 pass 0.015 to the conversion.
                res = (S0i + S1i).ValueToMilli();
                return res;
            }
        }

        /// <summary>
        /// Nothing here sets or checks this reference, so it is null until the calculation assigns
        /// a layer.
        /// </summary>
        private SoilLayer _CurrentSoilLayer;
        /// <summary>
        /// SoilLayer
        /// </summary>
        public SoilLayer CurrentSoilLayer
        {
            get { return _CurrentSoilLayer; }
            set { _CurrentSoilLayer = value; }
        }

        // Values the calculation stores here for the checks and the report.
        public double Dsettlement { get; set; }
        public double Ep { get; set; }
        public double Eta { get; set; }
        /// <summary>
        /// Hi is separate from hi above, differing only by case, each with its own storage; setting
        /// one leaves the other unchanged.
        /// </summary>
        public double Hi { get; set; }
        public double Ksi { get; set; }
        public double L_B { get; set; }
        public double P { get; set; }
        /// <summary>
        /// S is only what a caller stores and is not tied to Si, so the two can disagree unless the
        /// calculation sets both.
        /// </summary>
        public double S { get; set; }
        public double Sc { get; set; }
        public double Ss { get; set; }
        public double Sz { get; set; }
        public double Sz_B { get; set; }
    }

    /// <summary>
    /// Holds the settlement rows together with totals and the check outcome; no member here
    /// computes anything from the others.
    /// </summary>
    public class SettlementCheck
    {
        public SettlementCheck()
        {
            // Starting with an empty list lets callers add rows and loop without a null check; the
            // public setter can still swap it for another list or null.
            StressesSettlement = new List<StressesSettlement>();
        }

        private List<StressesSettlement> _StressesSettlement;
        /// <summary>
        /// StressesSettlement
        /// </summary>
        public List<StressesSettlement> StressesSettlement
        {
            get { return _StressesSettlement; }
            set { _StressesSettlement = value; }
        }

        private double _Sallow;
        /// <summary>
        /// Sallow
        /// </summary>
        public double Sallow
        {
            get { return _Sallow; }
            set { _Sallow = value; }
        }

        private double _S0;
        /// <summary>
        /// S0
        /// </summary>
        public double S0
        {
            get { return _S0; }
            set { _S0 = value; }
        }

        private double _S1;
        /// <summary>
        /// S1
        /// </summary>
        public double S1
        {
            get { return _S1; }
            set { _S1 = value; }
        }

        /// <summary>
        /// S is stored, not derived from S0 and S1, so the total agrees with its parts only if the
        /// caller keeps them in step.
        /// </summary>
        private double _S;
        /// <summary>
        /// S
        /// </summary>
        public double S
        {
            get { return _S; }
            set { _S = value; }
        }

        /// <summary>
        /// SCondition and SConditionCalc below are unrelated members, a bool and a double, and
        /// neither is set from the other here.
        /// </summary>
        private bool _SCondition;
        /// <summary>
        /// SCondition
        /// </summary>
        public bool SCondition
        {
            get { return _SCondition; }
            set { _SCondition = value; }
        }

        private double _SProportion;
        /// <summary>
        /// SProportion
        /// </summary>
        public double SProportion
        {
            get { return _SProportion; }
            set { _SProportion = value; }
        }

        // Values the calculation stores here for the checks and the report.
        public double SCheckPercentage { get; set; }
        public double SConditionCalc { get; set; }
        public double SLimit { get; set; }
        /// <summary>
        /// Sc and Ss share names with StressesSettlement members but are separate values; nothing
        /// here sums the rows into them.
        /// </summary>
        public double Sc { get; set; }
        public double Sci { get; set; }
        public double Ss { get; set; }
    }
}
