/*
 * Provides the add, remove and edit commands for the load list, and keeps the user loads, the
 * computed combinations and the list view in step. Adding appends _builtLoad to the design or the
 * characteristic user loads, depending on IsDesignLoads, and is refused once four loads share the
 * name being checked. Removing takes out IsSelectedItem, or a selected combination case, and
 * renumbers repeated IDs. It renumbers the other collection too when StrRegulations.ExpToFD is
 * set. After each change it recomputes the combinations with CalcLoadsModel.CalcCombination over
 * _workModel, where true gives the design set and false the characteristic one. Editing fills
 * _loadEntry from a dialog and hands off to OnReplaceCommand.
 */
using static EC7.Calculation.Calc;
using BraveRex.Converters;
using EC7.Commands;
using EC7.Models;
using EC7.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace EC7.ViewModels
{
    /// <summary>
    /// LoadsView VM.
    /// </summary>
    using Resources = EC7.Properties.Resources;
    public partial class LoadsViewModel : BaseViewModel
    {
        #region Public Properties

        /// <summary>
        /// command Add
        /// </summary>
        public ICommand AddBtnLoadClick
        {
            // The command is built on first read and stored, so every later read returns the same
            // DelegateCommand instance.
            get { return _addBtnLoadClick ?? (_addBtnLoadClick = new DelegateCommand(Add)); }
        }

        /// <summary>
        /// command Rem
        /// </summary>
        public ICommand RemBtnLoadClick
        {
            get { return _remBtnLoadClick ?? (_remBtnLoadClick = new DelegateCommand(Rem)); }
        }

        /// <summary>
        /// command Edit
        /// </summary>
        public ICommand EditLoadDblClick
        {
            get { return _editDblClick ?? (_editDblClick = new DelegateCommand(Edit)); }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// The compare models.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="loadModels">The load models.</param>
        /// <param name="eConnectionType">Type Connexion</param>
        /// <returns>
        /// A bool value.
        /// </returns>
        private bool CompareModels(Load model, ObservableCollection<Load> loadModels, EConnectionType eConnectionType)
        {
            // Returns true when model matches no load in loadModels, so an empty list also gives
            // true. Each field matches within 0.01, either directly or after scaling the model
            // value by 0.001. For example, model.VA = 1500 against load.VA = 1.5 matches through
            // the scaled test. LimiteState, Name and the q values must be exactly equal.
            var listOfResults = new List<bool>();

            foreach (var load in loadModels)
            {
                if (eConnectionType != EConnectionType.Strip)
                {
                    bool result = (Math.Abs(load.HxA - model.HxA) < 0.01 || Math.Abs(load.HxA - model.HxA * 0.001) < 0.01) &&
                        (Math.Abs(load.HxB - model.HxB) < 0.01 || Math.Abs(load.HxB - model.HxB * 0.001) < 0.01) &&
                        (Math.Abs(load.HyA - model.HyA) < 0.01 || Math.Abs(load.HyA - model.HyA * 0.001) < 0.01) &&
                        (Math.Abs(load.HyB - model.HyB) < 0.01 || Math.Abs(load.HyB - model.HyB * 0.001) < 0.01) &&
                        load.LimiteState == model.LimiteState &&
                        (Math.Abs(load.MyA - model.MyA) < 0.01 || Math.Abs(load.MyA - model.MyA * 0.001) < 0.01) &&
                        (Math.Abs(load.MyB - model.MyB) < 0.01 || Math.Abs(load.MyB - model.MyB * 0.001) < 0.01) &&
                        (Math.Abs(load.MxA - model.MxA) < 0.01 || Math.Abs(load.MxA - model.MxA * 0.001) < 0.01) &&
                        (Math.Abs(load.MxB - model.MxB) < 0.01 || Math.Abs(load.MxB - model.MxB * 0.001) < 0.01) &&
                        load.Name == model.Name &&
                        load.qGsur == model.qGsur &&
                        load.qQsur == model.qQsur &&
                        load.qsur == model.qsur &&
                        load.qsurLC == model.qsurLC &&
                        load.qsurMPa == model.qsurMPa &&
                        (Math.Abs(load.VA - model.VA) < 0.01 || Math.Abs(load.VA - model.VA * 0.001) < 0.01) &&
                        (Math.Abs(load.VB - model.VB) < 0.01 || Math.Abs(load.VB - model.VB * 0.001) < 0.01);
                    listOfResults.Add(result);
                }
                else
                {
                    // For strip connections only HyA, MxA, VA and qsur are compared, and always
                    // after scaling the model value by 0.001. qsur must equal that scaled value
                    // exactly, with no tolerance.
                    bool result = Math.Abs(load.HyA - model.HyA * 0.001) < 0.01 &&
                                    load.LimiteState == model.LimiteState &&
                                    Math.Abs(load.MxA - model.MxA * 0.001) < 0.01 &&
                                    load.qsur == model.qsur * 0.001 &&
                                    Math.Abs(load.VA - model.VA * 0.001) < 0.01;
                    listOfResults.Add(result);
                }
            }

            // A single matching load is enough to return false.
            if (listOfResults.Count != 0 && listOfResults.Contains(true))
            { return false; }
            return true;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// User add load
        /// </summary>
        private void Add()
        {
            // The Add button always goes through AddCombination.
            AddCombination();
        }
        private void AddCombination()
        {
            int lstLoadCount;

            if (IsDesignLoads)
            {
                // The query is lazy but is counted at once, so it counts loads with the name
                // _builtLoad has on entry, before the rename below.
                IEnumerable<Load> lstLoad = model.DesignLoads.UserLoadsCombination.Where(load => load.Name == _builtLoad.Name);

                lstLoadCount = lstLoad.Count();

                // With four or more such loads a message is shown and nothing is added, so
                // LoadList is not raised.
                if (lstLoadCount >= 4)
                {
                    MessageBox.Show(Resources.NumberOfLoadsOfThisTypeMoreThan4);
                    return;
                }

                // The name is replaced by one that MemberGenericName derives from the limit state
                // and the current design collection. This happens before the load is added, so the
                // collection passed does not yet contain it.
                _builtLoad.Name = MemberGenericName(_builtLoad.LimiteState, model.DesignLoads.UserLoadsCombination, false, null);
                model.DesignLoads.UserLoadsCombination.Add(_builtLoad);
                // Only the design combination is recomputed after a design add.
                model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, true);
            }
            else
            {
                // Here the name is assigned before the limit check, so _builtLoad is renamed even
                // when the add is refused.
                _builtLoad.Name = MemberGenericName(_builtLoad.LimiteState, model.NatureLoads.UserLoadsCombination, false, null);
                // Counts characteristic loads that share the freshly generated name.
                ObservableCollection<Load> lstLoad = new ObservableCollection<Load>(model.NatureLoads.UserLoadsCombination.Where(load => load.Name == _builtLoad.Name));
                lstLoadCount = lstLoad.Count();
                if (lstLoadCount < 4)
                {
                    // If a design load already has this name, its characteristics are copied into
                    // _builtLoad. The copy happens only while ULshouldReUpdate is set, and the
                    // flag is cleared on any name match, so the copy is done once until something
                    // sets the flag again.
                    ObservableCollection<Load> dLoads = new ObservableCollection<Load>(model.DesignLoads.UserLoadsCombination.Where(load => load.Name == _builtLoad.Name));
                    if (dLoads.Count > 0)
                    {
                        if (ULshouldReUpdate) _builtLoad.CopyCaraFrom(dLoads.FirstOrDefault());
                        ULshouldReUpdate = false;
                    }

                    model.NatureLoads.UserLoadsCombination.Add(_builtLoad);
                    // The characteristic combination is computed from the whole model,
                    // while the design one uses only DesignLoads.
                    model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, false);
                    // The characteristic path returns here after adding. When it is refused
                    // because four loads exist, it falls through without a message and raises
                    // nothing.
                    return;
                }
            }

            // Only a successful design add reaches this with IsDesignLoads true.
            if (IsDesignLoads)
            {
                OnPropertyChanged("LoadList");
            }
        }

        /// <summary>
        /// User Rem load
        /// </summary>
        private void Rem()
        {
            // The button passes showHide as false, so only the user-load removal branches run from
            // here. msError then stays None and the switch below does nothing.
            RemLoad();
        }
        private void RemLoad(bool showHide = false)
        {
            // msError stays None unless the confirmation box is shown. The switch acts only on OK
            // or Cancel.
            MessageBoxResult msError = default(MessageBoxResult);
            if (!showHide)
            {
                if (IsDesignLoads)
                {
                    if (IsSelectedItem != null)
                    {
                        model.DesignLoads.UserLoadsCombination.Remove(IsSelectedItem);
                        // IDs are renumbered in the collection that lost an item. Under ExpToFD
                        // the other collection is renumbered as well, presumably because the two
                        // share IDs.
                        NumOrdering4RepeatedIDs(model.DesignLoads);
                        if (StrRegulations.ExpToFD)
                        {
                            NumOrdering4RepeatedIDs(model.NatureLoads);
                        }

                        // Both combinations are recomputed, since a removal in either user list
                        // can affect both.
                        model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, true);
                        model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, false);
                    }
                }
                else
                {
                    if (IsSelectedItem != null)
                    {
                        model.NatureLoads.UserLoadsCombination.Remove(IsSelectedItem);
                        NumOrdering4RepeatedIDs(model.NatureLoads);
                        if (StrRegulations.ExpToFD)
                        {
                            NumOrdering4RepeatedIDs(model.DesignLoads);
                        }

                        model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, true);
                        model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, false);
                    }
                }
            }
            else
            {
                // With showHide set, the item is removed from the computed combination list rather
                // than from the user loads. Only the design combination is then rebuilt.
                if (IsDesignLoads)
                {
                    // Unlike the other branches, _selectedCase is not checked for null before
                    // removal here.
                    model.DesignLoads.LoadsCombination.Remove(_selectedCase);
                    NumOrdering4RepeatedIDs(model.DesignLoads);
                    if (StrRegulations.ExpToFD)
                    {
                        NumOrdering4RepeatedIDs(model.NatureLoads);
                    }

                    model.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, true);
                }
                else
                {
                    // A selected characteristic case needs confirmation, and its actual removal is
                    // deferred to the switch below.
                    if (_selectedCase != null)
                    {
                        msError = MessageBox.Show("Souhaitez-vous supprimer ce chargement?",
                     Resources.RemoveLoad, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    }
                    else
                    {
                        // With no case selected, the selected user load is removed straight away,
                        // without asking.
                        if (IsSelectedItem != null)
                        {
                            model.NatureLoads.UserLoadsCombination.Remove(IsSelectedItem);
                            NumOrdering4RepeatedIDs(model.NatureLoads);
                            if (StrRegulations.ExpToFD)
                            {
                                NumOrdering4RepeatedIDs(model.DesignLoads);
                            }

                            model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, false);
                        }
                    }
                }
            }
            // Cancel returns before LoadList is raised. OK removes the case, renumbers and
            // recomputes the characteristic combination.
            switch (msError)
            {
                case MessageBoxResult.Cancel:
                    return;
                case MessageBoxResult.OK:
                    {
                        model.NatureLoads.LoadsCombination.Remove(_selectedCase);
                        NumOrdering4RepeatedIDs(model.NatureLoads);
                        if (StrRegulations.ExpToFD)
                        {
                            NumOrdering4RepeatedIDs(model.DesignLoads);
                        }

                        model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, false);
                        break;
                    }
            }
            // Raised on every path except Cancel.
            OnPropertyChanged("LoadList");
        }
        /// <summary>
        /// Edit Load
        /// </summary>
        private void Edit()
        {
            // Double-click editing always goes through EditLoad.
            EditLoad();
        }

        private void EditLoad()
        {
            // _canEditLoad tells whether the edited item holds a selected load.
            _canEditLoad = IsValidInput(IsSelectedItem, LoadEdit);
            // The dialog is shown even when the input is invalid, but the load is replaced only
            // when both hold. ShowDialog returns bool?, so a null or false result both count as
            // not accepted.
            if (new EditLoadsView { DataContext = LoadEdit }.ShowDialog() != true || !_canEditLoad)
                return;

            // OK puts the selected load, with the edited name, force and moments back in the
            // units the page stores, into the values being entered; the selected load is then
            // replaced by the load built from them.
            Load selected = IsSelectedItem;
            LoadData entry = _loadEntry;
            entry.Name = LoadEdit.Name;
            entry.LimitStateNature = selected.LimiteState;
            // Only the name, VA, MyA and MxA come from the dialog, with the numeric values passed
            // through Units.ValueToKilo. The limit state, B-side values, horizontal forces and
            // qsur are copied unchanged from the selected load.
            entry.VA = Units.ValueToKilo(LoadEdit.ForceN);
            entry.VB = selected.VB;
            entry.HxA = selected.HxA;
            entry.HxB = selected.HxB;
            entry.HyA = selected.HyA;
            entry.HyB = selected.HyB;
            entry.MyA = Units.ValueToKilo(LoadEdit.MomentY);
            entry.MyB = selected.MyB;
            entry.MxA = Units.ValueToKilo(LoadEdit.MomentX);
            entry.MxB = selected.MxB;
            entry.qsur = selected.qsur;
            // This must come after every entry field is set, because the replacement load is built
            // from them.
            OnReplaceCommand();
        }

        /// <summary>
        /// Manage CanExecute
        /// </summary>
        /// <returns>The bool value.</returns>
        private bool GestionnaireCanExecute()
        {
            // Delegates to CanExecute, so it reports whatever _canEditLoad held after the last
            // edit attempt.
            return CanExecute();
        }

        /// <summary>
        /// Commands that use this are enabled only while _canEditLoad is true.
        /// </summary>
        private bool CanExecute()
        { return _canEditLoad; }

        #endregion
        #region Queries

        /// <summary>
        /// The is equal load name.
        /// </summary>
        /// <param name="load">The load.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private bool IsEqualLoadName(Load load)
        {
            // An ordinal, case-sensitive match against _builtLoad's current name. AddCombination
            // renames _builtLoad, so the result depends on when this is called.
            return String.Compare(load.Name, _builtLoad.Name, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// The is equal load name new.
        /// </summary>
        /// <param name="load">The load.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private bool IsEqualLoadNameNew(Load load)
        {
            // Performs the same ordinal name test as IsEqualLoadName.
            return String.Compare(load.Name, _builtLoad.Name, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// The is equal to name list.
        /// </summary>
        /// <param name="load">The load.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private bool IsEqualToNameList(Load load)
        {
            // Performs the same ordinal name test as IsEqualLoadName.
            return String.Compare(load.Name, _builtLoad.Name, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// The is not dead loads.
        /// </summary>
        /// <param name="load">The load.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private static bool IsNotDeadLoads(Load load)
        {
            // Returns true exactly when the load's limit state is DeadLoads.
            return load.LimiteState == ELimiteStateNature.DeadLoads;
        }
        #endregion
    }
}
