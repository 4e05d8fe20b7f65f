/*
 * Builds load combinations for limit-state checks. Each method reads action values from qEx and
 * psi factors from pai_yq and returns a SafetyCombination: its Value is a weighted sum, and its
 * combination strings record the terms of that sum as text. Flags in
 * DataLoadsCombinationsAccording select the case. Cases are tested in order and the first active
 * one fills the result, so later cases never run once an earlier one matches; when none is active,
 * the SafetyCombination is returned as its constructor left it. A priority or fixed-value flag
 * switches the permanent term from GetPermanentAction to GetFixedAction.
 */
using EC7.Models;

namespace EC7.Calculation
{
	public static partial class Calc
	{
		public static partial class CalcLoadsModel
		{
			/// <summary>
			/// Combines up to four weighted terms. yEsup1 weights the permanent or fixed action. In
			/// case A, yEsup2, yEsup3 and yEsup4 weight the variable action multiplied by psi
			/// factor A, by nothing, and by psi factor C.
			/// </summary>
			private static SafetyCombination CalculateStateLimit610aSet12_2(double yEsup1, double yEsup2, double yEsup3, double yEsup4, CorrelationSafetyFactors pai_yq, OnActionsGEO qEx, bool NotVSurface, LoadCombinationsAccording DataLoadsCombinationsAccording, bool PriorityFixedValue)
			{
				SafetyCombination safetyCombination = new SafetyCombination();
				// Applied only in the last case and only when the fixed value is not chosen. For
				// example, a permanent action of 20 with yEsup1 of 1.35 adds 1.35 * 0.85 * 20 =
				// 22.95 to Value.
				double reduction = 0.85;
				if (IsCaseActiveA(DataLoadsCombinationsAccording))
				{
					// All four life slots repeat the psi-A term, while Value adds that term once
					// through yEsup2. The texts list the action and psi factor but not the yEsup
					// multipliers.
					safetyCombination.Value = yEsup1 * (!PriorityFixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup2 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorA(pai_yq) + yEsup3 * GetVariableAction(qEx, NotVSurface) + yEsup4 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorC(pai_yq);
					safetyCombination.combination.Dead = (!PriorityFixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)).ToString();
					// double.ToString follows the current culture, so the decimal separator in
					// these texts depends on the machine's settings; 0.85 may appear as 0,85.
					string text = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorA(pai_yq).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					SetWindText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString());
					SetSnowText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorC(pai_yq).ToString());
					// Returning here keeps case B and the 610b case from overwriting this result.
					return safetyCombination;
				}
				if (IsCaseActiveB(DataLoadsCombinationsAccording))
				{
					// Case B drops the yEsup4 term, takes the yEsup2 term from qEx.GetYqneg
					// instead of the variable action, and applies psi factor B to the yEsup3 term.
					// The snow text is set empty to match the missing snow term.
					safetyCombination.Value = yEsup1 * (!PriorityFixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup2 * qEx.GetYqneg(NotVSurface) * GetPsiFactorA(pai_yq) + yEsup3 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorB(pai_yq);
					SetDeadText(safetyCombination.combination, (!PriorityFixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)).ToString());
					string text = qEx.GetYqneg(NotVSurface).ToString() + " * " + GetPsiFactorA(pai_yq).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					SetWindText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorB(pai_yq).ToString());
					SetSnowText(safetyCombination.combination, "");
					return safetyCombination;
				}
				// This case is tested on the isActive610b flag itself and has no early return, so
				// it falls through to the shared return below.
				if (DataLoadsCombinationsAccording.isActive610b)
				{
					safetyCombination.Value = yEsup1 * (!PriorityFixedValue ? reduction * GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup2 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorA(pai_yq) + yEsup3 * GetVariableAction(qEx, NotVSurface) + yEsup4 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorC(pai_yq);
					string deadText;
					// The dead text shows the 0.85 factor only when it enters Value; with
					// PriorityFixedValue set, the text is just the fixed action.
					if (PriorityFixedValue)
					{
						deadText = GetFixedAction(qEx, NotVSurface).ToString();
					}
					else
					{
						deadText = reduction.ToString() + " * " + GetPermanentAction(qEx, NotVSurface).ToString();
					}
					SetDeadText(safetyCombination.combination, deadText);
					string text = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorA(pai_yq).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					safetyCombination.combination.Wind = GetVariableAction(qEx, NotVSurface).ToString();
					SetSnowText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + pai_yq.PsiOS.ToString());
				}
				return safetyCombination;
			}

			/// <summary>
			/// Same pattern with the yEsup5 to yEsup8 multipliers. In case A, the permanent term is
			/// followed by the variable action times psi factors A and B, and then by a plain
			/// variable term on yEsup8.
			/// </summary>
			private static SafetyCombination CalculateStateLimit610bSet3_2(double yEsup5, double yEsup6, double yEsup7, double yEsup8, CorrelationSafetyFactors pai_yq, OnActionsGEO qEx, bool NotVSurface, LoadCombinationsAccording DataLoadsCombinationsAccording, bool FixedValue)
			{
				SafetyCombination safetyCombination = new SafetyCombination();
				double reduction = 0.85;
				if (IsCaseActiveA(DataLoadsCombinationsAccording))
				{
					safetyCombination.Value = yEsup5 * (!FixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup6 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorA(pai_yq) + yEsup7 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorB(pai_yq) + yEsup8 * GetVariableAction(qEx, NotVSurface);
					// With FixedValue set, the dead text reads GetYgpos directly, the same
					// factor GetFixedAction gives the sum.
					safetyCombination.combination.Dead = (!FixedValue ? GetPermanentAction(qEx, NotVSurface) : qEx.GetYgpos(NotVSurface)).ToString();
					// The life texts name pai_yq.PsiOE, and the wind text names pai_yq.PsiOW.
					string text = GetVariableAction(qEx, NotVSurface).ToString() + " * " + pai_yq.PsiOE.ToString();
					SetLife4Text(safetyCombination.combination, text);
					safetyCombination.combination.Life3 = text;
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					SetWindText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + pai_yq.PsiOW.ToString());
					SetSnowText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString());
					return safetyCombination;
				}
				// The second case is tested on the isActive610a flag itself. Its Value has no
				// yEsup7 term, applies pai_yq.PsiOE to the yEsup6 term and psi factor C to the
				// yEsup8 term, and its wind text is emptied.
				if (DataLoadsCombinationsAccording.isActive610a)
				{
					safetyCombination.Value = yEsup5 * (!FixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup6 * GetVariableAction(qEx, NotVSurface) * pai_yq.PsiOE + yEsup8 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorC(pai_yq);
					SetDeadText(safetyCombination.combination, (!FixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)).ToString());
					string text = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorA(pai_yq).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					SetWindText(safetyCombination.combination, "");
					SetSnowText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + pai_yq.PsiOS.ToString());
					return safetyCombination;
				}
				if (IsCaseActiveC(DataLoadsCombinationsAccording))
				{
					// Case C keeps case A's four terms but scales the permanent action by
					// reduction when FixedValue is false, then falls through to the final return.
					safetyCombination.Value = yEsup5 * (!FixedValue ? reduction * GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup6 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorA(pai_yq) + yEsup7 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorB(pai_yq) + yEsup8 * GetVariableAction(qEx, NotVSurface);
					string deadText;
					if (FixedValue)
					{
						deadText = GetFixedAction(qEx, NotVSurface).ToString();
					}
					else
					{
						deadText = reduction.ToString() + " * " + GetPermanentAction(qEx, NotVSurface).ToString();
					}
					safetyCombination.combination.Dead = deadText;
					string text = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorA(pai_yq).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					SetWindText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + pai_yq.PsiOW.ToString());
					SetSnowText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString());
				}
				// Reached after case C, or when no case is active; in the latter case nothing on
				// the object has been set here.
				return safetyCombination;
			}

			/// <summary>
			/// Unlike the two methods above, cases A and B take the yEsup5 term from qEx.GetYgneg
			/// unless FixedValue is set, while case C uses 0.85 times GetPermanentAction.
			/// </summary>
			private static SafetyCombination CalculateStateLimit610bSet3_4(double yEsup5, double yEsup6, double yEsup7, double yEsup8, CorrelationSafetyFactors pai_yq, OnActionsGEO qEx, bool NotVSurface, LoadCombinationsAccording DataLoadsCombinationsAccording, bool FixedValue)
			{
				SafetyCombination safetyCombination = new SafetyCombination();
				double reduction = 0.85;
				if (IsCaseActiveA(DataLoadsCombinationsAccording))
				{
					// Case A sums three terms: yEsup5 on the permanent part, yEsup6 on the plain
					// variable action, and yEsup7 on the variable action times PsiOW. yEsup8 does
					// not enter this case.
					safetyCombination.Value = yEsup5 * (!FixedValue ? qEx.GetYgneg(NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup6 * GetVariableAction(qEx, NotVSurface) + yEsup7 * GetVariableAction(qEx, NotVSurface) * pai_yq.PsiOW;
					SetDeadText(safetyCombination.combination, (!FixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)).ToString());
					// The life texts carry the bare variable action with no psi factor, matching
					// the unfactored yEsup6 term.
					string text = GetVariableAction(qEx, NotVSurface).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					SetWindText(safetyCombination.combination, GetVariableAction(qEx, NotVSurface).ToString() + " * " + pai_yq.PsiOW.ToString());
					SetSnowText(safetyCombination.combination, "");
					return safetyCombination;
				}
				if (IsCaseActiveB(DataLoadsCombinationsAccording))
				{
					// Case B leaves out yEsup6, so all four life texts are set empty and only the
					// wind and snow texts carry psi factors B and C.
					safetyCombination.Value = yEsup5 * (!FixedValue ? qEx.GetYgneg(NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup7 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorB(pai_yq) + yEsup8 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorC(pai_yq);
					SetDeadText(safetyCombination.combination, (!FixedValue ? GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)).ToString());
					SetLife4Text(safetyCombination.combination, "");
					SetLife3Text(safetyCombination.combination, "");
					safetyCombination.combination.Life2 = "";
					SetLife1Text(safetyCombination.combination, "");
					safetyCombination.combination.Wind = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorB(pai_yq).ToString();
					safetyCombination.combination.Snow = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorC(pai_yq).ToString();
					return safetyCombination;
				}
				if (IsCaseActiveC(DataLoadsCombinationsAccording))
				{
					// Case C has no snow term, so its snow text is emptied. For example, with
					// FixedValue false, a permanent action of 10, a variable action of 4, psi
					// factor B of 0.6 and all multipliers at 1, Value is 8.5 + 4 + 2.4 = 14.9.
					safetyCombination.Value = yEsup5 * (!FixedValue ? reduction * GetPermanentAction(qEx, NotVSurface) : GetFixedAction(qEx, NotVSurface)) + yEsup6 * GetVariableAction(qEx, NotVSurface) + yEsup7 * GetVariableAction(qEx, NotVSurface) * GetPsiFactorB(pai_yq);
					string deadText;
					if (FixedValue)
					{
						deadText = GetFixedAction(qEx, NotVSurface).ToString();
					}
					else
					{
						deadText = reduction.ToString() + " * " + GetPermanentAction(qEx, NotVSurface).ToString();
					}
					SetDeadText(safetyCombination.combination, deadText);
					string text = GetVariableAction(qEx, NotVSurface).ToString();
					SetLife4Text(safetyCombination.combination, text);
					SetLife3Text(safetyCombination.combination, text);
					SetLife2Text(safetyCombination.combination, text);
					SetLife1Text(safetyCombination.combination, text);
					safetyCombination.combination.Wind = GetVariableAction(qEx, NotVSurface).ToString() + " * " + GetPsiFactorB(pai_yq).ToString();
					SetSnowText(safetyCombination.combination, "");
				}
				// Returns the case C result, or the new object unchanged when none of cases A, B
				// or C is active.
				return safetyCombination;
			}
		}
	}
}
