/*
 * Holds load-side formulas for a foundation calculation as static delegate fields. These cover
 * soil self-weight pressure, water pressure at the base, two design vertical-load ratios, and
 * predicates and lookups over Load collections. FG and Fswt call H each time they run, and H is a
 * public mutable field, so replacing H changes both of their results. Predicates pick horizontal
 * Fx/Fy loads by duration and by either StatusLoad or ExistingStatusLoad, and each is paired with
 * a value function that returns either the magnitude or the signed value. Coefficient lists are
 * shared static state, and many combination and table fields have no initializer, so they hold
 * null until assigned.
 */
using EC7.Calculation;
using EC7.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using static EC7.GeoCommonUtils.Welvidex.CrossSectionTree;

namespace EC7.Calculation
{
    /// <summary>
    /// Контейнер для всех уникальных функций расчетов
    /// </summary>
    public static partial class Calc
    {

        public static partial class CalcLoadsModel
        {
            #region Коэффициенты надежности по нагрузкам

            /// <summary>
            /// A 31-entry coefficient list. The only read here is index 0 in γF_Long, which returns
            /// this list's 1 when Set is not "D1". The list is static and mutable, so an element
            /// changed by one caller changes every later result.
            /// </summary>
            private static List<double> γf_Dofa_minus = new List<double>() { 1, 0.9, 1, 0.9, 1, 0.9, 1, 0.9, 1.25, 1.2, 0.8, 0.8, 1.35, 1.35, 0.8, 0.8, 1, 0.9, 1, 0.9, 0.9, 0.8, 1.2, 0.9, 1.2, 1.2, 1, 1, 0.975, 1, 0.975 };
            /// <summary>
            /// Partner list, also 31 entries. γF_Long returns its index 0, which is 1.35, when Set
            /// equals "D1".
            /// </summary>
            private static List<double> γf_Dofa_plus = new List<double>() { 1.35, 1.35, 1.35, 1.2, 1, 1, 1, 1.35, 1.25, 1.35, 1.25, 1.35, 1.35, 1, 1.35, 1.35, 1, 0, 1.35, 1.2, 0.8, 1.2, 1.2, 1, 1.35, 0.8, 1.35, 1, 1.35, 1.35, 1.3 };
            /// <summary>
            /// This and the next three ψ0 lists hold 30 entries each, one fewer than the γf lists,
            /// so any index shared across all six tables has to stay below 30.
            /// </summary>
            private static List<double> ψ0_qFv_1 = new List<double>() { 1, 1, 1, 1, 0.7, 0.7, 0.7, 0.7, 1, 1, 1, 1, 0.7, 0.7, 0.7, 0.7, 1, 1, 1, 1, 0.7, 0.7, 0.7, 0.7, 1, 1, 1, 1, 0.7, 0.7 };
            private static List<double> ψ0_qFv_2 = new List<double>() { 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 1, 1, 0.7, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7 };
            private static List<double> ψ0_qH_1 = new List<double>() { 1, 1, 1, 1, 1, 1, 1, 1, 0.7, 0.7, 1, 1, 0.7, 0.7, 1, 1, 1, 1, 0.7, 0.7, 1, 1, 0.7, 0.7, 1, 1, 0.7, 0.7, 1, 1 };
            private static List<double> ψ0_qH_2 = new List<double>() { 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.7, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7, 0.5, 0.5, 0.7, 0.7 };
            /// <summary>
            /// factors7–factors10 and factorTable1–factorTable10 have no initializer and stay null
            /// until assigned, so reading Count or an index first throws NullReferenceException.
            /// </summary>
            private static List<double> factors7;
            private static List<double> factors8;
            private static List<double> factors9;
            private static List<double> factors10;

            private static List<List<double>> factorTable1;
            private static List<List<double>> factorTable2;
            private static List<List<double>> factorTable3;
            private static List<List<double>> factorTable4;
            private static List<List<double>> factorTable5;
            private static List<List<double>> factorTable6;
            private static List<List<double>> factorTable7;
            private static List<List<double>> factorTable8;
            private static List<List<double>> factorTable9;
            private static List<List<double>> factorTable10;

