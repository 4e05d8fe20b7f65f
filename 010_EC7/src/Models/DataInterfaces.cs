using System;
using System.Collections.Generic;
using BraveRex.Common;
using EC7;

namespace EC7.Models
{
	public class SoilData
	{
		public double H
		{
			get;
			set;
		}

		public double Yd
		{
			get;
			set;
		}

		public SoilData()
		{

		}


	}

	public class DesignRounding
	{
		public bool IsRoundUp { get; set; }
	}

	public class DesignLoad
	{
		public bool IsDefined { get; set; }
	}

	public class DesignParamModel : ModelBase
	{
		public DesignSlidingResistance SlidingResistance { get; set; }

		public DesignLargeEccentricity LargeEccentricity { get; set; }

		public DesignOptimization Optimization { get; set; }

		/// <summary>Whether the design dimensions are rounded up (else down) to their step.</summary>
		public DesignRounding Rounding { get; set; } = new DesignRounding();

		/// <summary>Whether a surface load is given for the design values.</summary>
		public DesignLoad Load { get; set; } = new DesignLoad();


	}
}

namespace EC7.Models
{
	/// <summary>
	/// Holds four action factors plus an isActive flag; the four getters never read isActive.
	/// </summary>
	public class OnActionsGEO
	{
		public double Ygneg { get; set; }

		public double Ygpos { get; set; }

		public double Yqneg { get; set; }

		public double Yqpos { get; set; }

		public bool isActive { get; set; }
		//
		// Podsumowanie:
		//     Metoda dla UWK
		//
		// Parametry:
		//   isDesign:
		//     if set to true, the resulting value is 1.0 for design purposes
		//
		// Zwraca:
		//     Współczynnik gamma_ggeo dla ujemnego oddziaływania stałego
		public double GetYgneg(bool isDesign)
		{
			// Any false value returns the stored Ygneg; a true value always returns 1.0, so the
			// stored factor never reaches design-purpose calculations.
			if (!isDesign)
			{
				return Ygneg;
			}
			return 1.0;
		}

		//
		// Podsumowanie:
		//     Metoda dla SGN i UWK
		//
		// Parametry:
		//   isDesign:
		//     if set to true, the resulting value is 1.0 for design purposes
		//
		// Zwraca:
		//     Współczynnik gamma_Ggeo dla dodatniego oddziaływania stałego
		public double GetYgpos(bool isDesign)
		{
			// Same rule as GetYgneg: the stored Ygpos is returned only when isDesign is false,
			// otherwise exactly 1.0.
			if (!isDesign)
			{
				return Ygpos;
			}
			return 1.0;
		}

		//
		// Podsumowanie:
		//     Metoda dla UWK
		//
		// Parametry:
		//   isDesign:
		//     if set to true, the resulting value is 1.0 for design purposes
		//
		// Zwraca:
		//     Współczynnik gamma_Qgeo dla ujemnego oddziaływania zmiennego
		public double GetYqneg(bool isDesign)
		{
			// The stored Yqneg is returned only when isDesign is false; a call with true yields
			// 1.0 whatever Yqneg holds.
			if (!isDesign)
			{
				return Yqneg;
			}
			return 1.0;
		}

		//
		// Podsumowanie:
		//     Metoda dla SGN i UWK
		//
		// Parametry:
		//   isDesign:
		//     if set to true, the resulting value is 1.0 for design purposes
		//
		// Zwraca:
		//     Współczynnik gamma_Qgeo dla dodatniego oddziaływania zmiennego
		public double GetYqpos(bool isDesign)
		{
			// The stored Yqpos is returned only when isDesign is false; with true the result is
			// 1.0, e.g. Yqpos = 1.3 still gives 1.0.
			if (!isDesign)
			{
				return Yqpos;
			}
			return 1.0;
		}

		// The combinations read the same factors under the names of the actions they scale, as the
		// design settings fill them: unfavourable permanent (Ygneg), favourable permanent (Ygpos)
		// and unfavourable variable (Yqneg).
		public double DeadGEO(bool isDesign) => GetYgneg(isDesign);

		public double DeadFavourableGEO(bool isDesign) => GetYgpos(isDesign);

		public double VariableGEO(bool isDesign) => GetYqneg(isDesign);

		public double GetYq(bool isDesign) => GetYqneg(isDesign);
	}

	public class SoilParameters
	{
		public bool isActive { get; set; }

		public double Yfi { get; set; }

		public double Yc { get; set; }

		public double Ycu { get; set; }

		public double Yqu { get; set; }

		public double Yy { get; set; }
	}

	public class Factors
	{
		public bool isActive { get; set; }

		public double YRv { get; set; }

		public double YRh { get; set; }

	}

	public class OnActionsUPL
	{
		public double YGdst { get; set; }

		public double YGstb { get; set; }

		public double YQdst { get; set; }

		public bool isActive { get; set; }
	}

	public partial class DesignSettingModel : ModelBase
	{
		public int Index { get; set; }

		public string Name { get; set; }

		public EDesignApproach DesignApproach { get; set; }

		public LoadCombinationsAccording According { get; set; }

		public bool MethodAB { get; set; }

		public List<setCombinationSetsDesignApproach> SetCombinationSetsDesignApproach { get; set; }

		/// <summary>
		/// Chains to the constructor taking an EDesignApproach, so a model built without arguments
		/// starts with DesignApproach set to Undefined.
		/// </summary>
		public DesignSettingModel()
			: this(EDesignApproach.Undefined)
		{
		}

		public DesignSettingModel(EDesignApproach designApproach)
		{
			DesignApproach = designApproach;
			SetCombinationSetsDesignApproach = new List<setCombinationSetsDesignApproach>();
		}
	}
}
