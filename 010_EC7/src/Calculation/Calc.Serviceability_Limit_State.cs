/*
 * Estimates the settlement under a footing for the maximum and minimum bearing pressures of one
 * critical load case, then derives the differential settlement and tilt from them.
 * DifferentialSettlement walks the soil layers below level Wb and cuts them into slices. Each
 * slice is built twice by GetStressesSettlementObject, once per pressure, and the two lists it
 * fills are summed into the totals. A stop condition in any slice ends the whole walk.
 */
using System;
using System.Linq;
using Calc = EC7.Calculation.Calc;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcServiceabilityLimitStateModel
        {
            /// <summary>
            /// Returns an empty check when Data or LC is null. Otherwise it fills
            /// StressesSettlementMax and StressesSettlementMin with matching slices, so both lists
            /// always hold the same number of entries.
            /// </summary>
            private static Models.DifferentialSettlementCheck DifferentialSettlement(Models.WorkModel Data, Models.UltimateLimitStateCriticalLC LC)
            {
                #region Initialisation variables
                // Stress factor for a rectangular footing, from the ratio B (L/B) and the relative
                // depth q. For example, B = 1 and q = 0.5 give racine = 1.732 and about 2/π ×
                // (0.524 + 0.577) = 0.70. A zero argument returns -666.666 without evaluating.
                Func<double, double, double> rs = (B, q) =>
                {
                    if (B == 0 || q == 0) return -666.666;
                    double racine = Math.Sqrt(1 + Math.Pow(B, 2) + 4.0 * Math.Pow(q, 2));
                    return 2.0 / Math.PI * (Math.Atan(B / (2.0 * q * racine))
                        + (2.0 * B * q) / racine * (1 / (1 + 4.0 * Math.Pow(q, 2)) + 1 / (Math.Pow(B, 2) + 4.0 * Math.Pow(q, 2))));
                };
                // Stress factor for a circular footing from the relative depth x. For example, x =
                // 1 gives 1 − 1/2^1.5 = 0.646. A zero x returns -666.666.
                Func<double, double> kn = (x) =>
                {
                    if (x == 0) return -666.666;
                    return 1 - Math.Pow(x, 3) / Math.Pow((1 + Math.Pow(x, 2)), 1.5);
                };
                #endregion

                Models.DifferentialSettlementCheck dsettlement = new Models.DifferentialSettlementCheck();
                if (Data == null) return dsettlement;
                if (LC == null) return dsettlement;
                var LCs = LC;

                double Bref = Data.GeometryModel.SelectionType == EC7.ViewModels.SelectionTypes.CircPadOne
                    ? Calc.CalcDesignParamModel.R(Data, LCs.Load_eccentricity.eLoadNormal)
                    : Calc.CalcDesignParamModel.B(Data, LCs.Load_eccentricity.eLoadNormal);
                // True only for the very first slice, which gets zero thickness and a factor of 1.
                // It is cleared after one pass and never set again.
                bool EntreFondEquivalente = true;
                // Lets a break inside the slice loop also end the layer loop.
                bool arretCalcul = false;

                foreach (Models.SoilLayer couche in Data.SoilModel.CollectionSoilLayer)
                {
                    if (arretCalcul) break;
                    // With several layers, layers whose base lies above or at the level Wb are skipped.
                    // A single layer is always used.
                    if (Data.SoilModel.CollectionSoilLayer.Count > 1 && Math.Abs(couche.CoteFin) <= Math.Abs(Data.SoilModel.Wb)) continue;

                    bool continuer = true;
                    double zi;
                    double z = 0;
                    // zi is the depth still to slice in this layer. The last layer, or a single
                    // layer, gets a fixed depth. Otherwise zi runs from Wb down to the layer base,
                    // less the slices already taken.
                    if (Data.SoilModel.CollectionSoilLayer.Count <= 1 || Data.SoilModel.CollectionSoilLayer[Data.SoilModel.CollectionSoilLayer.Count - 1].CompareTo(couche) == 0)
                        zi = 10000 - Math.Abs(Data.SoilModel.Wb);
                    else if (!(Math.Abs(couche.CoteFin) > Math.Abs(Data.SoilModel.Wb)))
                        zi = Math.Abs(couche.Epaisseur);
                    else
                        zi = Math.Abs(couche.CoteFin) - Math.Abs(Data.SoilModel.Wb)
                            - (dsettlement.StressesSettlementMax.Count != 0 ? dsettlement.StressesSettlementMax.Sum(m => m.Hi) : 0);

                    while (continuer)
                    {
                        // Later slices are at most half of Bref thick. With Bref = 2 and zi = 2.5,
                        // the slices after the first are 1, 1 and 0.5, and then zi reaches 0.
                        if (EntreFondEquivalente) z = 0;
                        else if (zi <= 0.5 * Bref) z = zi;
                        else z = 0.5 * Bref;

                        // The slice midpoint depth is Wb plus the summed thickness Hi of the slices
                        // so far, plus half the current slice. The relative depth Sz below is this
                        // midpoint measured from Wb and divided by B, or by R for circular
                        // footings.
                        double CoteFonratailEquivalente = Math.Abs(Data.SoilModel.Wb) +
                            dsettlement.StressesSettlementMax.Sum(m => m.Hi) + z / 2.0;

                        double s;
                        if (Data.GeometryModel.eConnectionType != Models.EConnectionType.Circular)
                            s = Calc.CalcDesignParamModel.B(Data, LCs.Load_eccentricity.eLoadNormal);
                        else
                            s = Calc.CalcDesignParamModel.R(Data, LCs.Load_eccentricity.eLoadNormal);
                        double Sz = (CoteFonratailEquivalente - Math.Abs(Data.SoilModel.Wb)) / s;

                        double DonotCalcS = 0;
                        // L/B stays 0 for circular connections, where kn is used instead of rs.
                        if (Data.GeometryModel.eConnectionType != Models.EConnectionType.Circular)
                            DonotCalcS = Calc.CalcDesignParamModel.L(Data, LCs.Load_eccentricity.eLoadNormal) / Calc.CalcDesignParamModel.B(Data, LCs.Load_eccentricity.eLoadNormal);
                        double ss = 1;
                        if (!EntreFondEquivalente)
                            ss = Data.GeometryModel.eConnectionType != Models.EConnectionType.Circular ? rs(DonotCalcS, Sz) : kn(Sz);

                        #region StressesSettlementMax et StressesSettlementMin
                        // The same slice depth, factor and thickness are used for both Qmax and
                        // Qmin. Only the pressure differs.
                        double Q0 = LCs.BearingPressure.Qmax;
                        Models.StressesSettlement stressMax = GetStressesSettlementObject(Data, couche, CoteFonratailEquivalente, Q0, ss, z);
                        stressMax.L_B = DonotCalcS;
                        stressMax.Sz_B = Sz;
                        dsettlement.StressesSettlementMax.Add(stressMax);

                        Q0 = LCs.BearingPressure.Qmin;
                        Models.StressesSettlement stressMin = GetStressesSettlementObject(Data, couche, CoteFonratailEquivalente, Q0, ss, z);
                        stressMin.L_B = DonotCalcS;
                        stressMin.Sz_B = Sz;
                        dsettlement.StressesSettlementMin.Add(stressMin);
                        #endregion

                        arretCalcul = true;
                        // Slicing stops once the added stress falls to 20% of the soil stress, or
                        // when either list passes 100 slices.
                        if (stressMax.Sz <= 0.2 * stressMax.S) break;
                        if (stressMin.Sz < 0.2 * stressMin.S || dsettlement.StressesSettlementMax.Count > 100) break;
                        if (dsettlement.StressesSettlementMin.Count > 100) break;

                        // Depth limit of three widths: 3 × B, or 3 × 2R for a single circular pad.
                        // For example, R = 1 gives a limit of 6.
                        double limite = 3 * ((Data.GeometryModel.SelectionType == EC7.ViewModels.SelectionTypes.CircPadOne ? (2 * Calc.CalcDesignParamModel.R(Data, LCs.Load_eccentricity.eLoadNormal)) : Calc.CalcDesignParamModel.B(Data, LCs.Load_eccentricity.eLoadNormal)));
                        if (dsettlement.StressesSettlementMax.Sum(m => m.Hi) > limite) break;
                        if (dsettlement.StressesSettlementMin.Sum(m => m.Hi) > limite) break;

                        arretCalcul = false;
                        // When this layer's depth is used up, the loop moves to the next layer.
                        // The summed Hi carries the depth forward.
                        zi -= z;
                        if (zi <= 0) continuer = false;
                        EntreFondEquivalente = false;
                    }
                }

                #region Calcul Smax
                {
                    // Smixt from the soil model is added to the summed slice settlement for both
                    // pressures.
                    dsettlement.Smixt = Math.Abs(Data.SoilModel.Smixt);
                    dsettlement.S0max = Math.Abs(dsettlement.StressesSettlementMax.Sum(m => m.Dsettlement));
                    dsettlement.Sdmax = Math.Abs(dsettlement.StressesSettlementMax.Sum(m => m.Dsettlement));
                    dsettlement.Smax = dsettlement.Sdmax + dsettlement.Smixt;
                }
                #endregion

                #region Calcul Smin
                {
                    dsettlement.S0min = Math.Abs(dsettlement.StressesSettlementMin.Sum(m => m.Dsettlement));
                    dsettlement.Sdmin = Math.Abs(dsettlement.StressesSettlementMin.Sum(m => m.Dsettlement));
                    dsettlement.Smin = dsettlement.Sdmin + dsettlement.Smixt;
                }
                #endregion

                #region Calcul disclinaison
                {
                    // Relative difference of the two settlements, set to 100 when Sdmin is zero.
                    // For example, Sdmax = 0.03 and Sdmin = 0.02 give 0.5.
                    // AppreciationDisclinaison is then true, since 0.01 < 0.02.
                    dsettlement.Disclinaison = dsettlement.Sdmin != 0 ? (dsettlement.Sdmax - dsettlement.Sdmin) / dsettlement.Sdmin : 100;

                    dsettlement.AppreciationDisclinaison = (dsettlement.Sdmax - dsettlement.Sdmin) < dsettlement.Sdmin;

                    // Checked against the allowed differential settlement of the soil model.
                    dsettlement.Sdiff = Math.Abs(dsettlement.Smax - dsettlement.Smin);
                    // Ratio of Sdiff to the allowed value. For example, 0.012 / 0.02 = 0.6, so
                    // SCondition holds. An allowed value of zero gives a ratio of 0, so the check
                    // passes.
                    dsettlement.SProportion = Data.SoilModel.SettlementDifferential != 0 ? dsettlement.Sdiff / Math.Abs(Data.SoilModel.SettlementDifferential) : 0;
                    dsettlement.SCondition = dsettlement.SProportion <= 1;
                }
                #endregion

                return dsettlement;
            }

            /// <summary>
            /// One slice below the equivalent base at depth level, thickness z, under the contact
            /// pressure q0 spread by the factor ss: Sz is the stress the footing adds there, S the
            /// soil's own stress and Dsettlement the slice's settlement the caller sums.
            /// </summary>
            private static Models.StressesSettlement GetStressesSettlementObject(Models.WorkModel model, Models.SoilLayer layer, double level, double q0, double ss, double z)
            {
                // The constructor computes Ep, P and Sc from these inputs. They are copied into
                // the fields that DifferentialSettlement reads for its stop checks and sums.
                Models.StressesSettlement stresses = new Models.StressesSettlement(model, layer, level, q0, ss, z);
                stresses.Sz = stresses.Ep;
                stresses.S = stresses.P;
                stresses.Dsettlement = stresses.Sc;
                return stresses;
            }
        }
    }
}
