/*
 * Computes soil-related design values for a foundation: earth resultants and overturning moments
 * from pressure profiles, the weight of soil layers over or inside a foundation, and the
 * overburden value summed down to a level. GetDesignLargeLoadEccentricity reads levels from the
 * work model, takes pressure lists from PassivePressures at two depths and turns their difference
 * into resultants scaled by plan dimensions. The weight methods form a chain:
 * Calculate_SoilsWeight iterates the layers, the water-aware overload splits each layer at the
 * water level, and the single-density overload clips each part to the foundation and its void.
 * Calculate_qLevel walks the layer collection on its own.
 */
using System;
using System.Collections.Generic;
using EC7.Models;
using System.Collections.ObjectModel;
using System.Linq;

namespace EC7.Calculation
{
    // Расчеты Напряжений и деформаций //
    public static partial class Calc
    {
        // Статический класс расчета нагрузок //
        public static partial class CalcDesignParamModel
        {
            #region Статистические методы

            ///<summary>
            ///Расчет величин нагрузок
            ///<para>model - всходные данные системы</para>
            ///<para>IsLargeEccentricity - расчет больших моментов</para>
            ///</summary>
            public static IDesignParameters GetDesignLargeLoadEccentricity(WorkModel model, Load ld, bool IsLargeEccentricity)
            {
                DesignLargeLoadEccentricity eccDesVal = new DesignLargeLoadEccentricity();
                eccDesVal.zLVL_GL = 0.0;
                // Abs turns both z values into positive depths, so the top level lies h above the
                // foundation level on that depth scale.
                eccDesVal.zLVL_TF = Math.Abs(model.SoilModel.FoundationLevel_z) - h(model, IsLargeEccentricity);
                eccDesVal.zLVL_FL = Math.Abs(model.SoilModel.FormationLevel_z);

                if (model.DesignParamModel.Load.IsDefined)
                {
                    eccDesVal.q = ld.q;// Получаем заданную нагрузку
                    // The last element's N is taken as the pressure at the requested depth; the
                    // whole list is also summed for P_z below.
                    IList<SoilPressure> Nmax_OvS_arr = PassivePressures(model, eccDesVal.zLVL_TF, eccDesVal);
                    try
                    {
                        // An empty list makes the index -1, which the catch below turns into a
                        // zero pressure.
                        eccDesVal.pLVL_TF = Nmax_OvS_arr[Nmax_OvS_arr.Count - 1].N;
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        // в случае, когда внешняя нагрузка отсутствует
                        eccDesVal.pLVL_TF = 0.0;
                    }

                    IList<SoilPressure> Nmax_geom_arr = PassivePressures(model, eccDesVal.zLVL_FL, eccDesVal);
                    try
                    {
                        eccDesVal.pLVL_FL = Nmax_geom_arr[Nmax_geom_arr.Count - 1].N;
                    }
                    catch (ArgumentOutOfRangeException ex)
                    {
                        // в случае, когда внешняя нагрузка отсутствует
                        eccDesVal.pLVL_FL = 0.0;
                    }

                    // The difference of the summed N between the two depths is the part of the
                    // profile between the top level and the formation level; e.g. sums 50 and 20
                    // give P_z = 30, and with B = 2 this gives Rya = 60.
                    double P_z = Nmax_geom_arr.Sum(r => r.N) - Nmax_OvS_arr.Sum(r => r.N);

                    if (model.FoundationModel.eConnectionType != EConnectionType.Circular)
                    {
                        eccDesVal.Rya = P_z * B(model, IsLargeEccentricity);
                        eccDesVal.Rxa = P_z * L(model, IsLargeEccentricity);
                    }
                    else
                    {
                        // A circular foundation has no separate widths, so R scales the resultant
                        // in both directions.
                        eccDesVal.Rya = P_z * R(model, IsLargeEccentricity);
                        eccDesVal.Rxa = P_z * R(model, IsLargeEccentricity);
                    }

                    // Here an empty or null list is checked explicitly, giving 0.
                    eccDesVal.BaseCentrX = Nmax_geom_arr != null && Nmax_geom_arr.Count > 0 ? Nmax_geom_arr[Nmax_geom_arr.Count - 1].BaseCentrX : 0;

                    if (double.IsNaN(eccDesVal.Rya))
                    {
                        // NaN is replaced by the sentinel -666.666, so the result carries a
                        // recognisable value instead of NaN.
                        eccDesVal.Rya = -666.666;
                    }
                    if (double.IsNaN(eccDesVal.Rxa))
                    {
                        eccDesVal.Rxa = -666.666;
                    }
                }
                else
                {
                    // Without a defined load, both resultants are zero and the pressures and q
                    // keep their defaults.
                    eccDesVal.Rya = 0;
                    eccDesVal.Rxa = 0;
                }

                // The gate uses the model's LargeEccentricity flag, while the parameter only feeds
                // h, B, L and R; & evaluates both operands.
                if (model.DesignParamModel.Load.IsDefined & model.DesignParamModel.LargeEccentricity.IsLargeEccentricity)
                {
                    #region счет с учетом опрокидывания
                    // Height of the centroid of a trapezoidal pressure diagram above its base;
                    // e.g. pTF = 10, pFL = 20, h = 3 gives (20 + 20)·3 / (3·30) ≈ 1.33.
                    eccDesVal.hRa = (2 * eccDesVal.pLVL_TF + eccDesVal.pLVL_FL) * h(model, IsLargeEccentricity) / (3 * (eccDesVal.pLVL_TF + eccDesVal.pLVL_FL));
                    eccDesVal.MyOsoil = eccDesVal.Rxa * eccDesVal.hRa;
                    eccDesVal.MxOsoil = eccDesVal.Rya * eccDesVal.hRa;
                    // With both pressures zero this is 0/0 and gives NaN; the moments above are
                    // computed before this replacement, so they use the unreplaced hRa.
                    if (double.IsNaN(eccDesVal.hRa))
                    {
                        eccDesVal.hRa = -666.666;
                    }
                    if (double.IsNaN(eccDesVal.MxOsoil))
                    {
                        eccDesVal.MxOsoil = -666.666;
                    }
                    #endregion
                }

                return eccDesVal;
            }

