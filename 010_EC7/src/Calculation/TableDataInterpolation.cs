using System;

namespace EC7.Calculation
{
    /// <summary>
    /// Value estimation using linear/quadratic interpolation upon
    /// precomputed data.
    /// </summary>
    public class TableDataInterpolation
    {
        #region Fields

        /// <summary>
        /// Maximum μcs value corresponding to Figure 6.2.c.
        /// </summary>
        public static readonly double μ_cs_max_62c = 0.4865;

        /// <summary>
        /// Maximum ω value corresponding to Figure 6.2.c.
        /// </summary>
        public static readonly double ω_max_62c = 0.9714;

        /// <summary>
        /// Strain unit.
        /// </summary>
        readonly static double UNITε = 0.001;

        /// <summary>
        /// Minimum εs1 value corresponding to Figure 6.2.c.
        /// </summary>
        public static readonly double ε_s1_min_62c = -0.58 * UNITε;

        /// <summary>
        /// Minimum allowable flange width [-].
        /// </summary>
        readonly static double β_MIN_β = 0.3;
        /// <summary>
        /// Maximum allowable flange width [-].
        /// </summary>
        readonly static double β_MAX_β = 0.8;

        /// <summary>
        /// Minimum allowable web height [-].
        /// </summary>
        readonly static double β_MIN_hw = 0.3;
        /// <summary>
        /// Maximum allowable web height [-].
        /// </summary>
        readonly static double β_MAX_hw = 0.8;
        /// <summary>
        /// Result value [-] at maximum flange width and web height.
        /// </summary>
        readonly static double ETA_MAX_HW = 0.65;
        /// <summary>
        /// Result value [-] at minimum flange width and web height.
        /// </summary>
        readonly static double ETA_MAX_W = 1.0;
        /// <summary>
        /// Distance between the minimum and maximum corners
        /// of the allowable flange width / web height range.
        /// </summary>
        readonly static double A = Math.Sqrt((β_MAX_β - β_MIN_β)
            * (β_MAX_β - β_MIN_β) + (β_MAX_hw - β_MIN_hw)
            * (β_MAX_hw - β_MIN_hw));

        #endregion Fields

        #region Methods

        /// <summary>
        /// Returns the approximated parameter A
        /// by quadratic interpolation.
        /// </summary>
        /// <param name="x">The x-argument.</param>
        /// <returns>Parameter A.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double GetA(double x)
        {
            // Parabola through the three given points. Outside x 0.1 to 1.0 the result is
            // extrapolated.
            Point2d pt1 = new Point2d(0.1, 1.0);
            Point2d pt2 = new Point2d(0.7, 1.5);
            Point2d pt3 = new Point2d(1.0, 2.0);
            return Interpolation.Lagrange2(pt1, pt2, pt3, x);
        }

        /// <summary>
        /// Returns the approximated value of ω
        /// in the Figure 6.2.a.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <returns>Approximated value of ω.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double OmegaFromTable62a(double ksi)
        {
            // The three nodes span ξ 0.02 to 0.22. Values outside that span are extrapolated by
            // the parabola.
            Point2d pt1 = new Point2d(0.02, 0.0020);
            Point2d pt2 = new Point2d(0.12, 0.0632);
            Point2d pt3 = new Point2d(0.22, 0.168);
            return Interpolation.Lagrange2(pt1, pt2, pt3, ksi);
        }

        /// <summary>
        /// Returns the approximated value of μcs
        /// in the Figure 6.2.a.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <returns>Approximated value of μcs.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffFromTable62a(double ksi)
        {
            Point2d pt1 = new Point2d(0.02, 0.0020);
            Point2d pt2 = new Point2d(0.12, 0.0605);
            Point2d pt3 = new Point2d(0.22, 0.1532);
            return Interpolation.Lagrange2(pt1, pt2, pt3, ksi);
        }

