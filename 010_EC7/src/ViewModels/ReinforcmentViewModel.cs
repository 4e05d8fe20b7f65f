/*
 * Presents reinforcement results for the current issue and lets the user pick the critical load
 * combination, toggle full notes, recalculate, and pass results on through callbacks. The
 * constructor builds its own WorkModel from the project's element, issue and general data, and
 * seeds the selection and note flag from that model's reinforcement settings. Changing the
 * combination writes it into that reinforcement model and recalculates at once. Each calculation
 * runs on the project data and then either publishes the issue's reinforcement preview replacer or
 * clears it. Note, update, material and DXF actions are exposed as lazily created commands.
 */
using BraveRex.Controls.Dialogs.Commands;
using BraveRex.Reporting;
using EC7.Calculation;
using EC7.Common;
using EC7.Models;
using GeoRobot;
using GeoSoilDatabase;
using MathNet.Numerics;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using System;
using System.Collections.Generic;
using System.Drawing;
using Point = System.Drawing.Point;
using Color = System.Windows.Media.Color;
using System.Windows.Input;
using System.Windows;
using System.Security.Permissions;
using BraveRex.Controls.Dialogs;


namespace EC7.ViewModels
{
    public partial class ReinforcmentViewModel : BaseViewModel
    {
        #region Constructor
        /// <summary>
        /// Called with CalculationType.Reinforcement by AddToNote; the owner decides what
        /// inheriting means.
        /// </summary>
        private Action<CalculationType> InheritCommand;
        private Action<CalculationType> UpdateCommand;
        private WorkModel ReinforcementWorkModel;
        private MainModel  ReinforcementMainModel;


        /// <summary>
        /// Holds the constructor's last argument; the MaterialDataBase command runs it.
        /// </summary>
        private Action SelectObjectFromCAD; 

        /// <summary>
        /// The reinforcement preview of the issue: the critical combinations by their resource
        /// names, the note actions of the owner, and the material database the MaterialDataBase
        /// command opens.
        /// </summary>
        public ReinforcmentViewModel(MainModel model, Action<CalculationType> inheritCommand, Action<CalculationType> updateCommand, Action materialDataBase)
        {
            ReinforcementMainModel = model;
            InheritCommand = inheritCommand;
            UpdateCommand = updateCommand;
            SelectObjectFromCAD = materialDataBase;
            ReinforcementWorkModel = new WorkModel(App.mainProject.Data.Element.ElementModel, App.mainProject.Data.Issue.IssueModel, App.mainProject.Data.General.GeneralModel);
            ReinforcementModel reinforcement = ReinforcementWorkModel.ReinforcementModel;
            _showList = new Dictionary<ECriticalLoadCombinationsReinforcment, string>();
            // Every enum member gets an entry; ResourceManager.GetString yields null for a member
            // with no resource string, so that entry's text is null.
            foreach (ECriticalLoadCombinationsReinforcment combination in Enum.GetValues(typeof(ECriticalLoadCombinationsReinforcment)))
                _showList[combination] = EC7.Properties.Resources.ResourceManager.GetString(combination.ToString());
            // The backing fields are set directly so that opening the view does not run the
            // SelectedCombination setter and start a calculation.
            _selectedCombination = reinforcement.CriticalLoadCombinations;
            _isFullNote = reinforcement.IsFullNote;
            // The top reinforcement is drawn and exported for two columns only, as on the
            // reinforcement parameters page.
            IsVisibillity = ReinforcementWorkModel.GeometryModel.eColumnType == EColumnType.Two ? Visibility.Visible : Visibility.Collapsed;
            // When the issue is not calculated, the replacer stays null and no preview is shown
            // until Calculate succeeds.
            if (App.mainProject.Data.Issue.IsIssueCalculated)
                _replacer = model.IssueModel.PreviewReinReplacer;
        }

        #endregion
        #region attributes

        #region Replacer

        private StringReplacer _replacer;
        public StringReplacer Replacer
        {
            get => _replacer;
            set
            {
                _replacer = value;
                OnPropertyChanged(nameof(Replacer));
                
            }
        }
        #endregion

