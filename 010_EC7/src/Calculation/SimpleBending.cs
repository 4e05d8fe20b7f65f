/*
 * Computes the bending reinforcement that a rectangular section needs at the ultimate limit state,
 * for two directions, and writes the required areas per metre into the BendingMoments model.
 * ULSDesignCalcSimpleBending loads the material values once. For each direction it loads the
 * section geometry into static fields, designs for the largest positive moment and, when the
 * smallest moment is negative, designs again for its reverse with the covers swapped. It then
 * keeps the larger area on each face. The per-moment routine finds the moment coefficient μ and
 * the depth ratio ξ from interpolation tables, then returns either tension steel only or tension
 * and compression steel.
 */
using System;

namespace EC7.Calculation
{
    public class SimpleBending
    {
        /// <summary>
        /// Tolerance for the check on how close the compression cover comes to the effective depth,
        /// which throws when 1 − d2/d is below it.
        /// </summary>
        public static readonly double zeroAccuracy = 1e-06;

        /// <summary>
        /// These statics hold shared state for every call. SetMaterialParameters and
        /// SetSectionParameters fill them, and the two design routines read them, so a direct call
        /// to those routines uses whatever values were set last.
        /// </summary>
        private static double fyk;
        private static double fyd;
        private static double fck;
        private static double fcd;
        private static double Es;
        private static double epsYd;
        private static double epsCu;
        private static double epsCu2;
        private static double coverTension;
        private static double coverCompression;
        private static double effectiveDepth;
        private static double sectionHeight;
        private static double sectionWidth;

        public static void ULSDesignCalcSimpleBending(Models.BendingMoments bm, Models.WorkModel wm)
        {
            // Both branches of the connection-type test take MmaxY and MminY, and these are
            // designed with the x-direction section data loaded below.
            double MMax;
            double MMin;
            if (wm.FoundationModel.eConnectionType == Models.EConnectionType.Strip)
            {
                MMax = bm.MmaxY;
                MMin = bm.MminY;
            }
            else
            {
                MMax = bm.MmaxY;
                MMin = bm.MminY;
            }

            double A_s1 = 0;
            double A_s2 = 0;
            double ε_s1 = 0;
            double ε_s2 = 0;
            double x = 0;
            double ε_c = 0;

            double A_s1_neg, A_s2_neg, ε_s1_neg, ε_s2_neg, x_neg, ε_c_neg;

            // Material values must be set before section values, and both must be set before the
            // design calls, because those calls read only the static fields.
            SetMaterialParameters(bm, wm);
            SetSectionParameters(bm, true);

            if (MMax != 0 || MMin != 0)
            {
                // A negative MMax is still designed by its magnitude, since μ is taken from
                // Math.Abs(M_sd), with the tension cover unchanged.
                ULSDesignCalcSimpleBendingForRectangleForPositiveMoment(coverTension, coverCompression, MMax, out A_s1, out A_s2, out ε_s1, out ε_s2, out x, out ε_c);
                if (MMin < 0)
                {
                    // Reversing the moment swaps the faces. Compression steel from the negative
                    // run sits on the same face as tension steel from the positive run, so A_s1
                    // takes A_s2_neg and A_s2 takes A_s1_neg.
                    ULSDesignCalcSimpleBendingForRectangleForPositiveMoment(coverCompression, coverTension, -MMin, out A_s1_neg, out A_s2_neg, out ε_s1_neg, out ε_s2_neg, out x_neg, out ε_c_neg);
                    A_s1 = Math.Max(A_s1, A_s2_neg);
                    A_s2 = Math.Max(A_s2, A_s1_neg);
                    x = Math.Max(x, x_neg);
                    ε_s1 = Math.Max(Math.Abs(ε_s1), Math.Abs(ε_s2_neg));
                    ε_s2 = Math.Max(Math.Abs(ε_s2), Math.Abs(ε_s1_neg));
                    ε_c = Math.Max(Math.Abs(ε_c), Math.Abs(ε_c_neg));
                }
            }

            // Areas are converted and divided by the section's width to give steel per metre.
            bm.Asxreq = BraveRex.Converters.Units.ValueToDeci(A_s1) / bm.bx;
            bm.Asxnegreq = BraveRex.Converters.Units.ValueToDeci(A_s2) / bm.bx;

            // Reinforcement ratio limits and crack width are copied into bm with unit conversion;
            // the area calculation here does not read them.
            bm.pmax = BraveRex.Converters.Units.ValueToCenti((double)wm.ReinforcementParamModel.ReinforcementParameters.Data.RoMax);
            bm.pmin = BraveRex.Converters.Units.ValueToCenti((double)wm.ReinforcementParamModel.ReinforcementParameters.Data.RoMin);
            bm.Wk = BraveRex.Converters.Units.KiloToValue((double)wm.ReinforcementParamModel.ReinforcementParameters.Data.Wmax);

            // Second pass uses MmaxX/MminX with the y-direction covers and width. The areas are
            // reset so that a direction with both moments zero gives zero instead of the first
            // pass's result.
            MMax = bm.MmaxX;
            MMin = bm.MminX;
            SetSectionParameters(bm, false);

            A_s1 = 0;
            A_s2 = 0;

            if (MMax != 0 || MMin != 0)
            {
                ULSDesignCalcSimpleBendingForRectangleForPositiveMoment(coverTension, coverCompression, MMax, out A_s1, out A_s2, out ε_s1, out ε_s2, out x, out ε_c);
                if (MMin < 0)
                {
                    ULSDesignCalcSimpleBendingForRectangleForPositiveMoment(coverCompression, coverTension, -MMin, out A_s1_neg, out A_s2_neg, out ε_s1_neg, out ε_s2_neg, out x_neg, out ε_c_neg);
                    A_s1 = Math.Max(A_s1, A_s2_neg);
                    A_s2 = Math.Max(A_s2, A_s1_neg);
                    x = Math.Max(x, x_neg);
                    ε_s1 = Math.Max(Math.Abs(ε_s1), Math.Abs(ε_s2_neg));
                    ε_s2 = Math.Max(Math.Abs(ε_s2), Math.Abs(ε_s1_neg));
                    ε_c = Math.Max(Math.Abs(ε_c), Math.Abs(ε_c_neg));
                }
            }

            // Areas are divided by the section's width to give steel per metre.
            bm.Asyreq = BraveRex.Converters.Units.ValueToDeci(A_s1) / bm.by;
            bm.Asynegreq = BraveRex.Converters.Units.ValueToDeci(A_s2) / bm.by;
        }