            /// <summary>
            /// Int-keyed maps to GEO combination delegates with the same nine-argument shape as
            /// geoCombination1–13. Like those fields, they start out null.
            /// </summary>
            private static Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> geoCombinations1;
            private static Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> geoCombinations2;
            private static Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination>> geoCombinations3;
            /// <summary>
            /// STR map, whose delegates take four doubles, a CorrelationSafetyFactors and one bool,
            /// without the OnActionsGEO and LoadCombinationsAccording arguments of the GEO shape.
            /// </summary>
            private static Dictionary<int, Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination>> strCombinations;

            #endregion

            #region Методы расчета нагрузок, действующих на фундамент и грунт (γc, γc_q)

            /// <summary>
            /// Метод расчета глубины сжимаемой толщи H (DA1) согласно Приложению A.6.2.1.1
            /// </summary>
            /// <param name="b">Ширина фундамента</param>
            /// <param name="l">Длина фундамента</param>
            /// <returns>Глубина сжимаемой толщи</returns>
            public static Func<double, double, double> H = (b, l) =>
            {
                // The result depends on b alone: b = 3 gives 1.5, and b = 0 gives 0, which is the
                // value FG and Fswt receive from H(0, 0).
                return 0.5 * b;
            };

            /// <summary>
            /// Метод расчета давления собственного веса грунта
            /// </summary>
            /// <param name="f">Глубина залегания подошвы фундамента</param>
            /// <param name="gcn">Удельный вес грунта выше отметки подошвы</param>
            /// <param name="gcndn">Удельный вес грунта ниже отметки подошвы</param>
            /// <param name="wT">Глубина р.п.</param>
            /// <param name="minG">Коэффициент снижения</param>
            /// <returns>Давление собственного веса грунта в кПа</returns>
            public static Func<double, double, double, double, double, double> FG = (f, gcn, gcndn, wT, minG) =>
            {
                // Pressure of the soil above the base is depth times unit weight, e.g. f = 2 and
                // gcn = 18 give 36.
                double Fs = f * gcn;
                // When f < wT, a layer of thickness wT − f is added at gcn; the gcndn term is
                // multiplied by H(0, 0), which evaluates to 0. Trace with f = 2, gcn = 18, wT = 3:
                // 36 + 1·18 + 0 = 54. With wT = 1 the condition fails and Fg stays 36.
                double Fg = (f < wT) ? Fs + (wT - f) * gcn + (H(0, 0)) * gcndn : Fs + (H(0, 0)) * gcndn;
                // minG scales the whole sum, so minG = 0.9 turns 54 into 48.6 and minG = 0 makes
                // the result 0.
                Fg *= minG;
                return Fg;
            };

            /// <summary>
            /// Метод расчета давления подпорного вода
            /// </summary>
            /// <param name="wT">Уровень подземных вод в м</param>
            /// <param name="geometryModel">Модель геометрии</param>
            /// <returns>Давление собственного веса подпорного воды в кПа</returns>
            public static Func<double, GeometryModel, double> Fswt = (wT, geometryModel) =>
            {
                // The reference depth is geometryModel.F + H(0, 0), which equals F. A wT greater
                // than that gives 0; otherwise the result is 9.81 times (F − wT). For example, F =
                // 2 and wT = 1.5 give 4.905, and wT = 2 gives 0. geometryModel must not be null,
                // because reading F from null throws.
                return (wT > geometryModel.F + H(0, 0)) ? 0 : 9.81 * (geometryModel.F + H(0, 0) - wT);
            };

