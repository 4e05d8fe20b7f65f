/*
 * Backs the reinforcement parameters page of the current element. The constructor builds a
 * WorkModel from the application's project data and copies the bar diameters and spacings into
 * local fields. It then computes the four Aprov values and picks up the main bar material. Each
 * diameter or spacing setter writes through to that model and recomputes the Aprov of the same
 * face and direction. The Model region passes reads and writes straight to the DataCell values of
 * the parameters' Data, and fyk and fyd are derived from the selected material on each read. The
 * material selector is shared with the project's steel materials list on mainModel.
 */
using EC7;
using EC7.Models;
using EC7.Views;
using BraveRex;
using BraveRex.Controls.Dialogs.Commands;
using BraveRex.Data;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace EC7.ViewModels
{
    public class ReinforcementParametersViewModel : BaseViewModel
    {
        /// <summary>
        /// Built once per view model from the project's element, issue and general models; every
        /// bar setter and calculation below goes through this instance.
        /// </summary>
        WorkModel model;
        MainModel mainModel;

        /// <summary>
        /// Held only so the MaterialDataBase command can wrap it on first use.
        /// </summary>
        Action materialDataBaseAction;

        /// <summary>
        /// Lazily created backing for ConstructionClassCommand.
        /// </summary>
        ICommand mcommand;

        int _selectedElement;
        private ObservableCollection<Double> _diameterList;
        /// <summary>
        /// Backing field of SpacingList.
        /// </summary>
        private ObservableCollection<Double> _acersped;
        private double _botXAprov;
        private double _botYAprov;
        private double _topXAprov;
        private double _topYAprov;
        private double _botXSpacing;
        private double _botYSpacing;
        private double _botXDiam;

        private double _botYDiam;

        private double _topXSpacing;

        private double _topYSpacing;

        private double _topXDiam;

        private double _topYDiam;

        /// <summary>
        /// The selector currently registered in the steel materials' Selectors collection; swapped
        /// by the MainBarsMaterial setter.
        /// </summary>
        private MaterialSelector _provMat;

        private Visibility _ParameterViewVisibillity;
        private Visibility _DirectionViewVisibillity;

        /// <summary>
        /// The reinforcement parameters of the current element: bar lists, the bars set on the
        /// model with their provided areas, and the steel of the project's materials. The top
        /// bars are shown for two columns only and the Y direction not for a strip.
        /// </summary>
        public ReinforcementParametersViewModel(MainModel mainModel, GeometryModel geometry, Action materialDataBase)
        {
            this.mainModel = mainModel;
            materialDataBaseAction = materialDataBase;
            model = new WorkModel(App.mainProject.Data.Element.ElementModel, App.mainProject.Data.Issue.IssueModel, App.mainProject.Data.General.GeneralModel);
            DesignReinforcementParameters bars = model.ReinforcementParamModel.ReinforcementParameters;

            // The page offers eleven diameters and nine spacings.
            DiameterList = new ObservableCollection<double> { 0.006, 0.008, 0.010, 0.012, 0.014, 0.016, 0.020, 0.025, 0.028, 0.032, 0.040 };
            SpacingList = new ObservableCollection<double> { 0.05, 0.075, 0.10, 0.125, 0.15, 0.175, 0.20, 0.25, 0.30 };
            // Assigning the backing fields directly skips the setters, so loading does not write
            // each value back to the model or recalculate Aprov once per field.
            _botXDiam = bars.BotXDiam;
            _botYDiam = bars.BotYDiam;
            _topXDiam = bars.TopXDiam;
            _topYDiam = bars.TopYDiam;
            _botXSpacing = bars.BotXSpacing;
            _botYSpacing = bars.BotYSpacing;
            _topXSpacing = bars.TopXSpacing;
            _topYSpacing = bars.TopYSpacing;
            // The Aprov values are set through their properties so the view gets a change
            // notification for each.
            BotXAprov = Calculation.Calc.CalcReinforcementModel.AsprovBotX(model);
            BotYAprov = Calculation.Calc.CalcReinforcementModel.AsprovBotY(model);
            TopXAprov = Calculation.Calc.CalcReinforcementModel.AsprovToptX(model);
            TopYAprov = Calculation.Calc.CalcReinforcementModel.AsprovTopY(model);
            // This runs through the setter, which registers the selector with the steel materials
            // and subscribes to its changes.
            MainBarsMaterial = bars.MainBarsMaterial;

            IsVisibillity = geometry.eColumnType == EColumnType.Two ? Visibility.Visible : Visibility.Collapsed;
            IsDirectionVisibillity = geometry.eConnectionType == EConnectionType.Strip ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>The work model of the page, which its reinforcement sketch draws.</summary>
        public WorkModel Model => model;

        /// <summary>
        /// A plain stored index with no change notification and no link to the model.
        /// </summary>
        public int SelectedIndex
        {
            get
            {

                return _selectedElement;
            }
            set
            {
                _selectedElement = value;
            }

        }

        /// <summary>
        /// Event-handler for change of national annex
        /// </summary>
        public void OnNationalAnnexChanged(object sender, CultureChangingEventArgs e)
        {
            // Only notifications are raised; each property re-reads its value from the model's
            // data, so nothing is cached here to reset.
            OnPropertyChanged(nameof(Acc));
            OnPropertyChanged(nameof(Ys));
            OnPropertyChanged(nameof(fyk));
            OnPropertyChanged(nameof(fyd));
        }

        #region Model

        /// <summary>
        /// The properties in this region keep no copy: each getter casts the current DataCell to
        /// double and each setter casts back, so changes made elsewhere in Data are seen once a
        /// notification is raised.
        /// </summary>
        public double Ys
        {
            get
            {
                return (double)model.ReinforcementParamModel.ReinforcementParameters.Data.SafetyS;
            }
            set
            {
                // fyd divides by this value, so it is re-raised along with Ys.
                model.ReinforcementParamModel.ReinforcementParameters.Data.SafetyS = (DataCell)value;
                OnPropertyChanged(nameof(Ys));
                OnPropertyChanged(nameof(fyk));
                OnPropertyChanged(nameof(fyd));
            }
        }
        public double Acc
        {
            get
            {
                return (double)model.ReinforcementParamModel.ReinforcementParameters.Data.AlphaCC;

            }
            // fyd is scaled by this value, so fyd is re-raised along with Acc.
            set
            {
                model.ReinforcementParamModel.ReinforcementParameters.Data.AlphaCC = (DataCell)value;
                OnPropertyChanged(nameof(Acc));
                OnPropertyChanged(nameof(fyd));
            }
        }
        public Double Cnom
        {
            get
            {
                return (double)model.ReinforcementParamModel.ReinforcementParameters.Data.Cnom;
            }
            set
            {
                model.ReinforcementParamModel.ReinforcementParameters.Data.Cnom = (DataCell)value;
                OnPropertyChanged(nameof(Cnom));
            }
        }
        public double Pmin
        {
            get
            {
                return (double)model.ReinforcementParamModel.ReinforcementParameters.Data.RoMin;
            }
            set
            {
                model.ReinforcementParamModel.ReinforcementParameters.Data.RoMin = (DataCell)value;
                OnPropertyChanged(nameof(Pmin));
            }
        }
        public double Pmax
        {
            get
            {
                return (double)model.ReinforcementParamModel.ReinforcementParameters.Data.RoMax;
            }
            set
            {
                model.ReinforcementParamModel.ReinforcementParameters.Data.RoMax = (DataCell)value;
                OnPropertyChanged(nameof(Pmax));
            }
        }
        public EC2.Data.CalculationData.ReinforcementType Reinforcement
        {
            get
            {
                return model.ReinforcementParamModel.ReinforcementParameters.Data.Reinforcement;
            }
            set
            {
                // Setting the same type again is ignored, so no notifications are raised for it.
                if (model.ReinforcementParamModel.ReinforcementParameters.Data.Reinforcement != value)
                {
                    model.ReinforcementParamModel.ReinforcementParameters.Data.Reinforcement = value;
                    OnPropertyChanged(nameof(Reinforcement));
                    // Pmin and Pmax are re-raised so bindings re-read RoMin and RoMax from the
                    // data after a type change.
                    OnPropertyChanged(nameof(Pmin));
                    OnPropertyChanged(nameof(Pmax));
                }
            }
        }

        public bool NotIsEnglish
        {
            // IndexOf returns 0 only when the name starts with "en". For example "en..." gives
            // false, while a name with "en" later (index 3) or not at all (-1) gives true.
            get { return 0 != model.ReinforcementParamModel.ReinforcementParameters.Data.ConstructionStandard.Name.IndexOf("en"); }

        }
        public bool UseCnom
        {
            get
            {
                return model.ReinforcementParamModel.ReinforcementParameters.Data.UseCnom;
            }
            set
            {
                model.ReinforcementParamModel.ReinforcementParameters.Data.UseCnom = value;
                OnPropertyChanged(nameof(UseCnom));
            }
        }
        #endregion


        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public ICommand ConstructionClassCommand => mcommand ?? (mcommand = new DelegateCommand(() =>
        {


            var structureDialog = new StructureClassDialog(App.mainWindow);
            // The dialog is bound to the live Data object, so its edits land directly in the model
            // without a copy being applied afterwards.
            structureDialog.DataContext = model.ReinforcementParamModel.ReinforcementParameters.Data;



            var dr = structureDialog.ShowDialog();
            // Cnom is re-raised whatever the dialog returns, so a value changed in the dialog
            // shows on the page.
            OnPropertyChanged(nameof(Cnom));
        }));

        public ObservableCollection<Double> DiameterList
        {
            get { return _diameterList; }
            set { _diameterList = value; OnPropertyChanged(nameof(DiameterList)); }
        }
        public ObservableCollection<Double> SpacingList
        {
            get { return _acersped; }
            set { _acersped = value; OnPropertyChanged(nameof(SpacingList)); }
        }

        #region Asprov

        /// <summary>
        /// The Aprov setters only store and notify. Their values come from the Asprov calculations,
        /// called in the constructor and in the diameter and spacing setters.
        /// </summary>
        public double BotXAprov
        {
            get { return _botXAprov; }
            set
            {
                _botXAprov = value; OnPropertyChanged(nameof(BotXAprov));
            }
        }

        public double BotYAprov
        {
            get { return _botYAprov; }
            set
            {
                _botYAprov = value; OnPropertyChanged(nameof(BotYAprov));
            }
        }


        public double TopXAprov
        {
            get { return _topXAprov; }
            set
            {
                _topXAprov = value; OnPropertyChanged(nameof(TopXAprov));
            }
        }

        public double TopYAprov
        {
            get { return _topYAprov; }
            set
            {
                _topYAprov = value; OnPropertyChanged(nameof(TopYAprov));
            }
        }

        #endregion

        #region Diameter Spacing and fix bar

        public double BotXSpacing
        {
            get { return _botXSpacing; }
            set
            {
                // A zero is dropped: the field, the model and BotXAprov keep their previous
                // values, and no notification is raised.
                if (value == 0)
                    return;

                _botXSpacing = value;

                // The model is updated before the recalculation, because the calculation takes the
                // model rather than the new value.
                model.ReinforcementParamModel.ReinforcementParameters.BotXSpacing = _botXSpacing;

                // Setting BotXAprov through its property raises its own notification, so the
                // provided area refreshes with the spacing.
                BotXAprov = Calculation.Calc.CalcReinforcementModel.AsprovBotX(model);

                OnPropertyChanged(nameof(BotXSpacing));

            }
        }

        public double BotYSpacing
        {
            get { return _botYSpacing; }
            set
            {
                // Same pattern as BotXSpacing: zero is ignored, and the model is written before
                // AsprovBotY recomputes BotYAprov.
                if (value == 0)
                    return;

                _botYSpacing = value;

                model.ReinforcementParamModel.ReinforcementParameters.BotYSpacing = _botYSpacing;

                BotYAprov = Calculation.Calc.CalcReinforcementModel.AsprovBotY(model);

                OnPropertyChanged(nameof(BotYSpacing));


            }
        }

        public double BotXDiam
        {
            get { return _botXDiam; }
            set
            {

                // A zero diameter is ignored, like a zero spacing.
                if (value == 0)
                    return;

                _botXDiam = value;
                // Diameter and spacing of one face and direction feed the same Aprov, so either
                // setter recomputes it.
                model.ReinforcementParamModel.ReinforcementParameters.BotXDiam = _botXDiam;
                BotXAprov = Calculation.Calc.CalcReinforcementModel.AsprovBotX(model);


                OnPropertyChanged(nameof(BotXDiam));

            }
        }

        public double BotYDiam
        {
            get { return _botYDiam; }
            set
            {
                if (value == 0)
                    return;

                _botYDiam = value;

                model.ReinforcementParamModel.ReinforcementParameters.BotYDiam = _botYDiam;

                BotYAprov = Calculation.Calc.CalcReinforcementModel.AsprovBotY(model);

                OnPropertyChanged(nameof(BotYDiam));

            }
        }

        public double TopXSpacing
        {
            get { return _topXSpacing; }
            set
            {
                // The top setters follow the bottom ones. X values recompute TopXAprov through
                // AsprovToptX, and Y values recompute TopYAprov through AsprovTopY.
                if (value == 0)
                    return;

                _topXSpacing = value;

                model.ReinforcementParamModel.ReinforcementParameters.TopXSpacing = _topXSpacing;

                TopXAprov = Calculation.Calc.CalcReinforcementModel.AsprovToptX(model);

                OnPropertyChanged(nameof(TopXSpacing));


            }
        }

        public double TopYSpacing
        {
            get { return _topYSpacing; }
            set
            {
                if (value == 0)
                    return;

                _topYSpacing = value;

                model.ReinforcementParamModel.ReinforcementParameters.TopYSpacing = _topYSpacing;

                TopYAprov = Calculation.Calc.CalcReinforcementModel.AsprovTopY(model);

                OnPropertyChanged(nameof(TopYSpacing));
            }
        }

        public double TopXDiam
        {
            get { return _topXDiam; }
            set
            {
                if (value == 0)
                    return;

                _topXDiam = value;

                model.ReinforcementParamModel.ReinforcementParameters.TopXDiam = _topXDiam;

                TopXAprov = Calculation.Calc.CalcReinforcementModel.AsprovToptX(model);


                OnPropertyChanged(nameof(TopXDiam));

            }
        }
        public double TopYDiam
        {
            get { return _topYDiam; }
            set
            {
                // Zero is ignored here too; otherwise the model takes the diameter and TopYAprov
                // is recomputed.
                if (value == 0)
                    return;

                _topYDiam = value;

                model.ReinforcementParamModel.ReinforcementParameters.TopYDiam = _topYDiam;

                TopYAprov = Calculation.Calc.CalcReinforcementModel.AsprovTopY(model);

                OnPropertyChanged(nameof(TopYDiam));
            }
        }

        #endregion


        #region  Material 


        public BraveRex.Data.MaterialList SteelMaterials
        {
            // Read straight from the main model, so the list is shared with any other view using
            // the general model.
            get { return mainModel.GeneralModel.SteelMaterials; }
        }
        public BraveRex.Data.MaterialSelector MainBarsMaterial
        {
            get { return _provMat; }
            set
            {
                // A null selection is ignored, which keeps the current selector registered.
                if (value == null)
                    return;

                // The old selector is taken out of the shared Selectors collection before the new
                // one is added, so the collection follows this page's current choice.
                mainModel.GeneralModel.SteelMaterials.Selectors.Remove(_provMat);

                _provMat = value;

                // Changes on the selector are forwarded as fyk and fyd notifications.
                _provMat.PropertyChanged += _provMat_PropertyChanged;

                mainModel.GeneralModel.SteelMaterials.Selectors.Add(_provMat);

                OnPropertyChanged(nameof(MainBarsMaterial));


            }
        }

        /// <summary>
        /// Any property change on the selector re-raises both values, whichever property changed.
        /// </summary>
        private void _provMat_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(fyk));
            OnPropertyChanged(nameof(fyd));
        }

        public double fyk
        {
            // The empty setter discards anything a binding pushes back; the value comes only from
            // the model's selected material.
            set { }
            get
            {
                // With no selected clone the page shows 0 rather than failing on a null material.
                if (model.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.SelectedClone == null)
                    return (0);

                var fyk = (double)model.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.SelectedClone.Resistance;

                return (fyk);
            }
        }
        /// <summary>
        /// Computed as Resistance times AlphaCC divided by SafetyS. For example, a Resistance of
        /// 500, AlphaCC of 1.0 and SafetyS of 1.15 give 500 × 1.0 / 1.15 ≈ 434.78.
        /// </summary>
        public double fyd
        {
            set { }
            get
            {
                double fyd = 0;

                // With no selected clone, 0 is returned before any data cell is read.
                if (model.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.SelectedClone == null)
                    return (0);

                fyd = (double)model.ReinforcementParamModel.ReinforcementParameters.MainBarsMaterial.SelectedClone.Resistance;

                fyd *= (double)model.ReinforcementParamModel.ReinforcementParameters.Data.AlphaCC;

                fyd /= (double)model.ReinforcementParamModel.ReinforcementParameters.Data.SafetyS;

                return fyd;
            }
        }
        #endregion
        /// <summary>
        /// Set once in the constructor from the column type; the setter also raises a notification
        /// if it is changed later.
        /// </summary>
        public Visibility IsVisibillity
        {
            get { return _ParameterViewVisibillity; }
            set { _ParameterViewVisibillity = value; OnPropertyChanged(nameof(IsVisibillity)); }
        }
        /// <summary>
        /// Set once in the constructor from the connection type.
        /// </summary>
        public Visibility IsDirectionVisibillity
        {
            get { return _DirectionViewVisibillity; }
            set { _DirectionViewVisibillity = value; OnPropertyChanged(nameof(IsDirectionVisibillity)); }
        }


        #region Commands

        ICommand materialDataBaseCommand;
        /// <summary>
        /// The command wraps the action passed to the constructor and is created on first read, so
        /// that action is fixed for the life of the view model.
        /// </summary>
        public ICommand MaterialDataBase => materialDataBaseCommand ?? (materialDataBaseCommand = new DelegateCommand(materialDataBaseAction));
        #endregion
    }
}
