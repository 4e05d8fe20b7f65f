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
            return 0.035 * a * b;
        }

        public virtual double ShearCoefficientK(double d)
        {
            // k = 1+ (200/d)^0.5 < 2
            double k = 1 + Math.Pow(200 / (d * 1000), 0.5);
            return Math.Min(k, 2);

        }

        /// <summary>
        /// CRd,c of a submerged pile cap: the annex's coefficient for gammaC = 1.5.
        /// </summary>
        public double ShearCoefficientCRdc_Q91(double roY)
        {
            return ShearCoefficientCRdc(1.5);
        }

        /// <summary>
        /// vRd,c of EN 1992-1-1 6.2.2 (6.2.a): CRd,c k (100 rhoL fck)^(1/3) with rhoL = sqrt(roY roZ)
        /// capped at 0.02, and at least vmin.
        /// </summary>
        public double ShearCoefficientCRdc_Q89(double fck, double roY, double roZ, double ro, double d)
        {
            double k = ShearCoefficientK(d);
            double rhoL = Math.Min(Math.Sqrt(roY * roZ), 0.02);
            double v = ShearCoefficientCRdc(1.5) * k * Math.Pow(100 * rhoL * fck, 1.0 / 3);
            return Math.Max(v, ShearCoefficientNiMin(k, fck, 1.5, d));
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