            /// <summary>
            /// All levels share one upward vertical axis; the void bottom, foundation top minus
            /// void height, is the lowest level at which soil counts.
            /// </summary>
            public static double Calculate_SoilWeight(
               double dftFoundationTopLevel, double dftFoundationBaseArea, double dftVoidHeight,
               double dftVoidVolume, bool fVoidSharpDrop,
               double dftSoilTopLevel, double dftSoilThickness, double dftSoilDensity)
            {
                // A layer whose top is at or below the void bottom adds nothing.
                if (dftSoilTopLevel <= dftFoundationTopLevel - dftVoidHeight)
                {
                    // верхняя граница слоя не выше подошвы фундамента
                    return 0.0; // дополнительная нагрузка не учитывается
                }

                double dftSurcharge;

                // The layer bottom is clipped to the void bottom, so only soil above it is
                // weighed.
                double dftSoilBaseLevel;
                // выясняем уровень низа слоя в пределах фундамента
                if (dftSoilTopLevel - dftSoilThickness >= dftFoundationTopLevel - dftVoidHeight)
                    dftSoilBaseLevel = dftSoilTopLevel - dftSoilThickness;
                else
                    dftSoilBaseLevel = dftFoundationTopLevel - dftVoidHeight;

                // With no void, or with the whole clipped layer at or above the foundation top,
                // the weight is a full prism over the base area.
                if ((dftVoidHeight == 0.0) || (dftSoilBaseLevel >= dftFoundationTopLevel))
                {
                    // слой выше фундамента
                    return dftSoilDensity * dftFoundationBaseArea * (dftSoilTopLevel - dftSoilBaseLevel);
                }
                else if (dftSoilTopLevel <= dftFoundationTopLevel)
                {
                    // слой только в пределах объема фундамента
                    return dftSoilDensity * CalcMiddleOutput(
                       dftVoidVolume, dftVoidHeight, dftSoilTopLevel - dftSoilBaseLevel, fVoidSharpDrop);
                }
                else
                {
                    // слой и в пределах фундамента и выше фундамента
                    dftSurcharge = CalcMiddleOutput(
                       dftVoidVolume, dftVoidHeight, dftFoundationTopLevel - dftSoilBaseLevel, fVoidSharpDrop);
                    // E.g. foundation top 0, void height 2, soil top 1, thickness 2: the bottom -1
                    // lies inside the void, so 1 m is weighed over the area and the -1 to 0 part
                    // goes through CalcMiddleOutput.
                    return dftSoilDensity * (dftFoundationBaseArea * (dftSoilTopLevel - dftFoundationTopLevel) + dftSurcharge);
                }
            }


            /// <summary>
            /// Splits a layer at the water level and weighs the dry upper part and the wet lower
            /// part with their own densities through the single-density overload.
            /// </summary>
            public static double Calculate_SoilWeight(
               double dftFoundationTopLevel, double dftFoundationBaseArea, double dftVoidHeight, double dftVoidVolume, bool fVoidSharpDrop,
               double dftSoilTopLevel, double dftSoilThickness,
               double dftDrySoilDensity, double dftWetSoilDensity, double dftWaterLevel)
            {
                double dftWetLayer;
                double dftDryLayerWeight = 0.0;
                double dftWetLayerWeight = 0.0;

                // A water level above the layer is clamped to its top, so the whole layer counts
                // as wet.
                if (dftWaterLevel > dftSoilTopLevel) // уровень воды выше слоя
                {
                    dftWaterLevel = dftSoilTopLevel;
                }

                if (dftSoilTopLevel - dftSoilThickness < dftWaterLevel)
                {
                    // E.g. top 5, thickness 4, water 3: the bottom 1 lies below the water, so the
                    // wet part is 4 − (5 − 3) = 2.
                    dftWetLayer = dftSoilThickness - (dftSoilTopLevel - dftWaterLevel); // мокрая толщина
                }
                else // весь слой сухой
                {
                    dftWetLayer = 0.0;
                }
                // The parameter is reused as the dry thickness, which starts at the layer top.
                dftSoilThickness = dftSoilThickness - dftWetLayer; // сухая толщина

                if (dftSoilThickness > 0.0)
                {
                    dftDryLayerWeight = Calculate_SoilWeight(
                       dftFoundationTopLevel, dftFoundationBaseArea, dftVoidHeight, dftVoidVolume, fVoidSharpDrop,
                       dftSoilTopLevel, dftSoilThickness, dftDrySoilDensity);
                }

                if (dftWetLayer > 0.0)
                {
                    // The wet part starts at the water level, below the dry part.
                    dftWetLayerWeight = Calculate_SoilWeight(
                       dftFoundationTopLevel, dftFoundationBaseArea, dftVoidHeight, dftVoidVolume, fVoidSharpDrop,
                       dftWaterLevel, dftWetLayer, dftWetSoilDensity);
                }

                return dftDryLayerWeight + dftWetLayerWeight;
            }

