/*
 * Holds four separate double values, each kept in a plain field behind a get/set property. The
 * setters do no checks, so negatives, NaN and infinities are stored as given. A Factors instance
 * creates one AFactors in its constructor, and all four values start at 0.0.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Dialogs.Model
{
    public class AFactors
    {
        private double yGneg;

public double YGneg
  {
      // NoInlining stops the JIT from inlining this accessor, so every read and write is a real
      // method call. Each accessor and constructor in these classes carries the same attribute.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yGneg;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yGneg = value;
      }
  }
        private double yGpos;

public double YGpos
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yGpos;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yGpos = value;
      }
  }
        private double yQneg;

public double YQneg
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yQneg;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yQneg = value;
      }
  }
        private double yQpos;

public double YQpos
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yQpos;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yQpos = value;
      }
  }
        /// <summary>
        /// The constructor is empty, so each value stays at the double default of 0.0 until a
        /// caller sets it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AFactors()
        {
        }
    }
}
#pragma warning restore 1591
