using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using EC7.Models;
using DesignSettingModel = EC7.Models.DesignSettingModel;
using WorkModel = EC7.Models.WorkModel;

namespace EC7.Calculation
{
    public static partial class Calc
    {
		/// <summary>
		/// Минимальный частный коэффициент для угла внутреннего трения по всем сочетаниям
		/// </summary>
		public static Func<WorkModel, double> Yfi_Max = a =>
			a.DesignSettingModel.SetCombinationSetsDesignApproach.Min(x => x.soil.Yfi);

		/// <summary>
		/// Минимальный частный коэффициент для эффективного сцепления по всем сочетаниям
		/// </summary>
		public static Func<WorkModel, double> Yc_Max = a =>
			a.DesignSettingModel.SetCombinationSetsDesignApproach.Min(x => x.soil.Yc);

		/// <summary>
		/// Минимальный частный коэффициент для недренированной прочности по всем сочетаниям
		/// </summary>
		public static Func<WorkModel, double> Ycu_Max = a =>
			a.DesignSettingModel.SetCombinationSetsDesignApproach.Min(x => x.soil.Ycu);

		/// <summary>
		/// Минимальный частный коэффициент для удельного веса по всем сочетаниям
		/// </summary>
		public static Func<WorkModel, double> Yy_Max = a =>
			a.DesignSettingModel.SetCombinationSetsDesignApproach.Min(x => x.soil.Yy);

		/// <summary>
		/// Статическое свойство хранит количество имеющихся рекомендаций
		/// </summary>
		public static Int32 warnings { get; set; }

		/// <summary>
		/// Метод выводит имеющиеся рекомендации
		/// </summary>
		public static void Print()
		{
			MessageBox.Show(OwnMessages.MSG_NoNamesSet);
		}

		/// <summary>
		/// Статический класс, который содержит в себе методы расчета армирования
		/// </summary>
		public static partial class CalcReinforcementModel
		{
			public static Func<WorkModel, double> bottomBarsX;
			public static Func<WorkModel, double> bottomBarsY;
			public static Func<WorkModel, double> topBarsY;
			public static Func<WorkModel, double> topBarsX;
			public static Func<WorkModel, double> AsprovBotX;
			public static Func<WorkModel, double> AsprovBotY;
			public static Func<WorkModel, double> AsprovToptX;
			public static Func<WorkModel, double> AsprovTopY;
			// Punching-shear helpers of EN 1992-1-1 6.4, set in the static constructor: W1 (halved),
			// the eccentricity factor beta, the basic control perimeter of a rectangular column and
			// that of a circular column.
			static Func<double, double, double, double> HalfW1;
			static Func<double, double, double, double> CircularBeta;
			static Func<double, double, double, double> RectangularControlPerimeter;
			static Func<double, double, double> CircularControlPerimeter;

			/// <summary>
			/// Метод вычисляет количество стержней на длине подошвы
			/// </summary>
			/// <param name="dftPadLength"></param>
			/// <param name="dftCNom"></param>
			/// <param name="dftSpacing"></param>
			/// <param name="fRoundDown"></param>
			/// <returns></returns>
			public static int GetBarsQty(double dftPadLength, double dftCNom, double dftSpacing, bool fRoundDown = true)
			{
				// Zero spacing returns no bars instead of dividing by zero.
				if (dftSpacing == 0d)
				{
					return 0;
				}

				if (fRoundDown)
				{
					// Bars sit in the length left after removing the nominal cover at both ends,
					// plus one bar at the start. Example: L=2.0, cNom=0.05, spacing=0.2 gives
					// floor(1.9/0.2)+1 = 10 bars.
					return Convert.ToInt32(Math.Floor((dftPadLength - 2d * dftCNom) / dftSpacing) + 1d);
				}

				// Rounding up adds a bar whenever the clear length is not a whole multiple of the
				// spacing, so the spacing actually used never exceeds the given one.
				return Convert.ToInt32(Math.Ceiling((dftPadLength - 2d * dftCNom) / dftSpacing) + 1d);
			}

			/// <summary>
			/// Метод определяет критические сочетания нагрузок для армирования
			/// </summary>
			/// <param name="model"></param>
			/// <returns></returns>
			public static List<ReinforcementCriticalLC> CriticalLoadCombination(WorkModel model)
			{
				// Any missing sub-model yields an empty list instead of a partial result.
				if (model == null || model.FoundationModel == null || model.DesignSettingModel == null ||
				    model.LoadsModel == null || model.DesignParamModel == null || model.SoilModel == null)
				{
					return new List<ReinforcementCriticalLC>();
				}

				// The warning count is reset on every run, so recommendations counted by the
				// checks belong to this call only.
				warnings = 0;
				var current = new ReinforcementCriticalLC();
				var result = new List<ReinforcementCriticalLC>();
				var ulsCombinations = Calc.CalcUltimaLimitStateModel.CriticalLoadCombination(model, true) as List<UltimateLimitStateCriticalLC>;

				try
				{
					var all = new List<ReinforcementCriticalLC>();
					// Only a two-column foundation gets a second pass, which checks the top
					// reinforcement; otherwise only the bottom layer is evaluated.
					int layers = model.FoundationModel.eColumnType == EColumnType.Two ? 2 : 1;

					foreach (var uls in ulsCombinations)
					{
						for (int layer = 0; layer < layers; layer++)
						{
							current = new ReinforcementCriticalLC();
							current.IsTopReinforcement = layer == 1;
							current.BendingMomentsValid = GetBendingMomentsCheck(model, uls, current.IsTopReinforcement);
							// The punching-shear check receives the bending result, so bending
							// must be evaluated first for each combination and layer.
							current.PunchingShearValid = GetPunchingShearCheck(model, uls, current.BendingMomentsValid, current.IsTopReinforcement);
							current.CurrentLC = uls.CurrentLC;
							all.Add(current);
						}
					}

					result = GetCriticalLoadCombinations(model, all, model.ReinforcementModel.CriticalLoadCombinations,
						model.FoundationModel.eConnectionType);
				}
				catch (NullReferenceException)
				{
					// If selection fails, whatever result was assigned before the exception is
					// returned, or an empty list.
					return result ?? new List<ReinforcementCriticalLC>();
				}
				catch (InvalidOperationException)
				{
					return result ?? new List<ReinforcementCriticalLC>();
				}

				return result;
			}

			/// <summary>
			/// Метод вычисляет приведенную длину
			/// </summary>
			/// <param name="L"></param>
			/// <param name="L1"></param>
			/// <param name="h"></param>
			/// <param name="h1"></param>
			/// <returns></returns>
			public static double CalculateShrinkedLength(double L, double L1, double h, double h1)
			{
				double delta = h - h1;
				// Worked example: L=2, L1=1, h=0.6, h1=0.4 gives delta=0.2 and (2*0.5 + 1*0.1)/0.6
				// ≈ 1.83. When h equals h1 the result is L, and h must not be zero.
				return (L * (h1 + delta / 2d) + L1 * delta / 2d) / h;
			}
		}
    }

    /// <summary>
    /// The messages Calc shows, kept with the program's texts (Properties/Resources.resx).
    /// </summary>
    public static class OwnMessages
    {
        public static string MSG_NoNamesSet => Properties.Resources.MSG_NoNamesSet;
    }
}
