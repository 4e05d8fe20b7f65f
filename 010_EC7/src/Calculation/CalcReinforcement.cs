/*
 * Picks, from a list of per-combination reinforcement results, the governing load combinations for
 * positive bending about X, negative bending about X, bending about Y and punching shear, and tags
 * each pick with the criterion that chose it. A single criterion runs only its own block. The
 * combined value runs all four blocks in order. In that mode each block's first pick is flagged
 * with IsCriticalLoadCombinations, and the Where filters in later blocks read that flag, so the
 * blocks share state through the input elements themselves. Apart from one cloned element, the
 * returned entries are the caller's objects, so the tags written here change the caller's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MathNet.Numerics.LinearAlgebra;
using EC7.Models;

namespace EC7.Calculation {
    /// <summary>
    /// The entrance.
    /// </summary>
    public static partial class Calc {
        /// <summary>
        /// The reinforcement entrance.
        /// </summary>
        public static partial class CalcReinforcementModel {
            [MethodImpl(MethodImplOptions.NoInlining)]
            static List<ReinforcementCriticalLC> GetCriticalLoadCombinations(
                WorkModel model, IList<ReinforcementCriticalLC> _listRCLC,
                ECriticalLoadCombinationsReinforcment criticalLoadCombinations, EConnectionType _connectionType) {
                // Collects picks in block order. Each block adds at most two entries, so the
                // combined mode returns at most eight.
                List<ReinforcementCriticalLC> ret = new List<ReinforcementCriticalLC>();
                // Any exception ends the search, and the outer catch returns whatever ret already
                // holds. For example, if no element is unmarked, Max on the empty sequence throws
                // InvalidOperationException, and the result is empty or partial.
                try {
                    if (criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginX
                        || criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations) {

                        //Critical positive bending MRx
                        double min_s = _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations)
                            .Max(a => a.BendingMomentsValid.Mx);

                        // Ties go to list order. For example, with unmarked Mx values 5, 12 and
                        // 12, min_s is 12 and the first element with 12 is chosen.
                        ReinforcementCriticalLC tmp =
                            _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations && a.BendingMomentsValid.Mx == min_s)
                            .Select(a => a).First();
                        // In combined mode this marks the element critical. Later
                        // !IsCriticalLoadCombinations filters then skip it, so each following pick
                        // chooses among the elements still unmarked.
                        tmp.IsCriticalLoadCombinations = criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations;
                        // The tag is written in both modes. Only the flag set on the line above
                        // depends on the mode.
                        tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginX;
                        ret.Add(tmp);

                        //Critical negative bending MRx
                        try {
                            // This filter takes the elements already flagged, which in combined
                            // mode is the one just flagged. If none are flagged, Min throws
                            // InvalidOperationException, and the inner catch skips this second
                            // pick while keeping the first.
                            min_s = _listRCLC
                                .Where(a => a.IsCriticalLoadCombinations)
                                .Min(a => a.BendingMomentsValid.Mx);

                            // Takes the first still unflagged element in list order, without
                            // comparing its Mx.
                            tmp =
                                _listRCLC
                                .Where(a => !a.IsCriticalLoadCombinations)
                                .Select(a => a).First();
                            // This element stays unflagged, so a later block can select the same
                            // object again. That overwrites this tag, which also changes the entry
                            // already added to ret.
                            tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginX;
                            ret.Add(tmp);
                        } catch (InvalidOperationException) { }
                    }
                    // Negative bending about X uses the smallest Mx instead of the largest.
                    if (criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLCfornegativeBendinginX
                        || criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations) {

                        // For example, unflagged Mx values of -8, 3 and -2 give min_s = -8.
                        double min_s = _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations)
                            .Min(a => a.BendingMomentsValid.Mx);

                        ReinforcementCriticalLC tmp =
                            _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations && a.BendingMomentsValid.Mx == min_s)
                            .Select(a => a).First();
                        tmp.IsCriticalLoadCombinations = criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations;
                        tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCfornegativeBendinginX;
                        ret.Add(tmp);

                        try {
                            // Ranges over the flagged elements only. In combined mode these are
                            // the elements flagged by the X block and by this block.
                            min_s = _listRCLC
                                .Where(a => a.IsCriticalLoadCombinations)
                                .Min(a => a.BendingMomentsValid.Mx);

                            // Clone is used so that the tag written next changes a copy and not a
                            // flagged element that ret may already hold.
                            tmp = _listRCLC
                                .Where(a => a.IsCriticalLoadCombinations && a.BendingMomentsValid.Mx == min_s)
                                .First().Clone();
                            tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCfornegativeBendinginX;
                            ret.Add(tmp);

                        } catch (InvalidOperationException) { }
                    }
                    // Same pattern as the X block, ranked by BendingMomentsValid.My.
                    if (criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginY
                        || criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations) {
                        //Critical positive bending MRy
                        double min_s = _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations)
                            .Max(a => a.BendingMomentsValid.My);

                        ReinforcementCriticalLC tmp =
                            _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations && a.BendingMomentsValid.My == min_s)
                            .Select(a => a).First();
                        tmp.IsCriticalLoadCombinations = criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations;
                        tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginY;
                        ret.Add(tmp);


                        //Critical negative bending MRy
                        try {
                            // Unlike the X block, this second pick recomputes over the unflagged
                            // elements. In combined mode that excludes the element flagged on the
                            // line above it.
                            min_s = _listRCLC
                                .Where(a => !a.IsCriticalLoadCombinations)
                                .Min(a => a.BendingMomentsValid.My);

                            tmp =
                                _listRCLC
                                .Where(a => !a.IsCriticalLoadCombinations && a.BendingMomentsValid.My == min_s)
                                .Select(a => a).First();
                            // Only the tag is set here, so this element is not excluded from the
                            // punching shear block that follows.
                            tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCforBendinginY;
                            ret.Add(tmp);
                        } catch (InvalidOperationException) { }
                    }
                    // Punching shear ranks combinations by PunchingShearValid.VEd rather than by a
                    // bending moment.
                    if (criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLCforPunchingShear
                        || criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations) {
                        // Largest punching shear among the unflagged elements.
                        double min_s = _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations)
                            .Max(a => a.PunchingShearValid.VEd);

                        ReinforcementCriticalLC tmp =
                            _listRCLC
                            .Where(a => !a.IsCriticalLoadCombinations && a.PunchingShearValid.VEd == min_s)
                            .Select(a => a).First();
                        // In combined mode this is the last element marked critical by this
                        // method.
                        tmp.IsCriticalLoadCombinations = criticalLoadCombinations == ECriticalLoadCombinationsReinforcment.RFCriticalLoadCombinations;
                        tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCforPunchingShear;
                        ret.Add(tmp);

                        try {
                            // Smallest VEd among the elements still unflagged. In combined mode
                            // that excludes the element just flagged.
                            min_s = _listRCLC
                                .Where(a => !a.IsCriticalLoadCombinations)
                                .Min(a => a.PunchingShearValid.VEd);

                            tmp = _listRCLC
                                .Where(a => !a.IsCriticalLoadCombinations && a.PunchingShearValid.VEd == min_s)
                                .Select(a => a).First();
                            tmp.CriticalLoadCombinations = ECriticalLoadCombinationsReinforcment.RFCriticalLCforPunchingShear;
                            ret.Add(tmp);
                        } catch (InvalidOperationException) { }
                    }
                } catch (Exception) { }
                // Caught exceptions are not reported, so callers see only a shorter list.
                return ret;
            }

            /// <summary>
            /// Returns its argument unchanged. NoInlining keeps it a separate call that the JIT
            /// does not fold into the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static double Identity(double a) {
                return a;
            }
        }

    }
}