        /// <summary>
        /// Returns the approximated value of εc2
        /// in the Figure 6.2.a.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <returns>Approximated value of εc2.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Ec2FromTable62a(double ksi)
        {
            Point2d pt1 = new Point2d(0.02, -0.2);
            Point2d pt2 = new Point2d(0.12, -1.36);
            Point2d pt3 = new Point2d(0.22, -2.82);
            // The table values are in ‰, so the result is scaled to plain strain.
            return Interpolation.Lagrange2(pt1, pt2, pt3, ksi) * TableDataInterpolation.UNITε;
        }

        /// <summary>
        /// Value of εs2 [‰] at d2/d = 0.05 in the Figure 6.2.a.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double Es2FromTable62aAtStart(double a)
        {
            Point2d pt1 = new Point2d(0.02, 0.31);
            Point2d pt2 = new Point2d(0.12, -0.8);
            Point2d pt3 = new Point2d(0.22, -2.18);
            return Interpolation.Lagrange2(pt1, pt2, pt3, a);
        }

        /// <summary>
        /// Value of εs2 [‰] at d2/d = 0.2 in the Figure 6.2.a.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double Es2FromTable62aAtEnd(double a)
        {
            Point2d pt1 = new Point2d(0.02, 1.84);
            Point2d pt2 = new Point2d(0.12, 0.91);
            Point2d pt3 = new Point2d(0.22, -0.26);
            return Interpolation.Lagrange2(pt1, pt2, pt3, a);
        }

        /// <summary>
        /// Returns the approximated value of εs2
        /// in the Figure 6.2.a.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <param name="d2d">The d2/d column specific input parameter.	Unit [-].</param>
        /// <returns>Approximated value of εs2.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable62a(double ksi, double d2d)
        {
            // The two quadratic curves give εs2 at d2/d = 0.05 and 0.2 for this ξ, and a straight
            // line runs between them. A d2/d outside that range is extrapolated.
            Point2d pt1 = new Point2d(0.05, Es2FromTable62aAtStart(ksi));
            Point2d pt2 = new Point2d(0.2, TableDataInterpolation.Es2FromTable62aAtEnd(ksi));
            // The helper curves are in ‰; this converts the result to plain strain.
            return Interpolation.Line(pt1, pt2, d2d) * TableDataInterpolation.UNITε;
        }

        /// <summary>
        /// Returns the approximated value of ω
        /// in the Figure 6.2.b.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <returns>Approximated value of ω.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double OmegaFromTable62b(double ksi)
        {
            // The nodes for Figure 6.2.b span ξ 0.02 to 0.14 only.
            Point2d pt1 = new Point2d(0.02, 0.0038);
            Point2d pt2 = new Point2d(0.08, 0.0494);
            Point2d pt3 = new Point2d(0.14, 0.1113);
            return Interpolation.Lagrange2(pt1, pt2, pt3, ksi);
        }

        /// <summary>
        /// Returns the approximated value of μcs
        /// in the Figure 6.2.b.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <returns>Approximated value of μcs.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffFromTable62b(double ksi)
        {
            Point2d pt1 = new Point2d(0.02, 0.0038);
            Point2d pt2 = new Point2d(0.08, 0.0479);
            Point2d pt3 = new Point2d(0.14, 0.1049);
            return Interpolation.Lagrange2(pt1, pt2, pt3, ksi);
        }

        /// <summary>
        /// Returns the approximated value of εc2
        /// in the Figure 6.2.b.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <returns>Approximated value of εc2.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Ec2FromTable62b(double ksi)
        {
            Point2d pt1 = new Point2d(0.02, -0.41);
            Point2d pt2 = new Point2d(0.08, -1.74);
            Point2d pt3 = new Point2d(0.14, -3.26);
            // The table values are in ‰, so the result is scaled to plain strain.
            return Interpolation.Lagrange2(pt1, pt2, pt3, ksi) * TableDataInterpolation.UNITε;
        }

