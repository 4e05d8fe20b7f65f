using System;
namespace EC7.NationalAnnex
{
    public abstract class NationalAnnex
    {
        #region Punching shear check

        /// <summary>
        /// Example: gammaC = 1.5 gives 0.12.
        /// </summary>
        public virtual double ShearCoefficientCRdc(double gammaC)
        {
            return 0.18 / gammaC;
        }

        public virtual double ShearCoefficientNiMin(double k, double fck, double gammaC, double d_eff)
        {
            // Computes 0.035 * k^1.5 * fck^0.5; gammaC and d_eff are taken but not used here.
            // Example: k = 2, fck = 25 gives 0.035 * 2.828 * 5 = 0.495.
            double a = Math.Pow(k, 1.5);
            double b = Math.Pow(fck, 0.5);
            double ro = 0.035 * a * b;
            return ro;
        }

        public virtual double ShearCoefficientK(double d)
        {
            // k = 1+ (200/d)^0.5 < 2
            double k = 1 + Math.Pow(200 / (d * 1000), 0.5);
            double k1 = Math.Min(k, 2);
            return k1;

        }
        #endregion
    }

    public class BritishNationalAnnex : NationalAnnex
    {
        #region Constructor
        public BritishNationalAnnex()
            : base()
        {

        }
        #endregion Constructor
    }

    /// <summary>
    /// Български национални приложения
    /// </summary>
    public class BulgarianNationalAnnex : NationalAnnex
    {
        #region Constructor
        public BulgarianNationalAnnex()
            : base()
        {

        }
        #endregion Constructor

    }

}