            /// <summary>
            /// Метод расчета нагрузок, передаваемых на фундамент и действующих на грунт основания (DA1-1)
            /// </summary>
            /// <param name="gf">Коэффициент надежности</param>
            /// <param name="ψ0q">Коэффициент сочетания</param>
            /// <param name="R">Несущая способность подстилающего грунта с учетом габаритов фундамента R</param>
            /// <param name="F">Давление собственного веса грунта (FG)</param>
            /// <param name="Fswt">Давление подпорного воды</param>
            /// <param name="SUMγψQR">Сумма γψQR</param>
            /// <returns>Вертикальная нагрузка на фундамент с учетом его собственного веса в кПа</returns>
            private static Func<double, double, double, double, double, double, double> Fd_DA1_1 = (gf, ψ0q, R, F, Fswt, SUMγψQR) =>
            {
                // The numerator scales R by both coefficients before adding F and Fswt. For
                // example, gf = 1.35, ψ0q = 0.7, R = 100, F = 54 and Fswt = 4.905 give 153.405,
                // and dividing by SUMγψQR = 1.5 yields 102.27. Because this is double division,
                // SUMγψQR = 0 gives infinity, or NaN for a zero numerator, rather than throwing.
                return (gf * ψ0q * R + F + Fswt) / SUMγψQR;
            };

            /// <summary>
            /// Метод расчета нагрузок, передаваемых на фундамент и действующих на грунт основания (DA1-2)
            /// </summary>
            /// <param name="R">Несущая способность подстилающего грунта с учетом габаритов фундамента R</param>
            /// <param name="F">Давление собственного веса грунта (FG)</param>
            /// <param name="SUMγF">Сумма γF</param>
            /// <returns>Вертикальная нагрузка на фундамент с учетом его собственного веса в кПа</returns>
            public static Func<double, double, double, double> v = (R, F, SUMγF) =>
            {
                // Here R and F are added without coefficients and divided by SUMγF, e.g. (100 +
                // 54) / 1.1 = 140. A zero SUMγF gives infinity or NaN instead of an exception.
                return (R + F) / SUMγF;
            };

            #endregion

            #region Методы расчета нагрузок для расчета по деформациям

            /// <summary>
            /// These four share their shapes with PermanentForceExisting, LifeActForcesExisting,
            /// ForcesListExisting and ForceValueExisting below. They have no body, so they are null
            /// until assigned and throw NullReferenceException if invoked first.
            /// </summary>
            private static Func<ObservableCollection<Load>, int, EForces, double> PermanentForce;
            private static Func<ObservableCollection<Load>, ELifeLoadsAct, int, EForces, List<double>> LifeActForces;
            private static Func<ObservableCollection<Load>, int, EForces, List<double>> ForcesList;
            private static Func<ObservableCollection<Load>, int, EForces, double> ForceValue;

            #endregion

            #region Сочетания коэффициентов надежности

            /// <summary>
            /// Thirteen GEO combination slots. Each takes four doubles, a CorrelationSafetyFactors,
            /// an OnActionsGEO, a bool, a LoadCombinationsAccording and a second bool, and returns
            /// one SafetyCombination. All are null until assigned.
            /// </summary>
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination1;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination2;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination3;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination4;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination5;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination6;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination7;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination8;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination9;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination10;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination11;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination12;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombination13;
            /// <summary>
            /// Thirteen STR slots with the shorter argument list of four doubles, a
            /// CorrelationSafetyFactors and a bool, also null until assigned.
            /// </summary>
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination1;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination2;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination3;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination4;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination5;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination6;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination7;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination8;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination9;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination10;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination11;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination12;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombination13;

            #endregion

            #region γF для длительного расчета

