/*
 * Holds three double values behind get/set properties that store and return each field with no
 * checks. The Factors constructor creates one instance, and all three values start at 0.0.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Dialogs.Model
{
    public class UFactors
    {
        private double yGdst;

public double YGdst
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yGdst;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yGdst = value;
      }
  }
        private double yGstb;

public double YGstb
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yGstb;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yGstb = value;
      }
  }
        private double yQdst;

public double YQdst
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.yQdst;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.yQdst = value;
      }
  }
        /// <summary>
        /// The constructor is empty and, like each accessor, marked NoInlining, so the JIT always
        /// calls it as a separate method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UFactors()
        {
        }
    }
}
#pragma warning restore 1591