        /// <summary>
        /// Value of εs2 [‰] at d2/d = 0.05 in the Figure 6.2.b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double Es2FromTable62bAtStart(double a)
        {
            Point2d pt1 = new Point2d(0.02, 0.61);
            Point2d pt2 = new Point2d(0.08, -0.65);
            Point2d pt3 = new Point2d(0.14, -2.09);
            return Interpolation.Lagrange2(pt1, pt2, pt3, a);
        }

        /// <summary>
        /// Value of εs2 [‰] at d2/d = 0.2 in the Figure 6.2.b.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double Es2FromTable62bAtEnd(double a)
        {
            Point2d pt1 = new Point2d(0.02, 3.67);
            Point2d pt2 = new Point2d(0.08, 2.61);
            Point2d pt3 = new Point2d(0.14, 1.4);
            return Interpolation.Lagrange2(pt1, pt2, pt3, a);
        }

        /// <summary>
        /// Returns the approximated value of εs2
        /// in the Figure 6.2.b.
        /// </summary>
        /// <param name="ksi">Relative location of neutral plane ξ.</param>
        /// <param name="d2d">The d2/d column specific input parameter.	Unit [-].</param>
        /// <returns>Approximated value of εs2.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable62b(double ksi, double d2d)
        {
            // Same column blend as for Figure 6.2.a, using the 6.2.b curves.
            Point2d pt1 = new Point2d(0.05, Es2FromTable62bAtStart(ksi));
            Point2d pt2 = new Point2d(0.2, Es2FromTable62bAtEnd(ksi));
            return Interpolation.Line(pt1, pt2, d2d) * TableDataInterpolation.UNITε;
        }

        /// <summary>
        /// Returns the value of ω in the Figure 6.2.c.
        /// </summary>
        /// <param name="x">Relative location of neutral plane ξ.</param>
        /// <returns>Value of ω.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double OmegaFromTable62c(double x)
        {
            // Linear relation. Example: ξ = 0.5 gives ω ≈ 0.4048.
            return 17.0 * x / 21.0;
        }

        /// <summary>
        /// Returns the value of μcs in the Figure 6.2.c.
        /// </summary>
        /// <param name="x">Relative location of neutral plane ξ.</param>
        /// <returns>Value of μcs.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffFromTable62c(double x)
        {
            // Example: ξ = 0.5 gives 0.4048 − 0.0842 ≈ 0.3206.
            return 17.0 * x / 21.0 - 33.0 * x * x / 98.0;
        }

        /// <summary>
        /// Returns the value of εs1 in the Figure 6.2.c.
        /// </summary>
        /// <param name="x">Relative location of neutral plane ξ.</param>
        /// <returns>Value of εs1.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es1FromTable62c(double x)
        {
            // Strain-diagram relation with 3.5‰ at the compressed edge. Example: ξ = 0.5 gives
            // 0.0035. x = 0 divides by zero.
            return 0.0035 * (1.0 - x) / x;
        }

        /// <summary>
        /// Returns the value of εs2 in the Figure 6.2.c.
        /// </summary>
        /// <param name="x">Relative location of neutral plane ξ.</param>
        /// <param name="d2d">The d2/d column specific input parameter.	Unit [-].</param>
        /// <returns>Value of εs2.</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable62c(double x, double d2d)
        {
            // Compression is negative. Example: ξ = 0.5 and d2/d = 0.1 give −0.0028.
            return -0.0035 * (x - d2d) / x;
        }

        /// <summary>
        /// Returns the value of ksi 
        /// from Es1 in Figure 6.2.c.
        /// 
        /// (Equals to the inverse function of
        /// <see cref="Es1FromTable62c(double)"/>)
        /// </summary>
        /// <param name="es1">Strain εs1</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable62cFromEs1(double es1)
        {
            // es1 = −0.0035 divides by zero.
            return 1 / (1 + es1 / 0.0035);
        }

