using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;

namespace System
{
    /// <summary>
    /// A collection of <see langword="static"/> <see cref="MathExtensions"/>
    /// methods for applying various equations and returning a value, based on
    /// the given parameters through the method overloads.
    /// </summary>
    public static class MathExtensions
    {
        #region Ceiling
        /// <summary>
        /// Returns the ceiling value of the specified number, the smallest
        /// integral value that is greater than or equal to it.
        /// </summary>
        /// <param name="value">
        /// The decimal number - "to calculate from".
        /// </param>
        /// <returns>
        /// A value of the same type as value. This method returns the smallest
        /// integral value that is greater than or equal to the value argument.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Ceiling(this decimal value)
        {
            // For example, -2.5m gives -2.
            return Math.Ceiling(value);
        }

        /// <summary>
        /// Returns the ceiling value of the specified number, the smallest
        /// integral value that is greater than or equal to it.
        /// </summary>
        /// <param name="value">
        /// The double-precision floating-point number - "to calculate from".
        /// </param>
        /// <returns>
        /// A value of the same type as value. This method returns the smallest
        /// integral value that is greater than or equal to the value argument.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Ceiling(this double value)
        {
            // For example, -2.5 gives -2. NaN and infinities come back unchanged.
            return Math.Ceiling(value);
        }
        #endregion

        #region Floor
        /// <summary>
        /// Returns the floor value using of the specified number by rounding
        /// down.
        /// </summary>
        /// <param name="value">
        /// The decimal number - "to calculate from".
        /// </param>
        /// <returns>
        /// A value of the same type as value. This method returns the largest
        /// integer less than or equal to value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Floor(this decimal value)
        {
            // For example, -2.5m gives -3.
            return Math.Floor(value);
        }

        /// <summary>
        /// Returns the floor value using of the specified number by rounding
        /// down.
        /// </summary>
        /// <param name="value">
        /// The double-precision floating-point number - "to calculate from".
        /// </param>
        /// <returns>
        /// A value of the same type as value. This method returns the largest
        /// integer less than or equal to value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Floor(this double value)
        {
            // For example, -2.5 gives -3. NaN and infinities come back unchanged.
            return Math.Floor(value);
        }
        #endregion

