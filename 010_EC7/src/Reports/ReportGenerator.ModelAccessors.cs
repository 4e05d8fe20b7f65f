/*
 * Provides untyped entry points for the report generator. Most methods take an object, cast it to
 * one model type and return a single member. Some of those members are themselves models, returned
 * as object so they can be passed to the next getter: an ultimate-limit-state result goes to
 * GetOverturningCheck, and its result goes to GetMOT, GetMres and GetMOTCondition. The remaining
 * helpers wrap resource strings, a message box, a drawing call, string formatting and the load and
 * combination row fillers. No state is kept between calls, so they can be made in any order.
 */
using System;

namespace EC7.Reports
{
  /// <summary>
  /// Класс генератор отчетов
  /// </summary>
  public static partial class ReportGenerator
  {
    /// <summary>
    /// Every getter here uses the same pattern. A model of the wrong type throws
    /// InvalidCastException. A null model passes the cast and then throws NullReferenceException on
    /// the member access. The caller must therefore hand each getter exactly the object whose type
    /// it names.
    /// </summary>
    internal static object GetSoilName(object model)
    {
        return ((EC7.Models.SoilQult)model).nameSoil;
    }

    /// <summary>
    /// The result is returned as object so it can be passed straight into the LoadEccentricity
    /// getters (GetIsBaseReaction, GetIsBaseReactionB, GetIsBaseReactionL). Those getters cast it
    /// back, so the chain only works when this member holds a LoadEccentricity.
    /// </summary>
    internal static object GetLoadEccentricity(object model)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)model).Load_eccentricity;
    }

    internal static bool GetIsBelowLayer(object model)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)model).IsBelowLayer;
    }

    internal static bool GetIsBaseReactionB(object model)
    {
        return ((EC7.Models.LoadEccentricity)model).IsBaseReactionB;
    }

    internal static bool GetIsBaseReaction(object model)
    {
        return ((EC7.Models.LoadEccentricity)model).IsBaseReaction;
    }

    /// <summary>
    /// The DesignParamModel gives two sub-objects as object: this one and GetOptimization. Their
    /// values reach GetWorkTolerance and GetRestrictionInOneWay, which cast them to
    /// DesignLargeEccentricity and DesignOptimization respectively.
    /// </summary>
    internal static object GetLargeEccentricity(object model)
    {
        return ((EC7.Models.DesignParamModel)model).LargeEccentricity;
    }

    internal static bool GetWorkTolerance(object model)
    {
        return ((EC7.Models.DesignLargeEccentricity)model).WorkTolerance;
    }

    /// <summary>
    /// GetMOT, GetMres and GetMOTCondition share one OverturningCheck. The X and Y variants below
    /// read the same object, so one instance supplies all three directions of the overturning
    /// block.
    /// </summary>
    internal static double GetMOT(object model)
    {
        return ((EC7.Models.OverturningCheck)model).MOT;
    }

    /// <summary>
    /// The overturning check is taken from an UltimateLimitStateCriticalLC. That is the same type
    /// read by GetLoadEccentricity, GetIsBelowLayer and GetFailureByUplift, so one object feeds the
    /// whole ultimate-limit-state section.
    /// </summary>
    internal static object GetOverturningCheck(object model)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)model).Overturningcheck;
    }

    internal static double GetMres(object model)
    {
        return ((EC7.Models.OverturningCheck)model).Mres;
    }

    internal static bool GetMOTCondition(object model)
    {
        return ((EC7.Models.OverturningCheck)model).MOTCondition;
    }

    /// <summary>
    /// Casting null to string succeeds, so a null value gives true here. A non-string value, such
    /// as a boxed number, throws InvalidCastException instead of returning false.
    /// </summary>
    internal static bool IsNullOrEmptyString(object value)
    {
        return string.IsNullOrEmpty((string)value);
    }

    internal static double GetMxOT(object model)
    {
        return ((EC7.Models.OverturningCheck)model).MxOT;
    }

    internal static double GetMxres(object model)
    {
        return ((EC7.Models.OverturningCheck)model).Mxres;
    }

    internal static bool GetMxOTCondition(object model)
    {
        return ((EC7.Models.OverturningCheck)model).MxOTCondition;
    }

    internal static double GetMyOT(object model)
    {
        return ((EC7.Models.OverturningCheck)model).MyOT;
    }

    internal static double GetMyres(object model)
    {
        return ((EC7.Models.OverturningCheck)model).Myres;
    }

    internal static bool GetMyOTCondition(object model)
    {
        return ((EC7.Models.OverturningCheck)model).MyOTCondition;
    }

    /// <summary>
    /// The result is passed on to GetVdstd, GetGstbd and GetVdstdCondition, which each cast it to
    /// FailureByUplift.
    /// </summary>
    internal static object GetFailureByUplift(object model)
    {
        return ((EC7.Models.UltimateLimitStateCriticalLC)model).Failurebyuplift;
    }

    internal static double GetVdstd(object model)
    {
        return ((EC7.Models.FailureByUplift)model).Vdstd;
    }

    internal static double GetGstbd(object model)
    {
        return ((EC7.Models.FailureByUplift)model).Gstbd;
    }

    internal static bool GetVdstdCondition(object model)
    {
        return ((EC7.Models.FailureByUplift)model).VdstdCondition;
    }

    /// <summary>
    /// This reads the same SoilQult type as GetSoilName, so one soil object gives both its name and
    /// its qult value.
    /// </summary>
    internal static double GetQult(object model)
    {
        return ((EC7.Models.SoilQult)model).qult;
    }

    internal static bool GetIsBaseReactionL(object model)
    {
        return ((EC7.Models.LoadEccentricity)model).IsBaseReactionL;
    }

    /// <summary>
    /// This is the start of the serviceability chain. The returned object is later cast to
    /// ServiceabilityLimitStateCriticalLC by GetSettlementValid, GetServiceabilityCurrentLC and the
    /// related getters.
    /// </summary>
    internal static object GetServiceabilityLimitStateModel(object model)
    {
        return ((EC7.Models.WorkModel)model).ServiceabilityLimitStateModel;
    }

    /// <summary>
    /// Unlike the object-returning getters, this keeps the member's own type. Callers can therefore
    /// compare it without a cast.
    /// </summary>
    internal static EC7.Models.ECriticalLoadCombinationsServiceability GetServiceabilityCriticalLoadCombinations(object model)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)model).CriticalLoadCombinations;
    }

    internal static object GetSettlementValid(object model)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)model).SettlementValid;
    }

    internal static object GetServiceabilityCurrentLC(object model)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)model).CurrentLC;
    }

    /// <summary>
    /// The settlement getters and the differential-settlement getter
    /// GetDifferentialSettlementCondition both read a member named SCondition, but on different
    /// types. Passing the wrong check object to either one throws at the cast.
    /// </summary>
    internal static double GetSettlement(object model)
    {
        return ((EC7.Models.SettlementCheck)model).S;
    }

    internal static double GetSettlementAllow(object model)
    {
        return ((EC7.Models.SettlementCheck)model).Sallow;
    }

    internal static bool GetSettlementCondition(object model)
    {
        return ((EC7.Models.SettlementCheck)model).SCondition;
    }

    /// <summary>
    /// The int is passed to the FormatToString overload that accepts it, and the result is returned
    /// as object. FormatStringValue further down calls the string overload instead.
    /// </summary>
    internal static object FormatIntToString(int input)
    {
        return FormatToString(input);
    }

    /// <summary>
    /// Each StressesSettlement instance supplies one set of depth and stress values. All seven
    /// stress getters read the same object, so one table row is built from one instance.
    /// </summary>
    internal static double GetStressZ(object model)
    {
        return ((EC7.Models.StressesSettlement)model).Z;
    }

    internal static double GetStressHi(object model)
    {
        return ((EC7.Models.StressesSettlement)model).hi;
    }

    internal static double GetSigmaZp(object model)
    {
        return ((EC7.Models.StressesSettlement)model).sigmazp;
    }

    internal static double GetSigmaZpPrim(object model)
    {
        return ((EC7.Models.StressesSettlement)model).sigmazp_i_prim;
    }

    internal static double GetSigmaZq(object model)
    {
        return ((EC7.Models.StressesSettlement)model).sigmazq;
    }

    internal static double GetSigmaZsi(object model)
    {
        return ((EC7.Models.StressesSettlement)model).sigmazsi;
    }

    internal static double GetSigmaZdi(object model)
    {
        return ((EC7.Models.StressesSettlement)model).sigmazdi;
    }

    internal static double GetSmax(object model)
    {
        return ((EC7.Models.DifferentialSettlementCheck)model).Smax;
    }

    internal static object GetDifferentialSettlementValid(object model)
    {
        return ((EC7.Models.ServiceabilityLimitStateCriticalLC)model).DifferentialSettlementValid;
    }

    internal static double GetSmin(object model)
    {
        return ((EC7.Models.DifferentialSettlementCheck)model).Smin;
    }

    internal static double GetSdiff(object model)
    {
        return ((EC7.Models.DifferentialSettlementCheck)model).Sdiff;
    }

    internal static bool GetDifferentialSettlementCondition(object model)
    {
        return ((EC7.Models.DifferentialSettlementCheck)model).SCondition;
    }

    /// <summary>
    /// Casting to System.Exception accepts any derived exception type. Only the Message text is
    /// read; inner exceptions are not included.
    /// </summary>
    internal static object GetExceptionMessage(object exception)
    {
        return ((System.Exception)exception).Message;
    }

    /// <summary>
    /// The text is read from the project resources each time this is called, not cached here.
    /// </summary>
    internal static object GetReinforcementCalculationStopText()
    {
        return EC7.Properties.Resources.ReinforcementCalculationStop;
    }

    /// <summary>
    /// Text and caption are cast to string, so a non-string argument throws before any dialog is
    /// shown. The button the user chooses comes back as the result, and defaultResult is passed
    /// through to the platform call unchanged.
    /// </summary>
    internal static System.Windows.MessageBoxResult ShowMessageBox(object text, object caption, System.Windows.MessageBoxButton button, System.Windows.MessageBoxImage icon, System.Windows.MessageBoxResult defaultResult)
    {
        return System.Windows.MessageBox.Show((string)text, (string)caption, button, icon, defaultResult);
    }

    /// <summary>
    /// This is the start of the reinforcement chain. GetBendingMomentsValid and
    /// GetPunchingShearValid take the ReinforcementCriticalLC reached from here and return the
    /// BendingMoments and PunchingShearCheck objects read by the getters below.
    /// </summary>
    internal static object GetReinforcementModel(object model)
    {
        return ((EC7.Models.WorkModel)model).ReinforcementModel;
    }

    internal static object GetBendingMomentsValid(object model)
    {
        return ((EC7.Models.ReinforcementCriticalLC)model).BendingMomentsValid;
    }

    internal static double GetD1x(object model)
    {
        return ((EC7.Models.BendingMoments)model).d1x;
    }

    /// <summary>
    /// Doubles are routed to FormatToString3, a different helper from the one FormatIntToString and
    /// FormatStringValue use.
    /// </summary>
    internal static object FormatDoubleToString3(double input)
    {
        return FormatToString3(input);
    }

    internal static double GetD1y(object model)
    {
        return ((EC7.Models.BendingMoments)model).d1y;
    }

    internal static object GetConcrete(object model)
    {
        return ((EC7.Models.BendingMoments)model).Concrete;
    }

    internal static object GetSteel(object model)
    {
        return ((EC7.Models.BendingMoments)model).Steel;
    }

    internal static bool GetIsCriticalLoadCombinations(object model)
    {
        return ((EC7.Models.ReinforcementCriticalLC)model).IsCriticalLoadCombinations;
    }

    internal static EC7.Models.ECriticalLoadCombinationsReinforcment GetReinforcementCriticalLoadCombinations(object model)
    {
        return ((EC7.Models.ReinforcementCriticalLC)model).CriticalLoadCombinations;
    }

    /// <summary>
    /// The returned object is what GetAsMin later casts to ReinforcementCondition.
    /// </summary>
    internal static object GetReinforcementCondition(object model)
    {
        return ((EC7.Models.BendingMoments)model).reinforcementCondition;
    }

    internal static double GetAsMin(object model)
    {
        return ((EC7.Models.ReinforcementCondition)model).As_min;
    }

    internal static bool GetIsTopReinforcement(object model)
    {
        return ((EC7.Models.ReinforcementCriticalLC)model).IsTopReinforcement;
    }

    internal static object GetReinforcementCurrentLC(object model)
    {
        return ((EC7.Models.ReinforcementCriticalLC)model).CurrentLC;
    }

    /// <summary>
    /// The provided and required areas for each axis come from the same BendingMoments object as
    /// the axis condition flag. So Asxprov, Asxreq and AsxreqCondition, and their y counterparts,
    /// always describe one calculation.
    /// </summary>
    internal static double GetAsxProv(object model)
    {
        return ((EC7.Models.BendingMoments)model).Asxprov;
    }

    internal static bool GetAsxReqCondition(object model)
    {
        return ((EC7.Models.BendingMoments)model).AsxreqCondition;
    }

    internal static double GetAsxReq(object model)
    {
        return ((EC7.Models.BendingMoments)model).Asxreq;
    }

    internal static double GetAsyReq(object model)
    {
        return ((EC7.Models.BendingMoments)model).Asyreq;
    }

    internal static bool GetAsyReqCondition(object model)
    {
        return ((EC7.Models.BendingMoments)model).AsyreqCondition;
    }

    internal static double GetAsyProv(object model)
    {
        return ((EC7.Models.BendingMoments)model).Asyprov;
    }

    /// <summary>
    /// This takes no argument, so the image depends only on the static drawing call. It is returned
    /// as object without any conversion.
    /// </summary>
    internal static object GetStressDrawViewImage()
    {
        return EC7.TmpViewer.Draw.StressDrawViewImage();
    }

    internal static object GetPunchingShearValid(object model)
    {
        return ((EC7.Models.ReinforcementCriticalLC)model).PunchingShearValid;
    }

    /// <summary>
    /// VRdc, VRdcMax, VEd, VEdPrim and VRdcCondition are all read from one PunchingShearCheck. That
    /// keeps every value in the punching-shear block consistent with the same check.
    /// </summary>
    internal static double GetVRdc(object model)
    {
        return ((EC7.Models.PunchingShearCheck)model).VRdc;
    }

    internal static double GetVEdPrim(object model)
    {
        return ((EC7.Models.PunchingShearCheck)model).VEdPrim;
    }

    internal static double GetVRdcMax(object model)
    {
        return ((EC7.Models.PunchingShearCheck)model).VRdcMax;
    }

    internal static bool GetVRdcCondition(object model)
    {
        return ((EC7.Models.PunchingShearCheck)model).VRdcCondition;
    }

    internal static double GetVEd(object model)
    {
        return ((EC7.Models.PunchingShearCheck)model).VEd;
    }

    internal static object GetStressesDistribution(object model)
    {
        return ((EC7.Models.BendingMoments)model).StressesDistribution;
    }

    /// <summary>
    /// The loads model decides, through GetDesignCasesLoads, how the report goes on to read
    /// individual Load and Combination objects.
    /// </summary>
    internal static object GetLoadsModel(object model)
    {
        return ((EC7.Models.WorkModel)model).LoadsModel;
    }

    internal static bool GetDesignCasesLoads(object model)
    {
        return ((EC7.Models.LoadsModel)model).DesignCasesLoads;
    }

    /// <summary>
    /// This returns the same limit-state type as GetCombinationLimiteState. Loads and combinations
    /// can therefore be filtered with one comparison.
    /// </summary>
    internal static EC7.Models.ELimiteStateNature GetLoadLimiteState(object model)
    {
        return ((EC7.Models.Load)model).LimiteState;
    }

    internal static void FillLoadRowProxy(object replacer, int index, object load, object loadReplacer)
    {
        // Both replacers and the load are cast before AddLoadBlock runs, so a type mismatch fails
        // here and no row is written.
        AddLoadBlock((BraveRex.Reporting.StringReplacer)replacer, index, (EC7.Models.Load)load, (BraveRex.Reporting.StringReplacer)loadReplacer);
    }

    internal static EC7.Models.ELimiteStateNature GetCombinationLimiteState(object model)
    {
        return ((EC7.Models.Combination)model).LimiteState;
    }

    /// <summary>
    /// Unlike the load proxy, this forwards to FillCombinationRow. The argument order and the index
    /// are passed through unchanged.
    /// </summary>
    internal static void FillCombinationRowProxy(object replacer, int index, object combination, object combinationReplacer)
    {
        FillCombinationRow((BraveRex.Reporting.StringReplacer)replacer, index, (EC7.Models.Combination)combination, (BraveRex.Reporting.StringReplacer)combinationReplacer);
    }

    /// <summary>
    /// A null value passes the cast and goes to the string overload of FormatToString. A non-string
    /// value throws InvalidCastException.
    /// </summary>
    internal static object FormatStringValue(object value)
    {
        return FormatToString((string)value);
    }

    /// <summary>
    /// VA and VB and the A and B variants of each force and moment come from one Load object. One
    /// row always shows both values of the same load.
    /// </summary>
    internal static double GetVB(object model)
    {
        return ((EC7.Models.Load)model).VB;
    }

    internal static double GetHxA(object model)
    {
        return ((EC7.Models.Load)model).HxA;
    }

    internal static double GetHxB(object model)
    {
        return ((EC7.Models.Load)model).HxB;
    }

    internal static double GetHyA(object model)
    {
        return ((EC7.Models.Load)model).HyA;
    }

    internal static double GetHyB(object model)
    {
        return ((EC7.Models.Load)model).HyB;
    }

    internal static double GetMyA(object model)
    {
        return ((EC7.Models.Load)model).MyA;
    }

    internal static double GetMyB(object model)
    {
        return ((EC7.Models.Load)model).MyB;
    }

    internal static double GetMxA(object model)
    {
        return ((EC7.Models.Load)model).MxA;
    }

    internal static double GetMxB(object model)
    {
        return ((EC7.Models.Load)model).MxB;
    }

    internal static double GetQsur(object model)
    {
        return ((EC7.Models.Load)model).qsur;
    }

    internal static object GetCombinationName(object model)
    {
        return ((EC7.Models.Combination)model).Name;
    }

    /// <summary>
    /// Dead, Wind, Snow and the four Life values are returned as object. Their underlying types are
    /// not fixed by this file, and each one is boxed if it is a value type.
    /// </summary>
    internal static object GetDead(object model)
    {
        return ((EC7.Models.Combination)model).Dead;
    }

    internal static object GetLife1(object model)
    {
        return ((EC7.Models.Combination)model).Life1;
    }

    internal static object GetLife2(object model)
    {
        return ((EC7.Models.Combination)model).Life2;
    }

    internal static object GetLife3(object model)
    {
        return ((EC7.Models.Combination)model).Life3;
    }

    internal static object GetLife4(object model)
    {
        return ((EC7.Models.Combination)model).Life4;
    }

    internal static object GetWind(object model)
    {
        return ((EC7.Models.Combination)model).Wind;
    }

    internal static object GetSnow(object model)
    {
        return ((EC7.Models.Combination)model).Snow;
    }

    /// <summary>
    /// This is the only Load member here returned as object rather than double.
    /// </summary>
    internal static object GetLimitStateReport(object model)
    {
        return ((EC7.Models.Load)model).LimitStateReport;
    }

    internal static double GetVA(object model)
    {
        return ((EC7.Models.Load)model).VA;
    }

    /// <summary>
    /// The geometry values come in groups of up to three read from two different models. The isFix
    /// flag and the current value are cast from GeometryModel, and the starting value ending in 0
    /// is cast from OptimizationModal. For R, for example, GetIsFixR and GetR need the geometry
    /// model and GetR0 needs the optimization model.
    /// </summary>
    internal static bool GetIsOptimization(object model)
    {
        return ((EC7.Models.OptimizationModal)model).IsOptimization;
    }

    internal static EC7.ViewModels.SelectionTypes GetSelectionType(object model)
    {
        return ((EC7.Models.GeometryModel)model).SelectionType;
    }

    internal static bool GetIsFixR(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixR;
    }

    internal static double GetR(object model)
    {
        return ((EC7.Models.GeometryModel)model).R;
    }

    internal static double GetR0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).R0;
    }

    /// <summary>
    /// This resource text is combined with other strings through ConcatStrings.
    /// </summary>
    internal static object GetGeomFixedText()
    {
        return EC7.Properties.Resources.GeomFixed;
    }

    /// <summary>
    /// string.Concat treats a null argument as empty. So ConcatStrings(null, "x") returns "x",
    /// while a non-string argument throws at its cast.
    /// </summary>
    internal static object ConcatStrings(object first, object second)
    {
        return string.Concat((string)first, (string)second);
    }

    internal static double GetH0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).h0;
    }

    internal static bool GetIsFixH(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixh;
    }

    internal static double GetH(object model)
    {
        return ((EC7.Models.GeometryModel)model).h;
    }

    internal static object GetOptimization(object model)
    {
        return ((EC7.Models.DesignParamModel)model).Optimization;
    }

    internal static bool GetRestrictionInOneWay(object model)
    {
        return ((EC7.Models.DesignOptimization)model).RestrictionInOneWay;
    }

    /// <summary>
    /// This follows the same optimization-model pattern as R0. The flag is read by GetIsFixDe from
    /// the geometry model.
    /// </summary>
    internal static double GetDe0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).De0;
    }

    internal static bool GetIsFixDe(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixDe;
    }

    internal static bool GetIsFixB(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixB;
    }

    internal static double GetB(object model)
    {
        return ((EC7.Models.GeometryModel)model).B;
    }

    internal static double GetB0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).B0;
    }

    internal static bool GetIsFixL(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixL;
    }

    internal static double GetL(object model)
    {
        return ((EC7.Models.GeometryModel)model).L;
    }

    internal static double GetL0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).L0;
    }

    /// <summary>
    /// B10, L10 and h10 are read from OptimizationModal like the other starting values, but no
    /// isFix flag is read alongside them.
    /// </summary>
    internal static double GetB10(object model)
    {
        return ((EC7.Models.OptimizationModal)model).B10;
    }

    internal static double GetL10(object model)
    {
        return ((EC7.Models.OptimizationModal)model).L10;
    }

    internal static double GetH10(object model)
    {
        return ((EC7.Models.OptimizationModal)model).h10;
    }

    /// <summary>
    /// Bu0 is read from the optimization model, while its flag GetIsFixBu reads the geometry model.
    /// </summary>
    internal static double GetBu0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).Bu0;
    }

    internal static bool GetIsFixBu(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixBu;
    }

    internal static double GetBb0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).Bb0;
    }

    internal static bool GetIsFixBb(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixBb;
    }

    internal static double GetBb(object model)
    {
        return ((EC7.Models.GeometryModel)model).Bb;
    }

    /// <summary>
    /// Like GetIsFixDe, this flag is read from the geometry model, while its starting value GetLl0
    /// is cast from OptimizationModal.
    /// </summary>
    internal static bool GetIsFixLl(object model)
    {
        return ((EC7.Models.GeometryModel)model).isFixLl;
    }

    internal static double GetLl0(object model)
    {
        return ((EC7.Models.OptimizationModal)model).Ll0;
    }
  }
}