        /// <summary>
        /// Returns the value of εs1 from ω in the Figure 6.2.c.
        /// 
        /// 1.2352941 = 21/17.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es1FromTable62cFromOmega(double omega)
        {
            // 21/17 converts ω to ξ as in KsiFromTable62cFromOmega, and this literal must match
            // the one used there.
            return TableDataInterpolation.Es1FromTable62c(1.2352941176470589 * omega);
        }

        /// <summary>
        /// Returns the value of εs2 from ω in the Figure 6.2.c.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <param name="d2d">The d2/d column specific input parameter.	Unit [-].</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable62cFromOmega(double omega, double d2d)
        {
            return TableDataInterpolation.Es2FromTable62c(TableDataInterpolation.KsiFromTable62cFromOmega(omega), d2d);
        }

        /// <summary>
        /// Returns the value of μcs from ω in the Figure 6.2.c.
        /// 
        /// 1.2352941 = 21/17.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffFromTable62cFromOmega(double omega)
        {
            return TableDataInterpolation.CapacityCoeffFromTable62c(1.2352941176470589 * omega);
        }

        /// <summary>
        /// Returns the value of ksi 
        /// from ω in Figure 6.2.c.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable62cFromOmega(double omega)
        {
            return 1.2352941176470589 * omega;
        }

