/*
 * Holds two double values behind plain get/set properties. Factors creates one instance in its
 * constructor, and both values stay 0.0 until a caller assigns them.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Dialogs.Model
{
    public class RFactors
    {
        private double yRv;

public double YRv
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yRv;
      }
      // Neither setter checks its value, so negatives and NaN are kept exactly as given.
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yRv = value;
      }
  }
        private double yRh;

public double YRh
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yRh;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yRh = value;
      }
  }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RFactors()
        {
        }
    }
}
#pragma warning restore 1591
