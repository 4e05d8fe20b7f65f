/*
 * Adapts a strip-shaped stress distribution to the shared StressesDistribution properties by
 * forwarding most of them to a private StripStressesDistribution2 instance. Properties come in
 * pairs that share one backing value: q1 and q2 both use fUB, q3 and q4 use fUT, x1 and x2 use x,
 * and y1 and y2 use y, and the Original loads pair up the same way. So a write through either
 * member of a pair changes what both return. qmin, qmax, alpha, beta, Corner and the min/max
 * originals are not forwarded but kept in inherited fields.
 */
namespace EC7.Models
{
    public class StripStressesDistribution : StressesDistribution
    {
        /// <summary>
        /// Created once per object and never replaced; every forwarded property reads and writes
        /// this one instance.
        /// </summary>
        private StripStressesDistribution2 STStressesDistribution = new StripStressesDistribution2();
        /// <summary>
        /// Shares fUB with q2: setting q1 = 5 and then q2 = 7 leaves both reading 7.
        /// </summary>
        public override double q1 {
            get
            {
                return STStressesDistribution.fUB;
            }
            set
            {
                STStressesDistribution.fUB = value;
            }
        }
        public override double q2 {
            get
            {
                return STStressesDistribution.fUB;
            }
            set
            {
                STStressesDistribution.fUB = value;
            }
        }
        /// <summary>
        /// q3 and q4 both map to fUT, the counterpart of the fUB pair behind q1 and q2.
        /// </summary>
        public override double q3 {
            get
            {
                return STStressesDistribution.fUT;
            }
            set
            {
                STStressesDistribution.fUT = value;
            }
        }
        public override double q4 {
            get
            {
                return STStressesDistribution.fUT;
            }
            set
            {
                STStressesDistribution.fUT = value;
            }
        }
        /// <summary>
        /// Unlike the paired loads, qmin and qmax are held in inherited fields, so they stay
        /// independent of the wrapped object and of q1 to q4.
        /// </summary>
        public override double qmin
        {
            get
            {
                return this._qmin;
            }
            set
            {
                this._qmin = value;
            }
        }
        public override double qmax
        {
            get
            {
                return this._qmax;
            }
            set
            {
                this._qmax = value;
            }
        }
        /// <summary>
        /// x1 and x2 resolve to the same x, so the strip keeps only one x value, and a write to x2
        /// also changes x1.
        /// </summary>
        public override double x1 {
            get
            {
                return STStressesDistribution.x;
            }
            set
            {
                STStressesDistribution.x = value;
            }
        }
        public override double x2 {
            get
            {
                return STStressesDistribution.x;
            }
            set
            {
                STStressesDistribution.x = value;
            }
        }
        /// <summary>
        /// y1 and y2 likewise share the single y value of the wrapped object.
        /// </summary>
        public override double y1 {
            get
            {
                return STStressesDistribution.y;
            }
            set
            {
                STStressesDistribution.y = value;
            }
        }
        public override double y2 {
            get
            {
                return STStressesDistribution.y;
            }
            set
            {
                STStressesDistribution.y = value;
            }
        }
        /// <summary>
        /// alpha, beta and Corner are stored locally in inherited fields and never reach the
        /// wrapped object.
        /// </summary>
        public override double alpha {
            get
            {
                return this._alpha;
            }
            set
            {
                this._alpha = value;
            }
        }
        public override double beta
        {
            get
            {
                return this._beta;
            }
            set
            {
                this._beta = value;
            }
        }
        public override ECorners Corner {
            get
            {
                return this._corner;
            }
            set
            {
                this._corner = value;
            }
        }
        /// <summary>
        /// Forwards to As on the wrapped object, so the area lives there together with the loads.
        /// </summary>
        public override double A
        {
            get
            {
                return STStressesDistribution.As;
            }
            set
            {
                STStressesDistribution.As = value;
            }
        }
        /// <summary>
        /// Shares fUBOriginal with q2Original, mirroring how q1 and q2 share fUB; the original and
        /// current values stay separate, so changing q1 leaves q1Original as it was.
        /// </summary>
        public override double q1Original
        {
            get
            {
                return STStressesDistribution.fUBOriginal;
            }
            set
            {
                STStressesDistribution.fUBOriginal = value;
            }
        }
        public override double q2Original
        {
            get
            {
                return STStressesDistribution.fUBOriginal;
            }
            set
            {
                STStressesDistribution.fUBOriginal = value;
            }
        }
        /// <summary>
        /// q3Original and q4Original both map to fUTOriginal, matching the fUT pairing of q3 and
        /// q4.
        /// </summary>
        public override double q3Original
        {
            get
            {
                return STStressesDistribution.fUTOriginal;
            }
            set
            {
                STStressesDistribution.fUTOriginal = value;
            }
        }
        public override double q4Original
        {
            get
            {
                return STStressesDistribution.fUTOriginal;
            }
            set
            {
                STStressesDistribution.fUTOriginal = value;
            }
        }
        /// <summary>
        /// Kept in an inherited field like qmin, so it is not stored on the wrapped object.
        /// </summary>
        public override double qminOriginal
        {
            get
            {
                return this._qminOriginal;
            }
            set
            {
                this._qminOriginal = value;
            }
        }
        public override double qmaxOriginal
        {
            get
            {
                return this._qmaxOriginal;
            }
            set
            {
                this._qmaxOriginal = value;
            }
        }
    }
}
