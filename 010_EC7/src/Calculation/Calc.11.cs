/*
 * Builds load-combination results for three load cases, choosing the formula from the code set in
 * Specifications.DataManager.AnCodesSet. Each method reads loads from an OnActionsGEO object
 * through GetYgpos, GetYgneg, GetXpos and GetXk, passing the same isdesign flag to every getter.
 * It multiplies them by the given partial factors and, in some branches, by a combination factor
 * from CorrelationSafetyFactors, then sums them into SafetyCombination.Value. Each branch also
 * fills text fields such as Dead, Live, Snow, Wind and Life1 to Life3, so the result carries both
 * the sum and a readable breakdown. The code-set settings are read again on every call, so
 * changing them between calls changes the formula used.
 */
using EC7.Models;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media.Media3D;
using GeoSoilDatabase;
using System.Xml.Serialization;
using System.Windows;
using BraveRex.Common;
using BraveRex.TechnicalDrawing;
using EC7.Common;
using EC7.Views;

namespace EC7.Calculation {
    public static partial class Calc {
        public static partial class CalcLoadsModel {
            /// <summary>
            /// Builds the first load case. In DIN and EN the permanent load is Ygpos when the
            /// effect is unfavourable and Ygneg otherwise, and PsiOE scales the variable term. SNIP
            /// and the default branch instead reduce Ygpos by 0.85 when favourable and put the psi
            /// factor on the Xk term. Example for DIN: gammaG 1.35, Ygpos 10, gammaQ 1.5, Xpos 4,
            /// PsiOE 0.7, gammaA 1.0, Xk 2 gives 13.5 + 4.2 + 2 = 19.7. Every branch dereferences
            /// settingLoads and correlationSafetyFactors, so null for either throws
            /// NullReferenceException.
            /// </summary>
            static SafetyCombination CalcComb(double gammaG, double gammaQ, double gammaA, double psiA,
CorrelationSafetyFactors correlationSafetyFactors, OnActionsGEO settingLoads, bool unfavourableeffect,
LoadCombinationsAccording isActive, bool isdesign) {
                // Every branch below, the default included, replaces this instance with a new one,
                // so the returned object always comes from the chosen branch.
                SafetyCombination comb = new SafetyCombination();

                // The match is exact and case-sensitive; any other value, null included, falls to
                // the default branch.
                switch (Specifications.DataManager.AnCodesSet) {
                    case "DIN":
                        comb = new SafetyCombination();
                        // The DIN and EN branches compute the same sum and labels. The gammas
                        // multiply the loads only in Value, while the text fields below record the
                        // loads without them.
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : settingLoads.GetYgneg(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign) * correlationSafetyFactors.PsiOE
                            + gammaA * settingLoads.GetXk(isdesign);
                        // Dead repeats the same unfavourable/favourable choice as the sum, so the
                        // label shows the permanent term actually used.
                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : settingLoads.GetYgneg(isdesign)).ToString();
                        // Live joins the Xpos value, a localized label and PsiOE as text, e.g. "4"
                        // + label + "0.7". The numbers are formatted with the current culture.
                        comb.combination.Live = settingLoads.GetXpos(isdesign).ToString() + Header.LocalizedDisplayName(283) +
                            correlationSafetyFactors.PsiOE;
                        comb.combination.Wind = "";
                        // The Life fields are cleared only when isActive is DIN; in other modes
                        // they keep whatever a new SafetyCombination holds.
                        if (isActive == LoadCombinationsAccording.DIN)
                            comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        break;
                    case "EN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : settingLoads.GetYgneg(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign) * correlationSafetyFactors.PsiOE
                            + gammaA * settingLoads.GetXk(isdesign);
                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : settingLoads.GetYgneg(isdesign)).ToString();
                        comb.combination.Live = settingLoads.GetXpos(isdesign).ToString() + Header.LocalizedDisplayName(283) +
                            correlationSafetyFactors.PsiOE;
                        comb.combination.Wind = "";
                        if (isActive == LoadCombinationsAccording.DIN)
                            comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        break;
                    case "SNIP":
                        // Russia puts PsiOE on the accidental term, and any other setting uses
                        // PsiOS; this is the only difference between the two SNIP branches of this
                        // method.
                        if (Specifications.DataManager.SetSpecifications == "Russia") {
                            comb = new SafetyCombination();
                            // A favourable permanent action is taken as 85 % of Ygpos instead of
                            // reading Ygneg.
                            double YfSnip = 0.85;
                            comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                                + gammaQ * settingLoads.GetXpos(isdesign)
                                + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                            comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                            // The Snow text is built the same way whatever unfavourableeffect is:
                            // the 0.85 factor, a localized label and Xpos.
                            comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                            comb.combination.Wind = "";
                            comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        }
                        else {
                            comb = new SafetyCombination();
                            double YfSnip = 0.85;
                            // Example with unfavourableeffect false: gammaG 1.1, Ygpos 10, gammaQ
                            // 1.2, Xpos 4, gammaA 1.0, Xk 2, PsiOS 0.9 gives 1.1·8.5 + 4.8 + 1.8 =
                            // 15.95.
                            comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                                + gammaQ * settingLoads.GetXpos(isdesign)
                                + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOS;

                            comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                            comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                            comb.combination.Wind = "";
                            comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        }
                        break;
                    // CHN has no accidental term, so gammaA and Xk are not read, and only the
                    // variable term carries PsiOE.
                    case "CHN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : settingLoads.GetYgneg(isdesign)) + gammaQ * settingLoads.GetXpos(isdesign) * correlationSafetyFactors.PsiOE;
                        // When the effect is favourable, Dead is empty, although Ygneg still
                        // enters the sum.
                        comb.combination.Dead = unfavourableeffect ? settingLoads.GetYgpos(isdesign).ToString() : "";
                        // Here the Xpos value goes into Wind rather than Live.
                        comb.combination.Wind = settingLoads.GetXpos(isdesign).ToString();
                        comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        break;
                    // The default branch uses the SNIP formula with PsiOE, but labels the variable
                    // term as Live instead of Snow.
                    default:
                        double YfSnip1 = 0.85;
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip1 * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip1 * settingLoads.GetYgpos(isdesign)).ToString();
                        comb.combination.Live = settingLoads.GetXpos(isdesign) + Header.LocalizedDisplayName(283) + correlationSafetyFactors.PsiOE;
                        comb.combination.Wind = "";
                        comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        break;
                }
                return comb;
            }

            /// <summary>
            /// Builds the second load case. Every branch takes the permanent term as Ygpos when
            /// unfavourable and as 0.85·Ygpos when favourable, so Ygneg is never read. The psi
            /// factor enters the sum only in DIN, on Xk, and in CHN, on Xpos. Every branch except
            /// CHN writes Xk, a localized label and a psi factor into the Wind text. Example for EN
            /// with unfavourableeffect false: gammaG 1.35, Ygpos 10, gammaQ 1.5, Xpos 4, gammaA
            /// 1.0, Xk 2 gives 11.475 + 6 + 2 = 19.475.
            /// </summary>
            static SafetyCombination CalcCombLifeDead(double gammaG, double gammaQ, double gammaA, double psiA,
CorrelationSafetyFactors correlationSafetyFactors, OnActionsGEO settingLoads, bool unfavourableeffect,
LoadCombinationsAccording isActive, bool isdesign) {
                SafetyCombination comb = new SafetyCombination();
                // Declared once for the whole method and shared by every branch, unlike CalcComb,
                // where each branch declares its own.
                double YfSnip = 0.85;
                switch (Specifications.DataManager.AnCodesSet) {
                    case "DIN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        // In DIN the Snow text includes the 0.85 factor and a label, while EN
                        // below writes only the Xpos value.
                        comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                        // Wind is built by concatenation from Xk, a localized label and PsiOE.
                        comb.combination.Wind = settingLoads.GetXk(isdesign) + Header.LocalizedDisplayName(285) + correlationSafetyFactors.PsiOE;
                        // As in CalcComb, the Life fields are cleared only when isActive is DIN.
                        if (isActive == LoadCombinationsAccording.DIN)
                            comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        break;
                    case "EN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign);

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        comb.combination.Snow = settingLoads.GetXpos(isdesign).ToString();
                        comb.combination.Wind = settingLoads.GetXk(isdesign) + Header.LocalizedDisplayName(285) + correlationSafetyFactors.PsiOE;
                        if (isActive == LoadCombinationsAccording.DIN)
                            comb.combination.Life1 = comb.combination.Life2 = comb.combination.Life3 = "";
                        break;
                    case "SNIP":
                        // Both SNIP branches compute the same sum. They differ only in the Snow
                        // text and in whether Wind quotes PsiOE or PsiOS.
                        if (Specifications.DataManager.SetSpecifications == "Russia") {
                            comb = new SafetyCombination();
                            comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                                + gammaQ * settingLoads.GetXpos(isdesign)
                                + gammaA * settingLoads.GetXk(isdesign);

                            comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                            comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                            comb.combination.Wind = settingLoads.GetXk(isdesign) + Header.LocalizedDisplayName(285) + correlationSafetyFactors.PsiOE;
                            // From here on, the SNIP, CHN and default branches clear the Life
                            // fields whatever isActive is.
                            comb.combination.Life3 = "";
                            comb.combination.Life1 = comb.combination.Life2 = "";
                        }
                        else {
                            comb = new SafetyCombination();
                            comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                                + gammaQ * settingLoads.GetXpos(isdesign)
                                + gammaA * settingLoads.GetXk(isdesign);

                            comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                            comb.combination.Snow = settingLoads.GetXpos(isdesign).ToString();
                            comb.combination.Wind = settingLoads.GetXk(isdesign) + Header.LocalizedDisplayName(285) + correlationSafetyFactors.PsiOS;
                            comb.combination.Life3 = "";
                            comb.combination.Life1 = comb.combination.Life2 = "";
                        }

                        break;
                    // CHN writes Dead in both cases, as the 0.85·Ygpos value when favourable, and
                    // writes Wind as the plain Xpos value.
                    case "CHN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)) + gammaQ * settingLoads.GetXpos(isdesign) * correlationSafetyFactors.PsiOE;
                        comb.combination.Dead = unfavourableeffect ? settingLoads.GetYgpos(isdesign).ToString() : (YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        comb.combination.Wind = settingLoads.GetXpos(isdesign).ToString();
                        comb.combination.Life3 = "";
                        comb.combination.Life1 = comb.combination.Life2 = "";
                        break;
                    // The default branch writes no Snow text, so Snow keeps the new instance's
                    // initial value.
                    default:
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign);

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        comb.combination.Wind = settingLoads.GetXk(isdesign) + Header.LocalizedDisplayName(285) + correlationSafetyFactors.PsiOE;
                        comb.combination.Life3 = "";
                        comb.combination.Life1 = comb.combination.Life2 = "";
                        break;
                }
                return comb;
            }

            /// <summary>
            /// Builds the third load case with the same permanent-term rule as CalcCombLifeDead.
            /// Wind is left empty except in CHN, and Life1 to Life3 are cleared in every branch
            /// whatever isActive is. PsiOE scales the Xk term in DIN, EN, SNIP Russia and default.
            /// Non-Russia SNIP applies no psi factor, and CHN puts PsiOE on Xpos with no Xk term.
            /// Example for DIN, favourable: gammaG 1.0, Ygpos 10, gammaQ 1.3, Xpos 4, gammaA 1.0,
            /// Xk 2, PsiOE 0.6 gives 8.5 + 5.2 + 1.2 = 14.9.
            /// </summary>
            static SafetyCombination CalcCombLife(double gammaG, double gammaQ, double gammaA, double psiA,
CorrelationSafetyFactors correlationSafetyFactors, OnActionsGEO settingLoads, bool unfavourableeffect,
LoadCombinationsAccording isActive, bool isdesign) {
                SafetyCombination comb = new SafetyCombination();
                double YfSnip = 0.85;
                switch (Specifications.DataManager.AnCodesSet) {
                    case "DIN":
                        comb = new SafetyCombination();
                        // DIN, EN and SNIP Russia give identical sums and labels in this method.
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                        comb.combination.Wind = "";
                        comb.combination.Life3 = "";
                        comb.combination.Life1 = comb.combination.Life2 = "";
                        break;
                    case "EN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                        comb.combination.Wind = "";
                        comb.combination.Life3 = "";
                        comb.combination.Life1 = comb.combination.Life2 = "";
                        break;
                    case "SNIP":
                        // The Russia setting keeps PsiOE on Xk and the 0.85-prefixed Snow text,
                        // the same as DIN and EN above.
                        if (Specifications.DataManager.SetSpecifications == "Russia") {
                            comb = new SafetyCombination();
                            comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                            comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                            comb.combination.Snow = YfSnip + Header.LocalizedDisplayName(216) + settingLoads.GetXpos(isdesign);
                            comb.combination.Wind = "";
                            comb.combination.Life3 = "";
                            comb.combination.Life1 = comb.combination.Life2 = "";
                        }
                        else {
                            comb = new SafetyCombination();
                            // Non-Russia SNIP drops the psi factor from the sum and writes Snow as
                            // the bare Xpos value.
                            comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign);

                            comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                            comb.combination.Snow = settingLoads.GetXpos(isdesign).ToString();
                            comb.combination.Wind = "";
                            comb.combination.Life3 = "";
                            comb.combination.Life1 = comb.combination.Life2 = "";
                        }
                        break;
                    // CHN applies the 0.85 reduction to a favourable permanent load and, as in the
                    // other two methods, has no accidental term.
                    case "CHN":
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)) + gammaQ * settingLoads.GetXpos(isdesign) * correlationSafetyFactors.PsiOE;
                        comb.combination.Dead = unfavourableeffect ? settingLoads.GetYgpos(isdesign).ToString() : (YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        // As in the other CHN branches, the variable load goes into Wind and no
                        // Snow text is written.
                        comb.combination.Wind = settingLoads.GetXpos(isdesign).ToString();
                        comb.combination.Life3 = "";
                        comb.combination.Life1 = comb.combination.Life2 = "";
                        break;
                    default:
                        comb = new SafetyCombination();
                        comb.Value = gammaG * (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign))
                            + gammaQ * settingLoads.GetXpos(isdesign)
                            + gammaA * settingLoads.GetXk(isdesign) * correlationSafetyFactors.PsiOE;

                        comb.combination.Dead = (unfavourableeffect ? settingLoads.GetYgpos(isdesign) : YfSnip * settingLoads.GetYgpos(isdesign)).ToString();
                        // The default branch writes Snow as the bare Xpos value, without the 0.85
                        // prefix used by DIN and EN.
                        comb.combination.Snow = settingLoads.GetXpos(isdesign).ToString();
                        comb.combination.Wind = "";
                        comb.combination.Life3 = "";
                        comb.combination.Life1 = comb.combination.Life2 = "";
                        break;
                }
                // Each call returns a newly created instance, so a caller changing it does not
                // affect results from later calls.
                return comb;
            }
        }
    }
}
