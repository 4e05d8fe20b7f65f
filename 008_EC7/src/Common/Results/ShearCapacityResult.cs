using System.Runtime.CompilerServices;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;
using System;


namespace EC7.Common.Results
{
  /// <summary>
  /// Holds the stress and force figures of a shear check; only changes to Td or Fvd recompute the
  /// inherited Result.
  /// </summary>
  public class ShearCapacityResult : AbstractCapacityResult
  {
    /// <summary>
    /// Public backing fields, so code can write them directly and skip the ValidateValue call that
    /// the Tcd and Tbd setters make.
    /// </summary>
    public double _Tcd;
    public double _Tbd;
    private double _Td;
    private double _Fvd;
    private double _xr1;
    private double _F1vVd;
    private double _Nrmax;
    private double _F1vVdmax;
    private double _F1vV12dmax;
    /// <summary>
    /// kValue and Nr1 are plain integer fields with no setter logic, so nothing validates them and
    /// writing them never touches Result.
    /// </summary>
    public int kValue;
    public int Nr1;

    /// <summary>
    /// Passes index to the base class; PrepareReportParameters builds its parameter keys from the
    /// _index value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ShearCapacityResult(string index)
      : base(index)
    {
    }

    public double Tcd
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._Tcd;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._Tcd = this.ValidateValue(value);
      }
    }

    public double Tbd
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._Tbd;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._Tbd = this.ValidateValue(value);
      }
    }

    public double Td
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._Td;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // The value is validated and stored first, so the notification and VerifyResult below both
        // see the new Td.
        this._Td = this.ValidateValue(value);
        this.NotifyPropertyChanged("Td");
        // Td is one of the two inputs of the check, so Result is recomputed on every assignment,
        // even if Fvd has not been set yet.
        this.VerifyResult();
      }
    }

    public double Fvd
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._Fvd;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Fvd follows the same steps as Td, so setting the two in either order leaves Result
        // matching the last pair.
        this._Fvd = this.ValidateValue(value);
        this.NotifyPropertyChanged("Fvd");
        this.VerifyResult();
      }
    }

    public double xr1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._xr1;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Like the other setters here with no notify or verify step, this only stores the
        // validated value and leaves Result as it was.
        this._xr1 = this.ValidateValue(value);
      }
    }

    public double F1vVd
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._F1vVd;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._F1vVd = this.ValidateValue(value);
      }
    }

    public double Nrmax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._Nrmax;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._Nrmax = this.ValidateValue(value);
      }
    }

    public double F1vVdmax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._F1vVdmax;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._F1vVdmax = this.ValidateValue(value);
      }
    }

    public double F1vV12dmax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this._F1vV12dmax;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this._F1vV12dmax = this.ValidateValue(value);
      }
    }

    /// <summary>
    /// Each line formats one result with UnitsHelper.GetDisplay in the unit chosen from S and
    /// writes the text into the parser.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PrepareReportParameters(IParserParameters parser, string paramer)
    {
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.Fvd, this.S.StressUnit).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.Td, this.S.StressUnit).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.Tbd, this.S.StressUnit).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.Tcd, this.S.StressUnit).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.wShear, this.S.NoUnit).ToString();
      // Integer counts and kValue use NoUnitInt; Nrmax is a double but is also shown with
      // NoUnitInt.
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.Nr1, this.S.NoUnitInt).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.Nrmax, this.S.NoUnitInt).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.F1vVdmax, this.S.ForceUnit).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.kValue, this.S.NoUnitInt).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.F1vVd, this.S.ForceUnit).ToString();
      parser["" + this._index + ""] = UnitsHelper.GetDisplay(this.xr1, this.S.ElementSectionUnit).ToString();
    }

    /// <summary>
    /// Returns the same ratio as wShear, |Td / Fvd|.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override double GetWspolczynnikWytezenia()
    {
      return this.wShear;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void VerifyResult()
    {
      // The sign of Td is ignored. For example, Td = -80 and Fvd = 100 give |−80| = 80, which
      // ComplexLt compares with 100, so the result is Correct.
      this.Result = ValueConversionUtils.ComplexLt(Math.Abs(this.Td), this.Fvd) ? ConnectionResultEnum.Correct : ConnectionResultEnum.Incorrect;
    }

    /// <summary>
    /// Computed on every read, so it always matches the current Td and Fvd. For example, Td = -80
    /// and Fvd = 100 give 0.8.
    /// </summary>
    public double wShear
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // If Fvd is zero, the double division gives infinity or NaN before ValidateValue receives
        // it.
        return this.ValidateValue(Math.Abs(this.Td / this.Fvd));
      }
    }
  }
}