        /// <summary>
        /// Design strengths follow fyd = fyk/γs and fcd = αcc·fck/γc. The yield strain is fyd/Es.
        /// Each value is stored in the statics and, except Es and the strains, in bm.
        /// </summary>
        private static void SetMaterialParameters(Models.BendingMoments bm, Models.WorkModel wm)
        {
            bm.fyk = fyk = BraveRex.Converters.Units.ValueToMega((double)wm.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.SelectedClone.Resistance);
            double ys = (double)wm.ReinforcementParamModel.ReinforcementParameters.Data.SafetyS;
            bm.ys = ys;
            bm.fyd = fyd = fyk / ys;
            double alphaCC = (double)wm.ReinforcementParamModel.ReinforcementParameters.Data.AlphaCC;
            bm.fck = fck = BraveRex.Converters.Units.ValueToMega((double)wm.FoundationModel.ConcreteMaterial.SelectedClone.Resistance);
            double yc = (double)wm.ReinforcementParamModel.ReinforcementParameters.Data.SafetyC;
            bm.yc = yc;
            bm.fcd = fcd = alphaCC * fck / yc;
            Es = BraveRex.Converters.Units.ValueToMega((double)wm.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.SelectedClone.Young);
            epsYd = fyd / Es;
            epsCu = (double)wm.FoundationModel.ConcreteMaterial.SelectedClone.MaxAllowableStrain1;
            epsCu2 = (double)wm.FoundationModel.ConcreteMaterial.SelectedClone.MaxAllowableStrain2;
        }

        /// <summary>
        /// Height comes from bm.h. The width set from bm.b is always replaced by bx or by,
        /// depending on the direction.
        /// </summary>
        private static void SetSectionParameters(Models.BendingMoments bm, bool xDirection)
        {
            sectionHeight = bm.h;
            sectionWidth = bm.b;
            if (xDirection)
            {
                coverTension = bm.d1x;
                coverCompression = bm.d2x;
                effectiveDepth = bm.dx;
                sectionWidth = bm.bx;
            }
            else
            {
                coverTension = bm.d1y;
                coverCompression = bm.d2y;
                effectiveDepth = bm.dy;
                sectionWidth = bm.by;
            }
        }