            public static double Calculate_SoilsWeight(
                ObservableCollection<SoilLayer> coSoils,
                double dftFoundationTopLevel, double dftFoundationBaseArea,
                double dftVoidHeight, double dftVoidVolume, bool fVoidSharpDrop,
                bool fWater, double dftWaterLevel = 0.0)
            {
                int nLayersCount = coSoils.Count;
                // An empty collection yields 0 without iterating.
                if (nLayersCount == 0) return 0.0;
                SoilLayer layer;
                double dftWeight = 0.0;
                int i = 0;
                if (fWater)
                {
                    while (i < nLayersCount)
                    {
                        layer = coSoils[i++];
                        // A layer's top is Z + H, so Z is its bottom; densities come from
                        // Y_d_by_Div and Y_sat_by_Div with 1.
                        dftWeight += Calculate_SoilWeight(dftFoundationTopLevel, dftFoundationBaseArea, dftVoidHeight,
                           dftVoidVolume, fVoidSharpDrop, layer.Z + layer.H, layer.H,
                           layer.Y_d_by_Div(1d), layer.Y_sat_by_Div(1d), dftWaterLevel);
                    }
                }
                else
                {
                    while (i < nLayersCount)
                    {
                        layer = coSoils[i++];
                        // Without water, each layer is weighed whole with its dry density.
                        dftWeight += Calculate_SoilWeight(dftFoundationTopLevel, dftFoundationBaseArea, dftVoidHeight,
                           dftVoidVolume, fVoidSharpDrop, layer.Z + layer.H, layer.H, layer.Y_d_by_Div(1d));
                    }
                }

                return dftWeight;
            }

            #endregion 
            #region calculation

            /// <summary>
            /// Расчет удельного веса грунта
            /// <para>model - всходные данные системы</para>
            /// <para>soilLevel - уровень грунта</para>
            /// <para>isWaterCheck - учет воды</para>
            /// </summary>
            public static double Calculate_qLevel(WorkModel model, double soilLevel, bool isWaterCheck = true)
            {
                double q = 0.0;
                // Levels above 0 are clamped to 0, so the sum never starts above the ground.
                if (soilLevel > 0.0)
                {
                    soilLevel = 0.0;
                }
                // Yy is passed to each layer's Y_d_by_Div and Y_sat_by_Div.
                double Yy = Calc.Yy_Max(model);
                foreach (SoilLayer layer in model.SoilModel.CollectionSoilLayer)
                {
                    double minH;
                    if (soilLevel - layer.Z > 0.0)
                    {
                        // E.g. level -3 and a layer from -5 to -1: minH = 2 is the part below the
                        // level, leaving H = 2 above it.
                        minH = soilLevel - layer.Z; // часть слоя ниже уровня
                    }
                    else
                    {
                        minH = 0.0;
                    }
                    double H = layer.H - minH;

                    // Water counts only when checking is requested, water is enabled and its level
                    // lies above the layer bottom.
                    if (isWaterCheck && model.SoilModel.Water && (model.SoilModel.Water_z > layer.Z))
                    {
                        double wetH = Math.Min(model.SoilModel.Water_z - layer.Z, layer.H);
                        if ((wetH - minH) > 0.0)
                        {
                            // With water at -2 in the example above, wetH = min(3, 4) − 2 = 1, so
                            // 1 m counts saturated and the remaining 1 m dry.
                            wetH = wetH - minH;
                        }
                        else
                        {
                            wetH = 0.0;
                        }
                        q += layer.Y_sat_by_Div(Yy) * wetH; // под водой
                        H = H - wetH;
                    }

                    q += layer.Y_d_by_Div(Yy) * H;

                    // The loop stops after the first layer whose bottom lies below the level; with
                    // layers listed top-down, that is the layer containing the level.
                    if (layer.Z < soilLevel)
                    {
                        break;
                    }
                }
                return q;
            }

            #endregion
        }
    }
}
