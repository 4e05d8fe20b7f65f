using static EC7.Calculation.Calc;
using EC7.Commands;
using EC7.Models;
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
    public partial class LoadsViewModel : BaseViewModel
    {
        #region Public Properties

        /// <summary>
        /// command Add
        /// </summary>
        public ICommand AddBtnLoadClick
        {
            // Each command is created on first access and then reused, so bindings always get the
            // same instance.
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
            // Collects one match flag per stored load. Only whether any flag is true matters for
            // the result.
            var listOfResults = new List<bool>();

            foreach (var load in loadModels)
            {
                if (eConnectionType != EConnectionType.Strip)
                {
                    // Each field matches if it is within 0.01 of the new value either as entered
                    // or scaled by 0.001. For example, VA = 1500 on the new load matches a stored
                    // VA = 1.5, because 1500 * 0.001 = 1.5.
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
                    // For Strip connections only the scaled comparison is used, so an unscaled
                    // equal value does not match. qsur is compared exactly, with no tolerance.
                    bool result = Math.Abs(load.HyA - model.HyA * 0.001) < 0.01 &&
                                    load.LimiteState == model.LimiteState &&
                                    Math.Abs(load.MxA - model.MxA * 0.001) < 0.01 &&
                                    load.qsur == model.qsur * 0.001 &&
                                    Math.Abs(load.VA - model.VA * 0.001) < 0.01;
                    listOfResults.Add(result);
                }
            }

            // The method returns false as soon as any stored load matches, and true when none do,
            // including when loadModels is empty.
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
            AddCombination();
        }
        private void AddCombination()
        {
            int lstLoadCount;

            if (IsDesignLoads)
            {
                IEnumerable<Load> lstLoad = BackLoadsList.DesignLoads.UserLoadsCombination.Where(load => load.Name == NatureLoads.UserLoadsCombinationWatch.ToString());

                lstLoadCount = lstLoad.Count();

                // At most four loads with the watch name are allowed in the design user list. At
                // the limit, the user is told and nothing is added or recomputed.
                if (lstLoadCount >= 4)
                {
                    MessageBox.Show(StrMessage.NomUnique);
                    return;
                }

                LoadsNew.Name = AffecterNom(NatureLoads.UserLoadsCombination.ToString(), BackLoadsList.DesignLoads.UserLoadsCombination, false, null);
                BackLoadsList.DesignLoads.UserLoadsCombination.Add(LoadsNew);
                // Combinations are recomputed after the list changes, so the new load is included.
                BackLoadsList.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList.DesignLoads));
            }
            else
            {
                // Here the name is assigned before the limit check, so LoadsNew is renamed even
                // when the add is refused.
                LoadsNew.Name = AffecterNom(NatureLoads.UserLoadsCombination.ToString(), BackLoadsList.NatureLoads.UserLoadsCombination, false, null);
                ObservableCollection<Load> lstLoad = BackLoadsList.NatureLoads.UserLoadsCombination.Where(load => load.Name == NatureLoads.UserLoadsCombinationWatch.ToString()).ToObservableCollection();
                lstLoadCount = lstLoad.Count();
                if (lstLoadCount < 4)
                {
                    ObservableCollection<Load> dLoads = BackLoadsList.DesignLoads.UserLoadsCombination.Where(load => load.Name == NatureLoads.UserLoadsCombination.ToString()).ToObservableCollection();
                    if (dLoads.Count > 0)
                    {
                        // Characteristics are copied from the first design user load only once per
                        // ULshouldReUpdate cycle. The flag is cleared whenever a design user load
                        // exists, even if no copy was made.
                        if (ULshouldReUpdate) LoadsNew.CopyCaraFrom(dLoads.FirstOrDefault());
                        ULshouldReUpdate = false;
                    }

                    BackLoadsList.NatureLoads.UserLoadsCombination.Add(LoadsNew);
                    // The characteristic combination is computed from the whole BackLoadsList,
                    // while the design one uses only DesignLoads.
                    BackLoadsList.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList));
                    // Returning here skips the LayerEdit notification, which is raised only for
                    // design loads.
                    return;
                }
            }

            if (IsDesignLoads)
            {
                OnPropertyChanged(StrMessage.LayerEdit);
            }
        }

        /// <summary>
        /// User Rem load
        /// </summary>
        private void Rem()
        {
            RemLoad();
        }
        private void RemLoad(bool showHide = false)
        {
            // This stays at the default None unless the confirmation dialog is shown, so the
            // switch below does nothing in other paths.
            MessageBoxResult msError = default(MessageBoxResult);
            if (!showHide)
            {
                if (IsDesignLoads)
                {
                    if (SelectedItem != null)
                    {
                        BackLoadsList.DesignLoads.UserLoadsCombination.Remove(SelectedItem);
                        RemNodeFromTables(BackLoadsList.DesignLoads);
                        // With ExpToFD set, nodes are also removed from the other table so that
                        // both tables stay in step.
                        if (StrRegulations.ExpToFD)
                        {
                            RemNodeFromTables(BackLoadsList.NatureLoads);
                        }

                        // Both combinations are recomputed because the removal may have touched
                        // both tables.
                        BackLoadsList.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList.DesignLoads));
                        BackLoadsList.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList));
                    }
                }
                else
                {
                    if (SelectedItem != null)
                    {
                        BackLoadsList.NatureLoads.UserLoadsCombination.Remove(SelectedItem);
                        RemNodeFromTables(BackLoadsList.NatureLoads);
                        if (StrRegulations.ExpToFD)
                        {
                            RemNodeFromTables(BackLoadsList.DesignLoads);
                        }

                        BackLoadsList.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList.DesignLoads));
                        BackLoadsList.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList));
                    }
                }
            }
            else
            {
                if (IsDesignLoads)
                {
                    // Unlike the other branches, SelectedItemC is not checked for null before
                    // removal here.
                    BackLoadsList.DesignLoads.BasicCasesLoads.Remove(SelectedItemC);
                    RemNodeFromTables(BackLoadsList.DesignLoads);
                    if (StrRegulations.ExpToFD)
                    {
                        RemNodeFromTables(BackLoadsList.NatureLoads);
                    }

                    BackLoadsList.DesignLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList.DesignLoads));
                }
                else
                {
                    if (SelectedItemC != null)
                    {
                        // Removing a characteristic basic case needs the user's confirmation. The
                        // actual removal happens in the OK case below.
                        msError = MessageBox.Show((!MainViewModel.OldVersion ? "Souhaitez-vous supprimer ce chargement?" : "Souhaitez-vous supprimer ce chargement?"),
                     StrMessage.SuppCharge, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    }
                    else
                    {
                        if (SelectedItem != null)
                        {
                            BackLoadsList.NatureLoads.UserLoadsCombination.Remove(SelectedItem);
                        }
                    }
                }
            }
            switch (msError)
            {
                // Cancel also skips the LayerEdit notification at the end.
                case MessageBoxResult.Cancel:
                    return;
                case MessageBoxResult.OK:
                    {
                        // This case is reached only after the user confirms in the characteristic
                        // basic-case branch.
                        BackLoadsList.NatureLoads.BasicCasesLoads.Remove(SelectedItemC);
                        RemNodeFromTables(BackLoadsList.NatureLoads);
                        if (StrRegulations.ExpToFD)
                        {
                            RemNodeFromTables(BackLoadsList.DesignLoads);
                        }

                        BackLoadsList.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(SelectedProfile, (BackLoadsList));
                        break;
                    }
            }
            OnPropertyChanged(StrMessage.LayerEdit);
        }
        /// <summary>
        /// Edit Load
        /// </summary>
        private void Edit()
        {
            EditLoad();
        }

        private void EditLoad()
        {
            // IsCellActivate is set before the modal dialog opens, so CanExecute already reflects
            // it while the dialog is shown.
            IsCellActivate = InitLoadEdit(IsSelectedItem, LoadEdit);
            EditLoadsView.ShowDialog();
        }

        /// <summary>
        /// Manage CanExecute
        /// </summary>
        /// <returns>The bool value.</returns>
        private bool GestionnaireCanExecute()
        {
            return CanExecute();
        }

        /// <summary>
        /// Commands that use this are enabled only while IsCellActivate is true.
        /// </summary>
        private bool CanExecute()
        { return IsCellActivate; }

        #endregion
        #region Queries

        /// <summary>
        /// The is equal load name.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private bool IsEqualLoadName(Load a)
        {
            // Ordinal comparison is case-sensitive and independent of culture.
            return String.Compare(a.Name, LoadsNew.Name, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// The is equal load name new.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private bool IsEqualLoadNameNew(Load a)
        {
            return String.Compare(a.Name, LoadsNew.Name, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// The is equal to name list.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private bool IsEqualToNameList(Load a)
        {
            return String.Compare(a.Name, LoadsNew.Name, StringComparison.Ordinal) == 0;
        }

        /// <summary>
        /// The is not dead loads.
        /// </summary>
        /// <param name="a">The a.</param>
        /// <returns>
        /// The bool value.
        /// </returns>
        private static bool IsNotDeadLoads(Load a)
        {
            return a.LimiteState == ELimiteStateNature.DeadLoads;
        }
        #endregion
    }
}
