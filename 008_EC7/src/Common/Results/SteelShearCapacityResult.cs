/*
 * Holds the results of a two-part steel shear check and turns them into a pass/fail verdict and
 * report values. Each check pairs a force with a resistance: FvVdMax against VcRd1, and Vz against
 * VcRd2. Setting any of these four values stores it, raises a change notification and recomputes
 * Result straight away. Each utilisation ratio is the absolute force divided by its resistance.
 * The larger of the two ratios is the governing figure. PrepareReportParameters writes all values,
 * formatted for display, into report keys tagged with this result's index.
 */
namespace EC7.Common.Results
{
  using BIMCommonUtils.ReportingServices;
  using BIMCommonUtils.Converters.Units;
  using EC7.Enums;
  using System;
  using System.Linq;
  using System.Runtime.CompilerServices;


  public class SteelShearCapacityResult : AbstractCapacityResult
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SteelShearCapacityResult(string index) : base(index)
    {
    }

    /// <summary>
    /// Av1 and Av2 are shear areas. They only feed the report and never enter the ratios or the
    /// verdict.
    /// </summary>
    private double av1;

    private double av2;

    /// <summary>
    /// Each force field is paired with the resistance field that follows it. Every field is written
    /// only through its validating setter.
    /// </summary>
    private double fvVdMax;

    private double vcRd1;

    private double vz;

    private double vcRd2;

    /// <summary>
    /// This ratio is computed on each read, so it never goes stale. For example, FvVdMax = -30 and
    /// VcRd1 = 60 give |-30/60| = 0.5.
    /// </summary>
    public double wSteelShearCapacity1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A zero VcRd1 with a nonzero force gives infinity under double division, not an
        // exception.
        return Math.Abs(this.FvVdMax / this.VcRd1);
      }
    }

    public double wSteelShearCapacity2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return Math.Abs(this.Vz / this.VcRd2);
      }
    }

    public double Av1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.av1;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Unlike the force and resistance setters, this setter neither notifies nor re-verifies,
        // because the areas do not affect Result.
        this.av1 = this.ValidateValue(value);
      }
    }

    public double Av2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.av2;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.av2 = this.ValidateValue(value);
      }
    }

    public double FvVdMax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.fvVdMax;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.fvVdMax = this.ValidateValue(value);
        // The notification comes before VerifyResult. When one value of a pair is set before the
        // other, the check runs against the other's previous value, which is 0 until it is first
        // assigned.
        this.NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(11960));
        this.VerifyResult();
      }
    }

    public double VcRd1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.vcRd1;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.vcRd1 = this.ValidateValue(value);
        this.NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(11978));
        this.VerifyResult();
      }
    }

    public double Vz
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.vz;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Vz is stored as given. Its sign is dropped only inside the ratio and inside
        // VerifyResult.
        this.vz = this.ValidateValue(value);
        this.NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(11992));
        this.VerifyResult();
      }
    }

    public double VcRd2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.vcRd2;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.vcRd2 = this.ValidateValue(value);
        this.NotifyPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12000));
        this.VerifyResult();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PrepareReportParameters(IParserParameters parser, string paramer)
    {
      // Each key is a prefix, then _index, then a suffix. This lets several results with different
      // indices share one parser without overwriting each other's entries. Forces are formatted in
      // the force unit.
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12014) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12038)] = UnitsHelper.GetDisplay(this.FvVdMax, this.S.ForceUnit).ToString();
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12044) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12064)] = UnitsHelper.GetDisplay(this.VcRd1, this.S.ForceUnit).ToString();
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12070) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12090)] = UnitsHelper.GetDisplay(this.VcRd2, this.S.ForceUnit).ToString();
      // Ratios are dimensionless, so they are formatted with the no-unit setting.
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12096) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12146)] = UnitsHelper.GetDisplay(this.wSteelShearCapacity1, this.S.NoUnit).ToString();
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12152) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12202)] = UnitsHelper.GetDisplay(this.wSteelShearCapacity2, this.S.NoUnit).ToString();
      // Areas use the section-area unit.
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12208) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12224)] = UnitsHelper.GetDisplay(this.Av1, this.S.ElementSectionAreaUnit).ToString();
      parser[OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12230) + this._index + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(12246)] = UnitsHelper.GetDisplay(this.Av2, this.S.ElementSectionAreaUnit).ToString();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override double GetWspolczynnikWytezenia()
    {
      // Both ratios are collected so that Max returns the governing one. For example, ratios of
      // 0.5 and 0.9 give 0.9.
      double[] ratios = new double[2];
      ratios[0] = this.wSteelShearCapacity1;
      ratios[1] = this.wSteelShearCapacity2;
      return ratios.Max();
    }

    public ConnectionResultEnum RVcRd1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // This property passes the signed FvVdMax to ComplexLt, while VerifyResult passes its
        // absolute value. For a negative force the two can therefore report differently.
        if (!BIMCommonUtils.ValueConversionUtils.ComplexLt(this.FvVdMax, this.VcRd1))
        {
          return ConnectionResultEnum.NOT_VERIFIED;
        }
        return ConnectionResultEnum.VERIFIED;
      }
    }

    public ConnectionResultEnum RVcRd2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // This is the same per-check verdict for the second pair, again using the signed Vz.
        if (!BIMCommonUtils.ValueConversionUtils.ComplexLt(this.Vz, this.VcRd2))
        {
          return ConnectionResultEnum.NOT_VERIFIED;
        }
        return ConnectionResultEnum.VERIFIED;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void VerifyResult()
    {
      // The overall result is VERIFIED only when both checks pass. If either fails, the result is
      // NOT_VERIFIED, whichever ratio governs.
      this.Result = BIMCommonUtils.ValueConversionUtils.ComplexLt(Math.Abs(this.Vz), this.VcRd2) && BIMCommonUtils.ValueConversionUtils.ComplexLt(Math.Abs(this.FvVdMax), this.VcRd1)
        ? ConnectionResultEnum.VERIFIED
        : ConnectionResultEnum.NOT_VERIFIED;
    }
  }
}
