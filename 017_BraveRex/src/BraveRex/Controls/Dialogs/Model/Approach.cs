/*
 * Turns one design approach's stored partial safety factors into one or more Factors sets. A
 * dialog or caller fills the flat properties, which are grouped as A1/A2 action factors, M1/M2
 * material factors, R1/R2/R3 resistance factors and three factors with no group suffix. It then
 * calls GetFactors, which reads DesignApproach to choose which groups go into each set. The values
 * are doubles, so each set gets its own copies. Changing a property after the call leaves lists
 * already returned unchanged.
 */
using System.Collections.Generic;

namespace BraveRex.Controls.Dialogs.Model
{
    /// <summary>
    /// Holds every group's values at once, though any single approach reads only some of them. That
    /// lets the DesignApproach be switched without re-entering the numbers for the groups it does
    /// not use.
    /// </summary>
    public class Approach
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Selects the branch in GetFactors. Only DA1, DA2 and DA3 produce sets; any other value
        /// yields an empty list.
        /// </summary>
        private DesignApproach designApproach;

        public DesignApproach DesignApproach
        {
            get { return designApproach; }
            set { designApproach = value; }
        }
        private bool formula610;

        public bool Formula610
        {
            get { return formula610; }
            set { formula610 = value; }
        }
        private bool formula610a;

        public bool Formula610a
        {
            get { return formula610a; }
            set { formula610a = value; }
        }
        private bool formula610b;

        public bool Formula610b
        {
            get { return formula610b; }
            set { formula610b = value; }
        }
        /// <summary>
        /// Group A1 action factors. They go into the first set for DA1 and DA3, and into the only
        /// set for DA2.
        /// </summary>
        private double yGnegA1;

        public double YGnegA1
        {
            get { return yGnegA1; }
            set { yGnegA1 = value; }
        }
        private double yGposA1;

        public double YGposA1
        {
            get { return yGposA1; }
            set { yGposA1 = value; }
        }
        private double yQnegA1;

        public double YQnegA1
        {
            get { return yQnegA1; }
            set { yQnegA1 = value; }
        }
        private double yQposA1;

        public double YQposA1
        {
            get { return yQposA1; }
            set { yQposA1 = value; }
        }
        /// <summary>
        /// Group A2 action factors. They are read only for the second set of DA1 and DA3.
        /// </summary>
        private double yGnegA2;

        public double YGnegA2
        {
            get { return yGnegA2; }
            set { yGnegA2 = value; }
        }
        private double yGposA2;

        public double YGposA2
        {
            get { return yGposA2; }
            set { yGposA2 = value; }
        }
        private double yQnegA2;

        public double YQnegA2
        {
            get { return yQnegA2; }
            set { yQnegA2 = value; }
        }
        private double yQposA2;

        public double YQposA2
        {
            get { return yQposA2; }
            set { yQposA2 = value; }
        }
        /// <summary>
        /// Material factors come in two groups, M1 and M2; DA1 uses M1 in its first set and M2 in
        /// its second.
        /// </summary>
        private double yfM1;

        public double YfM1
        {
            get { return yfM1; }
            set { yfM1 = value; }
        }
        private double ycM1;

        public double YcM1
        {
            get { return ycM1; }
            set { ycM1 = value; }
        }
        private double ycuM1;

        public double YcuM1
        {
            get { return ycuM1; }
            set { ycuM1 = value; }
        }
        private double yquM1;

        public double YquM1
        {
            get { return yquM1; }
            set { yquM1 = value; }
        }
        private double yyM1;

        public double YyM1
        {
            get { return yyM1; }
            set { yyM1 = value; }
        }
        /// <summary>
        /// Group M2 material factors. DA1 uses them in its second set, and DA3 uses them in both of
        /// its sets.
        /// </summary>
        private double yfM2;

        public double YfM2
        {
            get { return yfM2; }
            set { yfM2 = value; }
        }
        private double ycM2;

        public double YcM2
        {
            get { return ycM2; }
            set { ycM2 = value; }
        }
        private double ycuM2;

        public double YcuM2
        {
            get { return ycuM2; }
            set { ycuM2 = value; }
        }
        private double yquM2;

