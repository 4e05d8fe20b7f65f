/*
 * Pure arithmetic helpers, each marked NoInlining, that take doubles and return one double with no
 * shared state, so they can be called in any order. Most are single closed-form expressions:
 * scaled ratios, square roots, Euclidean norms, min/max of two or four values, and stress-style
 * terms of the form P/A ± 6·P·e/(w·A) with one or two eccentric terms. None of them checks its
 * inputs, so zero divisors give infinity or NaN.
 */
using System;
using System.Runtime.CompilerServices;

namespace EC7.Calculation
{
	public static partial class Calc
	{
		public static partial class CalcUltimaLimitStateModel
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double ReducedReaction(double NR, double B_En, double He)
			{
				// NR scaled by (B_En − He/2)/(B_En + He/2); e.g. NR=100, B_En=2, He=1 gives
				// 100·1.5/2.5 = 60.
				return NR * ((B_En - He / 2) / (B_En + He / 2));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double ComputeVolume(double H_Hc, double Dc)
			{
				// The square root is NaN when |H_Hc/Dc| < √12 (about 3.46); e.g. H_Hc=4, Dc=1
				// gives 4/12·(4+2) = 2.
				return H_Hc / 12 * (H_Hc / Math.Abs(Dc) + Math.Sqrt(Math.Pow(H_Hc, 2) / Math.Pow(Dc, 2) - 12));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double Multiply(double Mt, double Mc)
			{
				return Mt * Mc;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double ResultantMoment(double a, double b, double c, double d, double e, double g, double h, double i)
			{
				// Euclidean length of the two sums a·b+d+g·i and a·c+e+h·i; component values 3 and
				// 4 give 5.
				return Math.Pow(Math.Pow(a * b + d + g * i, 2) + Math.Pow(a * c + e + h * i, 2), 0.5);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double ComputeSharedEccentricity(double a, double b, double c, double d, double e, double g, double h, double i, double k)
			{
				// b multiplies both a and c; k = 0 yields infinity or NaN.
				return (a * b + c * b + d + e + (g + h) * i) / k;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double StressPlusPlus(double y, double l, double a, double j, double b, double n)
			{
				// y=10, l=2, a=1, j=3, b=0 gives 5 + 10 + 0 = 15.
				return y / l + 6 * y * a / (j * l) + 6 * y * b / (n * l);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double Minimum(double a, double b)
			{
				return Math.Min(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double Maximum(double a, double b)
			{
				return Math.Max(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double StressMinusPlus(double l, double y, double a, double j, double b, double n)
			{
				// Here the first argument is the numerator, unlike StressPlusPlus where it is the
				// second argument.
				return l / y - 6 * l * a / (j * y) + 6 * l * b / (n * y);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double CombineFour(double d, double b, double h, double c)
			{
				// Smallest of four values; a NaN argument makes the result NaN.
				return Math.Min(d, Math.Min(b, Math.Min(h, c)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double CombineFourSecond(double lagT, double ht, double l1, double b1)
			{
				// Largest of four values, nested the same way as CombineFour.
				return Math.Max(lagT, Math.Max(ht, Math.Max(l1, b1)));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double DistributedPressure(double Ncqdim, double Dc, double tw, double Hc)
			{
				// Ncqdim=1, Dc=1, tw=1, Hc=0 gives 12·1·1/1 = 12.
				return 12 * Ncqdim / (Dc * tw) * (Dc + 2 * Hc) / (Math.Pow(Dc, 2) + 12 * Math.Pow(Hc, 2));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double MomentMinus(double a, double hw, double lagw)
			{
				// Differs from MomentPlus only in subtracting hw/2.
				return (a - hw / 2) * lagw;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double StressMinus(double l, double y, double a, double j)
			{
				return l / y - 6 * l * a / (j * y);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double ComputeEccentricity(double lagT, double ht, double l1, double b1, double lagw, double hw, double He, double Hc, double lim, double y0)
			{
				// lagw and hw are added as plain terms, not as a product; y0 = 0 gives infinity or
				// NaN.
				return (lagT * ht + l1 * b1 + lagw + hw + (He + Hc) * lim) / y0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double MomentPlus(double a, double hw, double lagw)
			{
				return (a + hw / 2) * lagw;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double QuLim(double k, double q, double He, double Dc)
			{
				// The outer Abs keeps the result non-negative; k=10, q=−2, He=1, Dc=2 gives 3·6/6
				// = 3.
				return Math.Abs(3 * (k - 2 * Math.Abs(q)) / (2 * (Dc + Math.Abs(He))));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double StressMinusMinus(double a, double b, double c, double d, double e, double f)
			{
				// Both eccentric terms are subtracted.
				return a / b - 6 * a * c / (d * b) - 6 * a * e / (f * b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double Divide(double a, double b)
			{
				return a / b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double CircularStressMin(double a, double b, double c, double d)
			{
				// c is divided by π·d³/4; a=10, b=2, c=0 gives 5.
				return a / b - c / (Math.PI * Math.Pow(d, 3) / 4);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double CorrectionFactor(double a, double b, double c)
			{
				// With c = 0.5 the factor (1 − 2c) is zero, so a=2, b=1 gives 2·0.5·12 = 12.
				return a / b * c * (12 - 3.9 * (6 * c - 1) * (1 - 2 * c) * (2.3 - 2 * c));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double CircularStressMax(double a, double b, double c, double d)
			{
				return a / b + c / (Math.PI * Math.Pow(d, 3) / 4);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double StressPlusMinus(double a, double b, double c, double d, double e, double f)
			{
				// Positive first eccentric term, negative second.
				return a / b + 6 * a * c / (d * b) - 6 * a * e / (f * b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static double StressPlus(double a, double b, double c, double d)
			{
				// Single-eccentricity form of StressPlusPlus.
				return a / b + 6 * a * c / (d * b);
			}
		}
	}
}
