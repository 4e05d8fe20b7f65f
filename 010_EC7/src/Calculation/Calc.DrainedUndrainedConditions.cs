/*
 * Computes an undrained and a drained bearing check for one soil layer under a foundation, each
 * returning a result object that stores every intermediate factor next to the design resistance
 * qultD. Both methods bind helper methods to local delegates and return null when model,
 * foundation or load data are missing. They then build factors from the layer's design strength
 * values, the geometry in LayeredSubstrata and the horizontal load components, using fixed values
 * or diameter-based areas for circular foundations. Each check ends by dividing the distributed
 * load by qultD to set CoeffSafety and the pass flag qultCondition.
 */
using EC7.Models;
using System;

namespace EC7.Calculation
{
    /// <summary>
    /// Класс для реализации методов расчета
    /// </summary>
    public static partial class Calc
    {
        /// <summary>
        /// Расчет по модели I: класс метод для работы с даннами связанными с расчетами 
        /// </summary>
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Основное расчетное условие: Undrained condition
            /// </summary>
            /// <param name="model">Data model work</param>
            /// <param name="eccentricity">Eccentricity</param>
            /// <param name="distribution">Stress distribution</param>
            /// <param name="stratas">Layered substrata</param>
            /// <param name="load">Load</param>
            /// <param name="soilLayer">SoilLayer</param>
            /// <returns>Undrained conditions</returns>
            private static UndrainedConditions Calculate_UndrainedConditions(WorkModel model, LoadEccentricity eccentricity, StressesDistribution distribution, LayeredSubstrata stratas, Load load, SoilLayer soilLayer)
            {
                // Each delegate's parameter order is the order the calls below pass arguments in,
                // so changing a bound helper's signature means changing its call site too.
                Func<double, double> BaseFactor = CzChz;
                Func<double, double, double> ShapeFactor = ShapeFactorScUndrained;
                Func<double, double, double> HorizontalResultant = ResultantHorizontalLoad;
                Func<double, double, double, double> InclinationFactor = InclinationFactorIcUndrained;
                Func<double, double, double, double, double, double> BearingResistance = UndrainedBearingResistance;

                // A null return, rather than an empty result, tells the caller that no check could
                // be made.
                if (model == null || model.SoilModel == null)
                    return null;
                if (model.FoundationModel == null || load == null)
                    return null;
                if (stratas == null)
                    return null;

                UndrainedConditions conditions = new UndrainedConditions();

                // When Cond is false the method returns a fresh object with none of its fields
                // assigned.
                if (soilLayer.Cond)
                {
                    conditions.Alpha = distribution.Alpha;
                    conditions.bc = BaseFactor(conditions.Alpha);
                    // Circular foundations take a fixed shape factor of 1.2, and other shapes get
                    // one computed from B and L.
                    conditions.Sc = (model.FoundationModel.ConnectionType == EConnectionType.Circular ? 1.2 : ShapeFactor(stratas.B, stratas.L));

                    double horizontalX = load.Hx;
                    double horizontalY = load.Hy;
                    conditions.H = HorizontalResultant(horizontalX, horizontalY);
                    // The loaded area is CircleArea(D) for circular foundations and B times L
                    // otherwise, and cu is first divided by the factor from Ycu_Max.
                    conditions.ic = InclinationFactor(conditions.H, model.FoundationModel.ConnectionType == EConnectionType.Circular ? CircleArea(stratas.D) : Multiply(stratas.B, stratas.L), soilLayer.cu_by_Div(Calc.Ycu_Max(model)));

                    // The undrained check passes false to Calculate_qLevel, and the drained check
                    // passes true at the same formation level.
                    conditions.qi = Calc.CalcDesignParamModel.Calculate_qLevel(model, model.SoilModel.FormationLevel_z, false);

                    conditions.qultD = BearingResistance(soilLayer.cu_by_Div(Calc.Ycu_Max(model)), conditions.bc, conditions.Sc, conditions.ic, conditions.qi);
                    // A NaN resistance is replaced by the sentinel -666.666, which the pass test
                    // below treats as a failure whatever the ratio is.
                    if (double.IsNaN(conditions.qultD)) conditions.qultD = -666.666;
                    // Math.Abs keeps the ratio positive even if qultD is negative. For example, a
                    // load of 150 against qultD 300 gives 0.5, and a load of 450 gives 1.5.
                    conditions.CoeffSafety = Math.Abs(distribution.Load / conditions.qultD);
                    // A ratio of exactly 1 still passes; only values above 1, or an uncomputed resistance, fail.
                    conditions.qultCondition = (conditions.CoeffSafety > 1 || conditions.qultD == -666.666 ? false : true);
                }

                return conditions;
            }