            /// <summary>
            /// Метод расчета коэффициента надежности по нагрузке для длительного расчета по несущей способности (на ДвС)
            /// </summary>
            /// <param name="DesignApproach">Расчетный подход</param>
            /// <returns>γF в долях единицы</returns>
            private static Func<setCombinationSetsDesignApproach, double> γF_Long = (DesignApproach) =>
            {
                // Only "DA1" continues past the switch. String matching in a switch is ordinal and
                // case-sensitive, so "da1" or a null Approach falls to default. DesignApproach
                // itself must not be null.
                switch (DesignApproach.Approach)
                {
                    case "DA1":
                        break;
                    default:
                        // Any other approach reports an error through the application message
                        // service and returns 0, so a caller that multiplies by this factor gets
                        // zero rather than an exception.
                        EC7File.Globals.AppMessageService.ShowError("Не удалось определить коэффициент надежности по нагрузке.");
                        return 0;
                }
                // Within DA1, exactly "D1" returns γf_Dofa_plus[0] = 1.35; any other Set, null
                // included, returns γf_Dofa_minus[0] = 1.
                if (DesignApproach.Set == "D1")
                    return γf_Dofa_plus[0];
                else
                    return γf_Dofa_minus[0];
            };

            /// <summary>
            /// Метод предварительного отбора условия для длительного расчета по несущей способности (на ДвС)
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsLongHorizontalLoad = (Forces) =>
            {
                // Accepts a load only if it is Long, its StatusLoad is DA1_1 and its Force is Fx
                // or Fy; every other EForces value is rejected. Forces must not be null.
                return Forces.SpreadLoadType == ESpreadLoadType.Long && Forces.StatusLoad == EStatusLoad.DA1_1 && (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, double> LongHorizontalLoadValue = (Forces) =>
            {
                // Returns the magnitude only, so −12.5 and 12.5 both give 12.5, and opposite
                // horizontal loads add rather than cancel if the results are summed.
                return Math.Abs(Forces.ValueNumeric);
            };

            #endregion

            #region γQrep для длительного расчета при передаче нагрузки от существующего объекта

            /// <summary>
            /// Метод предварительного отбора условия для длительного расчета по несущей способности (от существующего объекта)
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsLongHorizontalLoadExisting = (Forces) =>
            {
                // Same test as IsLongHorizontalLoad but on ExistingStatusLoad, so a load whose two
                // status fields differ can pass one filter and fail the other.
                return Forces.SpreadLoadType == ESpreadLoadType.Long && Forces.ExistingStatusLoad == EStatusLoad.DA1_1 && (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, double> LongHorizontalLoadValueExisting = (Forces) =>
            {
                return Math.Abs(Forces.ValueNumeric);
            };

            #endregion

            #region γF для кратковременного расчета

            /// <summary>
            /// Метод предварительного отбора нагрузок, действующих на фундамент и грунт основания c учетом кратковременных нагрузок при DA1_1
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsMomentaryHorizontalLoad = (Forces) =>
            {
                // Momentary counterpart of IsLongHorizontalLoad: SpreadLoadType must be Momentary,
                // StatusLoad DA1_1 and Force Fx or Fy. The paired value function again drops the
                // sign.
                return Forces.SpreadLoadType == ESpreadLoadType.Momentary && Forces.StatusLoad == EStatusLoad.DA1_1 && (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, double> MomentaryHorizontalLoadValue = (Forces) =>
            {
                return Math.Abs(Forces.ValueNumeric);
            };

            #endregion

            #region γQrep для кратковременного расчета при передаче нагрузки от существующего объекта

            /// <summary>
            /// Метод предварительного отбора условия для кратковременного расчета по несущей способности (от существующего объекта)
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsMomentaryHorizontalLoadExisting = (Forces) =>
            {
                // Momentary test against ExistingStatusLoad; its value partner also returns the
                // absolute ValueNumeric.
                return Forces.SpreadLoadType == ESpreadLoadType.Momentary && Forces.ExistingStatusLoad == EStatusLoad.DA1_1 && (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, double> MomentaryHorizontalLoadValueExisting = (Forces) =>
            {
                return Math.Abs(Forces.ValueNumeric);
            };

            #endregion

            #region γF для расчета по деформациям

            /// <summary>
            /// Метод предварительного отбора кратковременных нагрузок, действующих на фундамент и грунт основания, для расчета по деформациям
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsDeformationHorizontalLoad = (Forces) =>
            {
                // Accepts either DB1_3 or DB2_3 in StatusLoad for momentary horizontal loads, so
                // loads tagged DA1_1 are excluded here.
                return Forces.SpreadLoadType == ESpreadLoadType.Momentary && (Forces.StatusLoad == EStatusLoad.DB1_3 || Forces.StatusLoad == EStatusLoad.DB2_3) && (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, double> DeformationHorizontalLoadValue = (Forces) =>
            {
                // Unlike the DA1_1 value functions, this one keeps the sign, so −12.5 stays −12.5
                // and opposite loads can cancel if summed.
                return Forces.ValueNumeric;
            };

            #endregion

            #region γQrep для расчета по деформациям при передаче нагрузки от существующего объекта

            /// <summary>
            /// Метод предварительного отбора условия для длительного расчета по деформациям (от существующего объекта)
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsDeformationHorizontalLoadExisting = (Forces) =>
            {
                // Deformation filter that reads ExistingStatusLoad instead of StatusLoad; its
                // value partner keeps the sign as well.
                return Forces.SpreadLoadType == ESpreadLoadType.Momentary && (Forces.ExistingStatusLoad == EStatusLoad.DB1_3 || Forces.ExistingStatusLoad == EStatusLoad.DB2_3) && (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, double> DeformationHorizontalLoadValueExisting = (Forces) =>
            {
                return Forces.ValueNumeric;
            };

            /// <summary>
            /// Slots with the same Func&lt;Load, bool&gt; and Func&lt;Load, double&gt; shapes as
            /// the predicate/value pairs above: six filters and two value functions, all null until
            /// assigned.
            /// </summary>
            private static Func<Load, bool> loadFilter1;
            private static Func<Load, double> loadValue1;
            private static Func<Load, bool> loadFilter2;
            private static Func<Load, double> loadValue2;
            private static Func<Load, bool> loadFilter3;
            private static Func<Load, bool> loadFilter4;
            private static Func<Load, bool> loadFilter5;
            private static Func<Load, bool> loadFilter6;

            #endregion

            #region Методы расчета нагрузок от существующего объекта

            /// <summary>
            /// Метод расчета координат неподвижного конца грунтового анкера
            /// </summary>
            /// <param name="L0">Длина</param>
            /// <param name="aofa">Угол наклона в градусах</param>
            /// <returns>Координата X0</returns>
            private static Func<double, double, double> AnchorX0 = (L0, aofa) =>
            {
                // Math.Sin works in radians, so aofa first goes through Angle.ToRadians. With
                // AnchorY0 using Cos on the same conversion, the pair satisfies X0² + Y0² = L0²
                // for equal L0 and angle, so L0 = 10 always puts the point 10 from the origin.
                double X0 = L0 * Math.Sin(Angle.ToRadians(aofa));

                return X0;
            };
            /// <summary>
            /// Existing-object slots with the shapes of FG and Fswt, null until assigned.
            /// </summary>
            private static Func<double, double, double, double, double, double> FGExisting;
            private static Func<double, GeometryModel, double> FswtExisting;

            /// <summary>
            /// Метод расчета нагрузок, передаваемых на фундамент и действующих на грунт основания (DA1-1)
            /// </summary>
            /// <param name="gf">Коэффициент надежности</param>
            /// <param name="ψ0q">Коэффициент сочетания</param>
            /// <param name="R">Несущая способность подстилающего грунта с учетом габаритов фундамента R</param>
            /// <param name="F">Давление собственного веса грунта (FG)</param>
            /// <param name="Fswt">Давление подпорного воды</param>
            /// <param name="SUMγψQR">Сумма γψQR</param>
            /// <returns>Вертикальная нагрузка на фундамент с учетом его собственного веса в кПа</returns>
            private static Func<double, double, double, double, double, double, double> Fd_DA1_1Existing = (gf, ψ0q, R, F, Fswt, SUMγψQR) =>
            {
                // Same formula as Fd_DA1_1: inputs 1.35, 0.7, 100, 54, 4.905 and 1.5 again give
                // 102.27, with the same infinity/NaN result for a zero divisor.
                return (gf * ψ0q * R + F + Fswt) / SUMγψQR;
            };
            private static Func<double, double, double, double> AnchorY0 = (L0, alpha, HZ) =>
            {

                // Cosine companion of AnchorX0, using the same Angle.ToRadians conversion of the
                // angle.
                double Y0 = L0 * Math.Cos(Angle.ToRadians(alpha));

                return Y0;
            };

            /// <summary>
            /// Метод получения значения нагрузки заданного вида при отсутствии временных воздействий (DA1_1)
            /// </summary>
            /// <param name="eForces">Коллекция нагрузок</param>
            /// <param name="countForces">Количество нагрузок</param>
            /// <param name="fxyz">Вид нагрузки</param>
            /// <returns>Значение нагрузки</returns>
            private static Func<ObservableCollection<Load>, int, EForces, double> PermanentForceExisting = (eForces, countForces, fxyz) =>
            {
                // Linear scan in collection order. The first load whose LifeLoadsAct is Absent,
                // whose ExistingStatusLoad is DA1_1 and whose ForceType matches is returned, and
                // later duplicates are ignored.
                for (int i = 0; i < eForces.Count; i++)
                {
                    if (eForces[i].LifeLoadsAct == ELifeLoadsAct.Absent &&
                        eForces[i].ExistingStatusLoad == EStatusLoad.DA1_1 &&
                        eForces[i].ForceType == fxyz)
                        return Convert.ToDouble(eForces[i].Value);
                }
                // An empty collection or no match yields 0, which a caller cannot tell apart from
                // a matching load whose value is 0.
                return 0;
            };
            private static Func<ObservableCollection<Load>, ELifeLoadsAct, int, EForces, List<double>> LifeActForcesExisting = (eForces, countLifeAct, count, fxyz) =>
            {
                List<double> result = new List<double>();
                // One output slot for each ELifeLoadsAct index from 0 up to (int)countLifeAct − 1.
                // countLifeAct is an exclusive bound, so a cast of 0 or less gives an empty list.
                for (int j = 0; j < (int)countLifeAct; j++)
                {
                    for (int i = 0; i < eForces.Count; i++)
                    {
                        // For slot j, the first matching load supplies the value and the scan
                        // breaks. Reaching the last element without a match appends 0, so a
                        // non-empty collection yields exactly one value per slot.
                        if (eForces[i].ExistingStatusLoad == EStatusLoad.DA1_1 &&
                            eForces[i].LifeLoadsAct == (ELifeLoadsAct)j &&
                            eForces[i].ForceType == fxyz)
                        {
                            result.Add(Convert.ToDouble(eForces[i].Value));
                            break;
                        }
                        else if (i == eForces.Count - 1) result.Add(0);
                    }
                }
                // Trace: countLifeAct cast to 3 and a single DA1_1 load with life action 1 and
                // value 5 give [0, 5, 0]. An empty collection skips the inner loop, so the list
                // comes back empty rather than zero-filled.
                return result;
            };
            private static Func<ObservableCollection<Load>, int, EForces, List<double>> ForcesListExisting = (eForces, count, fxyz) =>
            {
                List<double> result = new List<double>();
                // Collects every DA1_1 load of the requested ForceType in collection order,
                // duplicates included.
                for (int i = 0; i < eForces.Count; i++)
                {
                    // A zero is appended only when the last element fails the test, so the output
                    // depends on position: [match 4, other] gives [4, 0], [other, match 7] gives
                    // [7], and an empty collection gives [].
                    if (eForces[i].ExistingStatusLoad == EStatusLoad.DA1_1 &&
                        eForces[i].ForceType == fxyz)
                        result.Add(Convert.ToDouble(eForces[i].Value));
                    else if (i == eForces.Count - 1)
                        result.Add(0);
                }
                return result;
            };
            private static Func<ObservableCollection<Load>, int, EForces, double> ForceValueExisting = (eForces, countForces, fxyz) =>
            {
                for (int i = 0; i < eForces.Count; i++)
                {
                    // Matches on ForceType alone, ignoring both status fields and LifeLoadsAct;
                    // the first hit in collection order wins.
                    if (eForces[i].ForceType == fxyz)
                        return Convert.ToDouble(eForces[i].Value);
                }
                // Returns 0 when no load has that ForceType, including when the collection is
                // empty.
                return 0;
            };

            #endregion

            #region Сочетания коэффициентов надежности от существующего объекта

            /// <summary>
            /// Thirteen GEO and, further down, thirteen STR slots for loads from an existing
            /// object, with the same signatures as geoCombination1–13 and strCombination1–13. All
            /// are null until assigned.
            /// </summary>
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting1;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting2;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting3;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting4;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting5;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting6;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting7;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting8;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting9;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting10;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting11;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting12;
            private static Func<double, double, double, double, CorrelationSafetyFactors, OnActionsGEO, bool, LoadCombinationsAccording, bool, SafetyCombination> geoCombinationExisting13;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting1;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting2;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting3;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting4;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting5;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting6;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting7;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting8;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting9;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting10;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting11;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting12;
            private static Func<double, double, double, double, CorrelationSafetyFactors, bool, SafetyCombination> strCombinationExisting13;

            #endregion

            #region Предварительный отбор условия для расчета по деформациям и DA1_2

            /// <summary>
            /// Метод предварительного отбора условия для длительного расчета по деформациям (от существующего объекта)
            /// </summary>
            /// <param name="Forces">Нагрузка</param>
            /// <returns></returns>
            private static Func<Load, bool> IsDeformationHorizontalLoadDB = (Forces) =>
            {
                // Same three conditions as IsDeformationHorizontalLoadExisting: Momentary,
                // ExistingStatusLoad DB1_3 or DB2_3, and Force Fx or Fy.
                return
                (Forces.SpreadLoadType == ESpreadLoadType.Momentary) &&
                (Forces.ExistingStatusLoad == EStatusLoad.DB1_3 || Forces.ExistingStatusLoad == EStatusLoad.DB2_3) &&
                (Forces.Force == EForces.Fx || Forces.Force == EForces.Fy);
            };
            private static Func<Load, bool> IsMomentaryN_DA1_2 = (Forces) =>
            {
                // Selects momentary DA1_2 loads by ExistingStatusLoad, one predicate per force
                // kind: N here, VI and VII in the next two. These test the Force property, while
                // the lookup functions above compare ForceType.
                return
                (Forces.SpreadLoadType == ESpreadLoadType.Momentary) &&
                (Forces.ExistingStatusLoad == EStatusLoad.DA1_2) &&
                (Forces.Force == EForces.N);
            };
            /// <summary>
            /// Differs from IsMomentaryN_DA1_2 only in the force kind it compares.
            /// </summary>
            private static Func<Load, bool> IsMomentaryVI_DA1_2 = (Forces) =>
            {
                return
                (Forces.SpreadLoadType == ESpreadLoadType.Momentary) &&
                (Forces.ExistingStatusLoad == EStatusLoad.DA1_2) &&
                (Forces.Force == EForces.VI);
            };
            /// <summary>
            /// Force holds a single value, so a load passes at most one of the N, VI and VII
            /// predicates.
            /// </summary>
            private static Func<Load, bool> IsMomentaryVII_DA1_2 = (Forces) =>
            {
                return
                (Forces.SpreadLoadType == ESpreadLoadType.Momentary) &&
                (Forces.ExistingStatusLoad == EStatusLoad.DA1_2) &&
                (Forces.Force == EForces.VII);
            };

            #endregion
        }
    }
}
