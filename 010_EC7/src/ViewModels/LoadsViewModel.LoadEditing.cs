/*
 * Adds, replaces and removes user loads in either the design or the natural load list of the
 * model, and edits the correlation safety factors, in response to view commands. IsDesignLoads
 * picks the list each time, and every change to a list is followed by recomputing its
 * LoadsCombination from _workModel and model.DesignCasesLoads. Replacing is built from the other
 * two steps: the selected load is removed and the current load is added. If the add is refused,
 * the removed load goes back at its old index. After each change, property change notifications
 * are raised so the view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using EC7.Models;
using EC7.Views;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        #region EventHandler
        /// <summary>
        /// Adds the current load to the natural or design loads and recomputes the combinations.
        /// </summary>
        /// <param name="force">Adds the load even when the add is not otherwise requested.</param>
        /// <param name="flag">Not used.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddCurrentLoad(bool force, bool flag)
        {
            IEnumerable<Load> existingLoads = null;
            // Unless force is set, nothing happens when BusinessIsActiveButtonLoads returns false,
            // and the notifications and edit state below are left unchanged.
            if (!BusinessIsActiveButtonLoads() && !force)
                return;

            UpdatePair();

            if (IsDesignLoads)
            {
                // When design loads matching HasSelectedLoadName exist, the built name is
                // renumbered: its last character is dropped and the match count plus one is
                // appended. For example, "G1" with two matches becomes "G3".
                existingLoads = Enumerable.Where(model.DesignLoads.UserLoadsCombination, HasSelectedLoadName);
                if (Enumerable.Count(existingLoads) > 0)
                {
                    string prefix = _builtLoad.Name.Substring(0, _builtLoad.Name.Length - 1);
                    int index = Enumerable.Count(existingLoads) + 1;
                    _builtLoad.Name = string.Concat(prefix, index.ToString());
                }

                model.DesignLoads.UserLoadsCombination.Add(_builtLoad); //Ajouter la charge utilisateur à la fin de la liste
                model.DesignLoads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                // After the add, the entry form gets the next generic name for the same limit
                // state, computed from the updated list.
                _loadEntry.Name = MemberGenericName(_builtLoad.LimiteState, model.DesignLoads.UserLoadsCombination, false, null);
            }
            else
            {
                // Where is lazy, so each Count below re-runs HasSameNameAsSelected against the
                // renamed _builtLoad. The loop ends once the generated name no longer matches any
                // existing load.
                existingLoads = Enumerable.Where(model.NatureLoads.UserLoadsCombination, HasSameNameAsSelected);
                while (Enumerable.Count(existingLoads) > 0)
                {
                    _builtLoad.Name = MemberGenericName(_builtLoad.LimiteState, model.NatureLoads.UserLoadsCombination, false, null);
                }

                // Each natural type (dead, life, snow, wind) is capped at four loads. A fifth of
                // the same type shows a warning and returns before anything is added. Loads of
                // other types pass these checks whatever the counts are.
                existingLoads = Enumerable.Where(model.NatureLoads.UserLoadsCombination, IsDeadLoad);
                if (Enumerable.Count(existingLoads) >= 4 && _builtLoad.LimiteState == ELimiteStateNature.DeadLoads)
                {
                    ShowWarning(Resources.NumberOfLoadsOfThisTypeMoreThan4);
                    return;
                }

                existingLoads = Enumerable.Where(model.NatureLoads.UserLoadsCombination, IsLifeLoad);
                if (Enumerable.Count(existingLoads) >= 4 && _builtLoad.LimiteState == ELimiteStateNature.LifeLoads)
                {
                    ShowWarning(Resources.NumberOfLoadsOfThisTypeMoreThan4);
                    return;
                }

                existingLoads = Enumerable.Where(model.NatureLoads.UserLoadsCombination, IsSnowLoad);
                if (Enumerable.Count(existingLoads) >= 4 && _builtLoad.LimiteState == ELimiteStateNature.SnowLoads)
                {
                    ShowWarning(Resources.NumberOfLoadsOfThisTypeMoreThan4);
                    return;
                }

                existingLoads = Enumerable.Where(model.NatureLoads.UserLoadsCombination, IsWindLoad);
                if (Enumerable.Count(existingLoads) >= 4 && _builtLoad.LimiteState == ELimiteStateNature.WindLoads)
                {
                    ShowWarning(Resources.NumberOfLoadsOfThisTypeMoreThan4);
                    return;
                }

                // After the caps, a load that matches IsSelectedLoad makes the method throw rather
                // than warn, so the caller sees an exception instead of a silent return.
                existingLoads = Enumerable.Where(model.NatureLoads.UserLoadsCombination, IsSelectedLoad);
                if (Enumerable.Count(existingLoads) > 0)
                    throw new Exception(Resources.LoadWithTheSameParametersIsAlreadyExist);

                model.NatureLoads.UserLoadsCombination.Add(_builtLoad); //Ajouter la charge utilisateur à la fin de la liste
                // The natural branch passes the same arguments as the design branch and stores the
                // result on NatureLoads.
                model.NatureLoads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                _loadEntry.Name = MemberGenericName(_builtLoad.LimiteState, model.NatureLoads.UserLoadsCombination, false, null);
            }

            // These three notifications run only when a load was added, because every refusal path
            // returns or throws before reaching them.
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(57948));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(57960));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(57980));
            // Editing is switched off after an add and the command is re-queried so its enabled
            // state updates in the view.
            _canEditLoad = false;
            _editLoadCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Called when [replace command].
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnReplaceCommand()
        {
            ReplaceSelectedLoad();
        }

        /// <summary>
        /// Replaces the selected load by the current load.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ReplaceSelectedLoad()
        {
            // Removal runs first with the confirmation skipped, so a natural replace asks nothing;
            // if the add is then refused, the selected load is put back in its place.
            DesignLoadsModel<Load> loads = IsDesignLoads ? model.DesignLoads : model.NatureLoads;
            Load selectedLoad = _selectedLoad;
            // The index is taken before the removal so the load can be put back in the same
            // position. It is -1 when nothing is selected.
            int selectedIndex = selectedLoad == null ? -1 : loads.UserLoadsCombination.IndexOf(selectedLoad);
            // The count before removal tells whether the add succeeded. A successful add brings
            // the count back to countBefore, and a refused add leaves countBefore - 1. For
            // example, with 5 loads, removal gives 4, and a refused add keeps 4, which triggers
            // the restore.
            int countBefore = loads.UserLoadsCombination.Count;
            RemoveSelectedLoad(true);
            AddCurrentLoad(false, false);
            // If nothing was selected, nothing is removed and nothing is restored, so the call
            // acts as a plain add.
            if (selectedIndex >= 0 && loads.UserLoadsCombination.Count < countBefore)
            {
                loads.UserLoadsCombination.Insert(selectedIndex, selectedLoad);
                // After re-inserting, the list is renumbered and recombined in the same way as
                // after a removal.
                NumOrdering4RepeatedIDs(loads);
                loads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
            }
            _canEditLoad = false;
            _editLoadCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Called when [remove command].
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnRemoveCommand()
        {
            RemoveSelectedLoad(false);
        }

        /// <summary>
        /// Removes the selected load and recomputes the combinations.
        /// </summary>
        /// <param name="skipConfirmation">Removes a natural load without asking for a confirmation.</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void RemoveSelectedLoad(bool skipConfirmation = false)
        {
            // The default is OK, so the design branch and the skipped-confirmation path proceed
            // without asking.
            MessageBoxResult confirmation = MessageBoxResult.OK;
            if (_selectedLoad == null)
                return;

            if (IsDesignLoads)
            {
                // Design loads are removed without any confirmation, whatever skipConfirmation is.
                model.DesignLoads.UserLoadsCombination.Remove(_selectedLoad);
                NumOrdering4RepeatedIDs(model.DesignLoads);
                model.DesignLoads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
            }
            else
            {
                if (!skipConfirmation)
                {
                    //On demande avant la suppression une confirmation
                    confirmation = MessageBox.Show(Resources.RemoveLoad, EC7.Properties.Resources.Attention, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation);
                }
                // Cancel leaves the natural list and its combinations untouched.
                if (confirmation == MessageBoxResult.OK)
                {
                    model.NatureLoads.UserLoadsCombination.Remove(_selectedLoad);
                    NumOrdering4RepeatedIDs(model.NatureLoads);
                    model.NatureLoads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
                }
            }

            // These notifications are raised whenever a load is selected, even when the user
            // cancelled the removal.
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(58014));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(58026));
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(58046));
        }

        /// <summary>
        /// Called when [correlation safety factors command].
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnCorrelationSafetyFactorsCommand()
        {
            EditCorrelationSafetyFactors();
        }

        /// <summary>
        /// Shows the correlation safety factors dialog and applies the edited factors.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void EditCorrelationSafetyFactors()
        {
            CorrelationSafetyFactorsView factorsView = null;
            CorrelationSafetyFactors factors = null;

            factorsView = new CorrelationSafetyFactorsView();

            if (IsDesignLoads)
            {
                // The dialog is given the factors object of the active list.
                factors = model.DesignLoads.SafetyCorrelationCombination;
            }
            else
            {
                factors = model.NatureLoads.SafetyCorrelationCombination;
            }

            factorsView.CorrelationSafety = factors;
            factorsView.Init();
            // ShowDialog is modal, so the read-back below runs only after the dialog closes.
            factorsView.ShowDialog();
            // The factors are read back from the view however the dialog was closed, and are
            // always stored and recombined.
            factors = factorsView.CorrelationSafety;

            if (IsDesignLoads)
            {
                model.DesignLoads.SafetyCorrelationCombination = factors;
                model.DesignLoads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
            }
            else
            {
                model.NatureLoads.SafetyCorrelationCombination = factors;
                model.NatureLoads.LoadsCombination = EC7.Calculation.Calc.CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);
            }

            // The three psi factors are copied onto view model properties so the view shows the
            // values just applied.
            PsiOE = factors.PsiOE;
            PsiOW = factors.PsiOW;
            PsiOS = factors.PsiOS;

            // Only one notification is raised here. The copied psi values go through their own
            // property setters.
            OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(58080));
        }
        #endregion

    }
}