            /// <summary>
            /// Основное расчетное условие: Drained condition
            /// </summary>
            /// <param name="model">Data model work</param>
            /// <param name="eccentricity">Eccentricity</param>
            /// <param name="distribution">Stress distribution</param>
            /// <param name="stratas">Layered substrata</param>
            /// <param name="load">Load</param>
            /// <param name="soilLayer">SoilLayer</param>
            /// <param name="layer_num">LayerNumber</param>
            /// <returns>Drained conditions</returns>
            private static DrainedCondition Calculate_DrainedCondition(WorkModel model, LoadEccentricity eccentricity, StressesDistribution distribution, LayeredSubstrata stratas, Load load, SoilLayer soilLayer, int layer_num = 0)
            {
                // Each helper here takes either fi_by_Div or fiRad_by_Div, so a call must keep the
                // accessor it uses now.
                Func<double, double> BearingFactorNq = CPlAs0;
                // EN 1997-1 D.4: Ny = 2 (Nq - 1) tan(phi), Nc = (Nq - 1) cot(phi).
                Func<double, double, double, double> BearingFactorNy = (nq, c, phi) => AlphaLyCy(nq, phi);
                Func<double, double, double> BearingFactorNc = (nq, phi) => LambdaLyCy(nq, 0d, phi);
                Func<double, double, double> BaseFactorQ = ChyCy;
                Func<double, double, double, double> BaseFactorC = EtaLyCy;
                Func<double, double, double, double> ShapeFactorQ = CK0nKu;
                Func<double, double, double> ShapeFactorGamma = HuCh0;
                Func<double, double, double> LoadAngle = AlphaLzCz;
                Func<double, double, double> ExponentFactor = CwAlpha0Chz;
                Func<double, double, double, double> ExponentFactorTheta = InclinationExponent;
                Func<double, double, double> HorizontalResultant = ResultantLoad;
                Func<double, double, double, double, double, double, double> InclinationFactorQ = InclinationFactorIq;
                Func<double, double, double, double, double, double, double> InclinationFactorGamma = InclinationFactorIGamma;
                Func<double, double, double, double, double, double, double, double, double, double, double, double, double, double, double, double, double> BearingResistance = DrainedBearingResistance;

                if (model == null || model.SoilModel == null || model.FoundationModel == null)
                    return null;
                if (load == null)
                    return null;

                DrainedCondition condition = new DrainedCondition();

                // Cast-in-situ foundations use the full design friction angle for Delta, and other
                // cast types use two thirds of it, so 30 becomes 20.
                condition.Delta = (model.SoilModel.CastType == ECastType.CastInSitu ? soilLayer.fi_by_Div(Calc.Yfi_Max(model)) : soilLayer.fi_by_Div(Calc.Yfi_Max(model)) * 2d / 3d);
                condition.Nq = BearingFactorNq(soilLayer.fi_by_Div(Calc.Yfi_Max(model)));
                condition.Ny = BearingFactorNy(condition.Nq, soilLayer.c_by_Div(Calc.Yc_Max(model)), soilLayer.fiRad_by_Div(Calc.Yfi_Max(model)));
                condition.Nc = BearingFactorNc(condition.Nq, soilLayer.fiRad_by_Div(Calc.Yfi_Max(model)));

                // Alpha is fixed at 0, and bGamma and bq share the single value computed for it.
                condition.Alpha = 0d;
                condition.bGamma = condition.bq = BaseFactorQ(condition.Alpha, soilLayer.fi_by_Div(Calc.Yfi_Max(model)));
                condition.bc = BaseFactorC(condition.bq, condition.Nc, soilLayer.fiRad_by_Div(Calc.Yfi_Max(model)));

                // Circular foundations get Sq = 1 + sin(phi) and sGamma = 0.7 instead of the B and
                // L based helpers.
                condition.Sq = (model.FoundationModel.ConnectionType != EConnectionType.Circular ? ShapeFactorQ(stratas.B, stratas.L, soilLayer.fiRad_by_Div(Calc.Yfi_Max(model))) : 1d + Math.Sin(soilLayer.fiRad_by_Div(Calc.Yfi_Max(model))));
                condition.sGamma = (model.FoundationModel.ConnectionType != EConnectionType.Circular ? ShapeFactorGamma(stratas.B, stratas.L) : 0.7);
                // Sc is derived from Sq and Nq. For example, Sq 1.5 and Nq 18.4 give (27.6 - 1) /
                // 17.4 ≈ 1.53, and an Nq of exactly 1 makes the denominator zero.
                condition.Sc = (condition.Sq * condition.Nq - 1d) / (condition.Nq - 1d);

                double horizontalX = load.Hx;
                double horizontalY = load.Hy;
                // Theta is computed only when Hy is nonzero and stays 0 otherwise.
                condition.Theta = (horizontalY != 0d ? LoadAngle(horizontalX, horizontalY) : 0d);
                condition.H = HorizontalResultant(horizontalX, horizontalY);
                // mB and mL come from the same helper with B and L swapped, and both are 1.5 for
                // circular foundations.
                condition.mB = (model.FoundationModel.ConnectionType != EConnectionType.Circular ? ExponentFactor(stratas.B, stratas.L) : 1.5);
                condition.mL = (model.FoundationModel.ConnectionType != EConnectionType.Circular ? ExponentFactor(stratas.L, stratas.B) : 1.5);
                // For non-circular bases, Hx alone selects mL, Hy alone selects mB, and both
                // together interpolate through Theta.
                condition.m = (model.FoundationModel.ConnectionType != EConnectionType.Circular
                    ? (horizontalX != 0d
                        ? (horizontalY == 0d ? condition.mL : ExponentFactorTheta(condition.Theta, condition.mB, condition.mL))
                        : (horizontalY == 0d ? ExponentFactorTheta(condition.mL, condition.mB, condition.mL) : condition.mB))
                    : 1.5);

                condition.iq = InclinationFactorQ(condition.H, stratas.V, model.FoundationModel.ConnectionType == EConnectionType.Circular ? CircleArea(stratas.D) : stratas.B * stratas.L, soilLayer.c_by_Div(Calc.Yc_Max(model)), soilLayer.fiRad_by_Div(Calc.Yfi_Max(model)), condition.m);
                condition.iGamma = InclinationFactorGamma(condition.H, stratas.V, stratas.Area, soilLayer.c_by_Div(Calc.Yc_Max(model)), soilLayer.fi_by_Div(Calc.Yfi_Max(model)), condition.m);
                // ic is derived from iq and so must follow it. For example, iq 0.8, Nc 30 and
                // tan(phi) 0.577 give 0.8 - 0.2 / 17.32 ≈ 0.788.
                condition.ic = condition.iq - (1d - condition.iq) / (condition.Nc * Math.Tan(soilLayer.fiRad_by_Div(Calc.Yfi_Max(model))));

                condition.q = Calc.CalcDesignParamModel.Calculate_qLevel(model, model.SoilModel.FormationLevel_z, true);

                double gamma;
                // The effective unit weight is used only when a water level is set and
                // WaterLevel_z is at least FormationLevel_z.
                if (model.SoilModel.IsWaterLevel && model.SoilModel.WaterLevel_z >= model.SoilModel.FormationLevel_z)
                    gamma = soilLayer.GammaEff_by_Div(Calc.Yy_Max(model));
                else
                    gamma = soilLayer.Gamma_by_Div(Calc.Yy_Max(model));

                // The sixteen arguments must follow DrainedBearingResistance's parameter order,
                // and the width passed is D for circular foundations and B otherwise.
                condition.qultD = BearingResistance(soilLayer.c_by_Div(Calc.Yc_Max(model)), condition.Nc, condition.bc, condition.Sc, condition.ic, condition.q, condition.Nq, condition.bq, condition.Sq, condition.iq, gamma, model.FoundationModel.ConnectionType == EConnectionType.Circular ? stratas.D : stratas.B, condition.Ny, condition.bGamma, condition.sGamma, condition.iGamma);
                // The drained check uses the same NaN sentinel and load-to-resistance ratio as the
                // undrained one, so both report failure the same way.
                if (double.IsNaN(condition.qultD)) condition.qultD = -666.666;
                condition.CoeffSafety = Math.Abs(distribution.Load / condition.qultD);
                condition.qultCondition = (condition.CoeffSafety > 1 || condition.qultD == -666.666 ? false : true);

                return condition;
            }
        }
    }
}
