/*
 * Computes foundation design parameters for a sliding check: plan dimensions and depth, per-layer
 * Rankine coefficients, passive earth pressure layer by layer, and cohesion resistance. B, L, R
 * and h read the optimization values when optimization is on and the foundation's own values
 * otherwise. They snap the result to a 0.1 grid only when large eccentricity is requested.
 * GetDesignSlidingCheck builds a DesignSlidingCheck from these: PassivePressures walks the soil
 * layers down to the foundation depth, the pressure sums are multiplied by a width, and
 * CohesionResistances adds the cohesion term.
 */
using BraveRex;
using EC7.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EC7.Calculation
{
    public static partial class Calc
	{
        public static partial class CalcDesignParamModel
		{
			/// <summary>
			/// The formulas the design parameters use, set by the static constructor below.
			/// </summary>
			private static Func<double, double, bool, double> RoundToStep;
			private static Func<double, double> PassiveCoefficient;
			private static Func<double, double> ActiveCoefficient;
			private static Func<double, double, double> RectangularWidthFactor;
			private static Func<double, double> CircularWidthFactor;
			private static Func<double, double, double, double> CohesionResistance;
			/// <summary>
			/// The static constructor assigns each Secondary delegate the same lambda as its
			/// primary counterpart, so both sets agree unless one is reassigned.
			/// </summary>
			private static Func<double, double, bool, double> RoundToStepSecondary;
			private static Func<double, double> PassiveCoefficientSecondary;
			private static Func<double, double> ActiveCoefficientSecondary;
			private static Func<double, double, double> RectangularWidthFactorSecondary;
			private static Func<double, double> CircularWidthFactorSecondary;
			private static Func<double, double, double, double> CohesionResistanceSecondary;

			static CalcDesignParamModel()
			{
				// A dimension snapped to the step grid, up or down.
				RoundToStep = RoundToStepSecondary = (value, step, up) => (up ? Math.Ceiling(value / step - 1e-9) : Math.Floor(value / step + 1e-9)) * step;
				// Rankine's earth pressure coefficients for the design angle (radians).
				PassiveCoefficient = PassiveCoefficientSecondary = fi => Math.Pow(Math.Tan(Math.PI / 4 + fi / 2), 2);
				// Example: fi = π/6 (30°) gives Kp = tan²(60°) = 3 and Ka = tan²(30°) = 1/3.
				ActiveCoefficient = ActiveCoefficientSecondary = fi => Math.Pow(Math.Tan(Math.PI / 4 - fi / 2), 2);
				// The width the passive resistance acts on: the smaller side, or the diameter.
				RectangularWidthFactor = RectangularWidthFactorSecondary = (b, l) => Math.Min(b, l);
				// The cohesion lambda below calls PassiveCoefficient through its field at call
				// time, so reassigning that field changes cohesion results too. Example: fi = π/6,
				// c = 10 and width 2 give 2 · 10 · √3 · 2 ≈ 69.28.
				CircularWidthFactor = CircularWidthFactorSecondary = r => 2 * r;
				// The cohesion term of the passive pressure, 2 c sqrt(Kp), over that width.
				CohesionResistance = CohesionResistanceSecondary = (fi, width, c) => 2 * c * Math.Sqrt(PassiveCoefficient(fi)) * width;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static double B(WorkModel model, bool LargeEccentricity = false)
			{
				// Every guard, including the circular one, returns -666.666 rather than throwing.
				if (model == null)
				{
					return -666.666;
				}

				if (model.FoundationModel == null)
				{
					return -666.666;
				}

				if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
				{
					return -666.666;
				}

				double B = 0;
				// Optimization values take precedence only when the optimization model exists and
				// its flag is set.
				if (model.OptimizationModal != null && model.OptimizationModal.IsOptimization)
				{
					B = model.OptimizationModal.B0;
				}
				else
				{
					B = model.FoundationModel.B;
				}

				// Only the large-eccentricity path rounds, to a 0.1 step in the direction of
				// IsRoundUp.
				if (!LargeEccentricity)
				{
					return B;
				}
				else
				{
					return RoundToStep(B, 0.1, model.DesignParamModel.Rounding.IsRoundUp);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static double L(WorkModel model, bool LargeEccentricity = false)
			{
				if (model == null)
				{
					return -666.666;
				}

				if (model.FoundationModel == null)
				{
					return -666.666;
				}

				if (model.FoundationModel.eConnectionType == EConnectionType.Circular)
				{
					return -666.666;
				}

				// A strip foundation gets L fixed at 1, with no rounding.
				if (model.FoundationModel.eConnectionType == EConnectionType.Strip)
				{
					return 1;
				}

				double L = 0;
				if (model.OptimizationModal != null && model.OptimizationModal.IsOptimization)
				{
					L = model.OptimizationModal.L0;
				}
				else
				{
					L = model.FoundationModel.L;
				}

				if (!LargeEccentricity)
				{
					return L;
				}
				else
				{
					return RoundToStep(L, 0.1, model.DesignParamModel.Rounding.IsRoundUp);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static double R(WorkModel model, bool LargeEccentricity = false)
			{
				if (model == null)
				{
					return -666.666;
				}

				if (model.FoundationModel == null)
				{
					return -666.666;
				}

				// R reverses the type guard of B and L: it is defined only for circular
				// foundations.
				if (model.FoundationModel.eConnectionType != EConnectionType.Circular)
				{
					return -666.666;
				}

				double R = 0;
				if (model.OptimizationModal != null && model.OptimizationModal.IsOptimization)
				{
					R = model.OptimizationModal.R0;
				}
				else
				{
					R = model.FoundationModel.R;
				}

				if (!LargeEccentricity)
				{
					return R;
				}
				else
				{
					return RoundToStep(R, 0.1, model.DesignParamModel.Rounding.IsRoundUp);
				}
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static double h(WorkModel model, bool LargeEccentricity = false)
			{
				if (model == null)
				{
					return -666.666;
				}

				if (model.FoundationModel == null)
				{
					return -666.666;
				}

				// Depth applies to every connection type, so there is no type guard here.
				double h = 0;

				if (model.OptimizationModal != null && model.OptimizationModal.IsOptimization)
				{
					h = model.OptimizationModal.h0;
				}
				else
				{
					h = model.FoundationModel.h;
				}

				if (!LargeEccentricity)
				{
					return h;
				}
				else
				{
					return RoundToStep(h, 0.1, model.DesignParamModel.Rounding.IsRoundUp);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static System.Collections.Generic.IList<double> Kp(WorkModel model)
            {
				if (model == null || model.SoilModel == null)
				{
					return null;
				}

				System.Collections.Generic.IList<double> KpList = new System.Collections.Generic.List<double>();

				foreach (var layer in model.SoilModel.CollectionSoilLayer)
                {
					// When passive resistance of soil is off, each layer still gets an entry of
					// -666.666, so list indices keep matching layer indices.
					KpList.Add(model.DesignParamModel.SlidingResistance.PassiveOfSoil ? PassiveCoefficient(layer.fi_by_Div(Yfi_Max(model))) : -666.666);
                }

				return KpList;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static System.Collections.Generic.IList<double> Ka(WorkModel model)
			{
				if (model == null || model.SoilModel == null)
				{
					return null;
				}

				System.Collections.Generic.IList<double> KaList = new System.Collections.Generic.List<double>();

				foreach (var layer in model.SoilModel.CollectionSoilLayer)
				{
					// Unlike Kp, the active coefficient is computed whatever the
					// passive-resistance setting.
					KaList.Add(ActiveCoefficient(layer.fi_by_Div(Yfi_Max(model))));
				}

				return KaList;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static System.Collections.Generic.IList<double> CohesionResistances(WorkModel model, bool LargeEccentricity)
            {
				if (model == null || model.SoilModel == null || model.FoundationModel == null)
				{
					return null;
				}

				System.Collections.Generic.IList<double> result = new System.Collections.Generic.List<double>();

				foreach (var layer in model.SoilModel.CollectionSoilLayer)
				{
					// Only cohesive layers contribute, so the result can be shorter than the layer
					// list, and it is empty when no layer is cohesive.
					if (layer.IsCohesion == true)
					{
						// The width is 2R for circular foundations and min(B, L) otherwise, taken
						// with the caller's rounding choice. For example, B = 2 and L = 3 give a
						// width of 2.
						result.Add(CohesionResistance(layer.fi_by_Div(Yfi_Max(model)), model.FoundationModel.eConnectionType == EConnectionType.Circular ? CircularWidthFactor(R(model, LargeEccentricity)) : RectangularWidthFactor(B(model, LargeEccentricity), L(model, LargeEccentricity)), layer.c_by_Div(Yc_Max(model))));
					}
				}

				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static System.Collections.Generic.IList<SoilPressure> PassivePressures(WorkModel model, double H, IDesignParameters slidingCheck)
            {
				System.Collections.Generic.IList<SoilPressure> result = new System.Collections.Generic.List<SoilPressure>();

				bool ActionsDesignCasesLoads = model.LoadsModel.DesignCasesLoads;

				SoilPressure soilPressure = new SoilPressure();
				// If the top of the passive zone is at or below |H|, the result is a single
				// all-zero entry.
				if (slidingCheck.Htop >= Math.Abs(H))
				{
					soilPressure.pT = 0;

					soilPressure.Zp = 0;

					soilPressure.pB = 0;

					soilPressure.Ep = 0;

					result.Add(soilPressure);
					return result;
				}

				soilPressure.pT = 0;

				// Likewise, a passive zone starting at or below the bottom of the first layer
				// yields one zero entry.
				double cumulativeThicknessLayer = model.SoilModel.CollectionSoilLayer.Count > 0 ? model.SoilModel.CollectionSoilLayer[0].H : 0;

				if (slidingCheck.Htop >= cumulativeThicknessLayer)
				{
					soilPressure.Zp = 0;

					soilPressure.pB = 0;

					soilPressure.Ep = 0;

					result.Add(soilPressure);
					return result;
				}

				// The loop indexes this list by layer, so it needs an entry for each layer
				// reached.
				System.Collections.Generic.IList<double> Kp = slidingCheck.K(model);
				int iLayer = 0;
				double zTop = 0;
				double zBot = 0;
				cumulativeThicknessLayer = 0;
				double qk = 0;
				double q = slidingCheck.q;
				do
				{
					// iN is 1 when IsWaterLevel_z is set, the layer is not the first, and its |Z|
					// exceeds the water level's |WaterLevel_z|; otherwise it is 0. It is passed to
					// Y_ewIndex_by_Div.
					int iN = model.SoilModel.IsWaterLevel_z && Math.Abs(model.SoilModel.WaterLevel_z) < Math.Abs(model.SoilModel.CollectionSoilLayer[iLayer].Z) && iLayer != 0 ? (1) : (0);
					soilPressure = new SoilPressure();
					zTop = cumulativeThicknessLayer;
					cumulativeThicknessLayer += model.SoilModel.CollectionSoilLayer.Count > iLayer ? model.SoilModel.CollectionSoilLayer[iLayer].H : 0;

					soilPressure.pT = iLayer == 0 ? 0 : qk;
					// Zp is the loaded height within this layer: the first layer starts at Htop
					// rather than 0, and the layer reaching H is cut at H. Example: layers 1.5 and
					// 2.0 thick, Htop 0.5 and H 2.5 give Zp 1.0, then 2.5 - 1.5 = 1.0.
					soilPressure.Zp = (cumulativeThicknessLayer >= H ? (iLayer == 0 ? H - slidingCheck.Htop : H - zTop) : (iLayer == 0 ? cumulativeThicknessLayer - slidingCheck.Htop : cumulativeThicknessLayer - zTop));
					// zBot accumulates factored vertical stress from layer to layer, so each pB
					// includes the weight of every layer above.
					zBot += LayerVerticalStress(model.DesignSettingModel.SetCombinationSetsDesignApproach[0].soil.Yy, model.SoilModel.CollectionSoilLayer.Count > iLayer ?
						(
						model.SoilModel.CollectionSoilLayer[iLayer].Y_ewIndex_by_Div(iN, Yy_Max(model))) :
						0,
						soilPressure.Zp);
					soilPressure.K = Kp[iLayer];
					soilPressure.pB = Kp[iLayer] * (zBot + model.DesignSettingModel.SetCombinationSetsDesignApproach[0].actionsGEO.GetYqneg(ActionsDesignCasesLoads) * q);
					// Ep is the trapezoid area between top and bottom pressure: pT 0, pB 30 and Zp
					// 2 give 30.
					soilPressure.Ep = ((soilPressure.pT + soilPressure.pB) / 2) * soilPressure.Zp;
					result.Add(soilPressure);
					// The walk stops once the cumulative thickness reaches |H|, or when the layers
					// run out.
					if (cumulativeThicknessLayer >= Math.Abs(H))
					{
						break;
					}
					// qk applies the next layer's coefficient to the same stress and becomes that
					// layer's pT, so the pressure steps at the boundary when the coefficient
					// changes.
					qk = (iLayer + 1 < Kp.Count ? Kp[iLayer + 1] : Kp.Count) * (zBot + model.DesignSettingModel.SetCombinationSetsDesignApproach[0].actionsGEO.GetYqneg(ActionsDesignCasesLoads) * q);
					iLayer++;
				} while (iLayer < model.SoilModel.CollectionSoilLayer.Count);

				return result;

			}

			/// <summary>
			/// Vertical stress added by one layer: unit weight times thickness, factored by the
			/// partial factor on soil weight.
			/// </summary>
			private static double LayerVerticalStress(double Yy, double gamma, double thickness)
			{
				return Yy * gamma * thickness;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static IDesignParameters GetDesignSlidingCheck(WorkModel model, bool IsLargeEccentricity)
            {
				System.Collections.Generic.IList<SoilPressure> Ep = null;

				DesignSlidingCheck slidingCheck = new DesignSlidingCheck();
				// Without passive resistance of soil, the passive zone starts at the surface.
				slidingCheck.Htop = model.DesignParamModel.SlidingResistance.PassiveOfSoil ? model.DesignParamModel.SlidingResistance.Htop : 0;
				slidingCheck.D = model.GeometryModel.Foundation.D;
				slidingCheck.k = 0;
				// Joint is the depth D less the foundation height h, with h rounded the same way
				// as the widths.
				slidingCheck.Joint = model.GeometryModel.Foundation.D - h(model, IsLargeEccentricity);
				slidingCheck.Htot = model.GeometryModel.Foundation.D;

				// Ep is built even when passive resistance is off, because Zp is read from it
				// below in either case.
				Ep = PassivePressures(model, slidingCheck.Htot, slidingCheck);
				if (model.DesignParamModel.SlidingResistance.PassiveOfSoil)
                {
					// The pressure sum per unit width is multiplied by B, or by R for circular
					// foundations. A NaN result becomes -666.666.
					slidingCheck.EpB = Enumerable.Sum(Ep, p => p.Ep) * (model.FoundationModel.eConnectionType != EConnectionType.Circular ? B(model, IsLargeEccentricity) : R(model, IsLargeEccentricity));
					if (double.IsNaN(slidingCheck.EpB))
					{
						slidingCheck.EpB = -666.666;
					}

					try
					{
						// pB takes the bottom pressure of the deepest layer reached; an empty list
						// falls back to 0.
						slidingCheck.pB = Ep[Ep.Count - 1].pB;
					}
					catch (ArgumentOutOfRangeException)
					{
						slidingCheck.pB = 0;
					}

					Ep = PassivePressures(model, slidingCheck.Htot, slidingCheck);
					// EpL repeats the sum for the L side (R again for circular foundations), and
					// Kp takes the deepest entry's coefficient.
					slidingCheck.EpL = Enumerable.Sum(Ep, p => p.Ep) * (model.FoundationModel.eConnectionType != EConnectionType.Circular ? L(model, IsLargeEccentricity) : R(model, IsLargeEccentricity));
					slidingCheck.Kp = Ep != null ? Ep[Ep.Count - 1].K : 0;
					if (double.IsNaN(slidingCheck.EpL))
					{
						slidingCheck.EpL = -666.666;
					}
				}

				try
				{
					slidingCheck.Zp = Ep[Ep.Count - 1].Zp;
				}
				catch (ArgumentOutOfRangeException)
				{
					slidingCheck.Zp = 0;
				}

				if (model.DesignParamModel.SlidingResistance.CohesionOfSoil)
				{
					// EpMin is set only when cohesion of soil is enabled, as the total of the
					// cohesive layers' resistances.
					slidingCheck.EpMin = Enumerable.Sum(CohesionResistances(model, IsLargeEccentricity));
					if (double.IsNaN(slidingCheck.EpMin))
					{
						slidingCheck.EpMin = -666.666;
					}
				}

				return slidingCheck;
			}
        }
    }
}
