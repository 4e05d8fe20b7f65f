/*
 * Computes the ultimate bending moments and reinforcement areas of a footing for one critical load
 * combination, with one column or two. GetBendingMomentsCheck is the entry point. It overwrites
 * some dimensions of the shared foundation model (fut, fur, B2 or D) with values taken from the
 * loads or from the fb helpers. It then runs the face-moment, negative-moment and
 * minimum-reinforcement steps, in that order, on one BendingMoments object, and finally writes the
 * saved dimensions back. Each step reads what the earlier ones stored: the negative-moment step
 * appends to MxM and MyM, and the reinforcement step takes their maxima.
 */
using EC7.Models;
using BraveRex.Data;
using System;
using System.Linq;
using ConnectionLoad = EC7.Models.ColumnLoads;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcReinforcementModel
        {
            #region Method

            /// <summary>
            /// Retourne les bending moments au niveau du galet.
            /// </summary>
            public static BendingMoments GetBendingMomentsCheck(WorkModel model, UltimateLimitStateCriticalLC u, bool isTwoColumn)
            {
                BendingMoments bending;

                // Saved original dimensions, written back after the three steps: c holds B2, e
                // holds fut, vn holds D and vNegR holds fur.
                double c = 0, e = 0, vn = 0, vNegR= 0;

                if (isTwoColumn)
                {
                    // Two columns use the TwoColumnBendingMoments subtype; when check 32 of the
                    // first limit state is inactive, the empty object is returned and the model is
                    // left unchanged.
                    bending = new TwoColumnBendingMoments();
                    if (!model.WorkModelMetaData.UltimateLimitStates[0].IsActive(32)) return bending;
                    if (model.FoundationModel is RectangularModel || model.FoundationModel is StripModel)
                    {
                        // W takes the value of h(model, false); the negative-moment step uses it
                        // as a length next to a, for example in (a + W).
                        bending.W = Calc.CalcDesignParamModel.h(model, false);

                        if (model.FoundationModel is RectangularModel)
                        {
                            // fut is saved for the restore step, and this branch writes the same
                            // value back, so fut keeps its value here.
                            e = ((RectangularModel)model.FoundationModel).fut;
                            ((RectangularModel)model.FoundationModel).fut = e;
                        }
                    }
                    else if (model.FoundationModel is TrapezoidalModel)
                    {
                        // B2 is replaced by the pad breadth at the column face, so the steps work
                        // on the face breadth; the saved c is restored afterwards.
                        c = ((TrapezoidalModel)model.FoundationModel).B2;
                        ((TrapezoidalModel)model.FoundationModel).B2 = Calc.CalcTrapezoidalModel.fb(model, c, ((TrapezoidalModel)model.FoundationModel).B1, ((TrapezoidalModel)model.FoundationModel).LL);
                    }
                    else if (model.FoundationModel is CircularModel)
                    {
                        // D is replaced by the chord at the column face; for example d = 2, ex1 =
                        // 0.3 and l1 = 0.4 on a square column give s = 0.5 and a chord of 1.732.
                        vn = ((CircularModel)model.FoundationModel).D;
                        ((CircularModel)model.FoundationModel).D = Calc.CalcCircularModel.fb(model, vn, model.FoundationModel.B1, model.FoundationModel.Ll);
                    }

                    // The negative moments follow the face moments, as in the one-column branch.
                    bending = GetFaceMoments(model, u, isTwoColumn, bending);
                    bending = CalcUltimateNegativeMoment(model, u, isTwoColumn, bending);
                    // Must follow the negative-moment step, which appends the MxM entry whose
                    // maximum this step divides by; Max on an empty list throws.
                    bending = CalcMinimumReinforcment(model, u, isTwoColumn, bending);

                    // Writes the saved dimensions back, so later calculations see the model's own
                    // values again.
                    if (model.FoundationModel is TrapezoidalModel)
                    {
                        ((TrapezoidalModel)model.FoundationModel).B2 = c;
                    }
                    else if (model.FoundationModel is RectangularModel)
                    {
                        ((RectangularModel)model.FoundationModel).fut = e;
                    }
                    else if (model.FoundationModel is CircularModel)
                    {
                        ((CircularModel)model.FoundationModel).D = vn;
                    }
                }
                else
                {
                    bending = new BendingMoments();
                    // One column uses the base BendingMoments type and check 31; when that check
                    // is inactive the empty object is returned without touching the model.
                    if (!model.WorkModelMetaData.UltimateLimitStates[0].IsActive(31)) return bending;
                    if (model.FoundationModel is RectangularModel || model.FoundationModel is StripModel)
                    {
                        bending.W = CalcDesignParamModel.h(model, false);
                        vNegR = model.FoundationModel.fur;
                        var connectionMomentR = u.CurrentLC.CollectionColumnLoads[0].GetLoad(ReferenceCaseColumn.RightFoundation);
                        // fur becomes the eccentricity -Mx / V of the first column's load on the
                        // right foundation side; for example Mx = 30 and V = 600 give fur = -0.05.
                        model.FoundationModel.fur = -(connectionMomentR.Mx) / u.CurrentLC.CollectionColumnLoads[0].V;

                        if (model.FoundationModel is RectangularModel)
                        {
                            e = ((RectangularModel)model.FoundationModel).fut;
                            // fut is computed from the same RightFoundation load as fur, so both
                            // take the same value.
                            var connectionMomentL = u.CurrentLC.CollectionColumnLoads[0].GetLoad(ReferenceCaseColumn.RightFoundation);
                            ((RectangularModel)model.FoundationModel).fut = -connectionMomentL.Mx / u.CurrentLC.CollectionColumnLoads[0].V;
                        }
                    }
                    else if (model.FoundationModel is TrapezoidalModel)
                    {
                        c = ((TrapezoidalModel)model.FoundationModel).B2;
                        ((TrapezoidalModel)model.FoundationModel).B2 = Calc.CalcTrapezoidalModel.fb(model, c, ((TrapezoidalModel)model.FoundationModel).B1, ((TrapezoidalModel)model.FoundationModel).LL);
                    }
                    else if (model.FoundationModel is CircularModel)
                    {
                        vn = ((CircularModel)model.FoundationModel).D;
                        ((CircularModel)model.FoundationModel).D = Calc.CalcCircularModel.fb(model, vn, model.FoundationModel.B1, model.FoundationModel.Ll);
                    }
                    // Same order as the two-column branch: face moments first, then negative
                    // moments, then reinforcement.
                    bending = GetFaceMoments(model, u, isTwoColumn, bending);
                    bending = CalcUltimateNegativeMoment(model, u, isTwoColumn, bending);

                    bending = CalcMinimumReinforcment(model, u, isTwoColumn, bending);

                    // Restores fur, and fut for a rectangle, so the overwritten eccentricities do
                    // not outlive this call.
                    if (model.FoundationModel is RectangularModel || model.FoundationModel is StripModel)
                    {
                        model.FoundationModel.fur = vNegR;
                        if (model.FoundationModel is RectangularModel)
                        {
                            ((RectangularModel)model.FoundationModel).fut = e;
                        }
                    }
                    else if (model.FoundationModel is TrapezoidalModel)
                    {
                        ((TrapezoidalModel)model.FoundationModel).B2 = c;
                    }
                    else if (model.FoundationModel is CircularModel)
                    {
                        ((CircularModel)model.FoundationModel).D = vn;
                    }
                }

                return bending;
            }

            /// <summary>
            /// The moments at the column faces under the soil pressure of the combination, by the
            /// shape of the footing: strip, circular, or rectangular (one or two columns), and the
            /// steel they need. A strip's or circle's moments go to the rectangular step's steel
            /// step on the section that step writes (SetSection), the X bars at their faces.
            /// </summary>
            static BendingMoments GetFaceMoments(WorkModel model, UltimateLimitStateCriticalLC u, bool isTwoColumn, BendingMoments bending)
            {
                // The dispatch here uses eConnectionType rather than the class checks made by the
                // caller; any type other than Strip and Circular takes the rectangular path and
                // returns its result directly.
                if (model.FoundationModel.eConnectionType == EConnectionType.Strip)
                    bending = GetBendingMoments_UniqueforStripe(model, u, bending);
                else if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
                    bending = GetBendingMoments_UniqueforCircular(model, u, bending);
                else
                    return GetBendingMoments_UniqueforRectangular(model, u, isTwoColumn, bending);
                SetSection(model, bending);
                bending.d1x = bending.a1x;
                bending.d2x = bending.a2x;
                return CompleteBendingMoments(model, u, isTwoColumn, bending);
            }

            /// <summary>
            /// Calcul des moments ultimes négatifs
            /// </summary>
            public static BendingMoments CalcUltimateNegativeMoment(WorkModel model, UltimateLimitStateCriticalLC u, bool isTwoColumn, BendingMoments bending)
            {
                // MN is computed only when Cx is non-zero and is 0 otherwise. It combines both
                // columns' moments, with lever arms W and h, and the soil pressure terms
                // integrated up to a + W and over AAy.
                bending.MN = bending.Cx != 0 ? ((u.CurrentLC.CollectionColumnLoads[0] as ConnectionLoad).Mx) * bending.W - u.CurrentLC.CollectionColumnLoads[0].My - (u.CurrentLC.CollectionColumnLoads[1].My + (u.CurrentLC.CollectionColumnLoads[1] as ConnectionLoad).Mx) * Calc.CalcDesignParamModel.h(model, false) + bending.RxA * Math.Pow(bending.a + bending.W, 2) / 2 + bending.Cx * Math.Pow(bending.a + bending.W, 3) / 6 - (bending.RxB * Math.Pow(bending.AAy, 2) / 2 + bending.RyB * Math.Pow(bending.AAy, 3) / 6) / bending.W : 0;

                // EMax and DeltaR set up the quadratic x² + EMax·x + (RxA + Mx)/RxB = 0. For
                // example, EMax = -3 and a constant term of 2 give DeltaR = 1 and the roots 2 and
                // 1.
                var EMax = -(2 * bending.fUL) / (Calc.CalcDesignParamModel.L(model, false) * bending.RxB);
                var DeltaR = Math.Pow(EMax, 2) - 4 * ((bending.RxA + (u.CurrentLC.CollectionColumnLoads[0] as ConnectionLoad).Mx) / bending.RxB);
                double D, E, AAx;

                D = (-EMax + Math.Sqrt(DeltaR)) / 2;

                // The larger root D is kept if it lies within the column span [a, a + W];
                // otherwise E takes the smaller root.
                if (D >= bending.a && D <= bending.a + bending.W)
                {
                    E = D;
                }
                else
                {
                    E = (-EMax - Math.Sqrt(DeltaR)) / 2;
                }

                AAx = E;
                if (E > bending.a + bending.W)
                {
                    // A root past the far face is shifted back by W.
                    AAx = E - bending.W;
                }

                // A start inside the span is reset to the edge, 0. A root more than 0.1 past the
                // far face moves the start to a + W, which is at or beyond a, so no sample is
                // taken.
                if (AAx > bending.a && AAx < bending.a + bending.W)
                {
                    AAx = 0;
                }
                else if (AAx > (bending.a + bending.W) && E > bending.a + bending.W + 0.1)
                {
                    AAx = bending.a + bending.W;
                }
                // No real root (a uniform pressure, RxB = 0, or a negative discriminant): the
                // sampling starts at the edge.
                if (double.IsNaN(AAx))
                    AAx = 0;

                // Samples the moment every 0.1 from AAx up to a, adding one value to MyM per step.
                // The second condition is implied by the first whenever W is non-negative.
                // Example: AAx = 0 and a = 0.35 give samples at 0, 0.1, 0.2 and 0.3.
                while (AAx < bending.a && AAx < bending.a + bending.W)
                {
                    var V = u.CurrentLC.CollectionColumnLoads[0].V;
                    var My1 = (u.CurrentLC.CollectionColumnLoads[0] as ConnectionLoad).Mx;
                    var My2 = (u.CurrentLC.CollectionColumnLoads[1] as ConnectionLoad).Mx;
                    var H = Calc.CalcDesignParamModel.h(model, false);

                    bending.MyM.Add(-bending.RxB * (AAx - bending.a) - V * (AAx - bending.a) - My1 - V * H - My2 - My2 * H + bending.Cx * Math.Pow(AAx, 2) / 2 + bending.RyB * Math.Pow(AAx, 3) / 6);

                    AAx += 0.1;
                }

                // Picks the point for MxMax. If both roots fall in the span, the smaller root is
                // bounded by the larger one with AtMost. If only E does, the smaller root is used.
                // If E lies well past the span and AAx is positive, sqrt(-EMax + DeltaR) is used.
                // Otherwise the sampling end point is used.
                if (DeltaR > 0 && D > bending.a && D < bending.a + bending.W && E >= bending.a && E <= bending.a + bending.W)
                {
                    AAx = ((-EMax - Math.Sqrt(DeltaR)) / 2).AtMost((-EMax + Math.Sqrt(DeltaR)) / 2);
                }
                else if (DeltaR > 0 && E <= bending.a + bending.W && E >= bending.a)
                {
                    AAx = (-EMax - Math.Sqrt(DeltaR)) / 2;
                }
                else if (E >= bending.a + bending.W + 0.1 && AAx > 0)
                {
                    AAx = Math.Sqrt(-EMax + DeltaR);
                }
                bending.MxMax = -bending.RxB * (AAx - bending.a) - (u.CurrentLC.CollectionColumnLoads[0] as ConnectionLoad).Mx - u.CurrentLC.CollectionColumnLoads[0].V * (AAx - bending.a) + bending.Cx * Math.Pow(AAx, 2) / 2 + bending.RyB * Math.Pow(AAx, 3) / 6;
                // Each call adds one entry to MxM, which the reinforcement step takes the maximum
                // of.
                bending.MxM.Add(bending.MxMax);
                // Max throws on an empty MyM, so at least one sample from this loop or from an
                // earlier step must exist.
                bending.Myneg = bending.MyM.Max(variable => variable);

                return bending;
            }
            /// <summary>
            /// CalcMinimumReinforcment
            /// </summary>
            public static BendingMoments CalcMinimumReinforcment(WorkModel model, UltimateLimitStateCriticalLC u, bool isTwoColumn, BendingMoments bending)
            {
                // The as cast gives null for a model that is not an AbWorkModel, and the property
                // access then throws.
                switch ((model as Models.AbWorkModel).SelectedFoundationType)
                {
                    case EC7.ViewModels.SuperiorSelection.MonoBlock:
                    // For mono-block and raft footings the bottom bars give the provided areas in
                    // both directions; the over values are read from the SquareModel's Asxov and
                    // Asyov through SafeGetValue.
                    case EC7.ViewModels.SuperiorSelection.RaftFoundation:
                        // Provided areas (m² per m of the bars, in metres) are scaled by 1e4 to the
                        // cm² per m of the other reinforcement values.
                        bending.Asxprov = AsprovBotX(model) * 1e4;
                        bending.Asxov = BraveRex.VL.Toolkit.SafeGetValue(() => ((SquareModel)((AbWorkModel)model).FoundationModel).Asxov.My);

                        bending.Asyprov = AsprovBotY(model) * 1e4;
                        bending.Asyov = BraveRex.VL.Toolkit.SafeGetValue(() => ((SquareModel)((AbWorkModel)model).FoundationModel).Asyov.My);
                        break;
                    case EC7.ViewModels.SuperiorSelection.StripFoundation:
                        // For a strip, provided areas are filled only when the largest MxM divided
                        // by 5 is below Asx. The T2004 rule type takes the bottom bars and any
                        // other type takes the top bars.
                        if (bending.MxM.Max(variable => variable)/5 < bending.Asx)
                        {
                            bool x = IfLBurrond.GetBurrond44Type(ConfigurationProvider.ConfigurationState.CurrentConfiguration.DesignRuleVersion) == IfLBurrond.EBurrondType.T2004;
                            if (x)
                            {
                                bending.Asxprov = AsprovBotX(model) * 1e4;
                                bending.Asyprov = AsprovBotY(model) * 1e4;
                            }
                            else 
                            {
                                bending.Asxprov = AsprovToptX(model) * 1e4;
                                bending.Asyprov = AsprovTopY(model) * 1e4;
                            }
                        }
                        break;
                    default:
                        break;
                }
                
                // Percentage of the extra area per unit of peak moment; for example Asxext = 4 and
                // a maximum MxM of 20 give 20. A zero peak gives 100.
                bending.AsxreqProportion = bending.MxM.Max(variable => variable) != 0 ? bending.Asxext / bending.MxM.Max(variable => variable) * 100 : 100;
                bending.Asyreq = bending.MyM.Max(variable => variable) != 0 ? bending.Asyext / bending.MyM.Max(variable => variable) * 100 : 100;
                // Compares Asy as it stands before the accumulation below.
                bending.IsAsyfailed = bending.Asy < bending.Asyreq;

                // Replaces the y area set in the switch: the top y bars for two columns, 0 for one
                // column.
                bending.Asyprov = isTwoColumn ? AsprovTopY(model) * 1e4 : 0;
                // Asy is accumulated rather than assigned, so each call adds Asyext and Asyprov
                // again.
                bending.Asy += bending.Asyext + bending.Asyprov;

                // Minimum-reinforcement handling applies only when the configured rule version
                // string equals "T2000" exactly.
                bool IsMinimumReinforcment = ConfigurationProvider.ConfigurationState.CurrentConfiguration.DesignRuleVersion == "T2000";

                if (model as Models.AbWorkModel != null && (model as Models.AbWorkModel).SelectedFoundationType == EC7.ViewModels.SuperiorSelection.StripFoundation && IsMinimumReinforcment)
                {

                    // A SquareModel counts both bar layers; any other footing counts only the
                    // bottom layer.
                    bending.Asyprov = (model as Models.AbWorkModel).FoundationModel is SquareModel ? (AsprovTopY(model) + AsprovBotY(model)) * 1e4 : AsprovBotY(model) * 1e4;
                    bending.Asxprov = (model as Models.AbWorkModel).FoundationModel is SquareModel ? (AsprovToptX(model) + AsprovBotX(model)) * 1e4 : AsprovBotX(model) * 1e4;
                   
                    // The peak negative moment divided by 5 is compared with the provided x area
                    // to decide whether it must be reassessed.
                    if ((bending.Myneg / 5 > bending.Asxprov))
                    {
                        var ReinforcmentParameters = ((model as Models.AbWorkModel).FoundationModel as Models.StripModel).ReinforcementParamModel.ReinforcementParameters;
                        // An explicitly assigned provided area takes precedence over the value
                        // computed from the selected reinforcement (the bottom x bars). The cast
                        // requires a StripModel.
                        bending.Asxprov = (ReinforcmentParameters.AsxStatusProvAssigned? ReinforcmentParameters.AsxProvided : AsprovBotX(model) * 1e4) ;
                        bending.IsMxXreqfailed = bending.MxM.Max(variable => variable) / 5 < bending.Asx;
                    }
                    else
                    {
                        // Unlike the other assignments, this one is not scaled by 1e4.
                        bending.Asxprov = (model as Models.AbWorkModel).FoundationModel is SquareModel ? AsprovToptX(model) +AsprovBotX(model) : AsprovBotX(model);
                    }
                }
                // Compares against Asxreq, which this method does not set.
                bending.IsAsxfailed = bending.Asx < bending.Asxreq;
                

                // The total area is the sum of the extra and provided areas in both directions,
                // taken through SafeGetValue.
                bending.As = BraveRex.VL.Toolkit.SafeGetValue(() => bending.Asxext + bending.Asyext + bending.Asxprov + bending.Asyprov);

                return bending;
            }

            #endregion
        }

        /// <summary>
        /// Dimensions of a trapezoidal pad used by the reinforcement calculation.
        /// </summary>
        public static class CalcTrapezoidalModel
        {
            /// <summary>
            /// Breadth of the pad at the column face on the B2 side: the breadth varies linearly
            /// from b1 (x = 0) to b2 (x = ll) along the length, and the face stands at
            /// x = ll/2 + ex1 + l1/2. Example: b1 = 2, b2 = 1, ll = 3, ex1 = 0, l1 = 0.4 give 1.43.
            /// </summary>
            public static double fb(WorkModel model, double b2, double b1, double ll)
            {
                // ll must be non-zero. When the face lies past ll, x exceeds ll and the formula
                // extrapolates beyond b2.
                double x = ll / 2 + model.FoundationModel.ex1 + model.FoundationModel.l1 / 2;
                return b1 + (b2 - b1) * x / ll;
            }
        }

        /// <summary>
        /// Dimensions of a circular pad used by the reinforcement calculation.
        /// </summary>
        public static class CalcCircularModel
        {
            /// <summary>
            /// Breadth of a pad of diameter d at the column face: the chord 2 sqrt(R^2 - s^2) at
            /// s = |ex1| + half the column (r1 for a round column, l1/2 otherwise), 0 beyond the
            /// edge. b1 and ll, the trapezoid's breadth and length, do not enter for a circle.
            /// </summary>
            public static double fb(WorkModel model, double d, double b1, double ll)
            {
                var g = model.FoundationModel;
                // s is the distance from the pad centre to the column face, measured along the
                // eccentricity.
                double s = Math.Abs(g.ex1) + (g.isCircCol ? g.r1 : g.l1 / 2);
                double r = d / 2;
                // For example, d = 2 and s = 0.5 give r = 1 and a chord of 2·sqrt(0.75) ≈ 1.732; s
                // = 1.2 lies outside the pad and gives 0.
                return s < r ? 2 * Math.Sqrt(r * r - s * s) : 0;
            }
        }
    }
}