        /// <summary>
        /// Returns the value of ksi 
        /// from μcs in Figure 6.2.c.
        /// 
        /// The function is a solution to a simple parabola
        /// equation derived from the inverse function of
        /// <see cref="CapacityCoeffFromTable62c(double)"/>.
        /// </summary>
        /// <param name="m_cs">μcs</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable62cFromCapacityCoeff(double m_cs)
        {
            // μcs = 17ξ/21 − 33ξ²/98 is rearranged to (33/98)ξ² − (17/21)ξ + μcs = 0 and solved
            // for ξ.
            double ksi1 = Equation.QuadraticMinRoot(33.0 / 98.0, -17.0 / 21.0, m_cs);
            double ksi2 = Equation.QuadraticMaxRoot(33.0 / 98.0, -17.0 / 21.0, m_cs);
            // The smallest positive root is taken because μcs rises with ξ only up to the
            // parabola's vertex (ξ ≈ 1.202); the larger root lies on the falling branch.
            if (ksi1 < 0 && ksi2 > 0)
            {
                return ksi2;
            }
            if (ksi1 > 0 && ksi2 > 0)
            {
                return Math.Min(ksi1, ksi2);
            }
            // With both roots negative the one nearer zero is returned. A zero root, or any case
            // not matched above, falls through to 0.
            if (ksi1 < 0 && ksi2 < 0)
            {
                return Math.Max(ksi1, ksi2);
            }
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double OmegaFromTable63(double x, double d1d)
        {
            // Here ksi holds 1 + d1/d, not the neutral-axis depth; that depth is x. The same
            // naming applies in all Table 6.3 methods.
            double ksi = 1 + d1d;
            // The denominator is 7x − 3k, so x must differ from 3k/7.
            double squaredTerm = Math.Pow(
                4 * ksi / (7 * x - 3 * ksi), 2.0);
            // With x → ∞ this tends to k, matching OmegaMaxFromTable63.
            return ksi * (1 - squaredTerm * 4 / 21);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffFromTable63(double x, double d1d)
        {
            double ksi = 1 + d1d;
            double squaredTerm = Math.Pow(
                4 * ksi / (7 * x - 3 * ksi), 2.0);
            // With x → ∞ the squared term vanishes and this tends to k(1 − k/2), the value
            // returned by CapacityCoeffMaxFromTable63.
            return ksi * (1 - ksi / 2 - squaredTerm
                * (4.0 / 21.0 - 8.0 / 49.0 * ksi));
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Ec1FromTable63(double x, double d1d)
        {
            double ksi = 1 + d1d;
            // All Table 6.3 strains come out in ‰ and are scaled by UNITε. They divide by x and by
            // 7 − 3k/x, so x must be non-zero and not equal to 3k/7.
            return -14 * (1 - ksi / x) / (7 - 3 * ksi / x)
                * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Ec2FromTable63(double x, double d1d)
        {
            double ksi = 1 + d1d;
            return -14 / (7 - 3 * ksi / x)
                * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es1FromTable63(double x, double d1d)
        {
            double ksi = 1 + d1d;
            return -14 * (1 - 1 / x) / (7 - 3 * ksi / x)
                * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable63(double es1, double d1d)
        {
            double ksi = 1 + d1d;
            // From Table 6.3
            double β = es1 / TableDataInterpolation.UNITε;
            // Inverse of Es1FromTable63 with β as εs1 in ‰. Example: k = 1 and β = −1 give ξ = (−3
            // + 14)/7/1 ≈ 1.571. β = −2 divides by zero.
            return (3 * β * ksi + 14) / 7 / (β + 2);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable63(double x, double d1d, double d2d)
        {
            double ksi = 1 + d1d;
            return -14.0 * (1 - d2d / x) / (7 - 3 * ksi / x)
                * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable63FromCapacityCoeff(double m_cs, double d1d)
        {
            double ksi = 1 + d1d;
            // Solves CapacityCoeffFromTable63 for the squared term, s = (μcs/k − 1 + k/2)/(8k/49 −
            // 4/21), where k = 1 + d1/d.
            double ksi1 = (m_cs / ksi - 1 + ksi / 2)
                / (ksi * 8.0 / 49.0 - 4.0 / 21.0);
            // A non-positive s has no real square root, so infinity is returned to signal that no
            // finite ξ matches.
            if (ksi1 <= 0)
            {
                return double.PositiveInfinity;
            }
            // From s = (4k/(7ξ − 3k))², ξ = (4k/√s + 3k)/7. Only the positive root is used.
            return (4 * ksi / Math.Sqrt(ksi1) + 3 * ksi) / 7;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable63FromOmega(double omega, double d1d)
        {
            double ksi = 1 + d1d;
            // Solves OmegaFromTable63 for the squared term, s = (1 − ω/k)·21/4. Once ω reaches k =
            // 1 + d1/d, s ≤ 0 and infinity is returned.
            double ksi1 = (-omega / ksi + 1) / 4 * 21;
            if (ksi1 <= 0)
            {
                return double.PositiveInfinity;
            }
            return (4 * ksi / Math.Sqrt(ksi1) + 3 * ksi) / 7;
        }

        /// <summary>
        /// Maximum ω in Table 6.3.
        /// </summary>
        /// <param name="d1d">d1/d</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double OmegaMaxFromTable63(double d1d)
        {
            return 1 + d1d;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffMaxFromTable63(double d1d)
        {
            double ksi = 1 + d1d;
            return ksi * (1 - ksi / 2);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es1MaxFromTable63()
        {
            // The four Table 6.3 maximum strains are all −2‰.
            return -2 * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2MaxFromTable63()
        {
            return -2 * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Ec1MaxFromTable63()
        {
            return -2 * TableDataInterpolation.UNITε;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Ec2MaxFromTable63()
        {
            return -2 * TableDataInterpolation.UNITε;
        }

        /// <summary>
        /// Table 6.2 functions are used below ξ = 1 + d1/d,
        /// Table 6.3 functions from there on.
        /// </summary>
        /// <param name="x">The x-argument, ξ.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double OmegaFromTable6(double x, double d1d)
        {
            // Exactly at ξ = 1 + d1/d the Table 6.3 formula is used. The same strict comparison is
            // used in every Table6 dispatcher.
            if (x < 1 + d1d)
            {
                return TableDataInterpolation.OmegaFromTable62c(x);
            }
            else
            {
                return TableDataInterpolation.OmegaFromTable63(x, d1d);
            }
        }

        /// <summary>
        /// Table 6.2 functions are used below ξ = 1 + d1/d,
        /// Table 6.3 functions from there on.
        /// </summary>
        /// <param name="x">The x-argument, ξ.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double CapacityCoeffFromTable6(double x, double d1d)
        {
            if (x < 1 + d1d)
            {
                return TableDataInterpolation.CapacityCoeffFromTable62c(x);
            }
            else
            {
                return TableDataInterpolation.CapacityCoeffFromTable63(x, d1d);
            }
        }

        /// <summary>
        /// Table 6.2 functions are used below ξ = 1 + d1/d,
        /// Table 6.3 functions from there on.
        /// </summary>
        /// <param name="x">The x-argument, ξ.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es1FromTable6(double x, double d1d)
        {
            if (x < 1 + d1d)
            {
                return TableDataInterpolation.Es1FromTable62c(x);
            }
            else
            {
                return TableDataInterpolation.Es1FromTable63(x, d1d);
            }
        }

        /// <summary>
        /// Table 6.2 functions are used below ξ = 1 + d1/d,
        /// Table 6.3 functions from there on.
        /// </summary>
        /// <param name="x">The x-argument, ξ.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <param name="d2d">The d2/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable6(double x, double d1d, double d2d)
        {
            if (x < 1 + d1d)
            {
                return TableDataInterpolation.Es2FromTable62c(x, d2d);
            }
            else
            {
                return TableDataInterpolation.Es2FromTable63(x, d1d, d2d);
            }
        }

        /// <summary>
        /// Table 6.3 is used above the maximum μcs of Figure 6.2.c
        /// or when the Table 6.2 result reaches ξ = 1 + d1/d.
        /// </summary>
        /// <param name="m_cs">μcs</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable6FromCapacityCoeff(double m_cs, double d1d)
        {
            // Above 0.4865 the 6.2.c parabola is not used, and Table 6.3 is applied directly.
            if (m_cs > μ_cs_max_62c)
            {
                return TableDataInterpolation
                    .KsiFromTable63FromCapacityCoeff(m_cs, d1d);
            }
            var ksi1 = TableDataInterpolation.KsiFromTable62cFromCapacityCoeff(m_cs);
            // A result at or beyond ξ = 1 + d1/d is outside the Table 6.2 regime, so Table 6.3 is
            // solved instead. Example: μcs = 0.3 gives ξ ≈ 0.44, and it is kept only if 0.44 < 1 +
            // d1/d.
            if (ksi1 < 1 + d1d)
            {
                return ksi1;
            }
            return TableDataInterpolation
                .KsiFromTable63FromCapacityCoeff(m_cs, d1d);
        }

        /// <summary>
        /// Table 6.3 is used above the maximum ω of Figure 6.2.c
        /// or when the Table 6.2 result reaches ξ = 1 + d1/d.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable6FromOmega(double omega, double d1d)
        {
            // Above 0.9714 the linear 6.2.c relation is not used. For ω at or below that limit, ξ
            // = 21ω/17 ≤ 1.2, and that result is then checked against 1 + d1/d.
            if (omega > ω_max_62c)
            {
                return TableDataInterpolation
                    .KsiFromTable63FromOmega(omega, d1d);
            }
            // The ξ from this step feeds Es1FromTable6 and Es2FromTable6 through
            // Es1FromTable6FromOmega and Es2FromTable6FromOmega. Those methods switch on the same
            // 1 + d1/d limit, so a ξ from Table 6.3 is evaluated with Table 6.3.
            double ksi = TableDataInterpolation.KsiFromTable62cFromOmega(omega);
            if (ksi < 1 + d1d)
            {
                return ksi;
            }
            return TableDataInterpolation
                .KsiFromTable63FromOmega(omega, d1d);
        }

        /// <summary>
        /// Table 6.3 is used below the minimum εs1 of Figure 6.2.c
        /// or when the Table 6.2 result reaches ξ = 1 + d1/d.
        /// </summary>
        /// <param name="es1">Strain εs1</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double KsiFromTable6FromEs1(double es1, double d1d)
        {
            // The Table 6.3 value is computed first, because both the low-strain branch and the
            // fallback at the end return it.
            double ksi = TableDataInterpolation.KsiFromTable63(es1, d1d);
            // Strains below −0.58‰ lie outside Figure 6.2.c.
            if (es1 < ε_s1_min_62c)
            {
                return ksi;
            }
            // Inverse of Es1FromTable62c. Example: εs1 = 0.0035 gives ξ = 0.5.
            double ksi1 = TableDataInterpolation.KsiFromTable62cFromEs1(es1);
            if (ksi1 < 1 + d1d)
            {
                return ksi1;
            }
            return ksi;
        }

        /// <summary>
        /// Returns εs1 from ω using Table 6.2 or Table 6.3.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es1FromTable6FromOmega(double omega, double d1d)
        {
            var ksi = KsiFromTable6FromOmega(omega, d1d);
            return Es1FromTable6(ksi, d1d);
        }

        /// <summary>
        /// Returns εs2 from ω using Table 6.2 or Table 6.3.
        /// </summary>
        /// <param name="omega">The parameter ω.</param>
        /// <param name="d1d">The d1/d column specific input parameter.</param>
        /// <param name="d2d">The d2/d column specific input parameter.</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double Es2FromTable6FromOmega(double omega, double d1d, double d2d)
        {
            var ksi = KsiFromTable6FromOmega(omega, d1d);
            return TableDataInterpolation.Es2FromTable6(ksi, d1d, d2d);
        }

        /// <summary>
        /// Returns a factor interpolated linearly between the
        /// minimum and maximum corners of the allowable flange
        /// width and web height range.
        /// </summary>
        /// <param name="flangeWidth">Flange width, limited to the allowable range. Units [-].</param>
        /// <param name="webHeight">Web height, limited to the allowable range. Units [-].</param>
        /// <returns>Interpolated factor.	Unit [-].</returns>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double kForAMathinCrackRestriction(double flangeWidth, double webHeight)
        {
            // Clamping keeps the point inside the square, so the projections stay within [0, A]
            // and the result stays between 0.65 and 1.0.
            double b;
            if (flangeWidth < β_MIN_β)
            {
                b = β_MIN_β;
            }
            else if (flangeWidth > β_MAX_β)
            {
                b = β_MAX_β;
            }
            else
            {
                b = flangeWidth;
            }

            double hw;
            if (webHeight < β_MIN_hw)
            {
                hw = β_MIN_hw;
            }
            else if (webHeight > β_MAX_hw)
            {
                hw = β_MAX_hw;
            }
            else
            {
                hw = webHeight;
            }

            double distMin2 = (b - β_MIN_β) * (b - β_MIN_β)
                + (hw - β_MIN_hw) * (hw - β_MIN_hw);
            double distMax2 = (b - β_MAX_β) * (b - β_MAX_β)
                + (hw - β_MAX_hw) * (hw - β_MAX_hw);

            // fromMin is the projection of (b, hw) onto the diagonal from the minimum corner,
            // measured from that corner; fromMax is the same measured from the maximum corner.
            // Their sum is always A, so the result is a linear blend along the diagonal.
            double fromMin = 0.5 * (distMin2 - distMax2 + A * A) / A;
            double fromMax = 0.5 * (distMax2 - distMin2 + A * A) / A;

            // Weights are crossed: the farther the point lies from the minimum corner, the more
            // ETA_MAX_HW counts. At (0.3, 0.3) fromMin = 0 and the result is 1.0; at (0.8, 0.8)
            // fromMax = 0 and the result is 0.65; at (0.55, 0.55) it is 0.825.
            return (ETA_MAX_HW * fromMin + ETA_MAX_W * fromMax) / (fromMin + fromMax);
        }

        #endregion Methods
    }
}