        public double YquM2
        {
            get { return yquM2; }
            set { yquM2 = value; }
        }
        private double yyM2;

        public double YyM2
        {
            get { return yyM2; }
            set { yyM2 = value; }
        }
        /// <summary>
        /// Group R1 resistance factors. GetFactors puts them into both DA1 sets and into no other
        /// approach's sets.
        /// </summary>
        private double yRvR1;

        public double YRvR1
        {
            get { return yRvR1; }
            set { yRvR1 = value; }
        }
        private double yRhR1;

        public double YRhR1
        {
            get { return yRhR1; }
            set { yRhR1 = value; }
        }
        /// <summary>
        /// Group R2 resistance factors. They are read only by the single DA2 set.
        /// </summary>
        private double yRvR2;

        public double YRvR2
        {
            get { return yRvR2; }
            set { yRvR2 = value; }
        }
        private double yRhR2;

        public double YRhR2
        {
            get { return yRhR2; }
            set { yRhR2 = value; }
        }
        /// <summary>
        /// Group R3 resistance factors. They are read only by the two DA3 sets.
        /// </summary>
        private double yRvR3;

        public double YRvR3
        {
            get { return yRvR3; }
            set { yRvR3 = value; }
        }
        private double yRhR3;

        public double YRhR3
        {
            get { return yRhR3; }
            set { yRhR3 = value; }
        }
        /// <summary>
        /// YGdst, YGstb and YQdst carry no group suffix. Every set built by every approach copies
        /// them unchanged.
        /// </summary>
        private double yGdst;

        public double YGdst
        {
            get { return yGdst; }
            set { yGdst = value; }
        }
        private double yGstb;

        public double YGstb
        {
            get { return yGstb; }
            set { yGstb = value; }
        }
        private double yQdst;

        public double YQdst
        {
            get { return yQdst; }
            set { yQdst = value; }
        }

