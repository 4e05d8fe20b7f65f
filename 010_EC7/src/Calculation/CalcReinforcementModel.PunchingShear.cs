using System;
using System.Linq;
using System.Runtime.CompilerServices;
using BraveRex.Converters;
using EC7.Models;

#pragma warning disable CS1591

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcReinforcementModel
        {
            #region FunctionsForAREA
            /// <summary>
            /// Расчёт страница 299
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static PunchingShearCheck GetPunchingShearCheck(WorkModel model, UltimateLimitStateCriticalLC u, BendingMoments bending, bool isTwoColumn)
            {
                // The section is the bending step's: its effective depth d (also the cap's dv), the
                // concrete's fck and the pad's thickness h.
                var PSC = new PunchingShearCheck { d = bending.d };
                model.DvCapModel.dv = bending.d;
                PSC.U1_byAX = GetU1_byAx(model.GeometryModel.l1,
                    model.GeometryModel.b1, PSC.d);

                // vRd,max = 0.4 nu fcd (EN 1992-1-1 6.4.5(3)), nu = 0.6 (1 - fck/250) (6.2.2(6)),
                // in kPa as VRdc.
                PSC.VRdcMax = 0.4 * 0.6 * (1 - bending.fck / 250) * bending.fcd * 1000;

                // U0 takes the smaller of the column-face perimeter and the perimeter derived from
                // R, so the governing length is the shorter one.
                PSC.U0_byAx = Math.Min(
                    GetU0_byAx(model.GeometryModel.lc,
                    model.GeometryModel.lb, PSC.d), 
                    GetPerimeter(Calc.CalcDesignParamModel.R(model, false), 0));

                // This beta1 is computed before d is possibly replaced below. On the non-pile-cap
                // path it is recomputed after the perimeters are settled; on the pile-cap path
                // this first value is the one used for VEd.
                PSC.beta1 = GetBeta(bending.fck, model.FoundationModel.lc, PSC.fwd, PSC.d, PSC.U1_byAX, GetVEdLoad(u, model));
                // A NaN or infinite roY means the bending result gives no usable ratio, so the
                // effective depth falls back to the model's dv.
                if (double.IsNaN(bending.roY) || double.IsInfinity(bending.roY))
                {
                    PSC.d = model.dv;
                    
                }

                PSC.ro = 2 * PSC.fwd;

                // Pile caps use l1 for both perimeter and resistance. Other foundations branch on
                // a circular connection (diameter D) versus a rectangular one (lc or the
                // twin-column lc).
                if (model.GeometryModel.eFoundationType != EFoundationType.PileCap)
                {
                    if (model.GeometryModel.eConnectionType != EConnectionType.Circular)
                    {
                        if (model.IsTwoColumn)
                        {
                            // For twin columns the basic perimeter is capped by the R-based
                            // perimeter, in the same way as U0.
                            PSC.U1_byAX = Math.Min(GetU1_byAx(model.FoundationModel.lc_TwoColumn,
                            model.FoundationModel.lb, PSC.d), GetPerimeter(Calc.CalcDesignParamModel.R(model, false), 0));
                            PSC.R = GetPunchingShearR(bending.fck,
                                    model.FoundationModel.lc_TwoColumn, PSC.fwd, PSC.d);
                        }
                        else
                        {
                            PSC.U1_byAX = GetU1_byAx(model.FoundationModel.lc,
                            model.FoundationModel.lb, PSC.d);
                            PSC.R = GetPunchingShearR(bending.fck,
                                    model.FoundationModel.lc, PSC.fwd, PSC.d);
                        }
                    }
                    else
                    {
                        PSC.U1_byAX = GetU1_byAx(model.GeometryModel.D, PSC.fwd);
                        PSC.R = GetPunchingShearR(bending.fck,
                            model.FoundationModel.lc, 0, PSC.d);
                    }
                    PSC.beta1 = GetBeta(bending.fck,
                            PSC.fwd, PSC.d, PSC.U1_byAX, GetVEdLoad(u, model));
                }
                else
                {
                    PSC.U1_byAX = GetU1_byAx(model.GeometryModel.l1, 0);
                    PSC.R = GetPunchingShearR(bending.fck, model.GeometryModel.l1, 0, PSC.d);
                }
                // Piles[0] decides the VEd formula for the whole check; a foundation without piles
                // takes the column's, as a pile below the column does.
                if (model.FoundationModel.Piles.Count == 0 || model.FoundationModel.Piles[0].IsLocatedBelowWP)
                    PSC.VEd = PSC.beta1 * GetVEdLoad(u, model) /
                        GetPunchingShearVEd(model.GeometryModel.l1, bending.h, PSC.d);
                else PSC.VEd = GetPunchingShearVEd(PSC.beta1 * GetVEdLoad(u, model), model.FoundationModel.Piles[0], PSC.d);
                double sum_V;
                // Vcdm is written back onto the shared model here, so callers see it changed even
                // when the method returns early at the VEd/VRdc check.
                model.DvCapModel.Vcdm = bending.h / model.DvCapModel.dv;

                PSC.VRdc = Calc.CalcReinforcementModel.PunchingResistanceVRdc(bending, model, PSC, 0);

                // Early exit when VEd does not exceed VRdc. Only VRdcCondition is set, so the
                // stability, pile-sum and twin-column fields below keep their defaults on this
                // path.
                if (PSC.VEd / PSC.VRdc <= 1)
                {
                    PSC.VRdcCondition = PSC.VRdc < PSC.VRdcMax;
                    return PSC;
                }

                PSC.VEdWithStability = model.GeometryModel.MyxWithStability;
                PSC.MuA = model.GeometryModel.MyxWithStability;

                // Every result statement is read with load case Pl and key "0" from the first
                // column load. The twin-column block also needs a second entry in
                // CollectionColumnLoads.
                PSC.TuA = u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuA;
                if (model.GeometryModel.eConnectionType != EConnectionType.Circular)
                {
                    PSC.MuB = u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").MuB;

                    PSC.TuB = u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuB;
                    // TxuA is computed from TuB and TxuB from TuA.
                    PSC.TxuA = CalcReinforcementModel.CalcPunchingShearTx(bending, model, PSC.TuB, PSC.Ws, PSC.U0_byAx, PSC.U1_byAX);
                    PSC.TxuB = CalcReinforcementModel.CalcPunchingShearTx(bending, model, PSC.TuA, PSC.Ws, PSC.U0_byAx, PSC.U1_byAX);
                }
                else PSC.TxuA = CalcReinforcementModel.CalcPunchingShearTx(bending, model, 0, PSC.Ws, PSC.U0_byAx, PSC.U1_byAX);

                // Uses the national annex of the project.
                var NationalAnnex = EC7.NationalAnnex.NationalAnnexContext.GetAnnex();
                // Submerged caps take CRd,c from roY alone, while others also use fc, roZ, ro and
                // d.
                if (model.DvCapModel.Submerged)
                {
                    PSC.Vc = NationalAnnex.ShearCoefficientCRdc_Q91(
                        bending.roY);
                }
                else PSC.Vc = NationalAnnex.ShearCoefficientCRdc_Q89(
                    bending.fck,
                        bending.roY,
                        bending.roZ,
                        PSC.ro, PSC.d);
                // sum_V starts at zero. With no piles it stays zero, which makes Vmin zero and the
                // stability ratio below divide by zero.
                sum_V = 0;
                foreach (var item in model.GeometryModel.Piles)
                {

                    item.PileVRdc = PSC.Vc * item.PileRo * model.GeometryModel.l1 / model.DvCapModel.dv / item.PileHeight;
                    if (model.GeometryModel.eConnectionType == EConnectionType.Circular)
                    {
                        // Circular connections add both the x and z pile forces; others add only
                        // the x force.
                        sum_V = sum_V + item.PileVFx0 + item.PileVFz0;
                    }
                    else sum_V = sum_V + item.PileVFx0;
                }

                // The 0.33333 power is a cube root. For example, if R·fc = 27 then the factor is
                // about 3 and vmin_for_Vmin ≈ 0.035·3·2·d = 0.21·d.
                PSC.vmin_for_Vmin = 0.035 * Math.Pow((CalcDesignParamModel.R(model, false) * bending.fck), 0.33333) * 2 * PSC.d;

                PSC.Vmin = Math.Sqrt(Math.Pow(PSC.Vc, 2) + PSC.vmin_for_Vmin * CalcReinforcementModel.CalcPunchingShearTx(bending, model, PSC.TuA, PSC.Ws, PSC.U0_byAx, PSC.U1_byAX)) *
                    sum_V /
                    PSC.d;

                PSC.VRdcStabilityCondition = PSC.VRdc / PSC.Vmin;
                // The ternary ratios divide by TuA and TuB. A zero column force gives an infinite
                // result or NaN rather than an exception.
                PSC.RuABternary = u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").RуAtenary / PSC.TuA;
                PSC.RuBternary = u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").RуBtenary / PSC.TuB;

                // The share of the column forces carried by the first pile is taken as
                // PileProeFx0/sumProverFx0; a foundation without piles takes the column's whole
                // force, as VEd above does.
                double share = model.FoundationModel.Piles.Count == 0 ? 1 : model.FoundationModel.Piles[0].PileProeFx0 / model.FoundationModel.Piles[0].sumProverFx0;
                PSC.VEdPrimA = PSC.beta1 * (u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuA *
                        share + u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuB *
                        share) / (PSC.U0_byAx * PSC.d);

                if (model.IsTwoColumn)
                {

                    PSC.VEdBred = (u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuA * PSC.Ws +
                        u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[1], "0").TuA * PSC.ws) /
                        PSC.U0B;

                    PSC.VEdB = (u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuA * PSC.Ws +
                        u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[1], "0").TuA * PSC.ws) *
                        (PSC.Ws - 15000000) / PSC.d / Math.Max(PSC.U0B, PSC.U1B);

                    PSC.VEdBtetrad = ((u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuA / 4 * PSC.Ws +
                        u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[1], "0").TuA / 4 * PSC.Ws) *
                        (!double.IsNaN(model.GeometryModel.lb) ? Math.Sqrt(model.GeometryModel.l1 * model.GeometryModel.lb / 2) : model.GeometryModel.l1) / PSC.d / PSC.U1B) + (
                        (u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[0], "0").TuA / 4 * PSC.Ws +
                        u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[1], "0").TuA / 4 * PSC.ws) *
                        (PSC.d - model.DvCapModel.dv) / PSC.d / Math.Max(PSC.U0B, PSC.U1B));

                    PSC.VEdBtrad = (PSC.beta1 * u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[1], "0").TuA *
                        share + u.GetResultStatement(LCType.Pl, u.CurrentLC.CollectionColumnLoads[1], "0").TuB *
                        share) / (PSC.U0B * PSC.d);

                    // The governing primary stress for twin columns is the larger of the column A
                    // and column B values.
                    PSC.VEdPrimA = Math.Max(PSC.VEdPrimA, PSC.VEdBtrad);

                    // When both candidates are numbers the larger is used. If VEdBetter is NaN,
                    // VEdBtetrad is used. If only VEdBtetrad is NaN, the result is 0.
                    PSC.VEdPrimcond = !double.IsNaN(PSC.VEdBetter) && !double.IsNaN(PSC.VEdBtetrad) ?
                        Math.Max(PSC.VEdBetter, PSC.VEdBtetrad) : double.IsNaN(PSC.VEdBetter) ? PSC.VEdBtetrad : 0;
                }
                return PSC;
            }

            /// <summary>
            /// Расчёт страница 312
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private static void SetREinforcementRatio(WorkModel model, BendingMoments bending)
            {
                // As_min is copied from the bending result into a fresh condition object, which
                // replaces any condition already attached to the bending result.
                Func<BendingMoments, double> G = new Func<BendingMoments, double>(moments => moments.As_min);
                var reinforcementCondition = new ReinforcementCondition();
                reinforcementCondition.As_min = G(bending);
                bending.reinforcementCondition = reinforcementCondition;
            }

            // Punching shear of EN 1992-1-1 6.4 (lengths in m, forces in kN, stresses in kPa).

            /// <summary>
            /// Basic control perimeter u1 at 2d from a c1 x c2 column (6.4.2(1)).
            /// </summary>
            static double GetU1_byAx(double c1, double c2, double d) => RectangularControlPerimeter(c1, c2, 2 * d);

            /// <summary>
            /// Basic control perimeter u1 at 2d from a round column or pile of diameter D.
            /// </summary>
            static double GetU1_byAx(double D, double d) => CircularControlPerimeter(D / 2, 2 * d);

            /// <summary>
            /// Perimeter of a circular pad of radius r at d outside it, the bound of the control
            /// perimeters; a pad without a radius (R's -666.666 for a rectangle) bounds none.
            /// </summary>
            static double GetPerimeter(double r, double d) => r > 0 ? CircularControlPerimeter(r, d) : double.PositiveInfinity;

            /// <summary>
            /// Column periphery u0 of an interior c1 x c2 column (6.4.5(3)); d enters only for
            /// edge columns, which a footing does not have.
            /// </summary>
            static double GetU0_byAx(double c1, double c2, double d) => RectangularControlPerimeter(c1, c2, 0);

            /// <summary>
            /// beta = 1 + k MEd/VEd u1/W1 for a c1 x c2 column (6.4.3(3), (6.39)), W1 of (6.41).
            /// </summary>
            static double GetBeta(double c1, double c2, double mEd, double d, double u1, double vEd) =>
                1 + GetRatioCoefficient(c1, c2) * mEd / vEd * u1 / (2 * HalfW1(c1, c2, d));

            /// <summary>
            /// beta of a square column of side c.
            /// </summary>
            static double GetBeta(double c, double mEd, double d, double u1, double vEd) => GetBeta(c, c, mEd, d, u1, vEd);

            /// <summary>
            /// Punching resistance of a footing at the distance a from the column face (6.4.4(2),
            /// (6.50)): CRd,c k (100 rho fck)^(1/3) 2d/a, at least vmin 2d/a, in kPa, with the
            /// national annex's CRd,c (gammaC 1.5), k and vmin.
            /// </summary>
            static double GetPunchingShearR(double fck, double a, double rho, double d)
            {
                var annex = EC7.NationalAnnex.NationalAnnexContext.GetAnnex();
                double k = annex.ShearCoefficientK(d);
                double v = Math.Max(annex.ShearCoefficientCRdc(1.5) * k * Math.Pow(100 * rho * fck, 1.0 / 3.0), annex.ShearCoefficientNiMin(k, fck, 1.5, d));
                return v * 1000 * 2 * d / a;
            }

            /// <summary>
            /// Column force carried into the footing by the load combination, VEd in kN.
            /// </summary>
            static double GetVEdLoad(UltimateLimitStateCriticalLC u, WorkModel model) =>
                u.CurrentLC.CollectionColumnLoads.Sum(c => c.V);

            /// <summary>
            /// Area u1 d of the basic control section around a c1 x c2 column.
            /// </summary>
            static double GetPunchingShearVEd(double c1, double c2, double d) => GetU1_byAx(c1, c2, d) * d;

            /// <summary>
            /// Punching stress vEd = VEd / (u1 d) on the control perimeter of a pile (6.4.3(3)).
            /// </summary>
            static double GetPunchingShearVEd(double vEd, PileData pile, double d) => vEd / (pile.pileU1 * d);

            /// <summary>
            /// Stress share k MEd u1 / (W1 u d) that a moment Tu adds on the control perimeter
            /// (6.4.3(3)); Ws is W1 and u the smaller of the perimeters u0 and u1.
            /// </summary>
            static double CalcPunchingShearTx(BendingMoments bending, WorkModel model, double tu, double ws, double u0, double u1) =>
                GetRatioCoefficient(bending.b, bending.l1) * tu * u1 / (ws * Math.Min(u0, u1) * bending.d);

            /// <summary>
            /// Punching resistance without shear reinforcement vRd,c (6.4.4(1), (6.47)), in kPa:
            /// CRd,c k (100 rhoL fck)^(1/3) + k1 sigmaCp, at least vmin + k1 sigmaCp, with
            /// rhoL = sqrt(rhoX rhoY) up to 0.02, k = 1 + sqrt(200/d) up to 2 and k1 = 0.1; CRd,c, k
            /// and vmin are the national annex's. Its factors are kept on the check.
            /// </summary>
            static double PunchingResistanceVRdc(BendingMoments bending, WorkModel model, PunchingShearCheck check, double sigmaCp)
            {
                var annex = EC7.NationalAnnex.NationalAnnexContext.GetAnnex();
                check.k = annex.ShearCoefficientK(check.d);
                check.roL = Math.Min(Math.Sqrt(bending.roX * bending.roY), 0.02);
                check.CRdc = annex.ShearCoefficientCRdc(bending.yc);
                double vmin = annex.ShearCoefficientNiMin(check.k, bending.fck, bending.yc, check.d);
                return (Math.Max(check.CRdc * check.k * Math.Pow(100 * check.roL * bending.fck, 1.0 / 3.0), vmin) + 0.1 * sigmaCp) * 1000;
            }
            #endregion
            #region FunctionsForHorizontalBaseSlabes
            #endregion
        }
    }
}
