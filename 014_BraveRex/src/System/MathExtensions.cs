using System.Collections.Generic;
using System.Windows;

namespace System
{
    /// <summary>
    /// A collection of handy extensions for <see cref="T:System.Math"/> and other Math-related data structures.
    /// </summary>
    public static class MathExtensions
    {
        /// <summary>
        /// Decimal ceiling is exact: -2.5m gives -2, and 2.1m gives 3.
        /// </summary>
        static decimal MathCeiling(decimal a) => Math.Ceiling(a);

        /// <summary>
        /// NaN and infinities pass through unchanged. Doubles of magnitude 2^52 and above are
        /// already whole and are returned as they are.
        /// </summary>
        static double MathCeiling (double a) => Math.Ceiling(a);

        static decimal MathFloor(decimal a) => Math.Floor(a);

        /// <summary>
        /// Floor moves toward negative infinity: -2.5 gives -3, whereas Truncate gives -2.
        /// </summary>
        static double MathFloor(double a) => Math.Floor(a);

        /// <summary>
        /// Returns the smallest integral value that is greater than or equal to the specified number.
        /// </summary>
        /// <param name="value">The value to look at.</param>
        /// <returns>The smallest integral value that is greater than or equal to the specified number.</returns>
        public static decimal Ceiling(this decimal value) => MathCeiling(value);

        /// <summary>
        /// Returns the smallest integral value that is greater than or equal to the specified number.
        /// </summary>
        /// <param name="value">The value to look at.</param>
        /// <returns>The smallest integral value that is greater than or equal to the specified number.</returns>
        public static double Ceiling(this double value) => MathCeiling(value);

        /// <summary>
        /// Returns the largest integral value less than or equal to the specified decimal number.
        /// </summary>
        /// <param name="value">The value to look at.</param>
        /// <returns>The largest integral value less than or equal to the specified number.</returns>
        public static decimal Floor(this decimal value) => MathFloor(value);

        /// <summary>
        /// Returns the largest integral value less than or equal to the specified decimal number.
        /// </summary>
        /// <param name="value">The value to look at.</param>
        /// <returns>The largest integral value less than or equal to the specified number.</returns>
        public static double Floor(this double value) => MathFloor(value);