        /// <summary>
        /// d1 is the cover on the tension face and d2 the cover on the compression face. Swapping
        /// them designs the opposite face. A zero moment returns all outputs as zero.
        /// </summary>
        public static void ULSDesignCalcSimpleBendingForRectangleForPositiveMoment(double d1, double d2, double M_sd,
            out double A_s1, out double A_s2, out double ε_s1, out double ε_s2, out double x, out double ε_c)
        {
            A_s1 = 0;
            A_s2 = 0;
            ε_s1 = 0;
            ε_s2 = 0;
            x = 0;
            ε_c = 0;
            if (M_sd == 0)
            {
                return;
            }

            double ξ, ξ_lim;
            double d_eff, bdaf, μ_cs;

            ε_c = epsCu;
            // ξ_lim is the depth ratio at which steel reaches yield as the concrete reaches epsCu.
            // For example, with fyd 434.8 MPa and Es 200000 MPa, epsYd is 0.002174; with epsCu
            // 0.0035, ξ_lim = 1/(1 + 0.621) ≈ 0.617.
            ξ_lim = 1.0 / (1.0 + epsYd / Math.Abs(epsCu));

            // Zero depth or zero b·d·fcd is replaced by 1 to avoid division by zero, which leaves
            // μ_cs unscaled. fcd (MPa) is taken in kPa, as the moments are in kNm; A_s1 = M / (z
            // fyd) stays in kN / MPa, ten cm², which ValueToDeci turns into cm².
            d_eff = (sectionHeight - d1 == 0) ? 1 : sectionHeight - d1;
            bdaf = (sectionWidth * d_eff * fcd == 0) ? 1 : sectionWidth * d_eff * fcd * 1e3;
            μ_cs = Math.Abs(M_sd) / (d_eff * bdaf);

            // Past the table's range, ξ is set just above ξ_lim, so the next routine skips the
            // early return and adds compression steel.
            if (μ_cs >= TableDataInterpolation.μ_cs_max_62c)
            {
                ξ = ξ_lim * 1.0001;
            }
            else
            {
                ξ = TableDataInterpolation.KsiFromTable62cFromCapacityCoeff(μ_cs);
            }

            x = ξ * d_eff;

            SomeSimpleBendingDesignCalcForRect(ξ, ξ_lim, d_eff, bdaf, μ_cs, d1, d2, ref A_s1, ref A_s2, ref ε_s1, ref ε_s2, ref x, ref ε_c);
        }

        /// <summary>
        /// x arrives as ξ·d_eff from the caller and is not recomputed when ξ is changed here.
        /// </summary>
        public static void SomeSimpleBendingDesignCalcForRect(double ξ, double ξ_lim, double d_eff, double bdaf, double μ_cs, double d1, double d2, ref double A_s1, ref double A_s2, ref double ε_s1, ref double ε_s2, ref double x, ref double ε_c)
        {
            ε_s1 = TableDataInterpolation.Es1FromTable62c(ξ);

            // For tension steel only, A_s1 = μ·bdaf/((1 − 0.416ξ)·fyd), which equals M/((1 −
            // 0.416ξ)·d·fyd). For example, with μ 0.1 and ξ 0.2 this gives B0 ≈ 0.109. The return
            // happens only when the steel yields and ξ is within the limit; otherwise these values
            // are replaced below.
            if (ε_s1 >= epsYd || ξ <= ξ_lim)
            {
                double A_lim = 1 - 0.41596638655462187 * ξ;
                double B0 = μ_cs / A_lim;

                A_s1 = B0 * bdaf / fyd;
                A_s2 = 0;

                if (ε_s1 >= epsYd && ξ <= ξ_lim)
                {
                    return;
                }
            }

            // At least one of the two blocks below always runs, because the case that skips both
            // has already returned. B and d are therefore always read from Table 6.
            double B = 0;
            double d = 0;
            if (ε_s1 < epsYd)
            {
                ε_s1 = epsYd;
                ξ = TableDataInterpolation.KsiFromTable6FromEs1(ε_s1, d1 / d_eff);
                B = TableDataInterpolation.CapacityCoeffFromTable6(ξ, d1 / d_eff);
                d = TableDataInterpolation.OmegaFromTable6(ξ, d1 / d_eff);
            }

            if (ξ > ξ_lim)
            {
                ξ = ξ_lim;
                B = TableDataInterpolation.CapacityCoeffFromTable6(ξ, d1 / d_eff);
                d = TableDataInterpolation.OmegaFromTable6(ξ, d1 / d_eff);
            }

            // e is the part of μ that the concrete cannot carry at the limited ξ. It is carried by
            // a steel couple whose lever arm is d_eff − d2.
            double e = μ_cs - B;

            double d2_ = (((d2 / d_eff) > 1) ? 1 : d2 / d_eff);

            // Ratios d2/d_eff are capped at 1. A compression cover at or beyond the effective
            // depth would divide by zero, so the calculation stops here.
            if (1 - d2_ < zeroAccuracy)
            {
                throw new System.Exception(EC7.Properties.Resources.ReinforcementCalculationStop);
            }

            double B2 = e / (1.0 - d2_);

            A_s1 = (d + B2) * bdaf / fyd;

            // Strain at the compression steel comes from a linear profile with 0.0035 at the
            // extreme fibre and depth ratio ξ_lim. For example, ξ_lim 0.617 and d2/d 0.1 give
            // −0.00293. This exceeds 0.002174, so that bar takes fyd.
            ε_s2 = -0.0035 * (ξ_lim - d2_) / ξ_lim;

            double Y;
            if (Math.Abs(ε_s2) < epsYd)
            {
                Y = Math.Abs(ε_s2) * Es;
            }
            else
            {
                Y = fyd;
            }

            A_s2 = Math.Abs(B2 * bdaf / Y);

            // The concrete strain is replaced from Table 6.3 only when the neutral axis depth x
            // exceeds the section height.
            if (x > sectionHeight)
            {
                ε_c = TableDataInterpolation.Ec2FromTable63(ξ, d1 / d_eff);
            }
        }

        public static double Sqr(double x)
        {
            return x * x;
        }
    }
}
