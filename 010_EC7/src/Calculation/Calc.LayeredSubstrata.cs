using System;
using System.Collections.ObjectModel;
using System.Linq;
using EC7.Models;
using EC7.ViewModels;

namespace EC7.Calculation
{
    public static partial class Calc
    {
        public static partial class CalcUltimaLimitStateModel
        {
            /// <summary>
            /// Моделирует опорный фундамент для расчета
            /// по предельным состояниям первой группы
            /// </summary>
            /// <param name="m_Model">модель рабочего расчета</param>
            /// <param name="E">эксцентриситет нагрузки</param>
            /// <param name="L">выбранная нагрузка</param>
            /// <param name="so">рассматриваемый слой грунта</param>
            /// <param name="show_warning">показать предупреждения</param>
            /// <returns>Возвращает модель слоистого основания</returns>
            private static Func<double, double, double> effectiveSizeFunc;

            private static LayeredSubstrata GetModelingUltimaLimitState(
                WorkModel m_Model,
                LoadEccentricity E,
                Load L,
                SoilLayer so,
                int show_warning = 0)
            {
                if (m_Model == null || m_Model.FoundationModel == null || m_Model.SoilModel == null || L == null || E == null)
                    return null;
                WorkModel work_model = m_Model;
                // функция эффективного размера
                Func<double, double, double> Ng = effectiveSizeFunc;
                // The delegate is stored in a static field on first use, so later calls reuse it
                // instead of rebinding Difference.
                if (Ng == null)
                    Ng = effectiveSizeFunc = Difference;
                LayeredSubstrata layeredSubstrataModel = new LayeredSubstrata();
                // вертикальная сила активации фундамента
                layeredSubstrataModel.PsPlus = Calc.CalcLoadsModel.V(0, L, work_model);
                // предельная глубина
                double H;
                // The limiting depth H is the diameter for a circular pad and the smaller plan
                // dimension otherwise. It decides which spreading fraction applies below.
                if (work_model.FoundationModel.SelectionType == SelectionTypes.CircPadOne)
                {
                    H = 2d * Calc.CalcDesignParamModel.R(work_model, E.Value);
                }
                else
                {
                    H = Math.Min(Calc.CalcDesignParamModel.B(work_model, E.Value), Calc.CalcDesignParamModel.L(work_model, E.Value));
                }
                // положение О
                double Hpodpod = 0d;
                // With a single layer, Hpodpod stays 0 and the layer is always treated as lying
                // directly under the base.
                if (work_model.SoilModel.CollectionSoilLayer.Count > 1)
                {
                    // The layer top (its level ZUpLevel) includes its capillary rise, and Hpodpod is
                    // the distance from HAmbientAir, the formation level, down to that top. A layer
                    // whose top is at or above that level keeps Hpodpod = 0.
                    double top = so.ZUpLevel + so.TCapillaryRise;
                    if (top < work_model.SoilModel.HAmbientAir)
                    {
                        Hpodpod = Math.Max(work_model.SoilModel.HAmbientAir - top, 0d);
                    }
                }
                layeredSubstrataModel.SoilName = so.Name;
                // расчетные параметры модели
                layeredSubstrataModel.H = Calc.CalcDesignParamModel.h(work_model, E.Value);
                if (work_model.FoundationModel.eConnectionType == EConnectionType.Circular)
                {
                    layeredSubstrataModel.R0 = Calc.CalcDesignParamModel.R(work_model, E.Value);
                }
                else
                {
                    layeredSubstrataModel.B = Calc.CalcDesignParamModel.B(work_model, E.Value);
                    layeredSubstrataModel.L = Calc.CalcDesignParamModel.L(work_model, E.Value);
                }
                // если слой залегает непосредственно под подошвой
                if (Hpodpod == 0d)
                {
                    if (work_model.FoundationModel.eConnectionType == EConnectionType.Circular)
                    {
                        layeredSubstrataModel.R1 = Ng(layeredSubstrataModel.R0, Math.Abs(E.eTy));
                        layeredSubstrataModel.WTxy = Math.PI * Math.Pow(layeredSubstrataModel.R1, 2d);
                        return layeredSubstrataModel;
                    }
                    // The eccentricity is doubled for rectangular sizes because it reduces both
                    // sides of the base. For the circular case at 81 it is passed once, since it
                    // reduces a radius.
                    double m = Ng(layeredSubstrataModel.B, 2d * Math.Abs(E.eTx));
                    double n = Ng(layeredSubstrataModel.L, 2d * Math.Abs(E.eTy));
                    // LTx is always the shorter effective side and LTy the longer one, whichever
                    // axis each came from.
                    layeredSubstrataModel.LTx = Math.Min(m, n);
                    layeredSubstrataModel.LTy = Math.Max(m, n);
                    // найдём площадь фиктивного фундамента, м2 ==> WTxy
                    layeredSubstrataModel.WTxy = layeredSubstrataModel.LTx * (work_model.FoundationModel.eConnectionType != EConnectionType.Strip ? layeredSubstrataModel.LTy
                        : layeredSubstrataModel.b_1);
                    return layeredSubstrataModel;
                }
                // P is the same vertical force as the initial PsPlus. The weight of soil over the
                // spread area is added to it below.
                double P = Calc.CalcLoadsModel.V(0, L, work_model);
                // глубина распределения нагрузки
                double l;
                if (so.IsSand)
                {
                    // Load spreading depth depends on soil type and on whether the layer lies
                    // within the limiting depth H. Sand at Hpodpod = 1.2 with H = 2 gives l = 0.3;
                    // a non-sand layer at Hpodpod = 3 with H = 2 gives l = 2.
                    l = Hpodpod <= H ? Hpodpod / 4d : Hpodpod / 3d;
                }
                else
                {
                    l = Hpodpod <= H ? Hpodpod / 3d : 2d * Hpodpod / 3d;
                }
                if (work_model.FoundationModel.eConnectionType == EConnectionType.Circular)
                {
                    layeredSubstrataModel.R2 = layeredSubstrataModel.R0 + l / 2d;
                    layeredSubstrataModel.A2 = Math.PI * Math.Pow(layeredSubstrataModel.R2, 2d);
                    try
                    {
                        // The soil's weight from the base down to the layer, its stress there less
                        // that at the base, over the area. If reading the layers throws
                        // ArgumentNullException, PsPlus keeps the starting V(...) value and the layer
                        // collection is replaced with an empty one.
                        layeredSubstrataModel.PsPlus = P + layeredSubstrataModel.A2 * (work_model.GetSoilWeight(work_model.SoilModel.HAmbientAir - Hpodpod) - work_model.GetSoilWeight(work_model.SoilModel.HAmbientAir));
                    }
                    catch (ArgumentNullException ex)
                    {
                        work_model.SoilModel.CollectionSoilLayer = new ObservableCollection<SoilLayer>();
                    }
                    catch (Exception ex) { throw; }
                    // определяем параметры нагрузки
                    layeredSubstrataModel.e2Tx = ComputeEccentricity(L.CollectionColumnLoads[0].Fz,
                        Math.Abs(work_model.FoundationModel.ex),
                        0d,
                        0d,
                        L.CollectionColumnLoads[0].Mx,
                        0d,
                        L.CollectionColumnLoads[0].Hx,
                        0d,
                        Calc.CalcDesignParamModel.h(work_model, E.Value) + Hpodpod,
                        layeredSubstrataModel.V);
                    layeredSubstrataModel.e2Ty = ComputeSharedEccentricity(L.CollectionColumnLoads[0].Fz,
                        work_model.FoundationModel.ey,
                        0d,
                        L.CollectionColumnLoads[0].My,
                        0d,
                        L.CollectionColumnLoads[0].Hy,
                        0d,
                        Calc.CalcDesignParamModel.h(work_model, E.Value) + Hpodpod,
                        layeredSubstrataModel.V);
                    // эксцентриситет нагрузки
                    layeredSubstrataModel.e2T = Math.Sqrt(Math.Pow(layeredSubstrataModel.e2Ty, 2d) + Math.Pow(layeredSubstrataModel.e2Tx, 2d));
                    // The combined eccentricity is the vector sum of both components, e.g. e2Tx =
                    // 0.3 and e2Ty = 0.4 give e2T = 0.5, which then shrinks the spread radius R2
                    // to the effective radius R1.
                    layeredSubstrataModel.R1 = Ng(layeredSubstrataModel.R2, layeredSubstrataModel.e2T);
                    layeredSubstrataModel.WTxy = Math.PI * Math.Pow(layeredSubstrataModel.R1, 2d);
                    layeredSubstrataModel.HzR = l;
                    return layeredSubstrataModel;
                }
                // вспомогательные размеры
                layeredSubstrataModel.B2 = layeredSubstrataModel.B + l;
                layeredSubstrataModel.L2 = layeredSubstrataModel.L + l;
                layeredSubstrataModel.A2 = layeredSubstrataModel.B2 * layeredSubstrataModel.L2;
                // расчет фактического давления на ИГЭ
                double P2 = (layeredSubstrataModel.A2 + layeredSubstrataModel.B * layeredSubstrataModel.L) / 2d;
                try
                {
                    // The soil's weight from the base down to the layer over the mean area P2, as
                    // above. If reading the layers throws ArgumentNullException, PsPlus keeps the
                    // value V(...) assigned at the start, so that earlier assignment also acts as
                    // the fallback.
                    layeredSubstrataModel.PsPlus = P + P2 * (work_model.GetSoilWeight(work_model.SoilModel.HAmbientAir - Hpodpod) - work_model.GetSoilWeight(work_model.SoilModel.HAmbientAir));
                }
                catch (ArgumentNullException ex)
                {
                    work_model.SoilModel.CollectionSoilLayer = new ObservableCollection<SoilLayer>();
                }
                catch (Exception ex) { throw; }
                // определяем параметры нагрузки
                layeredSubstrataModel.e2Tx = work_model.FoundationModel.eConnectionType == EConnectionType.Rectangular ?
                    ComputeEccentricity(L.CollectionColumnLoads[0].Fz,
                    work_model.FoundationModel.ex,
                    L.CollectionColumnLoads.Count > 1 ? L.CollectionColumnLoads[1].Fz : 0d,
                    L.CollectionColumnLoads.Count > 1 ? work_model.FoundationModel.ex2 : 0d,
                    L.CollectionColumnLoads[0].Mx,
                    L.CollectionColumnLoads.Count > 1 ? L.CollectionColumnLoads[1].Mx : 0d,
                    L.CollectionColumnLoads[0].Hx,
                    L.CollectionColumnLoads.Count > 1 ? L.CollectionColumnLoads[1].Hx : 0d,
                    Calc.CalcDesignParamModel.h(work_model, E.Value) + Hpodpod,
                    layeredSubstrataModel.V) : 0d;
                // The lever arm passed in is the base depth plus Hpodpod, so the moments are taken
                // at the level of the deeper layer rather than at the base.
                layeredSubstrataModel.e2Ty = work_model.FoundationModel.eConnectionType == EConnectionType.Rectangular ?
                    ComputeSharedEccentricity(L.CollectionColumnLoads[0].Fz,
                    work_model.FoundationModel.ey,
                    L.CollectionColumnLoads.Count > 1 ? L.CollectionColumnLoads[1].Fz : 0d,
                    L.CollectionColumnLoads[0].My,
                    L.CollectionColumnLoads.Count > 1 ? L.CollectionColumnLoads[1].My : 0d,
                    L.CollectionColumnLoads[0].Hy,
                    L.CollectionColumnLoads.Count > 1 ? L.CollectionColumnLoads[1].Hy : 0d,
                    Calc.CalcDesignParamModel.h(work_model, E.Value) + Hpodpod,
                    layeredSubstrataModel.V) : 0d;
                // эффективные размеры
                layeredSubstrataModel.LTx = Ng(layeredSubstrataModel.B2, 2d * Math.Abs(layeredSubstrataModel.e2Tx));
                layeredSubstrataModel.LTy = Ng(layeredSubstrataModel.L2, 2d * Math.Abs(layeredSubstrataModel.e2Ty));
                // найдём площадь фиктивного фундамента, м2 ==> WTxy
                layeredSubstrataModel.WTxy = layeredSubstrataModel.LTx * (work_model.FoundationModel.eConnectionType != EConnectionType.Strip ? layeredSubstrataModel.LTy
                    : layeredSubstrataModel.b_1);
                layeredSubstrataModel.Hz = l;
                return layeredSubstrataModel;
            }

            // VTxy
            private static bool IsInsideEllipticalKern(double a, double b, double c, double d)
            {
                // Elliptical check: (d/a)² + (c/b)² ≤ 1/9. With a = 3, b = 2, d = 0.6 and c = 0.4,
                // f = 0.04 + 0.04 = 0.08, which passes.
                double f = Math.Pow(d, 2) / Math.Pow(a, 2) + Math.Pow(c, 2) / Math.Pow(b, 2);
                return f <= (1d / 9d);
            }

            // MTxy
            private static bool IsInsideLinearKern(double a, double b, double c, double d)
            {
                // Linear (kern) check: |d|/a + |c|/b ≤ 1/6. With a = 3, b = 2, d = 0.25 and c =
                // 0.15, f ≈ 0.083 + 0.075 = 0.158, which passes.
                double f = Math.Abs(d) / a + Math.Abs(c) / b;
                return f <= (1d / 6d);
            }
        }
    }
}
