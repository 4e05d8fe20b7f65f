/*
 * Groups one AFactors, one MFactors, one RFactors and one UFactors behind settable properties. The
 * constructor fills all four with fresh, zero-valued instances, so a new Factors exposes no null
 * group unless a caller later assigns null.
 */
#pragma warning disable 1591
using System.Runtime.CompilerServices;

namespace BraveRex.Controls.Dialogs.Model
{
    public class Factors
    {
        private AFactors aFactors;

public AFactors AFactors
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.aFactors;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          // Stores the reference as given without copying values. Two Factors objects given the
          // same AFactors share it and see each other's changes.
          this.aFactors = value;
      }
  }
        private MFactors mFactors;

public MFactors MFactors
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.mFactors;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.mFactors = value;
      }
  }
        private RFactors rFactors;

public RFactors RFactors
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.rFactors;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.rFactors = value;
      }
  }
        private UFactors uFactors;

public UFactors UFactors
  {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
          return this.uFactors;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
          this.uFactors = value;
      }
  }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Factors()
        {
            // Assignments go through the properties, not the fields, so each one runs the
            // non-inlined setter. Each Factors gets its own group objects rather than shared ones.
            this.AFactors = new AFactors();
            this.MFactors = new MFactors();
            this.RFactors = new RFactors();
            this.UFactors = new UFactors();
        }
    }
}
#pragma warning restore 1591