        #region AtLeast
        /// <summary>
        /// Gets the greater of the two <see cref="byte"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="byte"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte AtLeast(this byte a, byte b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="decimal"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal AtLeast(this decimal a, decimal b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="double"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double AtLeast(this double a, double b)
        {
            // Math.Max returns NaN when either argument is NaN.
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="float"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float AtLeast(this float a, float b)
        {
            // Math.Max returns NaN when either argument is NaN.
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="short"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="short"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short AtLeast(this short a, short b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="int"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="int"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AtLeast(this int a, int b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="long"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="long"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long AtLeast(this long a, long b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="sbyte"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="sbyte"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static sbyte AtLeast(this sbyte a, sbyte b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="ushort"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="ushort"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort AtLeast(this ushort a, ushort b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="uint"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="uint"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint AtLeast(this uint a, uint b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Gets the greater of the two <see cref="ulong"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="ulong"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is greater than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong AtLeast(this ulong a, ulong b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Returns the greatest form of the current <see cref="Vector"/> and
        /// <paramref name="b"/>.
        /// <para/>
        /// Note: Each separate x and y are
        /// compared with each other to return a new Vector structured based on
        /// the results and not necessarily the instance Vector or the <paramref
        /// name="b"/> Vector.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="Vector"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// The largest individual x and y according to this instance and the
        /// <paramref name="b"/> <see cref="Vector"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector AtLeast(this Vector a, Vector b)
        {
            // Each axis is taken on its own. For example, (1, 5) and (3, 2) give (3, 5), which is
            // neither input.
            return new Vector(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        /// <summary>
        /// Returns the greatest form of the current <see cref="Vector"/> and
        /// the given x/y values.
        /// <para/>
        /// Note: Each separate x and y are
        /// compared with each other to return a new Vector structured based on
        /// the results and not necessarily the instance Vector or the resulting
        /// Vector.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="Vector"/>.
        /// </param>
        /// <param name="x">
        /// The x value to compare.
        /// </param>
        /// <param name="y">
        /// The y value to compare.
        /// </param>
        /// <returns>
        /// A new Vector that represents the greatest individual x and y based
        /// of the current instance and the given x/y values.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector AtLeast(this Vector a, double x, double y)
        {
            // Each axis is raised to at least its own bound. For example, (1, 5) with x 3 and y 2
            // gives (3, 5).
            return new Vector(Math.Max(a.X, x), Math.Max(a.Y, y));
        }
        #endregion

        #region AtMost
        /// <summary>
        /// Gets the lesser of the two <see cref="byte"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="byte"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte AtMost(this byte a, byte b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="decimal"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal AtMost(this decimal a, decimal b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="double"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double AtMost(this double a, double b)
        {
            // Math.Min returns NaN when either argument is NaN.
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="float"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float AtMost(this float a, float b)
        {
            // Math.Min returns NaN when either argument is NaN.
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="short"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="short"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short AtMost(this short a, short b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="int"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="int"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int AtMost(this int a, int b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="long"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="long"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long AtMost(this long a, long b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="sbyte"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="sbyte"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static sbyte AtMost(this sbyte a, sbyte b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="ushort"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="ushort"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort AtMost(this ushort a, ushort b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="uint"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="uint"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint AtMost(this uint a, uint b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Gets the lesser of the two <see cref="ulong"/> values specified.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="ulong"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// This instance value if it is smaller than <paramref name="b"/>
        /// (other); otherwise, <paramref name="b"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong AtMost(this ulong a, ulong b)
        {
            return Math.Min(a, b);
        }

        /// <summary>
        /// Returns the smallest parts between the specified <paramref name="b"/>
        /// and the current instance of the <see cref="Vector"/>.
        /// <para/>
        /// Note: Each separate x and y are
        /// compared with each other to return a new Vector structured based on
        /// the results and not necessarily the instance Vector or the <paramref
        /// name="b"/> Vector.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="Vector"/>.
        /// </param>
        /// <param name="b">
        /// The other value to compare.
        /// </param>
        /// <returns>
        /// The smallest individual x and y according to this instance and the
        /// <paramref name="b"/> <see cref="Vector"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector AtMost(this Vector a, Vector b)
        {
            // Each axis is taken on its own. For example, (1, 5) and (3, 2) give (1, 2).
            return new Vector(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
        }

        /// <summary>
        /// Returns the smallest parts between the specified <paramref name="x"/>
        /// or the <paramref name="y"/> and the current instance of the <see cref="Vector"/>.
        /// <para/>
        /// Note: Each separate x and y are
        /// compared with each other to return a new Vector structured based on
        /// the results and not necessarily the instance Vector or the <see cref="Vector"/>
        /// that will be returned.
        /// </summary>
        /// <param name="a">
        /// The This instance <see cref="Vector"/>.
        /// </param>
        /// <param name="x">
        /// The x value to compare.
        /// </param>
        /// <param name="y">
        /// The y value to compare.
        /// </param>
        /// <returns>
        /// The smallest individual x and y according to this instance and the given x/y values.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Vector AtMost(this Vector a, double x, double y)
        {
            // Each axis is capped on its own. For example, (1, 5) with x 3 and y 2 gives (1, 2).
            return new Vector(Math.Min(a.X, x), Math.Min(a.Y, y));
        }
        #endregion

        #region Clamp
        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="byte"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the
        /// <paramref name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte Clamp(this byte value, byte a, byte b)
        {
            // When a < b, a is the lower bound and b the upper. Otherwise a is the upper bound and
            // b the lower, so the bounds may come in either order. For example, Clamp(15, 10, 0)
            // gives 10. Equal bounds take the else branch and return that bound.
            if (a < b) { value = value < a ? a : value; return value < b ? value : b; }
            else { value = value > a ? a : value; return value < b ? b : value; }
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Clamp(this decimal value, decimal a, decimal b)
        {
            // Bounds may come in either order. In the else branch a is the upper bound and b the
            // lower. For example, Clamp(15m, 10m, 0m) gives 10.
            if (a < b) return Math.Min(Math.Max(value, a), b);
            else return Math.Max(Math.Min(value, a), b);
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Clamp(this double value, double a, double b)
        {
            // Bounds may come in either order. Math.Max and Math.Min return NaN when either
            // argument is NaN, so a NaN value comes back as NaN.
            if (a < b) return Math.Min(Math.Max(value, a), b);
            else return Math.Max(Math.Min(value, a), b);
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float Clamp(this float value, float a, float b)
        {
            // Bounds may come in either order. A NaN value carries through Math.Max and Math.Min
            // unchanged.
            if (a < b) return Math.Min(Math.Max(value, a), b);
            else return Math.Max(Math.Min(value, a), b);
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="short"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short Clamp(this short value, short a, short b)
        {
            // The same ordering rule as the other overloads, written with comparisons. For
            // example, Clamp(15, 10, 0) gives 10.
            if (a < b) { value = value < a ? a : value; return value < b ? value : b; }
            else { value = value > a ? a : value; return value < b ? b : value; }
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="int"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int Clamp(this int value, int a, int b)
        {
            // Bounds may come in either order. For example, Clamp(-3, 0, 10) gives 0, and so does
            // Clamp(-3, 10, 0).
            if (a < b) return Math.Min(Math.Max(value, a), b);
            else return Math.Max(Math.Min(value, a), b);
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="long"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long Clamp(this long value, long a, long b)
        {
            // The same ordering rule as the other overloads: when a >= b, a is the upper bound and
            // b the lower.
            if (a < b) { value = value < a ? a : value; return value < b ? value : b; }
            else { value = value > a ? a : value; return value < b ? b : value; }
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="sbyte"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static sbyte Clamp(this sbyte value, sbyte a, sbyte b)
        {
            // The same ordering rule as the other overloads: when a >= b, a is the upper bound and
            // b the lower.
            if (a < b) { value = value < a ? a : value; return value < b ? value : b; }
            else { value = value > a ? a : value; return value < b ? b : value; }
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="ushort"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ushort Clamp(this ushort value, ushort a, ushort b)
        {
            // The same ordering rule as the other overloads: when a >= b, a is the upper bound and
            // b the lower.
            if (a < b) { value = value < a ? a : value; return value < b ? value : b; }
            else { value = value > a ? a : value; return value < b ? b : value; }
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="uint"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint Clamp(this uint value, uint a, uint b)
        {
            // Bounds may come in either order. For example, Clamp(20u, 10u, 5u) gives 10.
            if (a < b) return Math.Min(Math.Max(value, a), b);
            else return Math.Max(Math.Min(value, a), b);
        }

        /// <summary>
        /// Clamps the specified value within a range.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="ulong"/>.
        /// </param>
        /// <param name="a">
        /// The <see langword="min"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <param name="b">
        /// The <see langword="max"/> inclusive value to clamp the <paramref
        /// name="value"/> to.
        /// </param>
        /// <returns>
        /// The clamped value.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ulong Clamp(this ulong value, ulong a, ulong b)
        {
            // The same ordering rule as the other overloads: when a >= b, a is the upper bound and
            // b the lower.
            if (a < b) { value = value < a ? a : value; return value < b ? value : b; }
            else { value = value > a ? a : value; return value < b ? b : value; }
        }
        #endregion

        #region Round
        /// <summary>
        /// Rounds a decimal value to the nearest integral value.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <returns>
        /// The integer nearest to value. If value is halfway between two
        /// integers, one of which is even and the other odd, then the even
        /// number is returned. Note that this method returns a <see
        /// cref="decimal"/> instead of an integral type.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value)
        {
            // Math.Round with no mode rounds halves to even. For example, 2.5m gives 2 and 3.5m
            // gives 4.
            return Math.Round(value);
        }

        /// <summary>
        /// Rounds a double-precision floating-point value to the nearest
        /// integral value.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// The integer nearest to value. If value is halfway between two
        /// integers, one of which is even and the other odd, then the even
        /// number is returned. Note that this method returns a <see
        /// cref="double"/> value instead of an integral type.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Round(this double value)
        {
            // Halves round to even. For example, 2.5 gives 2 and 3.5 gives 4.
            return Math.Round(value);
        }

        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="decimals">
        /// The number of decimal places in the return value.
        /// </param>
        /// <returns>
        /// The number nearest to value that contains a number of fractional
        /// digits equal to decimals.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="decimals"/> is not in the range 0 to 28.
        /// </exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value, int decimals)
        {
            // decimals outside 0 to 28 throws ArgumentOutOfRangeException. Halves round to even.
            return Math.Round(value, decimals);
        }

        /// <summary>
        /// Rounds a value to the nearest integer or to the nearest specified
        /// number of fractional digits.
        /// </summary>
        /// <param name="value">
        /// The <see cref="decimal"/> to round.
        /// </param>
        /// <param name="mode">
        /// Specification for how to round if it is midway between two
        /// numbers.
        /// </param>
        /// <returns>
        /// The integer nearest to value. If value is halfway between two
        /// integers, one of which is even and the other odd, then mode
        /// determines which of the two is returned. Note that this method
        /// returns a <see cref="decimal"/> instead of an integral type.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value, MidpointRounding mode)
        {
            // For example, 2.5m with AwayFromZero gives 3, and with ToEven gives 2.
            return Math.Round(value, mode);
        }

        /// <summary>
        /// Rounds a double-precision floating-point value to a specified number
        /// of fractional digits.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="digits">
        /// The number of fractional digits in the return value.
        /// </param>
        /// <returns>
        /// The number nearest to value that contains a number of fractional
        /// digits equal to digits.
        /// </returns>
        /// <exception cref="ArgumentOutOfRangeException">
        /// digits is less than 0 or greater than 15.
        /// </exception>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Round(this double value, int digits)
        {
            // digits outside 0 to 15 throws ArgumentOutOfRangeException. Halves round to even.
            return Math.Round(value, digits);
        }

        /// <summary>
        /// Rounds a double-precision floating-point value to the nearest
        /// integral value, and rounds midpoint values using the specified
        /// rounding convention.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="mode">
        /// A value that specifies how to round value if it is midway between
        /// two other numbers.
        /// </param>
        /// <returns>
        /// The integer nearest to value. If value is halfway between two
        /// integers, one of which is even and the other odd, then mode
        /// determines which of the two is returned. Note that this method
        /// returns a <see cref="double"/> instead of an integral type.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Round(this double value, MidpointRounding mode)
        {
            // For example, 2.5 with AwayFromZero gives 3, and with ToEven gives 2.
            return Math.Round(value, mode);
        }

        /// <summary>
        /// Rounds a decimal value to a specified number of fractional digits.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="decimals">
        /// The number of decimal places in the return value.
        /// </param>
        /// <param name="mode">
        /// Specification for how to round value if it is midway between two
        /// other numbers.
        /// </param>
        /// <returns>
        /// The number nearest to value that contains a number of fractional
        /// digits equal to decimals.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Round(this decimal value, int decimals, MidpointRounding mode)
        {
            // decimals outside 0 to 28 throws ArgumentOutOfRangeException.
            return Math.Round(value, decimals, mode);
        }

        /// <summary>
        /// Rounds a double-precision floating-point value to a specified number
        /// of fractional digits, and rounds midpoint values using the specified
        /// rounding convention.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="digits">
        /// The number of fractional digits in the return value.
        /// </param>
        /// <param name="mode">
        /// A value that specifies how to round value if it is midway between
        /// two other numbers.
        /// </param>
        /// <returns>
        /// The number nearest to value that contains a number of fractional
        /// digits equal to digits. If value is halfway between two numbers, one
        /// of which is even and the other odd, then mode determines which of
        /// the two is returned.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Round(this double value, int digits, MidpointRounding mode)
        {
            // digits outside 0 to 15 throws ArgumentOutOfRangeException.
            return Math.Round(value, digits, mode);
        }
        #endregion

        #region Round Up
        #region Round Up By Factor
        /// <summary>
        /// Rounds up the decimal value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// decimal still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal RoundUp(this decimal value, decimal factor)
        {
            // C# remainder keeps the sign of value, so a negative value gives a remainder of zero
            // or less. For example, -7 % 5 is -2 and 7 % 5 is 2.
            decimal remainder = value % factor;

            if (remainder == 0)
                return value;

            // A negative value moves up by dropping its negative remainder: -7 with factor 5 gives
            // -7 - (-2) = -5. A positive value adds the gap to the next multiple: 7 with factor 5
            // gives 7 + (5 - 2) = 10.
            return value < 0 ? value - remainder : value + (factor - remainder);
        }

        /// <summary>
        /// Rounds up the double value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="double"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// double still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundUp(this double value, double factor)
        {
            // For a factor of 0 the remainder is NaN. NaN is not equal to 0, so the result is NaN.
            // Remainders keep the sign of value.
            double remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, -2.5 with factor 1 gives -2.5 - (-0.5) = -2, and 2.5 gives 2.5 + (1 -
            // 0.5) = 3.
            return value < 0 ? value - remainder : value + (factor - remainder);
        }

        /// <summary>
        /// Rounds up the float value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="float"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// float still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float RoundUp(this float value, float factor)
        {
            // The remainder keeps the sign of value. A factor of 0 yields NaN, which carries
            // through to the result.
            float remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, -7.5 with factor 5 gives -7.5 - (-2.5) = -5, and 7.5 gives 7.5 + 2.5 =
            // 10.
            return value < 0 ? value - remainder : value + (factor - remainder);
        }

        /// <summary>
        /// Rounds up the long value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="long"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the long
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long RoundUp(this long value, long factor)
        {
            // A factor of 0 throws DivideByZeroException here. The remainder keeps the sign of
            // value.
            long remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, -7 with factor 5 gives -5, and 7 gives 10.
            return value < 0 ? value - remainder : value + (factor - remainder);
        }

        /// <summary>
        /// Rounds up the int value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="int"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the int
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RoundUp(this int value, int factor)
        {
            // A factor of 0 throws DivideByZeroException here. The remainder keeps the sign of
            // value.
            int remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, -7 with factor 5 gives -5, and 7 gives 10.
            return value < 0 ? value - remainder : value + (factor - remainder);
        }

        /// <summary>
        /// Rounds up the short value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="short"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// short still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short RoundUp(this short value, short factor)
        {
            // Short operands are promoted to int, so the remainder and the sum are computed as int
            // and cast back to short at the end. A factor of 0 throws DivideByZeroException.
            int remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, -7 with factor 5 gives -5, and 7 gives 10. The result is then narrowed
            // back to short.
            return (short)(value < 0 ? value - remainder : value + (factor - remainder));
        }

        /// <summary>
        /// Rounds up the byte value to the factor.
        /// <para/>
        /// <strong>Note:</strong> Since byte is unsigned, it's assumed that you
        /// will call only the rounding "UP" version, as "DOWN" is not really
        /// necessary for byte values that are always positive. If need be feel
        /// free to convert to short or int and call the appropriate method for
        /// "DOWN".
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="byte"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the byte
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte RoundUp(this byte value, byte factor)
        {
            // Byte values are never negative, so no sign branch is needed. Arithmetic runs in int
            // and is narrowed back to byte. A factor of 0 throws DivideByZeroException.
            int remainder = value % factor;

            // Ceil
            return (byte)(remainder == 0 ? value : value + (factor - remainder));
        }
        #endregion

        #region Round Up By Factor of One
        /// <summary>
        /// Rounds up the decimal value only if needed based on having a
        /// remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="decimal"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the decimal
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal RoundUp(this decimal value)
        {
            // A factor of 1 gives the ceiling. For example, -2.5m gives -2 and 2.5m gives 3.
            return value.RoundUp(1m);
        }

        /// <summary>
        /// Rounds up the double value only if needed based on having a remainder
        /// past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the double
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundUp(this double value)
        {
            // A factor of 1 gives the ceiling. For example, 2.1 gives 3.
            return value.RoundUp(1);
        }

        /// <summary>
        /// Rounds up the float value only if needed based on having a remainder
        /// past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="float"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the float
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float RoundUp(this float value)
        {
            // A factor of 1 gives the ceiling for float.
            return value.RoundUp(1);
        }

        /// <summary>
        /// Rounds up the long value only if needed based on having a remainder
        /// past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="long"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the long
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long RoundUp(this long value)
        {
            // Integral values always have a zero remainder with factor 1, so value comes back
            // unchanged.
            return value.RoundUp(1);
        }

        /// <summary>
        /// Rounds up the int value only if needed based on having a remainder
        /// past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="int"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the int
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RoundUp(this int value)
        {
            // Integral values always have a zero remainder with factor 1, so value comes back
            // unchanged.
            return value.RoundUp(1);
        }

        /// <summary>
        /// Rounds up the short value only if needed based on having a remainder
        /// past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="short"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the short
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short RoundUp(this short value)
        {
            // The cast picks the short overload rather than the int one.
            return value.RoundUp((short)1);
        }

        /// <summary>
        /// Rounds up the byte value only if needed based on having a remainder
        /// past zero.
        /// <para/>
        /// <strong>Note:</strong> Since byte is unsigned, it's assumed that you
        /// will call only the rounding "UP" version, as "DOWN" is not really
        /// necessary for byte values that are always positive. If need be feel
        /// free to convert to short or int and call the appropriate method for
        /// "DOWN".
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="byte"/>.
        /// </param>
        /// <returns>
        /// The ceiling value if the value currently isn't there or the byte
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte RoundUp(this byte value)
        {
            // The cast picks the byte overload. A factor of 1 always leaves value unchanged.
            return value.RoundUp((byte)1);
        }
        #endregion
        #endregion

        #region Round Down
        #region Round Down By Factor
        /// <summary>
        /// Rounds down the <see cref="decimal"/> value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// decimal still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal RoundDown(this decimal value, decimal factor)
        {
            // The remainder keeps the sign of value. For example, -7 % 5 is -2.
            decimal remainder = value % factor;

            if (remainder == 0)
                return value;

            // A positive value drops its remainder: 7 with factor 5 gives 7 - 2 = 5. A negative
            // value moves to the next lower multiple: -7 gives -7 - (5 + (-2)) = -10.
            return value > 0 ? value - remainder : value - (factor + remainder);
        }

        /// <summary>
        /// Rounds down the <see cref="double"/> value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="double"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// double still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundDown(this double value, double factor)
        {
            // A factor of 0 gives a NaN remainder, so the result is NaN. The remainder keeps the
            // sign of value.
            double remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, 2.5 with factor 1 gives 2, and -2.5 gives -2.5 - (1 - 0.5) = -3.
            return value > 0 ? value - remainder : value - (factor + remainder);
        }

        /// <summary>
        /// Rounds down the <see cref="float"/> value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="float"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// float still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float RoundDown(this float value, float factor)
        {
            // The remainder keeps the sign of value. A factor of 0 yields NaN.
            float remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, 7.5 with factor 5 gives 5, and -7.5 gives -7.5 - (5 - 2.5) = -10.
            return value > 0 ? value - remainder : value - (factor + remainder);
        }

        /// <summary>
        /// Rounds down the <see cref="long"/> value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="long"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the long
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long RoundDown(this long value, long factor)
        {
            // A factor of 0 throws DivideByZeroException here.
            long remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, 7 with factor 5 gives 5, and -7 gives -10.
            return value > 0 ? value - remainder : value - (factor + remainder);
        }

        /// <summary>
        /// Rounds down the <see cref="int"/> value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="int"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the int
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RoundDown(this int value, int factor)
        {
            // A factor of 0 throws DivideByZeroException here.
            int remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, 7 with factor 5 gives 5, and -7 gives -10.
            return value > 0 ? value - remainder : value - (factor + remainder);
        }

        /// <summary>
        /// Rounds down the <see cref="short"/> value to the factor.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="short"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the
        /// short still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short RoundDown(this short value, short factor)
        {
            // Arithmetic runs in int and is cast back to short. A factor of 0 throws
            // DivideByZeroException.
            int remainder = value % factor;

            if (remainder == 0)
                return value;

            // For example, 7 with factor 5 gives 5, and -7 gives -10, narrowed to short.
            return (short)(value > 0 ? value - remainder : value - (factor + remainder));
        }

        /// <summary>
        /// Rounds down the <see cref="byte"/> value to the factor.
        /// <para/>
        /// <strong>Note:</strong> Since byte is unsigned, it's assumed that you
        /// will still call this method even if the value is already factored as
        /// "DOWN" makes that assumption for you because it should only come in
        /// one direction toward zero as it does or is for <see
        /// cref="decimal"/>, <see cref="double"/>, and <see cref="float"/>.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="byte"/>.
        /// </param>
        /// <param name="factor">
        /// The factor to return the ending rounded value to.
        /// </param>
        /// <returns>
        /// The factored value if the value currently isn't factored or the byte
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte RoundDown(this byte value, byte factor)
        {
            // Byte values are never negative, so subtracting the remainder always moves down to a
            // multiple. For example, 7 with factor 5 gives 5. A factor of 0 throws
            // DivideByZeroException.
            int remainder = value % factor;

            // The result never exceeds value, so narrowing back to byte cannot wrap.
            return (byte)(value - remainder);
        }
        #endregion

        #region Round Down By Factor of One
        /// <summary>
        /// Rounds down the <see cref="decimal"/> value only if needed based on
        /// having a remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="decimal"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the decimal
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal RoundDown(this decimal value)
        {
            // A factor of 1 gives the floor. For example, -2.5m gives -3 and 2.5m gives 2.
            return value.RoundDown(1m);
        }

        /// <summary>
        /// Rounds down the <see cref="double"/> value only if needed based on
        /// having a remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the double
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double RoundDown(this double value)
        {
            // A factor of 1 gives the floor. For example, -0.5 gives -1.
            return value.RoundDown(1.0);
        }

        /// <summary>
        /// Rounds down the <see cref="float"/> value only if needed based on
        /// having a remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="float"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the float still
        /// has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float RoundDown(this float value)
        {
            // A factor of 1 gives the floor for float.
            return value.RoundDown(1f);
        }

        /// <summary>
        /// Rounds down the <see cref="long"/> value only if needed based on
        /// having a remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="long"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the long still
        /// has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long RoundDown(this long value)
        {
            // Integral values come back unchanged with factor 1.
            return value.RoundDown(1L);
        }

        /// <summary>
        /// Rounds down the <see cref="int"/> value only if needed based on
        /// having a remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="int"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the int still
        /// has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int RoundDown(this int value)
        {
            // Integral values come back unchanged with factor 1.
            return value.RoundDown(1);
        }

        /// <summary>
        /// Rounds down the <see cref="short"/> value only if needed based on
        /// having a remainder past zero.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="short"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the short
        /// still has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static short RoundDown(this short value)
        {
            // The cast picks the short overload rather than the int one.
            return value.RoundDown((short)1);
        }

        /// <summary>
        /// Rounds down the <see cref="byte"/> value only if needed based on
        /// having a remainder past zero.
        /// <para/>
        /// <strong>Note:</strong> Since byte is unsigned, it's assumed that you
        /// will still call this method even if the value is already factored as
        /// "DOWN" makes that assumption for you because it should only come in
        /// one direction toward zero as it does or is for <see
        /// cref="decimal"/>, <see cref="double"/>, and <see cref="float"/>.
        /// </summary>
        /// <param name="value">
        /// This instance <see cref="byte"/>.
        /// </param>
        /// <returns>
        /// The floor value if the value currently isn't there or the byte still
        /// has a remainder.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte RoundDown(this byte value)
        {
            // The cast picks the byte overload. A factor of 1 always leaves value unchanged.
            return value.RoundDown((byte)1);
        }
        #endregion
        #endregion

        #region Truncate
        /// <summary>
        /// Gets the <see cref="decimal"/> by stripping off the decimal places.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <returns>
        /// The integral digits of d; that is, any remaining fractional digits
        /// are discarded.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal Truncate(this decimal value)
        {
            // Truncation moves toward zero. For example, -2.7m gives -2, while Floor gives -3.
            return Math.Truncate(value);
        }

        /// <summary>
        /// Gets the <see cref="double"/> by stripping off the decimal places.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// The integral digits of d; that is, any remaining fractional digits
        /// are discarded
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Truncate(this double value)
        {
            // Truncation moves toward zero. For example, -2.7 gives -2.
            return Math.Truncate(value);
        }
        #endregion

        #region Between
        #region IsBetween
        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="decimal"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this decimal value, decimal a, decimal b)
        {
            // Both ends are inclusive and the bounds may come in either order. For example, 5 is
            // between 10 and 0.
            if (a < b) return a <= value && value <= b;
            // This branch also covers equal bounds, where only value == a matches.
            return b <= value && value <= a;
        }

        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this double value, double a, double b)
        {
            // Both ends are inclusive and the bounds may come in either order. A NaN value or
            // bound fails every comparison, so the result is false.
            if (a < b) return a <= value && value <= b;
            // Reached when a >= b, or when a or b is NaN.
            return b <= value && value <= a;
        }

        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this float value, float a, float b)
        {
            // Both ends are inclusive and the bounds may come in either order. Any NaN involved
            // gives false.
            if (a < b) return a <= value && value <= b;
            return b <= value && value <= a;
        }

        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="long"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this long value, long a, long b)
        {
            // Both ends are inclusive and the bounds may come in either order.
            if (a < b) return a <= value && value <= b;
            return b <= value && value <= a;
        }

        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="int"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this int value, int a, int b)
        {
            // Both ends are inclusive and the bounds may come in either order. For example, 5 is
            // between 10 and 0.
            if (a < b) return a <= value && value <= b;
            return b <= value && value <= a;
        }

        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="short"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this short value, short a, short b)
        {
            // Both ends are inclusive and the bounds may come in either order.
            if (a < b) return a <= value && value <= b;
            return b <= value && value <= a;
        }

        /// <summary>
        /// Determines whether the <paramref name="value"/> is within the range
        /// defined by the <paramref name="a"/> and <paramref name="b"/>
        /// boundaries.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="byte"/>.
        /// </param>
        /// <param name="a">
        /// The lower or upper bound.
        /// </param>
        /// <param name="b">
        /// The lower or upper bound.
        /// </param>
        /// <returns>
        /// True if value is greater than or equal to <paramref name="a"/> and
        /// less than or equal to <paramref name="b"/>; otherwise, false. Note
        /// that <paramref name="a"/> and <paramref name="b"/> parameters can be
        /// unordered.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBetween(this byte value, byte a, byte b)
        {
            // Both ends are inclusive and the bounds may come in either order.
            if (a < b) return a <= value && value <= b;
            return b <= value && value <= a;
        }
        #endregion
        #endregion

        #region Is
        /// <summary>
        /// Whether or not the <see cref="double"/> value is <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// True if the <see cref="double"/> value is <see cref="double.NaN"/> or
        /// equivalent; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNaN(this double value)
        {
            // NaN cannot be found with ==, because NaN never equals itself. double.IsNaN is the
            // test.
            return double.IsNaN(value);
        }

        /// <summary>
        /// Whether or not the <see cref="float"/> value is <see cref="float.NaN"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <returns>
        /// True if the <see cref="float"/> value is <see cref="float.NaN"/> or
        /// equivalent; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNaN(this float value)
        {
            // NaN never equals itself, so float.IsNaN is the test.
            return float.IsNaN(value);
        }

        /// <summary>
        /// Whether or not the <see cref="double"/> value is <see langword="zero"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// True if the <see cref="double"/> value is <see langword="zero"/> or
        /// equivalent; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsZero(this double value)
        {
            return Math.Abs(value) < double.Epsilon;
        }

        /// <summary>
        /// Whether or not the <see cref="float"/> value is <see langword="zero"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <returns>
        /// True if the <see cref="float"/> value is <see langword="zero"/> or
        /// equivalent; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsZero(this float value)
        {
            return Math.Abs(value) < float.Epsilon;
        }

        /// <summary>
        /// Whether or not the <see cref="double"/> value is <see langword="one"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <returns>
        /// True if the <see cref="double"/> value is <see langword="one"/> or
        /// equivalent; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsOne(this double value)
        {
            return Math.Abs(value - 1.0) < double.Epsilon;
        }

        /// <summary>
        /// Whether or not the <see cref="float"/> value is <see langword="one"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <returns>
        /// True if the <see cref="float"/> value is <see langword="one"/> or
        /// equivalent; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsOne(this float value)
        {
            return Math.Abs(value - 1f) < float.Epsilon;
        }

        /// <summary>
        /// Whether or not the x, y, width, or height is <see cref="double.NaN"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="Rect"/>. Such as:
        /// <see cref="System.Windows.Media.Animation.RectAnimation.From"/>,
        /// <see cref="System.Windows.Media.Animation.RectAnimation.To"/>,
        /// <see cref="System.Windows.Media.Animation.RectAnimation.By"/>,
        /// or just an instance of <see cref="Rect"/>.
        /// </param>
        /// <returns>
        /// True if any x, y, width, or height is <see cref="double.NaN"/>;
        /// otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasNaN(this Rect value)
        {
            // One NaN field is enough. Rect.Empty stores infinities rather than NaN, so it gives
            // false.
            return value.X.IsNaN() || value.Y.IsNaN() ||
                value.Width.IsNaN() || value.Height.IsNaN();
        }

        #region Is Close
        /// <summary>
        /// Indicates if the values are "close to" equal by calculating if the value is within the
        /// other value and arithmetic factors.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="otherValue">
        /// The other double to test against.
        /// </param>
        /// <returns>
        /// True when true difference is smaller than the <see cref="double.Epsilon"/> or
        /// is considerable well within the arithmetic calculations, scaled for
        /// large votality values; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCloseTo(this double value, double otherValue)
        {
            // Exact equality returns early, so equal infinities count as close. Without this,
            // infinity minus infinity gives NaN and the range test below would fail. NaN never
            // equals anything, so NaN inputs skip this branch.
            if (value == otherValue)
                return true;

            // The tolerance grows with the size of both operands, plus a fixed 10, all times
            // the double machine epsilon (2^-52). For example, 3 and 4 give 17 * 2^-52.
            double arithmeticTolerance = (Math.Abs(value) + Math.Abs(otherValue) + 10) * 2.2204460492503131e-016;
            double difference = (value - otherValue);

            // Both bounds are strict, so a difference equal to the tolerance is not close. A NaN
            // difference fails both comparisons, so any NaN operand gives false.
            return -arithmeticTolerance < difference && arithmeticTolerance > difference;
        }

        /// <summary>
        /// Indicates if the values are "close to" equal by calculating if the value is within the
        /// other value and arithmetic factors.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>.
        /// </param>
        /// <param name="otherValue">
        /// The other float to test against.
        /// </param>
        /// <returns>
        /// True when true difference is smaller than the <see cref="float.Epsilon"/> or
        /// is considerable well within the arithmetic calculations, scaled for
        /// large votality values; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCloseTo(this float value, float otherValue)
        {
            // Exact equality returns early, so equal infinities count as close before the
            // subtraction can produce NaN. NaN operands fall through and end up false.
            if (value == otherValue)
                return true;

            // The same scaling as the double overload, using the float machine epsilon (2^-23).
            // For example, 3 and 4 give 17 * 2^-23.
            float arithmeticTolerance = (Math.Abs(value) + Math.Abs(otherValue) + 10f) * 1.1920929E-07f;
            float difference = (value - otherValue);

            // Both bounds are strict. A NaN difference fails both tests, so the result is false.
            return -arithmeticTolerance < difference && arithmeticTolerance > difference;
        }

        /// <summary>
        /// Indicates if the values are "close to" equal by calculating if the value is within the
        /// other value and arithmetic factors.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="Point"/>.
        /// </param>
        /// <param name="otherValue">
        /// The other <see cref="Point"/> to test against.
        /// </param>
        /// <returns>
        /// True when true difference is smaller than the <see cref="double.Epsilon"/> or
        /// is considerable well within the arithmetic calculations, scaled for
        /// large votality values; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCloseTo(this Point value, Point otherValue)
        {
            // IsCloseTo each separate value.
            return value.X.IsCloseTo(otherValue.X) && value.Y.IsCloseTo(otherValue.Y);
        }

        /// <summary>
        /// Indicates if the values are "close to" equal by calculating if the value is within the
        /// other value and arithmetic factors.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="Vector"/>.
        /// </param>
        /// <param name="otherValue">
        /// The other <see cref="Vector"/> to test against.
        /// </param>
        /// <returns>
        /// True when true difference is smaller than the <see cref="double.Epsilon"/> or
        /// is considerable well within the arithmetic calculations, scaled for
        /// large votality values; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCloseTo(this Vector value, Vector otherValue)
        {
            // IsCloseTo each separate value.
            return value.X.IsCloseTo(otherValue.X) && value.Y.IsCloseTo(otherValue.Y);
        }

        /// <summary>
        /// Indicates if the values are "close to" equal by calculating if the value is within the
        /// other value and arithmetic factors.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="Size"/>.
        /// </param>
        /// <param name="otherValue">
        /// The other <see cref="Size"/> to test against.
        /// </param>
        /// <returns>
        /// True when true difference is smaller than the <see cref="double.Epsilon"/> or
        /// is considerable well within the arithmetic calculations, scaled for
        /// large votality values; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCloseTo(this Size value, Size otherValue)
        {
            // IsCloseTo each separate value.
            return value.Width.IsCloseTo(otherValue.Width) && value.Height.IsCloseTo(otherValue.Height);
        }

        /// <summary>
        /// Indicates if the values are "close to" equal by calculating if the value is within the
        /// other value and arithmetic factors.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="Rect"/>.
        /// </param>
        /// <param name="otherValue">
        /// The other <see cref="Rect"/> to test against.
        /// </param>
        /// <returns>
        /// True when true difference is smaller than the <see cref="double.Epsilon"/> or
        /// is considerable well within the arithmetic calculations, scaled for
        /// large votality values; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsCloseTo(this Rect value, Rect otherValue)
        {
            // Two empty rectangles count as close no matter what their stored fields hold. If only
            // one is empty, all four fields are compared one by one.
            if (value.IsEmpty && otherValue.IsEmpty)
            {
                // If both are empty, just return true, because both are equal.
                return true;
            }
            else
            {
                // Otherwise, check all their separate values to verify if that's true or not.
                return value.X.IsCloseTo(otherValue.X) && value.Y.IsCloseTo(otherValue.Y) &&
                    value.Width.IsCloseTo(otherValue.Width) && value.Height.IsCloseTo(otherValue.Height);
            }
        }
        #endregion

        #region Is Less/Greater Than
        /// <summary>
        /// Indicates if the <paramref name="value"/> is greater than the other
        /// <paramref name="otherValue"/> and not close to equality within the
        /// <see langword="internal"/> arithmetic tolerance.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="otherValue">
        /// The double to test against <paramref name="value"/>.
        /// </param>
        /// <returns>
        /// A value indicating whether the difference between the
        /// <paramref name="value"/> and the <paramref name="otherValue"/> is
        /// greater than the comparative arithmetic difference.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GreaterThan(this double value, double otherValue)
        {
            // If they're close to equality or "descriptively" equal then the value
            // is not precisely "greater than" otherValue. So we need to return false
            // only in that case
            return value > otherValue && !value.IsCloseTo(otherValue);
        }

        /// <summary>
        /// Indicates if the <paramref name="value"/> is greater than or close to the
        /// <paramref name="otherValue"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="otherValue">
        /// The double to test against, from which to compare the difference.
        /// </param>
        /// <returns>
        /// True if the instance <paramref name="value"/> is greater than or close
        /// to the <paramref name="otherValue"/>; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GreaterThanOrClose(this double value, double otherValue)
        {
            // vs. just greater than in which arithmetic must be greater or equal with
            // internal tolerance.
            return value > otherValue || value.IsCloseTo(otherValue);
        }

        /// <summary>
        /// Indicates if the <paramref name="value"/> is less than the other
        /// <paramref name="otherValue"/> and not close to equality within the
        /// <see langword="internal"/> arithmetic tolerance.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="otherValue">
        /// The double to test against <paramref name="value"/>.
        /// </param>
        /// <returns>
        /// A value indicating whether the difference between the <paramref name="value"/>
        /// and the <paramref name="otherValue"/> is greater than the comparative arithmetic
        /// difference.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LessThan(this double value, double otherValue)
        {
            // If they're close to equality or "descriptively" equal then the value
            // is not precisely "less than" otherValue. So we need to return false
            // only in that case.
            return value < otherValue && !value.IsCloseTo(otherValue);
        }

        /// <summary>
        /// Indicates if the <paramref name="value"/> is less than or close to the
        /// <paramref name="otherValue"/>.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>.
        /// </param>
        /// <param name="otherValue">
        /// The double to test against, from which to compare the difference.
        /// </param>
        /// <returns>
        /// True if the instance <paramref name="value"/> is less than or close
        /// to the <paramref name="otherValue"/>; otherwise, false.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LessThanOrClose(this double value, double otherValue)
        {
            // vs. just less than in which arithmetic must be less than or equal with
            // internal tolerance.
            return value < otherValue || value.IsCloseTo(otherValue);
        }
        #endregion
        #endregion

        #region GetValueOrDefault
        /// <summary>
        /// Gets the value if the instance is not <see cref="double.NaN"/>;
        /// otherwise, defaults to <see langword="zero"/>.
        /// <para/>
        /// Note: This method is similar to <see cref="Nullable{T}.GetValueOrDefault()"/>
        /// method, but for instances of <see cref="double"/> that do not hold a true <see langword="null"/>
        /// value. Since <see cref="double.NaN"/> is not always desirable over a "valid" <see cref="double"/>
        /// value.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>
        /// </param>
        /// <returns>
        /// The value, if the <paramref name="value"/> is not <see cref="double.NaN"/>;
        /// otherwise, <see langword="zero"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetValueOrDefault(this double value)
        {
            // Only NaN is replaced. Infinities pass through unchanged.
            return !value.IsNaN() ? value : 0d;
        }

        /// <summary>
        /// Gets the value if the instance is not <see cref="double.NaN"/>;
        /// otherwise, defaults to the given <paramref name="defaultValue"/>.
        /// <para/>
        /// Note: This method is similar to <see cref="Nullable{T}.GetValueOrDefault(T)"/>
        /// method, but for instances of <see cref="double"/> that do not hold a true <see langword="null"/>
        /// value. Since <see cref="double.NaN"/> is not always desirable over a "valid" <see cref="double"/>
        /// value.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="double"/>
        /// </param>
        /// <param name="defaultValue">
        /// The default to return, otherwise, if <paramref name="value"/> is <see cref="double.NaN"/>.
        /// </param>
        /// <returns>
        /// The value, if the <paramref name="value"/> is not <see cref="double.NaN"/>;
        /// otherwise, <paramref name="defaultValue"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetValueOrDefault(this double value, double defaultValue)
        {
            // Only NaN is replaced by defaultValue. Infinities and zero pass through.
            return !value.IsNaN() ? value : defaultValue;
        }

        /// <summary>
        /// Gets the value if the instance is not <see cref="float.NaN"/>; otherwise, 
        /// defaults to <see langword="zero"/>.
        /// <para/>
        /// Note: This method is similar to <see cref="Nullable{T}.GetValueOrDefault()"/>
        /// method, but for instances of <see cref="float"/> that do not hold a true <see langword="null"/>
        /// value. Since <see cref="float.NaN"/> is not always desirable over a "valid" <see cref="float"/>
        /// value.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>
        /// </param>
        /// <returns>
        /// The value, if the <paramref name="value"/> is not <see cref="float.NaN"/>;
        /// otherwise, <see langword="zero"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetValueOrDefault(this float value)
        {
            // Only NaN is replaced. Infinities pass through unchanged.
            return !value.IsNaN() ? value : 0f;
        }

        /// <summary>
        /// Gets the value if the instance is not <see cref="float.NaN"/>;
        /// otherwise, defaults to the given <paramref name="defaultValue"/>.
        /// <para/>
        /// Note: This method is similar to <see cref="Nullable{T}.GetValueOrDefault(T)"/>
        /// method, but for instances of <see cref="float"/> that do not hold a true <see langword="null"/>
        /// value. Since <see cref="float.NaN"/> is not always desirable over a "valid" <see cref="float"/>
        /// value.
        /// </summary>
        /// <param name="value">
        /// The This instance <see cref="float"/>
        /// </param>
        /// <param name="defaultValue">
        /// The default to return, otherwise, if <paramref name="value"/> is <see cref="float.NaN"/>.
        /// </param>
        /// <returns>
        /// The value, if the <paramref name="value"/> is not <see cref="float.NaN"/>;
        /// otherwise, <paramref name="defaultValue"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float GetValueOrDefault(this float value, float defaultValue)
        {
            // Only NaN is replaced by defaultValue.
            return !value.IsNaN() ? value : defaultValue;
        }
        #endregion

        #region To
        /// <summary>
        /// Gets a sequence of <see cref="decimal"/> values that are incremented/decremented
        /// by the one step as opposed to a custom step size value. Such as Step, as used
        /// for looping.
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<decimal> To(this decimal start, decimal bound)
        {
            // The step direction follows the order of start and bound.
            decimal value, step = start <= bound ? 1m : -1m;

            // bound is excluded and equal start and bound yield nothing. For example, 3m.To(0m)
            // yields 3, 2, 1.
            for (value = start; step > 0 ? value < bound : value > bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="decimal"/> values that are incremented
        /// by a custom step size, up to the bound.
        /// <para/>
        /// <strong><em><u>Note:</u></em></strong> The <paramref name="step"/>
        /// must be positive while <paramref name="start"/> is below <paramref name="bound"/>,
        /// otherwise this will just be an endless looping enumerator!
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <param name="step">
        /// The increment by value.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<decimal> To(this decimal start, decimal bound, decimal step)
        {
            // Only ascending runs are produced. When start >= bound the sequence is empty. bound
            // itself is excluded.
            for (decimal value = start; value < bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="double"/> values that are incremented/decremented
        /// by the one step as opposed to a custom step size value. Such as Step, as used
        /// for looping.
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<double> To(this double start, double bound)
        {
            // The step direction follows the order of start and bound.
            double value, step = start <= bound ? 1d : -1d;

            // bound is excluded. For example, 0.5.To(3) yields 0.5, 1.5, 2.5. A NaN start or bound
            // yields nothing, because every comparison with NaN is false.
            for (value = start; step > 0 ? value < bound : value > bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="double"/> values that are incremented
        /// by a custom step size, up to the bound.
        /// <para/>
        /// <strong><em><u>Note:</u></em></strong> The <paramref name="step"/>
        /// must be positive while <paramref name="start"/> is below <paramref name="bound"/>,
        /// otherwise this will just be an endless looping enumerator!
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <param name="step">
        /// The increment by value.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<double> To(this double start, double bound, double step)
        {
            // bound is excluded and start >= bound yields nothing. A repeated double step can
            // drift, so the last value depends on rounding. For example, 0 to 1 by 0.1 may include
            // a value just under 1.
            for (double value = start; value < bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="float"/> values that are incremented/decremented
        /// by the one step as opposed to a custom step size value. Such as Step, as used
        /// for looping.
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<float> To(this float start, float bound)
        {
            // The step direction follows the order of start and bound.
            float value, step = start <= bound ? 1f : -1f;

            // bound is excluded, and equal start and bound yield nothing.
            for (value = start; step > 0 ? value < bound : value > bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="float"/> values that are incremented
        /// by a custom step size, up to the bound.
        /// <para/>
        /// <strong><em><u>Note:</u></em></strong> The <paramref name="step"/>
        /// must be positive while <paramref name="start"/> is below <paramref name="bound"/>,
        /// otherwise this will just be an endless looping enumerator!
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <param name="step">
        /// The increment by value.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<float> To(this float start, float bound, float step)
        {
            // bound is excluded and start >= bound yields nothing. Float accumulation can drift,
            // as with the double overload.
            for (float value = start; value < bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="long"/> values that are incremented/decremented
        /// by the one step as opposed to a custom step size value. Such as Step, as used
        /// for looping.
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<long> To(this long start, long bound)
        {
            // The step direction follows the order of start and bound.
            long value, step = start <= bound ? 1 : -1;

            // bound is excluded. For example, 5L.To(2L) yields 5, 4, 3.
            for (value = start; step > 0 ? value < bound : value > bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="long"/> values that are incremented
        /// by a custom step size, up to the bound.
        /// <para/>
        /// <strong><em><u>Note:</u></em></strong> The <paramref name="step"/>
        /// must be positive while <paramref name="start"/> is below <paramref name="bound"/>,
        /// otherwise this will just be an endless looping enumerator!
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <param name="step">
        /// The increment by value.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<long> To(this long start, long bound, long step)
        {
            // bound is excluded and start >= bound yields nothing.
            for (long value = start; value < bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="int"/> values that are incremented/decremented
        /// by the one step as opposed to a custom step size value. Such as Step, as used
        /// for looping.
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<int> To(this int start, int bound)
        {
            // The step direction follows the order of start and bound.
            int value, step = start <= bound ? 1 : -1;

            // bound is excluded. For example, 0.To(3) yields 0, 1, 2, and 3.To(0) yields 3, 2, 1.
            for (value = start; step > 0 ? value < bound : value > bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="int"/> values that are incremented
        /// by a custom step size, up to the bound.
        /// <para/>
        /// <strong><em><u>Note:</u></em></strong> The <paramref name="step"/>
        /// must be positive while <paramref name="start"/> is below <paramref name="bound"/>,
        /// otherwise this will just be an endless looping enumerator!
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <param name="step">
        /// The increment by value.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<int> To(this int start, int bound, int step)
        {
            // bound is excluded and start >= bound yields nothing. For example, 0.To(10, 4) yields
            // 0, 4, 8.
            for (int value = start; value < bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="short"/> values that are incremented/decremented
        /// by the one step as opposed to a custom step size value. Such as Step, as used
        /// for looping.
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<short> To(this short start, short bound)
        {
            // The literals are cast because short has no literal suffix.
            short value, step = start <= bound ? (short)1 : (short)-1;

            // Compound assignment on short narrows the int sum back to short implicitly. bound is
            // excluded.
            for (value = start; step > 0 ? value < bound : value > bound; value += step)
                yield return value;
        }

        /// <summary>
        /// Gets a sequence of <see cref="short"/> values that are incremented
        /// by a custom step size, up to the bound.
        /// <para/>
        /// <strong><em><u>Note:</u></em></strong> The <paramref name="step"/>
        /// must be positive while <paramref name="start"/> is below <paramref name="bound"/>,
        /// otherwise this will just be an endless looping enumerator!
        /// </summary>
        /// <param name="start">
        /// The seed value.
        /// </param>
        /// <param name="bound">
        /// The bounds to seek toward.
        /// </param>
        /// <param name="step">
        /// The increment by value.
        /// </param>
        /// <returns>
        /// The sequential enumerable.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<short> To(this short start, short bound, short step)
        {
            // bound is excluded and start >= bound yields nothing. The compound += narrows back to
            // short.
            for (short value = start; value < bound; value += step)
                yield return value;
        }
        #endregion
    }
}
