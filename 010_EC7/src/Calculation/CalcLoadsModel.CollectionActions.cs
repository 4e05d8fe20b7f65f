/*
 * Builds ULS and SLS load combinations for a design loads model from the loads the user entered. A
 * model whose runtime type is not exactly NatureLoadsModel<Load> gets its user loads back as they
 * are. Otherwise GetForceValues fills min, max, QXV and QYV lists for each of V, Hx, Hy, My and
 * Mx, and the Fill methods fill method dictionaries according to the active According flags. Four
 * groups (ULS U, GF and Fc, then SLS) then build one Load and one matching Combination for every
 * dictionary entry and every QYV and QXV index, calling CalcForceCombination once per force for at
 * most two columns. Each Load goes into the returned collection and into pt.LoadsCombination, and
 * each Combination goes into pt.CombinationCorrelation, which is replaced at the start. The lists
 * and dictionaries are not declared in this method, so the GetForceValues and Fill calls must run
 * before the loops read them.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using EC7.Models;
using static OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG;


namespace EC7.Calculation
{
    using Resources = EC7.Properties.Resources;
    public static partial class Calc
    {
        public static partial class CalcLoadsModel
        {
            #region FNTPN loadsModel
            /// <summary>
            /// Вычисляет множество действий
            /// </summary>
            /// <param name="model">модель вычислений</param>
            /// <param name="pt">FNTPN<Load> - загружения</param>
            static ObservableCollection<Load> CollectionActionsModel(WorkModel model, DesignLoadsModel<Load> pt)
            {
               // Counts combinations across all three ULS groups, so names keep rising from group
               // U into GF and Fc instead of restarting at 1 in each group.
               int nmrCombinationULS = 0;
               // SLS has its own counter, so the first SLS combination carries 1 in its name even
               // when ULS combinations came before it.
               int nmrCombinationSLS = 0;
                // The test compares the exact runtime type, so a class derived from
                // NatureLoadsModel<Load> also takes this early return. On this path the method
                // returns the pt.UserLoadsCombination instance itself and leaves
                // CombinationCorrelation and LoadsCombination unchanged.
                if (pt.GetType() != typeof(NatureLoadsModel<Load>)) return pt.UserLoadsCombination;

               // Runs before any of the lists or dictionaries used below are filled.
               ResetCalcData();
               // Holds only the loads generated in this method. If pt.UserLoadsCombination is
               // empty, the whole block below is skipped and this collection is returned empty.
               ObservableCollection<Load> loadCollection = new ObservableCollection<Load>();
               // A UserDefined life setting falls back to PreLifeLoadsAct, so GetForceValues
               // receives UserDefined only when PreLifeLoadsAct holds that value as well.
               ELifeLoadsAct act = pt.LifeLoadsAct == ELifeLoadsAct.UserDefined ? pt.PreLifeLoadsAct : pt.LifeLoadsAct;

               // A new collection on each call, so Nmr, derived from its Count, starts at 1 and
               // runs on through all four groups in order. Example: after 4 ULS combinations, the
               // first SLS one gets Nmr 5, while its name carries 1 from the SLS counter.
               pt.CombinationCorrelation = new ObservableCollection<Combination>();
               // isDesign is set to false here and not changed later in this method, so every
               // CalcForceCombination call below, ULS and SLS, receives false.
               var calcULS = new getCalc_Fv_Hx_Hy_My_Mx { isDesign = false };
               // The code below reads pt.UserLoadsCombination[0], and this check guarantees that
               // element exists.
               if (pt.UserLoadsCombination.Count > 0)
               {
                   // Called again right before GetForceValues fills the lists for the five forces.
                   ResetCalcData();

                   // Fills, by ref, the min and max lists and the QXV and QYV lists for V from the
                   // user loads and the chosen act. The outer index of each list is the column,
                   // read as i3 below. The inner QXV index is read as i and the inner QYV index as
                   // q.
                   GetForceValues(pt.UserLoadsCombination, EForces.V, act, ref minVList, ref maxVList, ref FvQXV, ref FvQYV);

                   // The same call for Hx. Each force has its own four lists, and the loops below
                   // index all of them with bounds taken from the V lists, so each must be at
                   // least that long.
                   GetForceValues(pt.UserLoadsCombination, EForces.Hx, act, ref minHxList, ref maxHxList, ref HxQXV, ref HxQYV);

                   // The same for Hy, into its own four lists.
                   GetForceValues(pt.UserLoadsCombination, EForces.Hy, act, ref minHyList, ref maxHyList, ref HyQXV, ref HyQYV);

                   // The same for My. Its QXV and QYV lists carry an Fmy prefix.
                   GetForceValues(pt.UserLoadsCombination, EForces.My, act, ref minMyList, ref maxMyList, ref FmyQXV, ref FmyQYV);

                   // The same for Mx, the last of the five forces read by every group below.
                   GetForceValues(pt.UserLoadsCombination, EForces.Mx, act, ref minMxList, ref maxMxList, ref FmxQXV, ref FmxQYV);

                   #region ULS

                   // g is the result of GetLimiteState for ULS. It feeds every Fill call below,
                   // the SLS one included.
                   var g = GetLimiteState(pt.UserLoadsCombination, ELimiteStateNature.ULS);
                    // Each flag gates one dictionary: isActive610a fills dicMetodCalcULS_GF,
                    // isActive610 fills dicMetodCalcULS_U, and isActive610b fills
                    // dicMetodCalcULS_Fc.
                    if (model.DesignSettingModel.According.isActive610a)
                    {
                        // Uses the 6.10a fill method, unlike the other two ULS dictionaries.
                        FillMethodsULS610a(ref dicMetodCalcULS_GF, g);
                    }
                    if (model.DesignSettingModel.According.isActive610)
                    {
                        // FillMethodsULS610 serves both the U and the Fc dictionary. Only the ref
                        // argument decides which one is filled.
                        FillMethodsULS610(ref dicMetodCalcULS_U, g);
                    }
                    if (model.DesignSettingModel.According.isActive610b)
                    {
                        FillMethodsULS610(ref dicMetodCalcULS_Fc, g);
                    }
                    // Filled with no flag check, unlike the three ULS dictionaries.
                    FillMethodsSLS(ref dicMetodCalcSLS_U, g);

                    // Group U is built first. Each dictionary entry yields FvQYV[0].Count ×
                    // FvQXV[0].Count combinations. Example: 2 entries, 3 QYV values and 2 QXV
                    // values give 12 Loads, named with counters 1 to 12.
                    foreach (var set in dicMetodCalcULS_U)
                    {
                        // The bounds come from column 0 of the V lists and are reused for all five
                        // forces and both columns, with q chosen in the outer loop and i in the
                        // inner loop.
                        for (int q = 0; q < FvQYV[0].Count; q++)
                        {
                            for (int i = 0; i < FvQXV[0].Count; i++)
                            {
                                // Every iteration takes the first entry of
                                // SetCombinationSetsDesignApproach, so the list must not be empty.
                                // Only its actionsGEO is used, while the qsurLC step below takes
                                // maxima over all entries.
                                var dic = model.DesignSettingModel.SetCombinationSetsDesignApproach[0];
                                var correlationCombination = new Combination();
                                // Nmr is the position this combination takes once it is added to
                                // CombinationCorrelation at the end of the iteration.
                                correlationCombination.Nmr = pt.CombinationCorrelation.Count + 1;
                                // The name is Resources.ULS, then the text from
                                // FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1838), then the counter.
                                // The counter is incremented before use, so the first name ends in
                                // 1.
                                correlationCombination.Name = Resources.ULS + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1838) + ++nmrCombinationULS;
                                correlationCombination.LimiteState = ELimiteStateNature.ULS;
                                // NameLoad mirrors Name, and the Load built below gets the same
                                // Name, which pairs each Load with its Combination.
                                correlationCombination.NameLoad = correlationCombination.Name;
                                // The three Psi factors are copied from the model's safety
                                // settings, so every combination in this method carries the same
                                // values.
                                correlationCombination.PsiOE = pt.SafetyCorrelationCombination.PsiOE;
                                correlationCombination.PsiOW = pt.SafetyCorrelationCombination.PsiOW;
                                correlationCombination.PsiOS = pt.SafetyCorrelationCombination.PsiOS;
                                correlationCombination.IsUse = true;

                                // The Load takes the ULS state and the name of its Combination.
                                Load argLoad = new Load { LimiteState = ELimiteStateNature.ULS, Name = correlationCombination.Name };
                                // Sums Q over user loads that are ДЕЙСТВИЕ and ПОСТОЯННАЯ and have
                                // GsurF_G set. The sum is zero when none match. The result does
                                // not depend on set, q or i, so every Load built here gets the
                                // same value.
                                argLoad.qGsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                && x.ActionsType == EActionsType.ПОСТОЯННАЯ
                                                                                && x.GsurF_G).Sum(x => x.Q);
                                // The same kind of sum for ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ loads flagged
                                // GsurF_Q.
                                argLoad.qQsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                && x.ActionsType == EActionsType.ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ
                                                                                && x.GsurF_Q).Sum(x => x.Q);
                                // Multiplication binds first, so PsiOE scales only the qQsur term.
                                // Example: qGsur 10, largest gammaG 1.35, qQsur 4, largest psizeG
                                // 1.5 and PsiOE 0.7 give 13.5 + 4.2 = 17.7.
                                argLoad.qsurLC = argLoad.qGsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.gammaG) +
                                                 argLoad.qQsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.psizeG) *
                                                 pt.SafetyCorrelationCombination.PsiOE;

                                // Each Load gets its own column list.
                                argLoad.CollectionColumnLoads = new List<ColumnLoads>();
                                // The column count is taken from the first user load, and the
                                // break below caps it at two, i3 = 0 and 1. Example: 5 columns
                                // still yield 2 ColumnLoads per Load.
                                for (int i3 = 0; i3 < pt.UserLoadsCombination[0].CollectionColumnLoads.Count; i3++)
                                {
                                    // Stops after the second column. With a single column, the
                                    // loop ends by its own bound after i3 = 0.
                                    if (i3 > 1) break;
                                    // One ColumnLoads per column. The five calls below write into
                                    // it through ref.
                                    var columnLoads = new ColumnLoads();
                                    // Receives the method key, actionsGEO of the first approach
                                    // set, isDesign, the force, the safety factors, According, the
                                    // column's min and max, the QXV value at i and the QYV value
                                    // at q, the dictionary being iterated, and the text from
                                    // FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1844). columnLoads and
                                    // correlationCombination go by ref, so the five calls act on
                                    // the same pair.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.V,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minVList[i3], maxVList[i3],
                                                                 FvQXV[i3][i], FvQYV[i3][q],
                                                                 dicMetodCalcULS_U, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1844));

                                    // Hx for the same column, with the same i and q indices
                                    // applied to its own lists.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Hx,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minHxList[i3], maxHxList[i3],
                                                                 HxQXV[i3][i], HxQYV[i3][q],
                                                                 dicMetodCalcULS_U, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1862));

                                    // Hy, same pattern.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Hy,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minHyList[i3], maxHyList[i3],
                                                                 HyQXV[i3][i], HyQYV[i3][q],
                                                                 dicMetodCalcULS_U, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1880));

                                    // My, reading the Fmy-prefixed lists.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.My,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minMyList[i3], maxMyList[i3],
                                                                 FmyQXV[i3][i], FmyQYV[i3][q],
                                                                 dicMetodCalcULS_U, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1898));

                                    // Mx is the last force before the column is stored.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Mx,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minMxList[i3], maxMxList[i3],
                                                                 FmxQXV[i3][i], FmxQYV[i3][q],
                                                                 dicMetodCalcULS_U, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1916));

                                    // Stored only after all five forces have been combined into
                                    // it.
                                    argLoad.CollectionColumnLoads.Add(columnLoads);
                                }
                                // The Load goes into both the returned collection and
                                // pt.LoadsCombination.
                                loadCollection.Add(argLoad);
                                pt.LoadsCombination.Add(argLoad);
                                // Adding raises Count, so the next combination's Nmr is one
                                // higher.
                                pt.CombinationCorrelation.Add(correlationCombination);
                            }
                        }

                    }

                    // Group GF uses the entries from FillMethodsULS610a. That dictionary is filled
                    // first but is looped second, so its combinations follow group U in all three
                    // collections. Its names continue the ULS counter: after 12 from U, the first
                    // GF one is 13.
                    foreach (var set in dicMetodCalcULS_GF)
                    {
                        // The same q and i grid as group U, taken from the V lists.
                        for (int q = 0; q < FvQYV[0].Count; q++)
                        {
                            for (int i = 0; i < FvQXV[0].Count; i++)
                            {
                                // Again the first approach set, used only for actionsGEO.
                                var dic = model.DesignSettingModel.SetCombinationSetsDesignApproach[0];
                                var correlationCombination = new Combination();
                                // Nmr keeps counting from where group U stopped.
                                correlationCombination.Nmr = pt.CombinationCorrelation.Count + 1;
                                // Uses the text from FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1934),
                                // then the shared ULS counter.
                                correlationCombination.Name = Resources.ULS + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1934) + ++nmrCombinationULS;
                                correlationCombination.LimiteState = ELimiteStateNature.ULS;
                                correlationCombination.NameLoad = correlationCombination.Name;
                                // The same Psi values as every other group.
                                correlationCombination.PsiOE = pt.SafetyCorrelationCombination.PsiOE;
                                correlationCombination.PsiOW = pt.SafetyCorrelationCombination.PsiOW;
                                correlationCombination.PsiOS = pt.SafetyCorrelationCombination.PsiOS;
                                correlationCombination.IsUse = true;

                                // Marked ULS, like groups U and Fc.
                                Load argLoad = new Load { LimiteState = ELimiteStateNature.ULS, Name = correlationCombination.Name };
                                // Recomputed per Load with the same filter as group U, so it gives
                                // the same sum.
                                argLoad.qGsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                && x.ActionsType == EActionsType.ПОСТОЯННАЯ
                                                                                && x.GsurF_G).Sum(x => x.Q);
                                // Same filter and result as in group U.
                                argLoad.qQsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                && x.ActionsType == EActionsType.ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ
                                                                                && x.GsurF_Q).Sum(x => x.Q);
                                // The same formula and inputs as group U, so qsurLC matches across
                                // the groups.
                                argLoad.qsurLC = argLoad.qGsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.gammaG) +
                                                 argLoad.qQsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x=>x.psizeG) * 
                                                 pt.SafetyCorrelationCombination.PsiOE;

                                argLoad.CollectionColumnLoads = new List<ColumnLoads>();
                                // The two-column cap applies here too.
                                for (int i3 = 0; i3 < pt.UserLoadsCombination[0].CollectionColumnLoads.Count; i3++)
                                {
                                    // Same cap as group U.
                                    if (i3 > 1) break;
                                    var columnLoads = new ColumnLoads();
                                    // dicMetodCalcULS_GF is passed along with its own key, so the
                                    // callee sees the dictionary this key came from.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.V,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minVList[i3], maxVList[i3],
                                                                 FvQXV[i3][i], FvQYV[i3][q],
                                                                 dicMetodCalcULS_GF, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1940));

                                    // Hx for the GF combination.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Hx,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minHxList[i3], maxHxList[i3],
                                                                 HxQXV[i3][i], HxQYV[i3][q],
                                                                 dicMetodCalcULS_GF, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1960));

                                    // Hy for the GF combination.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Hy,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minHyList[i3], maxHyList[i3],
                                                                 HyQXV[i3][i], HyQYV[i3][q],
                                                                 dicMetodCalcULS_GF, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1980));

                                    // My for the GF combination.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.My,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minMyList[i3], maxMyList[i3],
                                                                 FmyQXV[i3][i], FmyQYV[i3][q],
                                                                 dicMetodCalcULS_GF, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2000));

                                    // Mx, the last force for this column.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Mx,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minMxList[i3], maxMxList[i3],
                                                                 FmxQXV[i3][i], FmxQYV[i3][q],
                                                                 dicMetodCalcULS_GF, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2020));

                                    // Added once all five forces are in.
                                    argLoad.CollectionColumnLoads.Add(columnLoads);
                                }
                                // Goes into the returned collection in group order: U, then GF,
                                // then Fc, then SLS.
                                loadCollection.Add(argLoad);
                                pt.LoadsCombination.Add(argLoad);
                                // Stored in CombinationCorrelation together with the U
                                // combinations.
                                pt.CombinationCorrelation.Add(correlationCombination);
                            }
                        }

                    }

                    // The Fc group is built from the 6.10b methods filled into dicMetodCalcULS_Fc
                    // above.
                    foreach (var set in dicMetodCalcULS_Fc)
                    {
                        // The same grid as the other groups, so the Fc group adds entries × QYV ×
                        // QXV combinations.
                        for (int q = 0; q < FvQYV[0].Count; q++)
                        {
                            for (int i = 0; i < FvQXV[0].Count; i++)
                            {
                                // The first approach set, as in the other ULS groups.
                                var dic = model.DesignSettingModel.SetCombinationSetsDesignApproach[0];
                                var correlationCombination = new Combination();
                                correlationCombination.Nmr = pt.CombinationCorrelation.Count + 1;
                                // Text from FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2040), with the
                                // ULS counter continuing after group GF.
                                correlationCombination.Name = Resources.ULS + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2040) + ++nmrCombinationULS;
                                correlationCombination.LimiteState = ELimiteStateNature.ULS;
                                correlationCombination.NameLoad = correlationCombination.Name;
                                correlationCombination.PsiOE = pt.SafetyCorrelationCombination.PsiOE;
                                correlationCombination.PsiOW = pt.SafetyCorrelationCombination.PsiOW;
                                correlationCombination.PsiOS = pt.SafetyCorrelationCombination.PsiOS;
                                correlationCombination.IsUse = true;

                                // Marked ULS. Its name ties it to its Combination.
                                Load argLoad = new Load { LimiteState = ELimiteStateNature.ULS, Name = correlationCombination.Name };
                                // The same filtered sum as in the earlier groups.
                                argLoad.qGsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                && x.ActionsType == EActionsType.ПОСТОЯННАЯ
                                                                                && x.GsurF_G).Sum(x => x.Q);
                                // The same filtered sum for the ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ loads.
                                argLoad.qQsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                && x.ActionsType == EActionsType.ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ
                                                                                && x.GsurF_Q).Sum(x => x.Q);
                                // The same qsurLC formula as the earlier groups.
                                argLoad.qsurLC = argLoad.qGsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.gammaG) +
                                                 argLoad.qQsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.psizeG) *
                                                 pt.SafetyCorrelationCombination.PsiOE;

                                argLoad.CollectionColumnLoads = new List<ColumnLoads>();
                                // Only Fc Loads set DesignCasesLoads to false here. Loads in
                                // groups U, GF and SLS keep the value a new Load starts with.
                                argLoad.DesignCasesLoads = false;

                                // At most two columns, as in the other groups.
                                for (int i3 = 0; i3 < pt.UserLoadsCombination[0].CollectionColumnLoads.Count; i3++)
                                {
                                    if (i3 > 1) break;
                                    var columnLoads = new ColumnLoads();
                                    // dicMetodCalcULS_Fc is passed with its key, and the text
                                    // comes from FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2046).
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.V,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minVList[i3], maxVList[i3],
                                                                 FvQXV[i3][i], FvQYV[i3][q],
                                                                 dicMetodCalcULS_Fc, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2046));

                                    // Hx for the Fc combination.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Hx,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minHxList[i3], maxHxList[i3],
                                                                 HxQXV[i3][i], HxQYV[i3][q],
                                                                 dicMetodCalcULS_Fc, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2066));

                                    // Hy for the Fc combination.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Hy,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minHyList[i3], maxHyList[i3],
                                                                 HyQXV[i3][i], HyQYV[i3][q],
                                                                 dicMetodCalcULS_Fc, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2086));

                                    // My for the Fc combination.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.My,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minMyList[i3], maxMyList[i3],
                                                                 FmyQXV[i3][i], FmyQYV[i3][q],
                                                                 dicMetodCalcULS_Fc, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2106));

                                    // Mx completes the column.
                                    CalcForceCombination(set.Key, dic.actionsGEO, calcULS.isDesign,
                                                                 EForces.Mx,
                                                                 pt.SafetyCorrelationCombination,
                                                                 model.DesignSettingModel.According,
                                                                 minMxList[i3], maxMxList[i3],
                                                                 FmxQXV[i3][i], FmxQYV[i3][q],
                                                                 dicMetodCalcULS_Fc, ref columnLoads,
                                                                 ref correlationCombination, FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2126));

                                    // Added after all five forces for this column.
                                    argLoad.CollectionColumnLoads.Add(columnLoads);
                                }
                                // Fc Loads are the last ULS entries in the returned collection.
                                loadCollection.Add(argLoad);
                                pt.LoadsCombination.Add(argLoad);
                                // The Fc Combination follows the GF ones in
                                // CombinationCorrelation.
                                pt.CombinationCorrelation.Add(correlationCombination);
                            }
                        }

                    }
                   #endregion

                   #region SLS
                   // The SLS group loops over dicMetodCalcSLS_U, which is filled without any flag
                   // check, on the same q and i grid as the ULS groups.
                   foreach (var set in dicMetodCalcSLS_U)
                   {
                       for (int q = 0; q < FvQYV[0].Count; q++)
                       {
                           for (int i = 0; i < FvQXV[0].Count; i++)
                           {
                                   // dic is fetched here, but the SLS calls below do not pass its
                                   // actionsGEO.
                                   var dic = model.DesignSettingModel.SetCombinationSetsDesignApproach[0];
                                   var correlationCombination = new Combination();
                                   // Nmr continues after all ULS combinations, although the name
                                   // counter restarts.
                                   correlationCombination.Nmr = pt.CombinationCorrelation.Count + 1;
                                   // Resources.SLS, the text from
                                   // FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2146) and the SLS
                                   // counter, so the first SLS name ends in 1.
                                   correlationCombination.Name = Resources.SLS + FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(2146) + ++nmrCombinationSLS;
                                   // SLS state, so CombinationCorrelation can separate these
                                   // entries from the ULS ones.
                                   correlationCombination.LimiteState = ELimiteStateNature.SLS;
                                   correlationCombination.NameLoad = correlationCombination.Name;
                                   correlationCombination.PsiOE = pt.SafetyCorrelationCombination.PsiOE;
                                   correlationCombination.PsiOW = pt.SafetyCorrelationCombination.PsiOW;
                                   correlationCombination.PsiOS = pt.SafetyCorrelationCombination.PsiOS;
                                   correlationCombination.IsUse = true;

                                   // Marked SLS. Its name pairs it with this Combination.
                                   Load argLoad = new Load { LimiteState = ELimiteStateNature.SLS, Name = correlationCombination.Name };
                                   // The same filtered sum as in the ULS groups.
                                   argLoad.qGsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                   && x.ActionsType == EActionsType.ПОСТОЯННАЯ
                                                                                   && x.GsurF_G).Sum(x => x.Q);
                                   // The same filtered sum for the ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ loads.
                                   argLoad.qQsur = pt.UserLoadsCombination.Where(x => x.NatureActions == ENatureActions.ДЕЙСТВИЕ
                                                                                   && x.ActionsType == EActionsType.ВРЕМЕННАЯ_ДЛИТЕЛЬНАЯ
                                                                                   && x.GsurF_Q).Sum(x => x.Q);
                                   // SLS Loads take the same qsurLC as ULS Loads, computed from
                                   // the same gammaG and psizeG maxima and the same PsiOE.
                                   argLoad.qsurLC = argLoad.qGsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.gammaG) +
                                                    argLoad.qQsur * model.DesignSettingModel.SetCombinationSetsDesignApproach.Max(x => x.psizeG) *
                                                    pt.SafetyCorrelationCombination.PsiOE;


                                   argLoad.CollectionColumnLoads = new List<ColumnLoads>();
                                   // The two-column cap applies to SLS as well.
                                   for (int i3 = 0; i3 < pt.UserLoadsCombination[0].CollectionColumnLoads.Count; i3++)
                                   {
                                       if (i3 > 1) break;
                                       var columnLoads = new ColumnLoads();
                                       // The SLS overload takes no actionsGEO, no According and no
                                       // text argument. isDesign comes after the Q values, and the
                                       // SLS dictionary is passed with its key.
                                       CalcForceCombination(set.Key, EForces.V, pt.SafetyCorrelationCombination,
                                                                    minVList[i3], maxVList[i3], FvQXV[i3][i], FvQYV[i3][q],
                                                                    calcULS.isDesign, dicMetodCalcSLS_U, ref columnLoads, ref correlationCombination);

                                       // Hx for the SLS combination.
                                       CalcForceCombination(set.Key, EForces.Hx, pt.SafetyCorrelationCombination,
                                                                    minHxList[i3], maxHxList[i3], HxQXV[i3][i], HxQYV[i3][q],
                                                                    calcULS.isDesign, dicMetodCalcSLS_U, ref columnLoads, ref correlationCombination);

                                       // Hy for the SLS combination.
                                       CalcForceCombination(set.Key, EForces.Hy, pt.SafetyCorrelationCombination,
                                                                    minHyList[i3], maxHyList[i3], HyQXV[i3][i], HyQYV[i3][q],
                                                                    calcULS.isDesign, dicMetodCalcSLS_U, ref columnLoads, ref correlationCombination);

                                       // My for the SLS combination.
                                       CalcForceCombination(set.Key, EForces.My, pt.SafetyCorrelationCombination,
                                                                    minMyList[i3], maxMyList[i3], FmyQXV[i3][i], FmyQYV[i3][q],
                                                                    calcULS.isDesign, dicMetodCalcSLS_U, ref columnLoads, ref correlationCombination);

                                       // Mx completes the SLS column.
                                       CalcForceCombination(set.Key, EForces.Mx, pt.SafetyCorrelationCombination,
                                                                    minMxList[i3], maxMxList[i3], FmxQXV[i3][i], FmxQYV[i3][q],
                                                                    calcULS.isDesign, dicMetodCalcSLS_U, ref columnLoads, ref correlationCombination);

                                       // Added after all five forces for this column.
                                       argLoad.CollectionColumnLoads.Add(columnLoads);
                                   }
                                   // SLS Loads are last in the returned collection.
                                   loadCollection.Add(argLoad);
                                   pt.LoadsCombination.Add(argLoad);
                                   // Its Nmr equals the new Count of CombinationCorrelation.
                                   pt.CombinationCorrelation.Add(correlationCombination);
                           }
                       }
                   }
                   #endregion

               }

                // Holds only the Loads generated above, the same ones appended to
                // pt.LoadsCombination.
                return loadCollection;
            }

            #endregion
        }
    }
}