        /// <summary>
        /// Builds one Factors per combination the approach calls for, in order: DA1 gives two
        /// sets, DA2 one, DA3 two. Any other DesignApproach value returns an empty list, never
        /// null, so callers run no check at all.
        /// </summary>
        public List<Factors> GetFactors( )
        {
            // The list exists before any branch runs. That is why a DesignApproach matching none
            // of the three cases gives a list with zero entries.
            List<Factors> factorList = null;

            factorList = new List<Factors>( );

            // The three checks are separate ifs, not else-ifs. Each one compares the same single
            // field against a different value, so at most one branch adds sets.
            if( this.designApproach == DesignApproach.DA1 )
            {                
                // Each set takes its action, material, resistance and U values from one group per
                // slot. A maintainer adding a factor must set it in all five set-building blocks
                // below.
                Factors factors = new Factors( );
                factors.AFactors.YGneg = this.YGnegA1;
                factors.AFactors.YGpos = this.YGposA1;
                factors.AFactors.YQneg = this.YQnegA1;
                factors.AFactors.YQpos = this.YQposA1;

                factors.MFactors.Yc = this.YcM1;
                factors.MFactors.Ycu = this.YcuM1;
                factors.MFactors.Yf = this.YfM1;
                factors.MFactors.Yqu = this.YquM1;
                factors.MFactors.Yy = this.YyM1;

                factors.RFactors.YRv = this.YRvR1;
                factors.RFactors.YRh = this.YRhR1;

                factors.UFactors.YGdst = this.YGdst;
                factors.UFactors.YGstb = this.YGstb;
                factors.UFactors.YQdst = this.YQdst;

                // The first set has to be added before the variable is pointed at a new instance,
                // or it would be lost.
                factorList.Add( factors );

                // A new Factors is needed here. If the same instance were refilled and added
                // again, both list entries would refer to one object. The A2/M2 writes would then
                // overwrite the first set, and the list would hold two identical entries.
                factors = new Factors( );
                factors.AFactors.YGneg = this.YGnegA2;
                factors.AFactors.YGpos = this.YGposA2;
                factors.AFactors.YQneg = this.YQnegA2;
                factors.AFactors.YQpos = this.YQposA2;

                factors.MFactors.Yc = this.YcM2;
                factors.MFactors.Ycu = this.YcuM2;
                factors.MFactors.Yf = this.YfM2;
                factors.MFactors.Yqu = this.YquM2;
                factors.MFactors.Yy = this.YyM2;

                // The DA1 second set takes its resistance factors from R1 again, just like the
                // first set. So YRvR1 and YRhR1 appear in both DA1 entries.
                factors.RFactors.YRv = this.YRvR1;
                factors.RFactors.YRh = this.YRhR1;

                factors.UFactors.YGdst = this.YGdst;
                factors.UFactors.YGstb = this.YGstb;
                factors.UFactors.YQdst = this.YQdst;

                factorList.Add( factors );

            }

            if( this.designApproach == DesignApproach.DA2 )
            {
                // DA2 builds one set that pairs A1 actions with M1 materials and R2 resistances.
                Factors factors = new Factors( );
                factors.AFactors.YGneg = this.YGnegA1;
                factors.AFactors.YGpos = this.YGposA1;
                factors.AFactors.YQneg = this.YQnegA1;
                factors.AFactors.YQpos = this.YQposA1;

                factors.MFactors.Yc = this.YcM1;
                factors.MFactors.Ycu = this.YcuM1;
                factors.MFactors.Yf = this.YfM1;
                factors.MFactors.Yqu = this.YquM1;
                factors.MFactors.Yy = this.YyM1;

                factors.RFactors.YRv = this.YRvR2;
                factors.RFactors.YRh = this.YRhR2;

                factors.UFactors.YGdst = this.YGdst;
                factors.UFactors.YGstb = this.YGstb;
                factors.UFactors.YQdst = this.YQdst;

                factorList.Add( factors );
            }

            if( this.designApproach == DesignApproach.DA3 )
            {
                Factors factors = new Factors( );
                factors.AFactors.YGneg = this.YGnegA1;
                factors.AFactors.YGpos = this.YGposA1;
                factors.AFactors.YQneg = this.YQnegA1;
                factors.AFactors.YQpos = this.YQposA1;

                // The DA3 first set combines A1 actions with M2 materials, not M1. Example: with
                // YGnegA1 = 1.35 and YcM2 = 1.25, this entry gets YGneg 1.35 and Yc 1.25.
                factors.MFactors.Yc = this.YcM2;
                factors.MFactors.Ycu = this.YcuM2;
                factors.MFactors.Yf = this.YfM2;
                factors.MFactors.Yqu = this.YquM2;
                factors.MFactors.Yy = this.YyM2;

                factors.RFactors.YRv = this.YRvR3;
                factors.RFactors.YRh = this.YRhR3;

                factors.UFactors.YGdst = this.YGdst;
                factors.UFactors.YGstb = this.YGstb;
                factors.UFactors.YQdst = this.YQdst;

                factorList.Add( factors );

                // The DA3 second set differs from the first only in its action factors, which come
                // from A2. For example, if YGnegA2 = 1.0, entry two has YGneg 1.0 while entry one
                // keeps the A1 value. Material, resistance and U values match the first entry.
                factors = new Factors( );
                factors.AFactors.YGneg = this.YGnegA2;
                factors.AFactors.YGpos = this.YGposA2;
                factors.AFactors.YQneg = this.YQnegA2;
                factors.AFactors.YQpos = this.YQposA2;

                factors.MFactors.Yc = this.YcM2;
                factors.MFactors.Ycu = this.YcuM2;
                factors.MFactors.Yf = this.YfM2;
                factors.MFactors.Yqu = this.YquM2;
                factors.MFactors.Yy = this.YyM2;

                factors.RFactors.YRv = this.YRvR3;
                factors.RFactors.YRh = this.YRhR3;

                factors.UFactors.YGdst = this.YGdst;
                factors.UFactors.YGstb = this.YGstb;
                factors.UFactors.YQdst = this.YQdst;

                factorList.Add( factors );
            }

            // Each call builds a new list and new Factors objects. Callers can therefore change
            // the returned entries without touching this Approach or lists from earlier calls.
            return factorList;
        }
    }
}
