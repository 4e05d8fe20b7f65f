/*
 * Holds five separate double values, each exposed through a get/set property that stores and
 * returns its field unchanged. Nothing links the values to each other or limits their range. A new
 * instance starts with all five at 0.0 because the constructor sets nothing.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Dialogs.Model
{
    public class MFactors
    {
        /// <summary>
        /// Backing field for Yf. Like the other fields here, it is read and written only through
        /// its property.
        /// </summary>
        private double yf;

public double Yf
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yf;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yf = value;
      }
  }
        private double yc;

public double Yc
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yc;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yc = value;
      }
  }
        private double ycu;

public double Ycu
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.ycu;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.ycu = value;
      }
  }
        private double yqu;

public double Yqu
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yqu;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yqu = value;
      }
  }
        private double yy;

public double Yy
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yy;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yy = value;
      }
  }
        /// <summary>
        /// The constructor is empty, so Factors receives an MFactors whose values are all 0.0 until
        /// they are assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MFactors()
        {
        }
    }
}
#pragma warning restore 1591
