using System;

namespace EC7.Reports
{
  /// <summary>
  /// Класс генератор отчетов
  /// </summary>
  public static partial class ReportGenerator
  {
    /// <summary>
    /// Every accessor here takes an untyped object and casts it to one model type, so a wrong
    /// argument throws InvalidCastException and a null argument throws NullReferenceException when
    /// the member is read; nothing is checked beforehand.
    /// </summary>
    internal static object GetSoilName(object a)
    {
        return ((EC7.Models.SoilQult)a).nameSoil;
    }

    internal static object GetLoadEccentricity(object a)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)a).Load_eccentricity;
    }

    /// <summary>
    /// The flag is read from the critical load combination itself, not from the eccentricity model
    /// it holds.
    /// </summary>
    internal static bool GetIsBelowLayer(object a)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)a).IsBelowLayer;
    }

    internal static bool GetIsBaseReactionB(object a)
    {
        return ((EC7.Models.LoadEccentricity)a).IsBaseReactionB;
    }

    internal static bool GetIsBaseReaction(object a)
    {
        return ((EC7.Models.LoadEccentricity)a).IsBaseReaction;
    }

    internal static object GetLargeEccentricity(object a)
    {
        return ((EC7.Models.DesignParamModel)a).LargeEccentricity;
    }

    internal static bool GetWorkTolerance(object a)
    {
        return ((EC7.Models.DesignLargeEccentricity)a).WorkTolerance;
    }

    /// <summary>
    /// The overturning members are read in pairs: each acting moment, its resisting moment and the
    /// result of the check between them.
    /// </summary>
    internal static double GetMOT(object a)
    {
        return ((EC7.Models.OverturningCheck)a).MOT;
    }

    internal static object GetOverturningCheck(object a)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)a).Overturningcheck;
    }

    internal static double GetMres(object a)
    {
        return ((EC7.Models.OverturningCheck)a).Mres;
    }

    internal static bool GetMOTCondition(object a)
    {
        return ((EC7.Models.OverturningCheck)a).MOTCondition;
    }

    internal static bool IsNullOrEmptyString(object a)
    {
        // A non-string argument throws InvalidCastException rather than returning false; only null
        // and a zero-length string count as empty, so whitespace is not empty.
        return string.IsNullOrEmpty((string)a);
    }

    internal static double GetMxOT(object a)
    {
        return ((EC7.Models.OverturningCheck)a).MxOT;
    }

    internal static double GetMxres(object a)
    {
        return ((EC7.Models.OverturningCheck)a).Mxres;
    }

    internal static bool GetMxOTCondition(object a)
    {
        return ((EC7.Models.OverturningCheck)a).MxOTCondition;
    }

    internal static double GetMyOT(object a)
    {
        return ((EC7.Models.OverturningCheck)a).MyOT;
    }

    internal static double GetMyres(object a)
    {
        return ((EC7.Models.OverturningCheck)a).Myres;
    }

    internal static bool GetMyOTCondition(object a)
    {
        return ((EC7.Models.OverturningCheck)a).MyOTCondition;
    }

    internal static object GetFailureByUplift(object a)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)a).Failurebyuplift;
    }

    /// <summary>
    /// The uplift values come in a triple: the destabilising action, the stabilising action and the
    /// result of the check between them.
    /// </summary>
    internal static double GetVdstd(object a)
    {
        return ((EC7.Models.FailureByUplift)a).Vdstd;
    }

    internal static double GetGstbd(object a)
    {
        return ((EC7.Models.FailureByUplift)a).Gstbd;
    }

    internal static bool GetVdstdCondition(object a)
    {
        return ((EC7.Models.FailureByUplift)a).VdstdCondition;
    }

    internal static double GetQult(object a)
    {
        return ((EC7.Models.SoilQult)a).qult;
    }

    internal static bool GetIsBaseReactionL(object a)
    {
        return ((EC7.Models.LoadEccentricity)a).IsBaseReactionL;
    }

    internal static object GetServiceabilityLimitStateModel(object a)
    {
        return ((EC7.Models.WorkModel)a).ServiceabilityLimitStateModel;
    }

    /// <summary>
    /// The return type is the enum itself rather than object, so callers can compare it directly
    /// without unboxing.
    /// </summary>
    internal static EC7.Models.ECriticalLoadCombinationsServiceability GetServiceabilityCriticalLoadCombinations(object a)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)a).CriticalLoadCombinations;
    }

    internal static object GetSettlementValid(object a)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)a).SettlementValid;
    }

    internal static object GetServiceabilityCurrentLC(object a)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)a).CurrentLC;
    }

    /// <summary>
    /// The settlement, the allowed settlement and the check result are read separately, so the
    /// report can show both numbers next to the verdict.
    /// </summary>
    internal static double GetSettlement(object a)
    {
        return ((EC7.Models.SettlementCheck)a).S;
    }

    internal static double GetSettlementAllow(object a)
    {
        return ((EC7.Models.SettlementCheck)a).Sallow;
    }

    internal static bool GetSettlementCondition(object a)
    {
        return ((EC7.Models.SettlementCheck)a).SCondition;
    }

    /// <summary>
    /// The int is boxed into object before the call, so this overload is chosen by that type.
    /// </summary>
    internal static object FormatIntToString(int input)
    {
        return FormatToString(input);
    }

    internal static double GetStressZ(object a)
    {
        return ((EC7.Models.StressesSettlement)a).Z;
    }

    internal static double GetStressHi(object a)
    {
        return ((EC7.Models.StressesSettlement)a).hi;
    }

    internal static double GetSigmaZp(object a)
    {
        return ((EC7.Models.StressesSettlement)a).sigmazp;
    }

    internal static double GetSigmaZpPrim(object a)
    {
        return ((EC7.Models.StressesSettlement)a).sigmazp_i_prim;
    }

    internal static double GetSigmaZq(object a)
    {
        return ((EC7.Models.StressesSettlement)a).sigmazq;
    }

    internal static double GetSigmaZsi(object a)
    {
        return ((EC7.Models.StressesSettlement)a).sigmazsi;
    }

    internal static double GetSigmaZdi(object a)
    {
        return ((EC7.Models.StressesSettlement)a).sigmazdi;
    }

    /// <summary>
    /// The maximum, minimum and difference are read separately from the result of the differential
    /// settlement check.
    /// </summary>
    internal static double GetSmax(object a)
    {
        return ((EC7.Models.DifferentialSettlementCheck)a).Smax;
    }

    internal static object GetDifferentialSettlementValid(object a)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)a).DifferentialSettlementValid;
    }

    internal static double GetSmin(object a)
    {
        return ((EC7.Models.DifferentialSettlementCheck)a).Smin;
    }

    internal static double GetSdiff(object a)
    {
        return ((EC7.Models.DifferentialSettlementCheck)a).Sdiff;
    }

    internal static bool GetDifferentialSettlementCondition(object a)
    {
        return ((EC7.Models.DifferentialSettlementCheck)a).SCondition;
    }

    internal static object GetExceptionMessage(object a)
    {
        // Only the top-level message is returned; inner exceptions are not included.
        return ((System.Exception)a).Message;
    }

    internal static object GetReinforcementCalculationStopText()
    {
        return EC7.Properties.Resources.ReinforcementCalculationStop;
    }

    /// <summary>
    /// The last argument is the default result, returned unchanged to the caller together with the
    /// button the user chose.
    /// </summary>
    internal static System.Windows.MessageBoxResult ShowMessageBox(object a, object b, System.Windows.MessageBoxButton c, System.Windows.MessageBoxImage d, System.Windows.MessageBoxResult e)
    {
        // The string casts pass a null caption or text through unchanged, but any non-string
        // argument throws InvalidCastException before the box is shown. The call blocks until the
        // user closes the box and must run on the WPF UI thread.
        return System.Windows.MessageBox.Show((string)a, (string)b, c, d, e);
    }

    internal static object GetReinforcementModel(object a)
    {
        return ((EC7.Models.WorkModel)a).ReinforcementModel;
    }

    internal static object GetBendingMomentsValid(object a)
    {
        return ((EC7.Models.ReinforcementCriticalLC)a).BendingMomentsValid;
    }

    internal static double GetD1x(object a)
    {
        return ((EC7.Models.BendingMoments)a).d1x;
    }

    /// <summary>
    /// The value is passed to the three-argument variant of the formatter.
    /// </summary>
    internal static object FormatDoubleToString3(double input)
    {
        return FormatToString3(input);
    }

    internal static double GetD1y(object a)
    {
        return ((EC7.Models.BendingMoments)a).d1y;
    }

    internal static object GetConcrete(object a)
    {
        return ((EC7.Models.BendingMoments)a).Concrete;
    }

    internal static object GetSteel(object a)
    {
        return ((EC7.Models.BendingMoments)a).Steel;
    }

    internal static bool GetIsCriticalLoadCombinations(object a)
    {
        return ((EC7.Models.ReinforcementCriticalLC)a).IsCriticalLoadCombinations;
    }

    /// <summary>
    /// The return type is the enum itself, in the same way as the serviceability accessor.
    /// </summary>
    internal static EC7.Models.ECriticalLoadCombinationsReinforcment GetReinforcementCriticalLoadCombinations(object a)
    {
        return ((EC7.Models.ReinforcementCriticalLC)a).CriticalLoadCombinations;
    }

    internal static object GetReinforcementCondition(object a)
    {
        return ((EC7.Models.BendingMoments)a).reinforcementCondition;
    }

    internal static double GetAsMin(object a)
    {
        return ((EC7.Models.ReinforcementCondition)a).As_min;
    }

    internal static bool GetIsTopReinforcement(object a)
    {
        return ((EC7.Models.ReinforcementCriticalLC)a).IsTopReinforcement;
    }

    internal static object GetReinforcementCurrentLC(object a)
    {
        return ((EC7.Models.ReinforcementCriticalLC)a).CurrentLC;
    }

    /// <summary>
    /// For each direction the report needs the required area, the provided area and the check
    /// result.
    /// </summary>
    internal static double GetAsxProv(object a)
    {
        return ((EC7.Models.BendingMoments)a).Asxprov;
    }

    internal static bool GetAsxReqCondition(object a)
    {
        return ((EC7.Models.BendingMoments)a).AsxreqCondition;
    }

    internal static double GetAsxReq(object a)
    {
        return ((EC7.Models.BendingMoments)a).Asxreq;
    }

    internal static double GetAsyReq(object a)
    {
        return ((EC7.Models.BendingMoments)a).Asyreq;
    }

    internal static bool GetAsyReqCondition(object a)
    {
        return ((EC7.Models.BendingMoments)a).AsyreqCondition;
    }

    internal static double GetAsyProv(object a)
    {
        return ((EC7.Models.BendingMoments)a).Asyprov;
    }

    /// <summary>
    /// The image is taken from a static drawing call and does not depend on the work model.
    /// </summary>
    internal static object GetStressDrawViewImage()
    {
        return EC7.TmpViewer.Draw.StressDrawViewImage();
    }

    internal static object GetPunchingShearValid(object a)
    {
        return ((EC7.Models.ReinforcementCriticalLC)a).PunchingShearValid;
    }

    /// <summary>
    /// The punching shear values and the check result are read separately so the report can print
    /// each one.
    /// </summary>
    internal static double GetVRdc(object a)
    {
        return ((EC7.Models.PunchingShearCheck)a).VRdc;
    }

    internal static double GetVEdPrim(object a)
    {
        return ((EC7.Models.PunchingShearCheck)a).VEdPrim;
    }

    internal static double GetVRdcMax(object a)
    {
        return ((EC7.Models.PunchingShearCheck)a).VRdcMax;
    }

    internal static bool GetVRdcCondition(object a)
    {
        return ((EC7.Models.PunchingShearCheck)a).VRdcCondition;
    }

    internal static double GetVEd(object a)
    {
        return ((EC7.Models.PunchingShearCheck)a).VEd;
    }

    internal static object GetStressesDistribution(object a)
    {
        return ((EC7.Models.BendingMoments)a).StressesDistribution;
    }

    internal static object GetLoadsModel(object a)
    {
        return ((EC7.Models.WorkModel)a).LoadsModel;
    }

    internal static bool GetDesignCasesLoads(object a)
    {
        return ((EC7.Models.LoadsModel)a).DesignCasesLoads;
    }

    /// <summary>
    /// The enum is returned directly so that callers can filter loads by limit state without
    /// unboxing.
    /// </summary>
    internal static EC7.Models.ELimiteStateNature GetLoadLimiteState(object a)
    {
        return ((EC7.Models.Load)a).LimiteState;
    }

    internal static void FillLoadRowProxy(object a, int b, object c, object d)
    {
        // Both replacers and the load are cast before AddLoadBlock runs, so a type mismatch fails
        // here and no row is written.
        AddLoadBlock((BraveRex.Reporting.StringReplacer)a, b, (EC7.Models.Load)c, (BraveRex.Reporting.StringReplacer)d);
    }

    /// <summary>
    /// The enum is returned directly so that callers can filter combinations by limit state without
    /// unboxing.
    /// </summary>
    internal static EC7.Models.ELimiteStateNature GetCombinationLimiteState(object a)
    {
        return ((EC7.Models.Combination)a).LimiteState;
    }

    internal static void FillCombinationRowProxy(object a, int b, object c, object d)
    {
        // As with the load row, every argument is cast first, so a mismatch stops the call before
        // any combination row is written.
        FillCombinationRow((BraveRex.Reporting.StringReplacer)a, b, (EC7.Models.Combination)c, (BraveRex.Reporting.StringReplacer)d);
    }

    internal static object FormatStringValue(object a)
    {
        // The value must be a string or null; any other type throws InvalidCastException here
        // rather than in the formatter.
        return FormatToString((string)a);
    }

    internal static double GetVB(object a)
    {
        return ((EC7.Models.Load)a).VB;
    }

    internal static double GetHxA(object a)
    {
        return ((EC7.Models.Load)a).HxA;
    }

    internal static double GetHxB(object a)
    {
        return ((EC7.Models.Load)a).HxB;
    }

    internal static double GetHyA(object a)
    {
        return ((EC7.Models.Load)a).HyA;
    }

    internal static double GetHyB(object a)
    {
        return ((EC7.Models.Load)a).HyB;
    }

    internal static double GetMyA(object a)
    {
        return ((EC7.Models.Load)a).MyA;
    }

    internal static double GetMyB(object a)
    {
        return ((EC7.Models.Load)a).MyB;
    }

    internal static double GetMxA(object a)
    {
        return ((EC7.Models.Load)a).MxA;
    }

    internal static double GetMxB(object a)
    {
        return ((EC7.Models.Load)a).MxB;
    }

    internal static double GetQsur(object a)
    {
        return ((EC7.Models.Load)a).qsur;
    }

    internal static object GetCombinationName(object a)
    {
        return ((EC7.Models.Combination)a).Name;
    }

    internal static object GetDead(object a)
    {
        return ((EC7.Models.Combination)a).Dead;
    }

    internal static object GetLife1(object a)
    {
        return ((EC7.Models.Combination)a).Life1;
    }

    internal static object GetLife2(object a)
    {
        return ((EC7.Models.Combination)a).Life2;
    }

    internal static object GetLife3(object a)
    {
        return ((EC7.Models.Combination)a).Life3;
    }

    internal static object GetLife4(object a)
    {
        return ((EC7.Models.Combination)a).Life4;
    }

    internal static object GetWind(object a)
    {
        return ((EC7.Models.Combination)a).Wind;
    }

    internal static object GetSnow(object a)
    {
        return ((EC7.Models.Combination)a).Snow;
    }

    internal static object GetLimitStateReport(object a)
    {
        return ((EC7.Models.Load)a).LimitStateReport;
    }

    internal static double GetVA(object a)
    {
        return ((EC7.Models.Load)a).VA;
    }

    internal static bool GetIsOptimization(object a)
    {
        return ((EC7.Models.OptimizationModal)a).IsOptimization;
    }

    internal static EC7.ViewModels.SelectionTypes GetSelectionType(object a)
    {
        return ((EC7.Models.GeometryModel)a).SelectionType;
    }

    /// <summary>
    /// Each geometry dimension has an isFix flag, a current value on GeometryModel and a starting
    /// value on OptimizationModal; the report reads all three.
    /// </summary>
    internal static bool GetIsFixR(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixR;
    }

    internal static double GetR(object a)
    {
        return ((EC7.Models.GeometryModel)a).R;
    }

    internal static double GetR0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).R0;
    }

    internal static object GetGeomFixedText()
    {
        return EC7.Properties.Resources.GeomFixed;
    }

    internal static object ConcatStrings(object a, object b)
    {
        // A null argument is treated as an empty string by string.Concat, so the result is never
        // null; a non-string argument throws InvalidCastException.
        return string.Concat((string)a, (string)b);
    }

    internal static double GetH0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).h0;
    }

    internal static bool GetIsFixH(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixh;
    }

    internal static double GetH(object a)
    {
        return ((EC7.Models.GeometryModel)a).h;
    }

    internal static object GetOptimization(object a)
    {
        return ((EC7.Models.DesignParamModel)a).Optimization;
    }

    /// <summary>
    /// This is read from the optimisation settings in DesignParamModel, not from OptimizationModal.
    /// </summary>
    internal static bool GetRestrictionInOneWay(object a)
    {
        return ((EC7.Models.DesignOptimization)a).RestrictionInOneWay;
    }

    internal static double GetDe0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).De0;
    }

    internal static bool GetIsFixDe(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixDe;
    }

    internal static bool GetIsFixB(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixB;
    }

    internal static double GetB(object a)
    {
        return ((EC7.Models.GeometryModel)a).B;
    }

    internal static double GetB0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).B0;
    }

    internal static bool GetIsFixL(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixL;
    }

    internal static double GetL(object a)
    {
        return ((EC7.Models.GeometryModel)a).L;
    }

    internal static double GetL0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).L0;
    }

    internal static double GetB10(object a)
    {
        return ((EC7.Models.OptimizationModal)a).B10;
    }

    internal static double GetL10(object a)
    {
        return ((EC7.Models.OptimizationModal)a).L10;
    }

    internal static double GetH10(object a)
    {
        return ((EC7.Models.OptimizationModal)a).h10;
    }

    internal static double GetBu0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).Bu0;
    }

    internal static bool GetIsFixBu(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixBu;
    }

    internal static double GetBb0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).Bb0;
    }

    internal static bool GetIsFixBb(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixBb;
    }

    internal static double GetBb(object a)
    {
        return ((EC7.Models.GeometryModel)a).Bb;
    }

    internal static bool GetIsFixLl(object a)
    {
        return ((EC7.Models.GeometryModel)a).isFixLl;
    }

    internal static double GetLl0(object a)
    {
        return ((EC7.Models.OptimizationModal)a).Ll0;
    }
  }
}
