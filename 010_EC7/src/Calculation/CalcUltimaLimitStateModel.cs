#pragma warning disable 1591
using EC7.Models;
using BraveRex.Data;
using System;
using System.Linq;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Builds the sliding check for one load case. Up to two column loads are read, and a
            /// missing second column contributes 0.
            /// </summary>
            private static SlidingCheck CalcSlidingCheck(WorkModel wm, LoadEccentricity e, LayeredSubstrata substrata, Load l, SoilLayer lay)
            {
                // Returns null rather than a check when inputs are missing. wm, l and e are
                // dereferenced below, but substrata is never used and lay is not null-checked.
                if (wm == null || l == null || e == null) return null;
                // Masonry connections drop the ex1 eccentricity and the axial moment terms further
                // down.
                bool IsMasonry = wm.FoundationModel.ConnectionType == EConnectionType.Masonry;
                SlidingCheck check = new SlidingCheck();
                // Only the first combination set of the design approach is used.
                setCombinationSetsDesignApproach sets = wm.DesignSettingModel.SetCombinationSetsDesignApproach[0];

                // HD - resultant horizontal load
                check.Hyd = CalcLoadsModel.Fdown(
                    l.CollectionColumnLoads[0].HyA,
                    l.CollectionColumnLoads.Count > 1 ? l.CollectionColumnLoads[1].HyA : 0,
                    check.Rya);

                // RD - lateral sliding resistence, design
                check.Rds = CalcLoadsModel.CalcRds(
                    lay.Deltakan_min,
                    sets.factors.YRh,
                    l.CollectionColumnLoads[0].CmaD,
                    l.CollectionColumnLoads.Count > 1 ? l.CollectionColumnLoads[1].CmaD : 0);

                // Passive resistance Rpyd is computed only for layers flagged Isincohesion.
                if (lay.Isincohesion)
                {
                    // When no Concrete is selected, the value falls back to 24.53. Otherwise it is
                    // the concrete's unit weight, SelfWeight divided by 1000 (as Qswt reads it); for
                    // example, 25000 gives 25.
                    double c = wm.GeometryModel.ConcreteMaterial.Selected == null ? 24.53 : (double)wm.GeometryModel.ConcreteMaterial.Selected.SelfWeight / 1000;
                    
                    double Fswt = CalcLoadsModel.Fswt(
                        c,
                        wm.FoundationModel);

                    check.Rpyd = CalcLoadsModel.CalcRpyd(
                        l.CollectionColumnLoads[0].RwaD,
                        l.CollectionColumnLoads.Count > 1 ? l.CollectionColumnLoads[1].RwaD : 0,
                        l.CollectionColumnLoads[0].NaD,
                        l.CollectionColumnLoads[0].NvD,
                        CalcLoadsModel.FG(
                            e.ey,
                            l.CollectionColumnLoads[0].QxD,
                            Calc.CalcDesignParamModel.B(wm, e.EccentricityType),
                            wm.SoilModel.FormationLevel_z
                              + Calc.CalcDesignParamModel.h(wm, e.EccentricityType),
                            Fswt)
                        );
                }
                else
                {
                    // This marker value flags that Rpyd was not computed. Any code reading Rpyd
                    // must treat it as "not applicable", not as a real resistance.
                    check.Rpyd = -666.666;
                }

                // For masonry connections the axial overturning moment is forced to zero, and QyD
                // is also passed as zero.
                check.Mxaxial = IsMasonry ? 0 : CalcLoadsModel.CalcMxaxial(
                    l.CollectionColumnLoads[0].QxD,
                    sets.actionsGEO,
                    CalcDesignParamModel.B(wm, e.EccentricityType),
                    lay.Gammakaxd,
                    l.CollectionColumnLoads[0].RwaD,
                    wm.GeometryModel.ex,
                    IsMasonry ? 0 : l.CollectionColumnLoads[0].QyD,
                    check.Rya);

                check.Mysw = CalcLoadsModel.CalcMysw(CalcDesignParamModel.B(wm, e.EccentricityType),
                    CalcDesignParamModel.L(wm, e.EccentricityType),
                    lay.Gammakr,
                    wm.SoilModel.FormationLevel_z
                                  + wm.GeometryModel.h,
                    sets.actionsGEO,
                    CalcDesignParamModel.L(wm, e.EccentricityType));

                // The sliding condition, EN 1997-1 6.5.3 (6.2) Hd <= Rd: the resultant Hd of the
                // design horizontal loads (the columns' Hx and HD above) against the design sliding
                // resistance RD above, kept as Rres. A zero Rres falls back to 1.
                check.Hd = Math.Sqrt(Math.Pow(l.HxD, 2) + Math.Pow(check.Hyd, 2));
                check.Rres = check.Rds;
                check.HdProportion = check.Hd / (check.Rres != 0 ? check.Rres : 1d);
                check.HdCondition = !(check.HdProportion > 1);

                check.MxOd = CalcLoadsModel.CalcMxOd(CalcDesignParamModel.B(wm, e.EccentricityType),
                    CalcDesignParamModel.L(wm, e.EccentricityType),
                    lay.Gammakr,
                    1, sets.actionsGEO,
                    CalcDesignParamModel.L(wm, e.EccentricityType),
                    IsMasonry ? 0 : wm.GeometryModel.ex1,
                    wm.GeometryModel.ex2,
                    wm.SoilModel.FormationLevel_z
                                 + wm.GeometryModel.h);

                check.Rpqd = CalcLoadsModel.CalcRpqd(Calc.CalcDesignParamModel.B(wm, e.EccentricityType),
                    CalcDesignParamModel.L(wm, e.EccentricityType),
                    lay.Gammakr,
                    wm.SoilModel.FormationLevel_z
                                  + wm.GeometryModel.h,
                    sets.actionsGEO,
                    Calc.CalcDesignParamModel.B(wm, e.EccentricityType));

                // Refreshes lay.HyT from B, L and the self-weight term. It must run before
                // HyTProportion is computed, because that ratio reads lay.HyT.
                CalcMysw(wm, e.EccentricityType, lay);
                // The design resistance against Hyd is the sliding resistance Rres above (Rpyd and
                // MxOd take side reactions and the layer's Gammakr, which nothing gives a value).
                check.Ryd = check.Rres;

                // A zero denominator is replaced by 1, so the ratio becomes Hyd itself rather than
                // infinity or NaN.
                check.HydProportion = check.Hyd / (check.Ryd != 0 ? check.Ryd : 1d);
                check.Msgf = check.Mysw < 0 ? -1 : 1;

                // lay.HyT is the value just written by CalcMysw. A zero HyT falls back to dividing
                // by 1.
                check.HyTProportion = check.Hyd / (lay.HyT != 0 ? lay.HyT : 1d);

                // Written as "not greater than 1", so a ratio of exactly 1 passes. A NaN ratio
                // also passes, because NaN > 1 is false.
                check.HyCondition = !(check.HyTProportion > 1);
                return check;

            }
            
            /// <summary>
            /// Builds the overturning check for one load case. Single-column foundations return
            /// early, after the MxO check against Myres.
            /// </summary>
            private static OverturningCheck CalCulateOverturningCheck(WorkModel wm, LoadEccentricity eccentricity, Load load)
            {
                // Only wm is checked for null. eccentricity and load are dereferenced without a
                // check.
                if (wm == null) return null;

                OverturningCheck result = new OverturningCheck();
                setCombinationSetsDesignApproach set = wm.DesignSettingModel.SetCombinationSetsDesignApproach[0];

                // Overturning Moment Due to Axial Force
                result.Mxaxial = CalcLoadsModel.CalcMxaxial(
                    load.HxD,
                    set.actionsGEO,
                    CalcDesignParamModel.B(wm, eccentricity.EccentricityType),
                    wm.GeometryModel.e,
                    eccentricity.IsBaseReaction ? 0 : load.HyD,
                    load.HyA);

                // Overturning Moment Due to Horizontal Force At Base 
                result.Mysw = CalcLoadsModel.CalcMysw(
                    CalcDesignParamModel.B(wm, eccentricity.EccentricityType),
                    CalcDesignParamModel.L(wm, eccentricity.EccentricityType),
                    CalcLoadsModel.Fswt(25.53, wm.FoundationModel),
                    wm.SoilModel.FormationLevel_z
                                 + wm.GeometryModel.h,
                    set.actionsGEO,
                    CalcDesignParamModel.L(wm, eccentricity.EccentricityType));

                // Right and Left Overturning Moment
                result.Maxial = CalcLoadsModel.CalcMaxial(
                    wm.GeometryModel.S,
                    CalcLoadsModel.Qswt(wm),
                    wm.SoilModel.FormationLevel_z
                            + wm.GeometryModel.h,
                    Math.Max(set.factors.YRv, set.factors.YRh),
                    CalcDesignParamModel.R(wm, eccentricity.EccentricityType));

                // Overturning Moment Due to Horizontal Force At Pile Cap: the columns' Hx, Hy of B
                // and Hy of A; the lever is the radius of a circular pad, else the height hC + hS
                // the eccentricity takes
                result.MyO = CalcLoadsModel.CalcMyOd(
                    load.HxD,
                    eccentricity.IsBaseReaction ? 0 : load.HyB,
                    load.MxA,
                    eccentricity.IsBaseReaction ? 0 : load.HyA,
                    wm.FoundationModel.ConnectionType == EConnectionType.Circular ? CalcDesignParamModel.R(wm, eccentricity.EccentricityType) : wm.FoundationModel.HC + wm.FoundationModel.HS);

                // Overturning Moment Due to Axial Force
                result.Mxay = CalcLoadsModel.CalcMxay(
                    wm.SoilModel,
                    wm.GeometryModel.S,
                    Math.Max(set.factors.YRv, set.factors.YRh),
                    CalcDesignParamModel.R(wm, eccentricity.EccentricityType));

                // Moment Resistance Pile Cap
                result.MxO = CalcLoadsModel.CalcMxO(
                    CalcDesignParamModel.B(wm, eccentricity.EccentricityType),
                    CalcDesignParamModel.L(wm, eccentricity.EccentricityType),
                    CalcLoadsModel.Fswt(25.53, wm.FoundationModel),
                    wm.SoilModel.FormationLevel_z + wm.GeometryModel.h,
                    set.actionsGEO,
                    CalcDesignParamModel.B(wm, eccentricity.EccentricityType));

                // For circular connections, the MxO computed above is replaced by the net moment:
                // the load's MyO above minus MyOsoil taken from the large-eccentricity model.
                if (wm.FoundationModel.ConnectionType == EConnectionType.Circular)
                {

                    // The "as" cast yields null if CalcModel returns another type, and the next
                    // line would then throw.
                    EC7.Models.DesignLargeLoadEccentricity loadEccentricity = CalcDesignParamModel.GetDesignLargeLoadEccentricity(wm, load, eccentricity.IsBaseReaction) as EC7.Models.DesignLargeLoadEccentricity;
                    result.MxO = result.MyO - loadEccentricity.MyOsoil;

                    result.MxOsoil = loadEccentricity.MyOsoil;
                    result.Msoil = loadEccentricity.MoSoil;
                }
                else
                {
                    // This marker value means no soil moment applies for non-circular connections.
                    result.MxOsoil = -666.666;
                }

                // Overturning Moment Resistance
                result.Myres = CalcLoadsModel.CalcMyres(
                    load.MxD,
                    load.HxD,
                    CalcDesignParamModel.R(wm, eccentricity.EccentricityType),
                    load.FyD * set.actionsGEO.Ygpos,
                    CalcDesignParamModel.L(wm, eccentricity.EccentricityType));

                // The single-column path compares MxO with MxOT, the resistance above.
                if (wm.FoundationModel.ColumnType == EColumnType.One)
                {
                    // Unlike the sliding ratios, there is no guard against a zero denominator
                    // here.
                    result.MxOT = result.Myres;
                    result.MxOTProportion = result.MxO / result.MxOT;
                    result.MxOCondition = !(result.MxOTProportion > 1);
                    return result;
                }

                // A zero Myres gives an infinite or NaN ratio. NaN then passes the condition
                // below, because NaN > 1 is false.
                result.MOTProportion = result.MyO / result.Myres;
                result.MOTCondition = !(result.MOTProportion > 1);
                return result;
            }




            /// <summary>
            /// Despite its name, this method only writes layer.HyT. It mutates the SoilLayer passed
            /// in, using a fixed 1000 for the self-weight input.
            /// </summary>
            private static void CalcMysw(WorkModel wm, bool caclType, SoilLayer layer)
            {
                double Fswt = CalcLoadsModel.Fswt(1000, wm.FoundationModel);
                layer.HyT = CalcLoadsModel.CalcHyT(
                    CalcDesignParamModel.B(wm, caclType),
                    CalcDesignParamModel.L(wm, caclType),
                    Fswt);
            }
        }
    }
}
#pragma warning restore 1591