        #region ShowList
        private Dictionary<ECriticalLoadCombinationsReinforcment, string> _showList;
        public Dictionary<ECriticalLoadCombinationsReinforcment, string> ShowList
        {
            get => _showList;
            set
            {
                _showList = value;
                OnPropertyChanged(nameof(ShowList));
            }
        }
        #endregion

        #region SelectedCombination
        private ECriticalLoadCombinationsReinforcment _selectedCombination;
        public ECriticalLoadCombinationsReinforcment SelectedCombination
        {
            get => _selectedCombination;
            set
            {
                _selectedCombination = value;
                // The choice goes into the constructor's WorkModel, not the project's issue model
                // that _calc calculates.
                ReinforcementWorkModel.ReinforcementModel.CriticalLoadCombinations = value;
                // Clearing first drops the old report from the view, so a failed recalculation
                // leaves nothing stale on screen.
                Replacer = null;
                _calc(false);
                OnPropertyChanged(nameof(SelectedCombination));
            }
        }
        #endregion

        #region IsVisibillity
        private Visibility _isVisibillity;

        public Visibility IsVisibillity
        {
            get => _isVisibillity;
            set
            {
                _isVisibillity = value;
                OnPropertyChanged(nameof(IsVisibillity));
                
            }
        }
        #endregion

        #region IsFullNote
        private bool _isFullNote;
        public bool IsFullNote
        {
            get => _isFullNote;
            set
            {
                // One chained assignment keeps the field and the reinforcement model in step; no
                // recalculation follows.
                ReinforcementWorkModel.ReinforcementModel.IsFullNote = _isFullNote= value;
                
                OnPropertyChanged(nameof(IsFullNote));
            }
        }

        #endregion

        #region Calculate
        private ICommand _calculate;
        public ICommand Calculate
        {
            // The command is created on first read and the same instance is returned after that.
            get => _calculate ?? (_calculate = new DelegateCommand(() => _calc()));
        }

        private void _calc()
        {
            _calc(true);
        }
        

        private void _calc(bool fromCommand)
        {
            // The project's own issue model is calculated as a reinforcement run, as ULSViewModel
            // sets its type; its loads and reinforcement model stay.
            ReinforcementMainModel.IssueModel.CalculationType = CalculationType.Reinforcement;
            int empty;
            // A nonzero out value ends the run without a report and without marking the issue
            // calculated.
            App.mainProject.Data.Calculate(out empty);
            if (0 != empty)
            {
                Replacer = null;
                return;
            }
            // The report is the one the calculation generated for this issue; it stays as shown
            // until the next calculation.
            Replacer = ReinforcementMainModel.IssueModel.PreviewReinReplacer;

            // Only a successful run marks the issue calculated.
            App.mainProject.Data.Issue.IsCalculated=true;



        }
        #endregion

        #region AddToNote
        private ICommand _addToNote;

        public ICommand AddToNote
        {
            // The same command instance always forwards the reinforcement calculation type to the
            // owner's inherit callback.
            get => _addToNote ?? (_addToNote = new DelegateCommand(() => InheritCommand(CalculationType.Reinforcement)));
        }
        #endregion

        #region UpdateNote
        private ICommand _updateNote;

        public ICommand UpdateNote
        {
            get => _updateNote ?? (_updateNote = new DelegateCommand(() => UpdateCommand(CalculationType.Reinforcement)));
        }



        #endregion

        #region MaterialDataBase

        private ICommand _materialDataBase;

        public ICommand MaterialDataBase
        {
            // The stored action becomes the command body directly, so clicking it runs the
            // constructor's last argument with no parameters.
            get { return _materialDataBase ?? (_materialDataBase = new DelegateCommand(SelectObjectFromCAD)); }
        }
        #endregion

        #region SaveToDXF
        private ICommand _saveToDXF;
        public ICommand SaveToDXF
        {
            // The command wraps _SaveToDXF, declared in another part of this partial class.
            get { return _saveToDXF ?? (_saveToDXF = new DelegateCommand(_SaveToDXF)); }
        }
        #endregion

    }
        #endregion
}