        /// <summary>
        /// Math.Max has a byte overload, so the result stays byte with no widening to int. AtLeast
        /// and the byte Clamp use it.
        /// </summary>
        static byte MathMax(byte a, byte b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static byte AtLeast(this byte a, byte b) => MathMax(a, b);

        static decimal MathMax(decimal a, decimal b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static decimal AtLeast(this decimal a, decimal b) => MathMax(a, b);

        /// <summary>
        /// Math.Max on doubles returns NaN when either argument is NaN, so AtLeast and each Vector
        /// component yield NaN rather than the bound. AtLeast(1, 3) gives 3, and AtLeast(5, 3)
        /// gives 5.
        /// </summary>
        static double MathMax(double a, double b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static double AtLeast(this double a, double b) => MathMax(a, b);

        /// <summary>
        /// Math.Max on floats also returns NaN when either argument is NaN, which carries into
        /// AtLeast and Clamp for floats.
        /// </summary>
        static float MathMax(float a, float b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static float AtLeast(this float a, float b) => MathMax(a, b);

        static short MathMax(short a, short b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static short AtLeast(this short a, short b) => MathMax(a, b);

        static int MathMax(int a, int b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static int AtLeast(this int a, int b) => MathMax(a, b);

        static long MathMax(long a, long b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static long AtLeast(this long a, long b) => MathMax(a, b);

        static sbyte MathMax(sbyte a, sbyte b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static sbyte AtLeast(this sbyte a, sbyte b) => MathMax(a, b);

        static ushort MathMax(ushort a, ushort b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static ushort AtLeast(this ushort a, ushort b) => MathMax(a, b);

        static uint MathMax(uint a, uint b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static uint AtLeast(this uint a, uint b) => MathMax(a, b);

        static ulong MathMax(ulong a, ulong b) => Math.Max(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static ulong AtLeast(this ulong a, ulong b) => MathMax(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.</returns>
        public static Vector AtLeast(this Vector a, Vector b) => new Vector(
            MathMax(a.X, b.X),
            MathMax(a.Y, b.Y));

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or above <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="x">The x-value to limit the lower bound of.</param>
        /// <param name="y">The y-value to limit the lower bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or above <see cref="x"/> and <see cref="y"/>.</returns>
        public static Vector AtLeast(this Vector a, double x, double y) => new Vector(
            MathMax(a.X, x),
            MathMax(a.Y, y));

        /// <summary>
        /// Math.Min has a byte overload, so the result stays byte. AtMost and the byte Clamp use
        /// it.
        /// </summary>
        static byte MathMin(byte a, byte b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static byte AtMost(this byte a, byte b) => MathMin(a, b);

        static decimal MathMin(decimal a, decimal b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static decimal AtMost(this decimal a, decimal b) => MathMin(a, b);

        /// <summary>
        /// Math.Min on doubles returns NaN when either argument is NaN. In the double Clamp a NaN
        /// bound makes a &lt; b false and sends it to the second branch, where Min and Max carry
        /// the NaN through. A NaN value or bound therefore gives NaN.
        /// </summary>
        static double MathMin(double a, double b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static double AtMost(this double a, double b) => MathMin(a, b);

        /// <summary>
        /// Math.Min on floats also returns NaN when either argument is NaN, so AtMost and Clamp on
        /// floats yield NaN for a NaN value or bound.
        /// </summary>
        static float MathMin(float a, float b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static float AtMost(this float a, float b) => MathMin(a, b);

        static short MathMin(short a, short b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static short AtMost(this short a, short b) => MathMin(a, b);

        /// <summary>
        /// Integer Clamp chooses the order with a &gt;= b. For Clamp(15, 10, 0), Min(15, 10) = 10
        /// and then Max(10, 0) = 10. For Clamp(-5, 0, 10), Max(-5, 0) = 0 and then Min(0, 10) = 0.
        /// When a equals b, either branch returns that value.
        /// </summary>
        static int MathMin(int a, int b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static int AtMost(this int a, int b) => MathMin(a, b);

        static long MathMin(long a, long b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static long AtMost(this long a, long b) => MathMin(a, b);

        static sbyte MathMin(sbyte a, sbyte b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static sbyte AtMost(this sbyte a, sbyte b) => MathMin(a, b);

        static ushort MathMin(ushort a, ushort b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static ushort AtMost(this ushort a, ushort b) => MathMin(a, b);

        static uint MathMin(uint a, uint b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static uint AtMost(this uint a, uint b) => MathMin(a, b);

        static ulong MathMin(ulong a, ulong b) => Math.Min(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static ulong AtMost(this ulong a, ulong b) => MathMin(a, b);

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="b">The right-hand value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="b"/>.</returns>
        public static Vector AtMost(this Vector a, Vector b) => new Vector(
            MathMin(a.X, b.X),
            MathMin(a.Y, b.Y));

        /// <summary>
        /// Calculates the highest possible value for <see cref="a"/> that is equal to or below to <see cref="x"/> or <see cref="y"/>.
        /// </summary>
        /// <param name="a">The left-hand value to check.</param>
        /// <param name="x">The x-value to limit the upper bound of.</param>
        /// <param name="y">The y-value to limit the upper bound of.</param>
        /// <returns>The highest possible value for <see cref="a"/> that is equal to or below to <see cref="x"/> or <see cref="y"/>.</returns>
        public static Vector AtMost(this Vector a, double x, double y) => new Vector(
            MathMin(a.X, x),
            MathMin(a.Y, y));

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static byte Clamp(this byte value, byte a, byte b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static decimal Clamp(this decimal value, decimal a, decimal b) => a < b
            ? MathMin(MathMax(value, a), b)
            : MathMax(MathMin(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static double Clamp(this double value, double a, double b) => a < b
            ? MathMin(MathMax(value, a), b)
            : MathMax(MathMin(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static float Clamp(this float value, float a, float b) => a < b
            ? MathMin(MathMax(value, a), b)
            : MathMax(MathMin(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static short Clamp(this short value, short a, short b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static int Clamp(this int value, int a, int b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static long Clamp(this long value, long a, long b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static sbyte Clamp(this sbyte value, sbyte a, sbyte b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static ushort Clamp(this ushort value, ushort a, ushort b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static uint Clamp(this uint value, uint a, uint b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Clamps the <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.
        /// <para>The ordering of <paramref name="a"/> and <paramref name="b"/> does not matter, and the method will swap them around if necessary.</para>
        /// </summary>
        /// <param name="value">The value to clamp.</param>
        /// <param name="a">Bound.</param>
        /// <param name="b">Bound.</param>
        /// <returns>The result of clamping <paramref name="value"/> between <paramref name="a"/> and <paramref name="b"/>.</returns>
        public static ulong Clamp(this ulong value, ulong a, ulong b) => a >= b
            ? MathMax(MathMin(value, a), b)
            : MathMin(MathMax(value, a), b);

        /// <summary>
        /// Midpoints go to the even neighbour on both sides of zero: -2.5m gives -2, and -3.5m
        /// gives -4.
        /// </summary>
        static decimal MathRound(decimal a) => Math.Round(a);

        /// <summary>
        /// NaN and infinities come back unchanged. The result stays a double, so values beyond the
        /// int range are still rounded.
        /// </summary>
        static double MathRound (double a) => Math.Round(a);

        /// <summary>
        /// Rounds a decimal value to the nearest integer, and rounds midpoint values to the nearest even number.
        /// In other words, 2.5 rounds to 2.0, and 3.5 rounds to 4.0.
        /// </summary>
        /// <param name="value">Value to be rounded.</param>
        /// <returns>The input, rounded to the nearest integer (midpoint values go to the nearest even number).</returns>
        public static decimal Round(this decimal value) => MathRound(value);

        /// <summary>
        /// Rounds a double value to the nearest integer, and rounds midpoint values to the nearest even number.
        /// In other words, 2.5 rounds to 2.0, and 3.5 rounds to 4.0.
        /// </summary>
        /// <param name="value">Value to be rounded.</param>
        /// <returns>The input, rounded to the nearest integer (midpoint values go to the nearest even number).</returns>
        public static double Round(this double value) => MathRound(value);

        /// <summary>
        /// Math.Round on decimal accepts 0 to 28 decimals and throws ArgumentOutOfRangeException
        /// otherwise.
        /// </summary>
        static decimal MathRound(decimal a, int b) => Math.Round(a, b);

        /// <summary>
        /// mode must be a defined MidpointRounding value, or Math.Round throws ArgumentException.
        /// </summary>
        static decimal MathRound(decimal a, MidpointRounding b) => Math.Round(a, b);

        /// <summary>
        /// mode must be a defined MidpointRounding value, or Math.Round throws ArgumentException.
        /// </summary>
        static double MathRound(double a, MidpointRounding b) => Math.Round(a, b);

        /// <summary>
        /// decimals must lie in 0 to 28, and mode must be a defined MidpointRounding value.
        /// </summary>
        static decimal MathRound(decimal a, int b, MidpointRounding r) => Math.Round(a, b, r);

        /// <summary>
        /// For doubles, digits must lie in 0 to 15. The rounding works on the binary value, so a
        /// double that prints as an exact midpoint may sit slightly off it and not round as mode
        /// describes.
        /// </summary>
        static double MathRound(double a, int b, MidpointRounding r) => Math.Round(a, b, r);

        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits, and rounds midpoint values to the nearest even number.
        /// </summary>
        /// <param name="value">A decimal number to be rounded.</param>
        /// <param name="decimals">The number of decimal places in the return value.</param>
        /// <returns>The number nearest to value that contains a number of fractional digits equal to decimals.</returns>
        public static decimal Round(this decimal value, int decimals) => MathRound(value, decimals);

        /// <summary>
        /// Rounds a decimal value to an integer, and uses the specified rounding convention for midpoint values.
        /// </summary>
        /// <param name="value">A decimal number to be rounded.</param>
        /// <param name="mode">Specification for how to round value if it is midway between two other numbers.</param>
        /// <returns>The integer nearest value. If value is halfway between two integers, one of which is even and the other odd,
        /// then mode determines which of the two is returned.</returns>
        public static decimal Round(this decimal value, MidpointRounding mode) => MathRound(value, mode);

        /// <summary>
        /// Rounds a double value to an integer, and uses the specified rounding convention for midpoint values.
        /// </summary>
        /// <param name="value">A double number to be rounded.</param>
        /// <param name="mode">Specification for how to round value if it is midway between two other numbers.</param>
        /// <returns>The integer nearest value. If value is halfway between two integers, one of which is even and the other odd,
        /// then mode determines which of the two is returned.</returns>
        public static double Round(this double value, MidpointRounding mode) => MathRound(value, mode);

        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits, and uses the specified rounding convention for midpoint values.
        /// </summary>
        /// <param name="value">A decimal number to be rounded.</param>
        /// <param name="decimals">The number of decimal places in the return value.</param>
        /// <param name="mode">Specification for how to round value if it is midway between two other numbers.</param>
        /// <returns>The number nearest to value that contains a number of fractional digits equal to decimals. 
        /// If value is halfway between two numbers, one of which is even and the other odd,  then mode determines which of the two is returned.</returns>
        public static decimal Round(this decimal value, int decimals, MidpointRounding mode) => MathRound(value, decimals, mode);

        /// <summary>
        /// Rounds a double value to a specified number of fractional digits, and rounds midpoint values to the nearest even number.
        /// </summary>
        /// <param name="value">A double-precision floating-point number to be rounded.</param>
        /// <param name="digits">The number of fractional digits in the return value.</param>
        /// <returns>The number nearest to value that contains a number of fractional digits equal to digits.</returns>
        public static double Round(this double value, int digits) => Math.Round(value, digits);

        /// <summary>
        /// Rounds a double value to a specified number of fractional digits, and uses the specified rounding convention for midpoint values.
        /// </summary>
        /// <param name="value">A double-precision floating-point number to be rounded.</param>
        /// <param name="digits">The number of fractional digits in the return value.</param>
        /// <param name="mode">Specification for how to round value if it is midway between two other numbers.</param>
        /// <returns>The number nearest to value that contains a number of fractional digits equal to digits. 
        /// If value is halfway between two numbers, one of which is even and the other odd, then mode determines which of the two is returned.</returns>
        public static double Round(this double value, int digits, MidpointRounding mode) => MathRound(value, digits, mode);

        /// <summary>
        /// Rounds a decimal value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static decimal RoundUp(this decimal value, decimal factor)
        {
            // C# % keeps the sign of value, so the remainder is negative for negative values; the
            // two branches below depend on that. 7.25m with factor 0.5m leaves 0.25m. A factor of
            // 0 throws DivideByZeroException.
            decimal remainder = value % factor;
            // For a positive value, 7.25 + (0.5 - 0.25) = 7.5. For a negative value, -7.25 % 0.5 =
            // -0.25 and -7.25 - (-0.25) = -7.0, the next multiple toward positive infinity. Exact
            // multiples, including 0, are returned unchanged.
            return remainder == 0 ? value : (value < 0 ? value - remainder : value + (factor - remainder));
        }

        /// <summary>
        /// Rounds a double-precision floating-point value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static double RoundUp(this double value, double factor)
        {
            // The remainder keeps the sign of value. A NaN or infinite value, or a factor of 0,
            // gives a NaN remainder; NaN == 0 is false, so the result is NaN. Remainders are taken
            // on binary values, so with a fractional factor such as 0.1 the result can differ from
            // the expected multiple by a rounding error.
            double remainder = value % factor;
            // 2.3 with factor 1 gives 3. -2.5 with factor 1 leaves -0.5, giving -2, the same as
            // Math.Ceiling. The parameterless RoundUp passes factor 1.
            return remainder == 0 ? value : (value < 0 ? value - remainder : value + (factor - remainder));
        }

        /// <summary>
        /// Rounds a single-precision floating-point value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static float RoundUp(this float value, float factor)
        {
            // The remainder keeps the sign of value. A NaN or infinite value, or a factor of 0,
            // gives a NaN remainder and so a NaN result.
            float remainder = value % factor;
            // -2.5f with factor 1 leaves -0.5f and gives -2; 2.5f gives 3.
            return remainder == 0 ? value : (value < 0 ? value - remainder : value + (factor - remainder));
        }

        /// <summary>
        /// Rounds a long value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static long RoundUp(this long value, long factor)
        {
            // A factor of 0 throws DivideByZeroException. With factor 1 every remainder is 0, so
            // the parameterless overload returns the value unchanged.
            long remainder = value % factor;
            // 7 with factor 5 gives 7 + 3 = 10; -7 has remainder -2 and gives -5. Near
            // long.MaxValue the true result lies outside the long range.
            return remainder == 0 ? value : (value < 0 ? value - remainder : value + (factor - remainder));
        }

        /// <summary>
        /// Rounds an int value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static int RoundUp(this int value, int factor)
        {
            // A factor of 0 throws DivideByZeroException. With factor 1 every int is returned
            // unchanged.
            int remainder = value % factor;
            // 7 with factor 5 gives 10; -7 gives -5. Near int.MaxValue the true result lies
            // outside the int range.
            return remainder == 0 ? value : (value < 0 ? value - remainder : value + (factor - remainder));
        }

        /// <summary>
        /// Rounds a short value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static short RoundUp(this short value, short factor)
        {
            // short operands are promoted to int, so the remainder and the whole expression are
            // int. The only narrowing is the final cast.
            int remainder = value % factor;
            // The unchecked cast wraps instead of throwing. 32767 with factor 2 gives 32768 in
            // int, which becomes -32768. Within range, -7 with factor 5 gives -5.
            return unchecked((short)(remainder == 0 ? value : (value < 0 ? value - remainder : value + (factor - remainder))));
        }

        /// <summary>
        /// Rounds a byte value up to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static byte RoundUp(this byte value, byte factor)
        {
            // byte values are never negative, so only the upward branch is needed. A factor of 0
            // throws DivideByZeroException from the int remainder.
            int remainder = value % factor;
            // The sum is computed in int and then wrapped by the cast. 250 with factor 100 gives
            // 300, which becomes 44; 255 with factor 2 gives 256, which becomes 0.
            return unchecked((byte)(remainder == 0 ? value : value + (factor - remainder)));
        }

        /// <summary>
        /// Rounds a decimal value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static decimal RoundUp(this decimal value) => RoundUp(value, 1);

        /// <summary>
        /// Rounds a double value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static double RoundUp(this double value) => RoundUp(value, 1);

        /// <summary>
        /// Rounds a float value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static float RoundUp(this float value) => RoundUp(value, 1);

        /// <summary>
        /// Rounds a long value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static long RoundUp(this long value) => RoundUp(value, 1);

        /// <summary>
        /// Rounds a int value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static int RoundUp(this int value) => RoundUp(value, 1);

        /// <summary>
        /// Rounds a short value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static short RoundUp(this short value) => RoundUp(value, (short)1);

        /// <summary>
        /// Rounds a byte value up to the nearest integer (always rounds up).
        /// </summary>
        /// <param name="value">The value to round up.</param>
        /// <returns>The rounded result.</returns>
        public static byte RoundUp(this byte value) => RoundUp(value, (byte)1);

        /// <summary>
        /// Rounds a decimal value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static decimal RoundDown(this decimal value, decimal factor)
        {
            // The remainder keeps the sign of value, and the two branches below depend on it. A
            // factor of 0 throws DivideByZeroException.
            decimal remainder = value % factor;
            // 7.25m with factor 0.5m gives 7.25 - 0.25 = 7.0. -7.25m has remainder -0.25 and gives
            // -7.25 - (0.5 - 0.25) = -7.5. Zero and exact multiples are returned unchanged.
            return remainder == 0 ? value : (value > 0 ? value - remainder : value - (factor + remainder));
        }

        /// <summary>
        /// Rounds a double-precision floating-point value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static double RoundDown(this double value, double factor)
        {
            // A NaN or infinite value, or a factor of 0, makes the remainder NaN and so the result
            // NaN.
            double remainder = value % factor;
            // -2.5 with factor 1 leaves -0.5 and gives -2.5 - 0.5 = -3, the same as Math.Floor;
            // 2.7 gives 2.
            return remainder == 0 ? value : (value > 0 ? value - remainder : value - (factor + remainder));
        }

        /// <summary>
        /// Rounds a single-precision floating-point value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static float RoundDown(this float value, float factor)
        {
            // A NaN or infinite value, or a factor of 0, makes the remainder NaN and so the result
            // NaN.
            float remainder = value % factor;
            // -2.5f with factor 1 gives -3, and 2.7f gives 2.
            return remainder == 0 ? value : (value > 0 ? value - remainder : value - (factor + remainder));
        }

        /// <summary>
        /// Rounds a long value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static long RoundDown(this long value, long factor)
        {
            // A factor of 0 throws DivideByZeroException. With factor 1 every long is returned
            // unchanged.
            long remainder = value % factor;
            // 7 with factor 5 gives 5; -7 has remainder -2 and gives -7 - 3 = -10. Near
            // long.MinValue the true result lies below the long range.
            return remainder == 0 ? value : (value > 0 ? value - remainder : value - (factor + remainder));
        }

        /// <summary>
        /// Rounds an int value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static int RoundDown(this int value, int factor)
        {
            // A factor of 0 throws DivideByZeroException. With factor 1 every int is returned
            // unchanged.
            int remainder = value % factor;
            // 7 with factor 5 gives 5; -7 gives -10; -10 is already a multiple and stays -10. Near
            // int.MinValue the true result lies below the int range.
            return remainder == 0 ? value : (value > 0 ? value - remainder : value - (factor + remainder));
        }

        /// <summary>
        /// Rounds a short value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static short RoundDown(this short value, short factor)
        {
            // short operands are promoted to int, so the remainder and the expression are int
            // until the final cast.
            int remainder = value % factor;
            // The unchecked cast wraps. -32768 with factor 3 has remainder -2, so -32768 - (3 - 2)
            // = -32769, which becomes 32767. Within range, -7 with factor 5 gives -10.
            return unchecked((short)(remainder == 0 ? value : (value > 0 ? value - remainder : value - (factor + remainder))));
        }

        /// <summary>
        /// Rounds a byte value down to the nearest value divisible by the given value.
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <param name="factor">The divisor.</param>
        /// <returns>The rounded result.</returns>
        public static byte RoundDown(this byte value, byte factor)
        {
            // byte values are never negative, so no sign branch is needed. A factor of 0 throws
            // DivideByZeroException.
            int remainder = value % factor;
            // value - remainder always lies between 0 and value, so the cast never changes it. 250
            // with factor 100 gives 200.
            return unchecked((byte)(value - remainder));
        }

        /// <summary>
        /// Rounds a decimal value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static decimal RoundDown(this decimal value) => RoundDown(value, 1);

        /// <summary>
        /// Rounds a double value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static double RoundDown(this double value) => RoundDown(value, 1);

        /// <summary>
        /// Rounds a float value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static float RoundDown(this float value) => RoundDown(value, 1);

        /// <summary>
        /// Rounds a long value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static long RoundDown(this long value) => RoundDown(value, 1);

        /// <summary>
        /// Rounds a int value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static int RoundDown(this int value) => RoundDown(value, 1);

        /// <summary>
        /// Rounds a short value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static short RoundDown(this short value) => RoundDown(value, (short)1);

        /// <summary>
        /// Rounds a byte value down to the nearest integer (always rounds down).
        /// </summary>
        /// <param name="value">The value to round down.</param>
        /// <returns>The rounded result.</returns>
        public static byte RoundDown(this byte value) => RoundDown(value, (byte)1);

        /// <summary>
        /// Truncate moves toward zero: -2.7m gives -2, whereas Floor and RoundDown give -3.
        /// </summary>
        static decimal MathTruncate(decimal a) => Math.Truncate(a);

        /// <summary>
        /// NaN and infinities pass through unchanged. -2.7 gives -2, whereas Floor gives -3.
        /// </summary>
        static double MathTruncate (double a) => Math.Truncate(a);

        /// <summary>
        /// Calculates the integral part of a specified decimal number.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <returns>The integral part of value.</returns>
        public static decimal Truncate(this decimal value) => MathTruncate(value);

        /// <summary>
        /// Calculates the integral part of a specified double-precision floating-point number.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <returns>The integral part of value.</returns>
        public static double Truncate(this double value) => MathTruncate(value);

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this decimal value, decimal a, decimal b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this double value, double a, double b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this float value, float a, float b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this long value, long a, long b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this int value, int a, int b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this short value, short a, short b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// Determines whether a value is between two others.
        /// </summary>
        /// <param name="value">The value to examine.</param>
        /// <param name="a">The left-hand bound.</param>
        /// <param name="b">The right-hand bound.</param>
        /// <returns><see langword="true"/> if the value is between the other values, otherwise <see langword="false"/>.</returns>
        public static bool IsBetween(this byte value, byte a, byte b) => a < b
            ? a <= value && value <= b
            : b <= value && value <= a;

        /// <summary>
        /// NaN compares unequal to everything, itself included, so a == test cannot detect it.
        /// HasNaN, IsNaN and GetValueOrDefault all go through this check. Rect.Empty holds
        /// infinities, not NaN, so HasNaN is false for it.
        /// </summary>
        static bool DoubleIsNaN(double a) => double.IsNaN(a);

        /// <summary>
        /// Determines whether a given value is <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns><see langword="true"/> if the value is <see cref="double.NaN"/>, otherwise <see langword="false"/>.</returns>
        public static bool IsNaN(this double value) => DoubleIsNaN(value);

        /// <summary>
        /// Used by IsNaN(float) and the float GetValueOrDefault overloads. Any comparison with a
        /// NaN float is false, so only this test finds it.
        /// </summary>
        static bool FloatIsNaN (float a) => float.IsNaN(a);

        /// <summary>
        /// Determines whether a given value is <see cref="float.NaN"/>.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns><see langword="true"/> if the value is <see cref="float.NaN"/>, otherwise <see langword="false"/>.</returns>
        public static bool IsNaN (this float value) => FloatIsNaN(value);

        /// <summary>
        /// No double lies strictly between 0 and double.Epsilon, so IsZero is true only for 0 and
        /// -0. For any value other than 1, value - 1 is at least 2^-53 in magnitude, so IsOne is
        /// true only for exactly 1. NaN gives false in both.
        /// </summary>
        static double MathAbs(double a) => Math.Abs(a);

        /// <summary>
        /// The same holds for floats: IsZero is true only for 0 and -0, IsOne only for exactly 1f,
        /// and NaN gives false.
        /// </summary>
        static float MathAbs(float a) => Math.Abs(a);

        /// <summary>
        /// Calculates whether or not a given double is equal to or close to 0.
        /// </summary>
        /// <param name="value">The double value to check.</param>
        /// <returns><see langword="true"/> if the value is close to 0, otherwise <see langword="false"/>.</returns>
        public static bool IsZero(this double value) => MathAbs(value) < double.Epsilon;

        /// <summary>
        /// Calculates whether or not a given float is equal to or close to 0.
        /// </summary>
        /// <param name="value">The float value to check.</param>
        /// <returns><see langword="true"/> if the value is close to 0, otherwise <see langword="false"/>.</returns>
        public static bool IsZero (this float value) => MathAbs(value) < float.Epsilon;

        /// <summary>
        /// Calculates whether or not a given double is equal to or close to 1.
        /// </summary>
        /// <param name="value">The double value to check.</param>
        /// <returns><see langword="true"/> if the value is close to 1, otherwise <see langword="false"/>.</returns>
        public static bool IsOne(this double value) => MathAbs(value - 1) < double.Epsilon;

        /// <summary>
        /// Calculates whether or not a given float is equal to or close to 1.
        /// </summary>
        /// <param name="value">The float value to check.</param>
        /// <returns><see langword="true"/> if the value is close to 1, otherwise <see langword="false"/>.</returns>
        public static bool IsOne (this float value) => MathAbs(value - 1) < float.Epsilon;

        /// <summary>
        /// Determines whether a <see cref="Rect"/> has NaN in one of its values.
        /// </summary>
        /// <param name="value">The value to check against.</param>
        /// <returns><see langword="true"/> if a NaN value exists, otherwise <see langword="false"/>.</returns>
        public static bool HasNaN (this Rect value) =>
            DoubleIsNaN(value.X)
            || IsNaN(value.Y)
            || IsNaN(value.Width)
            || DoubleIsNaN(value.Height);

        /// <summary>
        /// Determines whether two doubles are close to one another.
        /// </summary>
        /// <param name="value">One value to check.</param>
        /// <param name="otherValue">One other value to check.</param>
        /// <returns><see langword="true"/> if the two values are equal or within a margin of <c>(|value| + |otherValue| + 10) * 2^-52</c>, otherwise <see langword="false"/>.</returns>
        public static bool IsCloseTo(this double value, double otherValue)
        {
            // The margin scales the double machine epsilon (2^-52, about 2.2e-16), so values that
            // differ only by rounding are close. For 1 and 1 + 2^-52 the margin is about
            // 12 × 2.2e-16 ≈ 2.7e-15, larger than the difference, so the two are close.
            var tolerance = (MathAbs(value) + MathAbs(otherValue) + 10.0) * 2.2204460492503131e-016;
            // For values of opposite sign near double.MaxValue this difference becomes infinity
            // and the margin also becomes infinity, so tolerance > difference is false and the result is false.
            var difference = value - otherValue;
            // The equality test has to come first. For two equal infinities the margin is infinite
            // and the difference is NaN, so the range test alone would be false; with the equality
            // test, equal infinities count as close. NaN is never close to anything, itself
            // included, because NaN == NaN is false and both range comparisons are false.
            return value == otherValue
                ? true
                : -tolerance < difference && tolerance > difference;
        }

        /// <summary>
        /// Determines whether two floats are close to one another.
        /// </summary>
        /// <param name="value">One value to check.</param>
        /// <param name="otherValue">One other value to check.</param>
        /// <returns><see langword="true"/> if the two values are equal or within a margin of <c>(|value| + |otherValue| + 10) * 2^-23</c>, otherwise <see langword="false"/>.</returns>
        public static bool IsCloseTo (this float value, float otherValue)
        {
            // The margin scales the float machine epsilon (2^-23, about 1.19e-7). For 1f and
            // 1f + 2^-23 the margin is about 12 × 1.19e-7 ≈ 1.4e-6, so the two are close.
            var tolerance = (MathAbs(value) + MathAbs(otherValue) + 10f) * 1.1920929E-07f;
            var difference = value - otherValue;
            // As for doubles, equal infinities are only caught by the equality test, and NaN is
            // never close to any value, including NaN.
            return value == otherValue
                ? true
                : -tolerance < difference && tolerance > difference;
        }

        /// <summary>
        /// Determines whether a value is close to another value.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is close to <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool IsCloseTo(this Point value, Point otherValue) =>
            value.X.IsCloseTo(otherValue.X)
            && value.Y.IsCloseTo(otherValue.Y);

        /// <summary>
        /// Determines whether a value is close to another value.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is close to <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool IsCloseTo(this Vector value, Vector otherValue) =>
            value.X.IsCloseTo(otherValue.X)
            && value.Y.IsCloseTo(otherValue.Y);

        /// <summary>
        /// Determines whether a value is close to another value.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is close to <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool IsCloseTo(this Size value, Size otherValue) =>
            value.Width.IsCloseTo(otherValue.Width)
            && value.Height.IsCloseTo(otherValue.Height);

        /// <summary>
        /// Determines whether a value is close to another value.
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is close to <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool IsCloseTo(this Rect value, Rect otherValue)
        {
            // Rect.Empty stores infinities rather than coordinates, so emptiness is checked first.
            // An empty Rect matches only another empty Rect and is never close to a non-empty one.
            if (value.IsEmpty || otherValue.IsEmpty)
                return value.IsEmpty && otherValue.IsEmpty;

            // All four components must be close. A NaN in any of them (see HasNaN) means the Rect
            // is not close even to itself.
            return value.X.IsCloseTo(otherValue.X)
                && value.Y.IsCloseTo(otherValue.Y)
                && value.Width.IsCloseTo(otherValue.Width)
                && value.Height.IsCloseTo(otherValue.Height);
        }

        /// <summary>
        /// Determines whether a value is greater than another value.
        /// <para>Values that are close together are seen as equal.</para>
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is greater than <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool GreaterThan(this double value, double otherValue) =>
            value > otherValue && !value.IsCloseTo(otherValue);

        /// <summary>
        /// Determines whether a value is greater than or close to another value.
        /// <para>Values that are close together are seen as equal.</para>
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is greater than or close to <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool GreaterThanOrClose(this double value, double otherValue) =>
            value > otherValue || value.IsCloseTo(otherValue);

        /// <summary>
        /// Determines whether a value is less than another value.
        /// <para>Values that are close together are seen as equal.</para>
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is less than <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool LessThan(this double value, double otherValue) =>
            value < otherValue && !value.IsCloseTo(otherValue);

        /// <summary>
        /// Determines whether a value is less than or close to another value.
        /// <para>Values that are close together are seen as equal.</para>
        /// </summary>
        /// <param name="value">The value to test.</param>
        /// <param name="otherValue">The other value to test.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> is less than or close to <paramref name="otherValue"/>, otherwise <see langword="false"/>.</returns>
        public static bool LessThanOrClose(this double value, double otherValue) =>
            value < otherValue || value.IsCloseTo(otherValue);

        /// <summary>
        /// Returns <paramref name="value"/> if it is not <see cref="double.NaN"/>, otherwise returns 0.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns><paramref name="value"/> if it is valid, otherwise 0.</returns>
        public static double GetValueOrDefault(this double value) =>
            value.IsNaN() ? 0d : value;

        /// <summary>
        /// Returns <paramref name="value"/> if it is not <see cref="double.NaN"/>, otherwise returns <paramref name="defaultValue"/>.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="defaultValue">The default value to return if the value is invalid.</param>
        /// <returns><paramref name="value"/> if it is valid, otherwise <paramref name="defaultValue"/>.</returns>
        public static double GetValueOrDefault(this double value, double defaultValue) =>
            value.IsNaN() ? defaultValue : value;

        /// <summary>
        /// Returns <paramref name="value"/> if it is not <see cref="float.NaN"/>, otherwise returns 0.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns><paramref name="value"/> if it is valid, otherwise 0.</returns>
        public static float GetValueOrDefault (this float value) =>
            value.IsNaN() ? 0f : value;

        /// <summary>
        /// Returns <paramref name="value"/> if it is not <see cref="float.NaN"/>, otherwise returns <paramref name="defaultValue"/>.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <param name="defaultValue">The default value to return if the value is invalid.</param>
        /// <returns><paramref name="value"/> if it is valid, otherwise <paramref name="defaultValue"/>.</returns>
        public static float GetValueOrDefault (this float value, float defaultValue) =>
            value.IsNaN() ? defaultValue : value;

        /// <summary>
        /// Gets an <see cref="IEnumerable{decimal}"/> from some number towards a bound.
        /// <para>The step is 1 if <paramref name="start"/> is less than or equal to <paramref name="bound"/>, otherwise -1.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <returns>The values from <paramref name="start"/> towards <paramref name="bound"/>, without <paramref name="bound"/> itself.</returns>
        public static IEnumerable<decimal> To(this decimal start, decimal bound)
        {
            // The direction comes from the bounds: 3 to 0 yields 3, 2, 1, and 0 to 3 yields 0, 1,
            // 2. Equal start and bound choose step 1 and fail i < bound at once, giving an empty
            // sequence. Nothing runs until the result is enumerated, and each enumeration starts
            // again from start.
            var step = start <= bound ? 1m : -1m;
            // i moves by exactly 1, so a fractional start keeps its fraction: 0.5m to 3m yields
            // 0.5, 1.5, 2.5.
            for (var i = start; step > 0 ? i < bound : i > bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{decimal}"/> from some number up to a bound.
        /// <para>The pattern is: <c>for(var i = start; i &lt; bound; i += step) yield return i;</c>.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <param name="step">Step for each progression.</param>
        /// <returns>
        /// The pattern is: 
        /// <code>
        /// for(var i = start; i &lt; bound; i += step)
        ///     yield return i;
        /// </code>
        /// </returns>
        public static IEnumerable<decimal> To(this decimal start, decimal bound, decimal step)
        {
            // This only ascends. A start at or above bound gives an empty sequence, and step must
            // be positive for the sequence to end. 0m to 1m by 0.25m yields 0, 0.25, 0.5, 0.75.
            for (var i = start; i < bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{double}"/> from some number towards a bound.
        /// <para>The step is 1 if <paramref name="start"/> is less than or equal to <paramref name="bound"/>, otherwise -1.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <returns>The values from <paramref name="start"/> towards <paramref name="bound"/>, without <paramref name="bound"/> itself.</returns>
        public static IEnumerable<double> To(this double start, double bound)
        {
            // A NaN start or bound makes both loop comparisons false, so the sequence is empty. At
            // magnitudes of 2^53 (about 9.0e15) and above, adding 1 no longer changes some
            // doubles, so start and bound must stay below that for i to advance.
            var step = start <= bound ? 1d : -1d;
            // Adding 1 is exact for whole-number doubles below 2^53. A fractional start collects
            // rounding error with each step.
            for (var i = start; step > 0 ? i < bound : i > bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{double}"/> from some number up to a bound.
        /// <para>The pattern is: <c>for(var i = start; i &lt; bound; i += step) yield return i;</c>.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <param name="step">Step for each progression.</param>
        /// <returns>
        /// The pattern is: 
        /// <code>
        /// for(var i = start; i &lt; bound; i += step)
        ///     yield return i;
        /// </code>
        /// </returns>
        public static IEnumerable<double> To(this double start, double bound, double step)
        {
            // step must be positive for the sequence to end. With a fractional step, accumulated
            // rounding decides the last value: 0 to 1 by 0.1 reaches about 0.9999999999999999
            // after ten steps, which is below 1, so eleven values are yielded.
            for (var i = start; i < bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{float}"/> from some number towards a bound.
        /// <para>The step is 1 if <paramref name="start"/> is less than or equal to <paramref name="bound"/>, otherwise -1.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <returns>The values from <paramref name="start"/> towards <paramref name="bound"/>, without <paramref name="bound"/> itself.</returns>
        public static IEnumerable<float> To (this float start, float bound)
        {
            // A NaN start or bound gives an empty sequence. Above 2^24 (16777216), adding 1f no
            // longer changes a float, so start and bound must stay below that for i to advance.
            var step = start <= bound ? 1f : -1f;
            // Stepping by 1f is exact for whole-number floats below 2^24.
            for (var i = start; step > 0 ? i < bound : i > bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{float}"/> from some number up to a bound.
        /// <para>The pattern is: <c>for(var i = start; i &lt; bound; i += step) yield return i;</c>.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <param name="step">Step for each progression.</param>
        /// <returns>
        /// The pattern is: 
        /// <code>
        /// for(var i = start; i &lt; bound; i += step)
        ///     yield return i;
        /// </code>
        /// </returns>
        public static IEnumerable<float> To (this float start, float bound, float step)
        {
            // step must be positive for the sequence to end. Float rounding with a fractional step
            // decides whether a value just under bound is yielded.
            for (var i = start; i < bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{long}"/> from some number towards a bound.
        /// <para>The step is 1 if <paramref name="start"/> is less than or equal to <paramref name="bound"/>, otherwise -1.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <returns>The values from <paramref name="start"/> towards <paramref name="bound"/>, without <paramref name="bound"/> itself.</returns>
        public static IEnumerable<long> To(this long start, long bound)
        {
            // i moves by 1 and the loop stops once i equals bound, so i never passes bound. This
            // holds even for long.MinValue or long.MaxValue as bound.
            var step = start <= bound ? 1L : -1L;
            for (var i = start; step > 0 ? i < bound : i > bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{long}"/> from some number up to a bound.
        /// <para>The pattern is: <c>for(var i = start; i &lt; bound; i += step) yield return i;</c>.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <param name="step">Step for each progression.</param>
        /// <returns>
        /// The pattern is: 
        /// <code>
        /// for(var i = start; i &lt; bound; i += step)
        ///     yield return i;
        /// </code>
        /// </returns>
        public static IEnumerable<long> To(this long start, long bound, long step)
        {
            // This only ascends: a start at or above bound gives an empty sequence, and step must
            // be positive for it to end. 0 to 10 by 3 yields 0, 3, 6, 9.
            for (var i = start; i < bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{int}"/> from some number towards a bound.
        /// <para>The step is 1 if <paramref name="start"/> is less than or equal to <paramref name="bound"/>, otherwise -1.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <returns>The values from <paramref name="start"/> towards <paramref name="bound"/>, without <paramref name="bound"/> itself.</returns>
        public static IEnumerable<int> To(this int start, int bound)
        {
            // i stops at bound, so int.MaxValue as bound yields values up to int.MaxValue - 1 and
            // i never leaves the int range.
            var step = start <= bound ? 1 : -1;
            for (var i = start; step > 0 ? i < bound : i > bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{int}"/> from some number up to a bound.
        /// <para>The pattern is: <c>for(var i = start; i &lt; bound; i += step) yield return i;</c>.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <param name="step">Step for each progression.</param>
        /// <returns>
        /// The pattern is: 
        /// <code>
        /// for(var i = start; i &lt; bound; i += step)
        ///     yield return i;
        /// </code>
        /// </returns>
        public static IEnumerable<int> To(this int start, int bound, int step)
        {
            // A start at or above bound gives an empty sequence, and step must be positive for it
            // to end. 0 to 10 by 3 yields 0, 3, 6, 9.
            for (var i = start; i < bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{short}"/> from some number towards a bound.
        /// <para>The step is 1 if <paramref name="start"/> is less than or equal to <paramref name="bound"/>, otherwise -1.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <returns>The values from <paramref name="start"/> towards <paramref name="bound"/>, without <paramref name="bound"/> itself.</returns>
        public static IEnumerable<short> To(this short start, short bound)
        {
            // Both literals are short, so step is short and i += step keeps i a short. i stops at
            // bound and never passes it.
            var step = start <= bound ? (short)1 : (short)-1;
            for (var i = start; step > 0 ? i < bound : i > bound; i += step)
                yield return i;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{short}"/> from some number up to a bound.
        /// <para>The pattern is: <c>for(var i = start; i &lt; bound; i += step) yield return i;</c>.</para>
        /// </summary>
        /// <param name="start">The first value.</param>
        /// <param name="bound">Last value (exclusive).</param>
        /// <param name="step">Step for each progression.</param>
        /// <returns>
        /// The pattern is: 
        /// <code>
        /// for(var i = start; i &lt; bound; i += step)
        ///     yield return i;
        /// </code>
        /// </returns>
        public static IEnumerable<short> To(this short start, short bound, short step)
        {
            // A start at or above bound gives an empty sequence, and step must be positive for it
            // to end. The sum of i and step is converted back to short on each pass.
            for (var i = start; i < bound; i += step)
                yield return i;
        }
    }
}
