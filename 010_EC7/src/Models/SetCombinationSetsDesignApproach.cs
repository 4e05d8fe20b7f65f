/*
 * Bundles the factor sets of one design approach: GEO actions, soil parameters, general factors
 * and UPL actions, each with a plain getter and setter. The three read-only properties at the end
 * read straight through the GEO and UPL sets every time they are read, so they follow any later
 * change to those sets.
 */
using EC7;

namespace EC7.Models
{
    public class setCombinationSetsDesignApproach
    {
        private OnActionsGEO actionsGeoValue;

        private SoilParameters soilValue;

        private Factors factorsValue;

        private OnActionsUPL actionsUplValue;

        public OnActionsGEO actionsGEO
        {
            get
            {
                return this.actionsGeoValue;
            }
            set
            {
                this.actionsGeoValue = value;
            }
        }

        public SoilParameters soil
        {
            get
            {
                return this.soilValue;
            }
            set
            {
                this.soilValue = value;
            }
        }

        public Factors factors
        {
            get
            {
                return this.factorsValue;
            }
            set
            {
                this.factorsValue = value;
            }
        }

        public OnActionsUPL actionsUPL
        {
            get
            {
                return this.actionsUplValue;
            }
            set
            {
                this.actionsUplValue = value;
            }
        }

        /// <summary>
        /// The empty constructor leaves all four sets at their defaults. If actionsGEO or
        /// actionsUPL is still null when gammaG, psizeG or FactorSP is read, that read throws a
        /// NullReferenceException.
        /// </summary>
        public setCombinationSetsDesignApproach()
        {
        }

        /// <summary>Partial factors of the unfavourable permanent and variable surface loads (set GEO).</summary>
        public double gammaG { get { return actionsGEO.Ygneg; } }
        /// <summary>
        /// psizeG reads Yqneg from the same GEO set that gammaG reads Ygneg from, so replacing
        /// actionsGEO changes both values together.
        /// </summary>
        public double psizeG { get { return actionsGEO.Yqneg; } }
        /// <summary>Partial factor of the stabilising permanent actions (set UPL), applied to the uplift reaction.</summary>
        public double FactorSP { get { return actionsUPL.YGstb; } }
    }
}
