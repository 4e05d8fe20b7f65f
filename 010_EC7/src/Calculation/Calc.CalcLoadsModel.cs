/*
 * Turns the load records of one column into the numbers a combination check needs, builds
 * foundation self-weight from geometry, and forms combination values with a readable text of each
 * term. Each load helper filters the collection with a category predicate (IsDeadLoad, IsLifeLoad,
 * IsWindLoad, IsSnowLoad) and reads one force component (V, My, Mx, Hx or Hy) at the given column
 * index. Some helpers return a single sum; others return a list of candidate values. All members
 * are static and keep no shared state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EC7.Models;

namespace EC7.Calculation
{
	public static partial class Calc
	{
		public static partial class CalcLoadsModel
		{

                            #region Static private methods

            #region Статический метод связанный с заполнения коллекции нагрузок для расчета вариаций

		        /// <summary>
		        /// Picks the component named by force from each filtered load and adds them up. A
		        /// force value outside the five handled ones falls through to 0.
		        /// </summary>
		        private static double TrySumActiveLoads(ObservableCollection<Load> dict, Int32 columnIndex, EForces force)
		        {
			        // The try covers the column lookup, so any index problem that surfaces as
			        // ArgumentOutOfRangeException is handled here.
			        try
			        {
				        // Only the permanent (dead) loads are summed. With none the sum is 0.
				        if (force == EForces.V)
				        {
					        return dict.Where(IsDeadLoad).Sum(item => item.CollectionColumnLoads[columnIndex].V);
				        }
				        if (force == EForces.My)
				        {
					        return dict.Where(IsDeadLoad).Sum(item => item.CollectionColumnLoads[columnIndex].My);
				        }
				        if (force == EForces.Mx)
				        {
					        return dict.Where(IsDeadLoad).Sum(item => item.CollectionColumnLoads[columnIndex].Mx);
				        }
				        if (force == EForces.Hx)
				        {
					        return dict.Where(IsDeadLoad).Sum(item => item.CollectionColumnLoads[columnIndex].Hx);
				        }
				        if (force == EForces.Hy)
				        {
					        return dict.Where(IsDeadLoad).Sum(item => item.CollectionColumnLoads[columnIndex].Hy);
				        }
				        return 0;
			        }
			        catch (ArgumentOutOfRangeException ex)
			        {
				        // A column index the indexer rejects with ArgumentOutOfRangeException
				        // gives 0 rather than an exception. Other exception types still propagate.
				        return 0;
			        }
		        }

                /// <summary>
                /// Заполнение коллекции нагрузок для расчета вариаций
                /// </summary>
                private static List<double> GetLoadVariations(ObservableCollection<Load> dict, ELifeLoadsAct act, Int32 columnIndex, EForces force)
                {
	                // Returns the candidate values for the variable loads at one column, in a
	                // shape chosen by act. An act value outside the three cases returns an empty
	                // list.
	                var result = new List<double>();
			       
							// lst is a deferred query, so Count() and ElementAt() below re-run the
							// IsLifeLoad filter each time they are called.
							var lst = dict.Where(IsLifeLoad);
							// With no matching loads the list holds a single 0, so callers always
							// get at least one value.
							if (lst.Count() == 0) {result.Add(0); return result;}

							switch (act)
							{
								// One entry per load, in collection order. For an unhandled force
								// value nothing is added, which can leave the list empty.
								case ELifeLoadsAct.Independently:

									foreach (var item in lst)
									{
										if (force == EForces.V)
										{
											result.Add(item.CollectionColumnLoads[columnIndex].V);
										}
										else if (force == EForces.My)
										{
											result.Add(item.CollectionColumnLoads[columnIndex].My);
										}
										else if (force == EForces.Mx)
										{
											result.Add(item.CollectionColumnLoads[columnIndex].Mx);
										}
										else if (force == EForces.Hx)
										{
											result.Add(item.CollectionColumnLoads[columnIndex].Hx);
										}
										else if (force == EForces.Hy)
										{
											result.Add(item.CollectionColumnLoads[columnIndex].Hy);
										}
									}

									break;
								// Exactly one entry: the sum of the component over all the
								// filtered loads.
								case ELifeLoadsAct.SameTime:

									if (force == EForces.V)
									{
										result.Add(lst.Sum(item => item.CollectionColumnLoads[columnIndex].V));
									}
									else if (force == EForces.My)
									{
										result.Add(lst.Sum(item => item.CollectionColumnLoads[columnIndex].My));
									}
									else if (force == EForces.Mx)
									{
										result.Add(lst.Sum(item => item.CollectionColumnLoads[columnIndex].Mx));
									}
									else if (force == EForces.Hx)
									{
										result.Add(lst.Sum(item => item.CollectionColumnLoads[columnIndex].Hx));
									}
									else if (force == EForces.Hy)
									{
										result.Add(lst.Sum(item => item.CollectionColumnLoads[columnIndex].Hy));
									}

									break;
								// One entry per non-empty subset of the loads. Each entry is the
								// sum of the chosen loads' components.
								case ELifeLoadsAct.NotNecessarilySameTime:

									// max is the number of non-empty subsets. For example, 3 loads
									// give 2^3 - 1 = 7 subsets, and n runs from 1 to 7.
									var max = (int)(Math.Pow(2, lst.Count()) - 1);
									for (byte n = 1; n < max+1; n++)
									{
										var m = 0.0; 
										// The bits of n mark which loads are in the subset. For
										// example, n = 5 (binary 101) picks loads 0 and 2, so m =
										// load0 + load2.
										var ba = new BitArray(new byte[] { n });
										// Only the lowest four bits of n are examined, so only the
										// first four loads can be selected. Because n is at most
										// 2^count - 1, bits at or above count are always clear,
										// and ElementAt is never called past the end.
										ba.Length = 4;
										for (var i = 0; i < ba.Length; i++)
										{
											if (ba[i])
											{
												if (force == EForces.V)
												{
													m += lst.ElementAt(i).CollectionColumnLoads[columnIndex].V;
												}
												else if (force == EForces.My)
												{
													m += lst.ElementAt(i).CollectionColumnLoads[columnIndex].My;
												}
												else if (force == EForces.Mx)
												{
													m += lst.ElementAt(i).CollectionColumnLoads[columnIndex].Mx;
												}
												else if (force == EForces.Hx)
												{
													m += lst.ElementAt(i).CollectionColumnLoads[columnIndex].Hx;
												}
												else if (force == EForces.Hy)
												{
													m += lst.ElementAt(i).CollectionColumnLoads[columnIndex].Hy;
												}
											}
										}
										// An entry is added for every subset, even when force
										// matches none of the branches and m stays 0.
										result.Add(m);
									}
									break;
							}
					return result;
                }

                /// <summary>
                /// Returns one component value per load that passes IsWindLoad, in collection
                /// order. With no such loads it returns a single 0.
                /// </summary>
                private static List<double> GetActiveLoadValues(ObservableCollection<Load> dict, Int32 columnIndex, EForces force)
				        {
					        var result = new List<double>();
					        var lst = dict.Where(IsWindLoad);
					        if (lst.Count() == 0) { result.Add(0); return result; }
					        foreach (var item in lst)
					        {
						        if (force == EForces.V)
						        {
							        result.Add(item.CollectionColumnLoads[columnIndex].V);
						        }
						        else if (force == EForces.My)
						        {
							        result.Add(item.CollectionColumnLoads[columnIndex].My);
						        }
						        else if (force == EForces.Mx)
						        {
							        result.Add(item.CollectionColumnLoads[columnIndex].Mx);
						        }
						        else if (force == EForces.Hx)
						        {
							        result.Add(item.CollectionColumnLoads[columnIndex].Hx);
						        }
						        else if (force == EForces.Hy)
						        {
							        result.Add(item.CollectionColumnLoads[columnIndex].Hy);
						        }
					        }

					        return result;
				        }
                
                /// <summary>
                /// Adds the component over the loads that pass IsSnowLoad. An empty set sums to 0.
                /// Unlike TrySumActiveLoads, an out-of-range column index is not caught here.
                /// </summary>
                private static double SumActiveLoads(ObservableCollection<Load> dict, Int32 columnIndex, EForces force)
                {
	                var lst = dict.Where(IsSnowLoad);
	                if (force == EForces.V)
	                {
		                return lst.Sum(item => item.CollectionColumnLoads[columnIndex].V);
	                }
					if (force == EForces.My)
					{
						return lst.Sum(item => item.CollectionColumnLoads[columnIndex].My);
					}
					if (force == EForces.Mx)
					{
						return lst.Sum(item => item.CollectionColumnLoads[columnIndex].Mx);
					}
					if (force == EForces.Hx)
					{
						return lst.Sum(item => item.CollectionColumnLoads[columnIndex].Hx);
					}
					if (force == EForces.Hy)
					{
						return lst.Sum(item => item.CollectionColumnLoads[columnIndex].Hy);
					}
					// Reached only for a force value outside the five handled ones.
					return 0;
                }

                #endregion

			    #region Статический метод расчета комбинации евро

			    /// <summary>
			    /// Plain sum of three terms, for example 1 + 2 + 3 = 6.
			    /// </summary>
			    private static double AddValues(double first, double second, double third)
			    {
				    return first + second + third;
			    }
			    /// <summary>
			    /// Returns second*fourth + first*third*fifth*sixth. For example, with arguments 1
			    /// to 6 this gives 2*4 + 1*3*5*6 = 8 + 90 = 98.
			    /// </summary>
			    private static double CombineProducts(double first, double second, double third, double fourth, double fifth, double sixth)
			    {
				    return second * fourth + first * third * fifth * sixth;
			    }
		        /// <summary>
		        /// Self-weight is unitWeight times the concrete volume worked out from the geometry
		        /// for the foundation type.
		        /// </summary>
		        private static double GetFoundationWeight(double unitWeight, GeometryModel geometry)
			    {
				    if (geometry.FoundationType == EFoundationType.Stepped)
				    {
					    // Stepped: L*B*h1 plus B*L1*(h - h1). For example, L=2, B=2, h=1,
					    // h1=0.6, L1=1 gives 2*2*0.6 + 2*1*0.4 = 3.2, then times unitWeight.
					    return unitWeight * (geometry.L * geometry.B * geometry.h1 + geometry.B * geometry.L1 * (geometry.h - geometry.h1));
				    }
				    if (geometry.FoundationType == EFoundationType.Trapezoidal)
				    {
					    // Trapezoidal: h*(B1*L1 + L*B)/2 times unitWeight. For example, h=1,
					    // B1=1, L1=1, L=2, B=2 gives 1*(1 + 4)/2 = 2.5.
					    return unitWeight * geometry.h * (geometry.B1 * geometry.L1 + geometry.L * geometry.B) / 2;
				    }
				    // Any foundation type other than Stepped or Trapezoidal gives a weight of 0.
				    return 0;
	        }
			    #endregion

            #region Static private method of load combinations

            /// <summary>
            /// Builds one combination value and a text record of its terms. The three options are
            /// tested in the order 610, 610a, 610b, and the first active one wins.
            /// iftestforPsiOneEqualsQuants switches the permanent term from DeadGEO to
            /// DeadFavourableGEO. Wind and snow are both taken from VariableGEO, scaled by PsiOW
            /// and PsiOS.
            /// </summary>
            private static SafetyCombination
                BuildSafetyCombination(double permanentFactor, double variableFactor, double windFactor, double snowFactor,
                    CorrelationSafetyFactors correlationCoefs,
                    OnActionsGEO geo,
                    bool variable, LoadCombinationsAccording selectioncombinations, bool iftestforPsiOneEqualsQuants)
            {
	            var combination = new SafetyCombination();
                // 0.85 is the reduction applied to DeadGEO in option 610b only, and only when the
                // favourable dead value is not used.
                var value = 0.85;

                // Worked example: permanentFactor 1.35, dead 100, variableFactor 1.5, variable 20,
                // windFactor 1.5, PsiOW 0.6, snowFactor 0 gives 135 + 30 + 18 + 0 = 183.
                if (selectioncombinations.isActive610)
				{
                    combination.Value =
                        permanentFactor * (!iftestforPsiOneEqualsQuants ? geo.DeadGEO(variable) : geo.DeadFavourableGEO(variable)) +
                        variableFactor * geo.VariableGEO(variable) +
                        windFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOW +
                        snowFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOS;
                    // The text fields hold the unscaled base values and their psi factors, not the
                    // partial factors. Doubles are formatted with the current culture's ToString.
                    combination.combination.Dead =
                        (!iftestforPsiOneEqualsQuants ? geo.DeadGEO(variable) : geo.DeadFavourableGEO(variable)).ToString();
                    // Life1 to Life4 share the same text, assigned in a chained
                    // assignment.
                    combination.combination.Life4 = combination.combination.Life2 = combination.combination.Life3 =
                        combination.combination.Life1 = geo.VariableGEO(variable).ToString();
                    // Wind text reads as the base value, "*", then PsiOW, for example "20*0.6".
                    combination.combination.Wind = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOW;
                    combination.combination.Snow = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOS;
					return combination;					
                }

                // Reached only when 610 is not active.
                if (selectioncombinations.isActive610a)
                {
                    // The second option also scales the variable term by PsiOE.
                    combination.Value =
                        permanentFactor * (!iftestforPsiOneEqualsQuants ? geo.DeadGEO(variable) : geo.DeadFavourableGEO(variable)) +
                        variableFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOE +
                        windFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOW +
                        snowFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOS;
                    combination.combination.Dead =
                        (!iftestforPsiOneEqualsQuants ? geo.DeadGEO(variable) : geo.DeadFavourableGEO(variable)).ToString();
                    combination.combination.Life4 = combination.combination.Life2 = combination.combination.Life3 =
                        combination.combination.Life1 = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOE;
                    combination.combination.Wind = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOW;
                    combination.combination.Snow = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOS;
					return combination;
                }

                // Reached only when neither 610 nor 610a is active. This branch returns through
                // the final return below.
                if (selectioncombinations.isActive610b)
                {
                    combination.Value =
                        permanentFactor * (!iftestforPsiOneEqualsQuants ? value * geo.DeadGEO(variable) : geo.DeadFavourableGEO(variable)) +
                        variableFactor * geo.VariableGEO(variable) +
                        windFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOW +
                        snowFactor * geo.VariableGEO(variable) * correlationCoefs.PsiOS;
                    // The Dead text shows "0.85*" before the dead value only when the reduction
                    // was applied to Value.
                    combination.combination.Dead = iftestforPsiOneEqualsQuants
                        ? geo.DeadFavourableGEO(variable).ToString()
                        : value + "*" + geo.DeadGEO(variable);
                    combination.combination.Life4 = combination.combination.Life2 = combination.combination.Life3 =
                        combination.combination.Life1 = geo.VariableGEO(variable).ToString();
                    combination.combination.Wind = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOW;
                    combination.combination.Snow = geo.VariableGEO(variable) + "*" + correlationCoefs.PsiOS;
                }

                // When no option is active, the combination is returned as freshly constructed,
                // with none of its fields set here.
                return combination;
            }
            #endregion

            #endregion
		}
	}
}
