using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.CompilerServices;
using EC7;
using EC7.Models;
using BraveRex.Common;
namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Look for most critical LC for sliding check
            /// </summary>
            /// <param name="model">Workfile model</param>
            /// <param name="coULSLC">The list of Ultimate limit states for each load combination</param>
            /// <param name="isPile">is Pile foundation</param>     
            /// <param name="isCriticalLoadCombinations">is selected critical LoadCombinations</param>
            /// <param name="coULSLC_Final">The most critical LoadCombinations</param>
            /// <returns></returns>
            static List<UltimateLimitStateCriticalLC> GetCriticalLC_Sliding(WorkModel model, IList<UltimateLimitStateCriticalLC> coULSLC, bool isPile, bool isCriticalLoadCombinations, List<UltimateLimitStateCriticalLC> coULSLC_Final)
            {
                // The returned list is the same instance that came in, with at most one sliding
                // entry appended. The caller relies on that instance being reused.
                UltimateLimitStateCriticalLC prop = new UltimateLimitStateCriticalLC();

                // With no combinations, nothing is added and the list comes back unchanged.
                if (coULSLC.Count() == 0)
                {
                    prop = null;
                    return coULSLC_Final;
                }

                UltimateLimitStateCriticalLC max_ULSC = null;
                if (!isPile)
                {
                    // The X name comes from the largest use of the sliding resistance, Hd / Rres,
                    // that the sliding check computes per combination. The clone keeps the X
                    // combination's other values.
                    max_ULSC = coULSLC.OrderByDescending(x => x.GetMaxSlidingCheckHd).FirstOrDefault();
                    prop = max_ULSC.Clone();
                    prop.LCNameX = max_ULSC.CurrentLC.Name;
                    // The Y name is ranked by the same use, so both name the governing combination.
                    // Ties keep input order because OrderByDescending is stable.
                    max_ULSC = coULSLC.OrderByDescending(x => x.GetMaxSlidingCheckHd).FirstOrDefault();
                    prop.LCNameY = max_ULSC.CurrentLC.Name;

                    // The Hyd values are copied from the Y combination onto the clone taken from
                    // the X combination.
                    prop.Slidingcheck[0].Hyd = max_ULSC.Slidingcheck[0].Hyd;
                    prop.Slidingcheck[0].HydCondition = max_ULSC.Slidingcheck[0].HydCondition;
                    prop.Slidingcheck[0].HydProportion = max_ULSC.Slidingcheck[0].HydProportion;

                }
                else
                {
                    // For pile foundations a single combination with the largest use Hd / Rres
                    // supplies both names.
                    max_ULSC = coULSLC.OrderByDescending(x => x.GetMaxSlidingCheckHd).FirstOrDefault();
                    prop = max_ULSC.Clone();
                    prop.LCNameX = max_ULSC.CurrentLC.Name;
                    prop.LCNameY = max_ULSC.CurrentLC.Name;
                }
                //求水平反力
                prop.Slidingcheck[0].Rpyd = max_ULSC.Slidingcheck[0].Rpyd;
                prop.Slidingcheck[0].Rya = max_ULSC.Slidingcheck[0].Rya;
                prop.Slidingcheck[0].Ryres = max_ULSC.Slidingcheck[0].Ryres;

                prop.IsSlidingX = true;
                prop.CriticalLoadCombinations = ECriticalLoadCombinations.ULSCriticalLCforSlidingcheck;
                prop.IsCriticalLoadCombinations = isCriticalLoadCombinations;
                coULSLC_Final.Add(prop);
                return coULSLC_Final;
            }
            
            /// <summary>
            /// Get most critical LC for each type check of ULS
            /// </summary>
            /// <param name="model">Work file model</param>
            /// <param name="listULSLC">The list of Ultimate limit states for each load combination</param>
            /// <param name="eCriticalLoadCombinations">selected critical LoadCombinations</param>
            /// <param name="ConnectionType">Station pile location type</param>          
            /// <returns>The most critical LoadCombinations</returns>
            static IList<UltimateLimitStateCriticalLC> GetCriticalLCForEachULSCheckType(WorkModel model, IList<UltimateLimitStateCriticalLC> listULSLC, ECriticalLoadCombinations eCriticalLoadCombinations, EConnectionType ConnectionType, List<SoilQult> Soilqult)
            {
                List<UltimateLimitStateCriticalLC> coULSLC_Final = new List<UltimateLimitStateCriticalLC>();
                // Any exception, including a null prop when no combination matches, is swallowed.
                // The list is then returned holding only the checks added before the failure.
                try
                {
                    if (eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLCforBearingcheck || eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations)
                    {
                        //求地梁承载力
                        coULSLC_Final.Add(MaxQultIinCriticalLC(model, listULSLC,Soilqult, eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations));
                    }

                    if (eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLCforSlidingcheck || eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations)
                    {
                        //求地梁滑移承载力
                        coULSLC_Final = GetCriticalLC_Sliding(model, listULSLC, ConnectionType == EConnectionType.Circular, eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations, coULSLC_Final);
                    }

                    // In the full set, overturning is included only when the design parameters
                    // enable the overturning check.
                    if (eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck || (eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations && model.DesignParamModel.LargeEccentricity.OverturningCheck))
                    {
                        //求地梁倾覆承载力

                        if (ConnectionType != EConnectionType.Circular)
                        {

                            // The largest eTx and eTy in size, either sign, which the match below
                            // finds again by the absolute value.
                            var max_X = listULSLC.Max(f => Math.Abs(f.eTx));
                            var max_Y = listULSLC.Max(f => Math.Abs(f.eTy));

                            UltimateLimitStateCriticalLC prop = new UltimateLimitStateCriticalLC();
                            // The axis with the larger maximum eccentricity decides the critical
                            // combination. If the two are equal, the Y axis is used.
                            if (max_X > max_Y)
                                prop = listULSLC.Where(y => Math.Abs(y.eTx) == max_X).Select(t => t).FirstOrDefault();
                            else
                                prop = listULSLC.Where(y => Math.Abs(y.eTy) == max_Y).Select(t => t).FirstOrDefault();

                            prop.CriticalLoadCombinations = ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck;
                            // Unlike the bearing and sliding paths, this entry is the original
                            // list element, not a clone. Setting these fields changes the input
                            // combination itself.
                            prop.IsCriticalLoadCombinations = eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations ? true : false;
                            prop.LCNameX = prop.CurrentLC.Name;
                            prop.LCNameY = prop.CurrentLC.Name;
                            prop.IsOverturningX = true;
                            coULSLC_Final.Add(prop);
                        }
                        else
                        {
                            // The largest eccentricity, as for the rectangle above (a circular
                            // base's eTx is the resultant moment over V).
                            var max_e = listULSLC.Max(f => f.eTx);

                            UltimateLimitStateCriticalLC prop = new UltimateLimitStateCriticalLC();

                            prop = listULSLC.Where(y => y.eTx == max_e).Select(t => t).FirstOrDefault();
                            prop.CriticalLoadCombinations = ECriticalLoadCombinations.ULSCriticalLCforOverturningcheck;
                            prop.IsCriticalLoadCombinations = eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations ? true : false;
                            prop.LCNameX = prop.CurrentLC.Name;
                            prop.LCNameY = prop.CurrentLC.Name;
                            prop.IsOverturningX = true;
                            coULSLC_Final.Add(prop);
                        }
                    }

                    if (eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLCforUpliftcheck || eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations)
                    {
                        //求地梁抗拔承载力

                        UltimateLimitStateCriticalLC prop = new UltimateLimitStateCriticalLC();

                        // The combination whose uplift action is largest against its reaction; a
                        // clone, so that the overturning entry of the same combination keeps its kind.
                        prop = listULSLC.OrderByDescending(UpliftStability).First().Clone();

                        prop.CriticalLoadCombinations = ECriticalLoadCombinations.ULSCriticalLCforUpliftcheck;
                        prop.IsCriticalLoadCombinations = eCriticalLoadCombinations == ECriticalLoadCombinations.ULSCriticalLoadCombinations ? true : false;
                        prop.LCNameX = prop.CurrentLC.Name;
                        prop.LCNameY = prop.CurrentLC.Name;
                        coULSLC_Final.Add(prop);
                    }
                }             
                catch (Exception)
                {

                }

                return coULSLC_Final;
            }
            
            /// <summary>
            /// Get the load eccentricity of the selected load combination
            /// </summary>
            /// <param name="geometryModel">geometry base locate information</param>
            /// <param name="model">Work file mode</param>
            /// <param name="SelectedLoadCombination">lsit of load combination</param>
            /// <returns>load location key parameter list</returns>
            public static LoadEccentricity GetLoadEccentricity(GeometryModel geometryModel, WorkModel model, Load SelectedLoadCombination)
            {
                FactoryLoadEccentricity loadFactory = new FactoryLoadEccentricity();
                // A null combination returns null before any geometry is read.
                if (SelectedLoadCombination == null)
                {
                    return null;
                }
                LoadEccentricity LoadEccentricity = null;
                double hS = model.FoundationModel.HS;
                double hC = model.FoundationModel.HC;
                if (geometryModel.eConnectionType == EConnectionType.Circular)
                {
                    // Only the first column load feeds the circular case. An empty
                    // CollectionColumnLoads throws here.
                    double hs = SelectedLoadCombination.CollectionColumnLoads[0].Hs;
                    double hR = model.FoundationModel.HR;
                    // This value is overwritten on the next line, so only
                    // CreateCircularLoadEccentricity determines the result.
                    LoadEccentricity = (CircularLoadEccentricity)loadFactory.Build(model.FoundationModel.EFoundationType);
                    LoadEccentricity = loadFactory.CreateCircularLoadEccentricity(SelectedLoadCombination.CollectionColumnLoads[0].Vc, hC, hs, SelectedLoadCombination.CollectionColumnLoads[0].Mxc, SelectedLoadCombination.CollectionColumnLoads[0].Myc, SelectedLoadCombination.CollectionColumnLoads[0].Tzc, SelectedLoadCombination.CollectionColumnLoads[0].Hx, Calc.CalcDesignParamModel.R(model, false));

                }

                else
                {
                    double hs1 = SelectedLoadCombination.CollectionColumnLoads[0].Hs;
                    // A second column load is optional. When it is absent, its values become 0.
                    // hs2 holds the second load's Vc and hs3 its Hs, in the factory's order.
                    double hs2 = SelectedLoadCombination.CollectionColumnLoads.Count > 1 ? SelectedLoadCombination.CollectionColumnLoads[1].Vc : 0;
                    double hs3 = SelectedLoadCombination.CollectionColumnLoads.Count > 1 ? SelectedLoadCombination.CollectionColumnLoads[1].Hs : 0;
                    double Hx2 = SelectedLoadCombination.CollectionColumnLoads.Count > 1 ? SelectedLoadCombination.CollectionColumnLoads[1].Hx : 0;
                    LoadEccentricity = loadFactory.CreateRectangularLoadEccentricity(SelectedLoadCombination.CollectionColumnLoads[0].Vc, hs1, hs2, hs3,
                        SelectedLoadCombination.CollectionColumnLoads[0].Mxc, SelectedLoadCombination.CollectionColumnLoads.Count > 1 ? SelectedLoadCombination.CollectionColumnLoads[1].Mxc : 0, SelectedLoadCombination.CollectionColumnLoads[0].Tzc,
                SelectedLoadCombination.CollectionColumnLoads.Count > 1 ? SelectedLoadCombination.CollectionColumnLoads[1].Tzc : 0, SelectedLoadCombination.CollectionColumnLoads[0].Hx,
                Hx2, hC, hS);
                    LoadEccentricity.A = Calc.CalcDesignParamModel.B(model, false) * Calc.CalcDesignParamModel.L(model, false);
                    // The columns' offsets, My and Hy, as the layered substrata take them (Calc.LayeredSubstrata), at the lever hC + hS.
                    ColumnLoads first = SelectedLoadCombination.CollectionColumnLoads[0], second = SelectedLoadCombination.CollectionColumnLoads.Count > 1 ? SelectedLoadCombination.CollectionColumnLoads[1] : new ColumnLoads();
                    LoadEccentricity.eTx = LoadEccentricity.V != 0 ? ComputeEccentricity(first.Fz, geometryModel.ex, second.Fz, geometryModel.ex2, first.Mx, second.Mx, first.Hx, second.Hx, hC + hS, LoadEccentricity.V) : 0;
                    LoadEccentricity.eTy = LoadEccentricity.V != 0 ? ComputeSharedEccentricity(first.Fz, geometryModel.ey, second.Fz, first.My, second.My, first.Hy, second.Hy, hC + hS, LoadEccentricity.V) : 0;
                }

                // These ratios against L apply to every shape. The circular and rectangular blocks
                // below can only add flags, never clear them. For example, L = 3 and eTx = 1.2
                // gives 0.4, which is above 1/3 but not above 0.8.
                LoadEccentricity.IsBaseReaction = Math.Abs(LoadEccentricity.eTx) / Calc.CalcDesignParamModel.L(model, false) > 1.0 / 3 ? true : false;
                LoadEccentricity.IsVeryBaseReaction = Math.Abs(LoadEccentricity.eTx) / Calc.CalcDesignParamModel.L(model, false) > 0.8 ? true : false;

                if (geometryModel.eConnectionType == EConnectionType.Circular)      //地梁是否会滑开基础主体
                {
                    // For circular bases the thresholds are taken against R: 2/3 and 0.8. For
                    // example, R = 1.5 and eTx = 1.1 gives about 0.73, which sets only
                    // IsBaseReaction.
                    LoadEccentricity.IsBaseReaction |= LoadEccentricity.eTx / Calc.CalcDesignParamModel.R(model, false) > 2.0 / 3 ? true : false;
                    LoadEccentricity.IsVeryBaseReaction |= LoadEccentricity.eTx / Calc.CalcDesignParamModel.R(model, false) > 0.8 ? true : false;
                }

                else
                {
                    // This repeats the L test above. The rectangular case adds B with |eTy| at
                    // 1/3, and tightens the very-large threshold to 0.5 on both axes.
                    LoadEccentricity.IsBaseReaction |= Math.Abs(LoadEccentricity.eTx) / Calc.CalcDesignParamModel.L(model, false) > 1.0 / 3 ? true : false;
                    LoadEccentricity.IsBaseReaction |= Math.Abs(LoadEccentricity.eTy) / Calc.CalcDesignParamModel.B(model, false) > 1.0 / 3 ? true : false;
                    LoadEccentricity.IsVeryBaseReaction |= Math.Abs(LoadEccentricity.eTx) / Calc.CalcDesignParamModel.L(model, false) > 0.5 ? true : false;
                    LoadEccentricity.IsVeryBaseReaction |= Math.Abs(LoadEccentricity.eTy) / Calc.CalcDesignParamModel.B(model, false) > 0.5 ? true : false;
                }

                // A very large base reaction is only logged. The result is returned either way.
                if (LoadEccentricity.IsVeryBaseReaction)
                {
                    LogHelper.WriteLog(EnumLog.EC7Data, "State 6 ");
                }


                return LoadEccentricity;
            }

        }
    }
}
