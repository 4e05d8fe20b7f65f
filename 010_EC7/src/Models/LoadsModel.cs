/*
 * Groups the load input: a switch, a design-load collection and a nature-load collection, both
 * typed over Load, and a flag for floor weights. Each setter only stores the value it is given.
 */
using BraveRex.Common;

namespace EC7.Models
{
    public class LoadsModel : ModelBase
    {
        private bool designCasesLoads;

        /// <summary>
        /// designLoads and natureLoads start null and change only through their setters, so a
        /// reader that runs before assignment gets null.
        /// </summary>
        private DesignLoadsModel<Load> designLoads;

        private NatureLoadsModel<Load> natureLoads;

        /// <summary>
        /// The value is only stored: nothing in this class picks between DesignLoads and
        /// NatureLoads according to it.
        /// </summary>
        public bool DesignCasesLoads
        {
            get
            {
                return this.designCasesLoads;
            }
            set
            {
                this.designCasesLoads = value;
            }
        }

        public DesignLoadsModel<Load> DesignLoads
        {
            get
            {
                return this.designLoads;
            }
            set
            {
                this.designLoads = value;
            }
        }

        public NatureLoadsModel<Load> NatureLoads
        {
            get
            {
                return this.natureLoads;
            }
            set
            {
                this.natureLoads = value;
            }
        }

        /// <summary>Floor loads on the footprint are taken from the computed floor weights rather than the entered ones.</summary>
        public bool UseComputedWeight { get; set; }
    }
}
