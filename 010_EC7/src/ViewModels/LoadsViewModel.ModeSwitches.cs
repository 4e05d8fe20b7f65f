/*
 * Switches the loads view model between design loads and nature loads, and between load cases and
 * load combinations. IsDesignLoads is the central switch: it stores the flag in the model, picks
 * the heading text, combo entries, default limit state and panel visibility, then points
 * CurrentLoads at the matching loads set. IsAutomaticCombination and IsLoadCombination are inverse
 * views of IsDesignLoads and IsLoadCases, and their setters route through them. The Visibility
 * properties either store a value and raise change notification, or recompute it in the getter
 * from the foundation's connection and column types.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using static EC7.Calculation.Calc;
using EC7.Models;

namespace EC7.ViewModels
{
    public partial class LoadsViewModel : BaseViewModel
    {
        /// <summary>
        /// Design mode offers ULS and SLS, selects ULS, hides the combination panel and forces load
        /// cases. Nature mode offers the four nature load types, selects DeadLoads and shows that
        /// panel.
        /// </summary>
        public Boolean IsDesignLoads
        {
            get => (_isDesignLoads);
            set
            {
                _isDesignLoads = value;
                model.DesignCasesLoads = value;
                model.DesignCasesLoads = value;

                if (value == true)
                {
                    LimitState = EC7.Properties.Resources.DesignLoads;
                }
                else
                {
                    LimitState = EC7.Properties.Resources.NatureLoads;
                }

                Dictionary<ELimiteStateNature, String> comboList = new Dictionary<ELimiteStateNature, String>();

                if (value == true)
                {
                    // Writes the backing field directly, so no notification is raised here for the
                    // user combination text.
                    _userLoadsCombination = model.DesignLoads.UserLoadsCombination.ToString();

                    comboList.Add(ELimiteStateNature.ULS, EC7.Properties.Resources.ULS);
                    comboList.Add(ELimiteStateNature.SLS, EC7.Properties.Resources.SLS);

                    LimiteStateNature = ELimiteStateNature.ULS;

                    IsLoadCasesCombination = Visibility.Collapsed;
                    // The IsLoadCases setter returns early when _isDesignLoads is true, which was
                    // set above, so here only its visibility changes apply: life-loads act and
                    // on-grid hidden, off-grid shown. _isLoadCases and the model's LoadCases keep
                    // their values.
                    IsLoadCases = true;
                }
                else
                {
                    _userLoadsCombination = model.NatureLoads.UserLoadsCombination.ToString();

                    comboList.Add(ELimiteStateNature.DeadLoads, EC7.Properties.Resources.DeadLoads);
                    comboList.Add(ELimiteStateNature.LifeLoads, EC7.Properties.Resources.LifeLoadBatiment);
                    comboList.Add(ELimiteStateNature.SnowLoads, EC7.Properties.Resources.SnowLoads);
                    comboList.Add(ELimiteStateNature.WindLoads, EC7.Properties.Resources.WindLoad);

                    LimiteStateNature = ELimiteStateNature.DeadLoads;

                    IsLoadCasesCombination = Visibility.Visible;
                }

                ComboListEnum = comboList;

                // This reads model.DesignCasesLoads, which was set at the top of the setter.
                // That assignment must stay before this line.
                CurrentLoads = model.DesignCasesLoads ? model.DesignLoads : model.NatureLoads;
                // IsAutomaticCombination is derived from IsDesignLoads and has no backing field,
                // so bindings need this separate notification to refresh it.
                OnPropertyChanged("IsAutomaticCombination");
                OnPropertyChanged("IsDesignLoads");
            }
        }

        /// <summary>
        /// Inverse of IsDesignLoads. The setter acts only on a real change, so setting the same
        /// value again does not rerun the whole mode switch.
        /// </summary>
        public Boolean IsAutomaticCombination
        {
            get => (!IsDesignLoads);
            set
            {
                if (IsAutomaticCombination != value)
                {
                    IsDesignLoads = !value;
                }
            }
        }

        /// <summary>
        /// Raises no change notification, so a bound view only sees a new value when it reads the
        /// property again.
        /// </summary>
        public Boolean IsLoadCasesImportFromARSA
        {
            get => _isLoadCasesImportFromARSA;
            set => _isLoadCasesImportFromARSA = value;
        }

        /// <summary>
        /// The getter raises IsLoadCombination on each read because that property is derived from
        /// this one.
        /// </summary>
        public Boolean IsLoadCases
        {
            get
            {
                OnPropertyChanged("IsLoadCombination");

                return (_isLoadCases);
            }
            set
            {
                // Visibility is set before the design-mode check, so it applies in both modes.
                if (value == true)
                {
                    IsLifeLoadsAct = Visibility.Collapsed;
                    IsOnGridCombination = Visibility.Collapsed;
                    IsOffGridCombination = Visibility.Visible;
                }
                else
                {
                    IsLifeLoadsAct = Visibility.Visible;
                    IsOnGridCombination = Visibility.Visible;
                    IsOffGridCombination = Visibility.Collapsed;
                }

                // In design mode the flag, the model and the combination are left as they are, and
                // IsLoadCases is not notified.
                if (_isDesignLoads)
                {
                    return;
                }

                _isLoadCases = value;
                model.NatureLoads.LoadCases = value;

                // Writes the backing field directly, resetting the choice to the first entry of
                // the list built next without raising a notification for it.
                _lifeLoadsAct = ELifeLoadsAct.NotNecessarilySameTime;

                ComboListLifeLoadsActEnum = new Dictionary<ELifeLoadsAct, String>
                {
                    { ELifeLoadsAct.NotNecessarilySameTime, EC7.Properties.Resources.NotNecessarilySameTime },
                    { ELifeLoadsAct.SameTime, EC7.Properties.Resources.SameTime },
                    { ELifeLoadsAct.Independently, EC7.Properties.Resources.Independently },
                    { ELifeLoadsAct.UserDefined, EC7.Properties.Resources.UserDefined }
                };

                // Recomputes the nature combination from the work model, passing
                // model.DesignCasesLoads as it currently stands.
                model.NatureLoads.LoadsCombination = CalcLoadsModel.CalcCombination(_workModel, model.DesignCasesLoads);

                OnPropertyChanged("IsLoadCases");
            }
        }

        public Boolean IsLoadCombination
        {
            get => (!IsLoadCases);
            set
            {
                if (IsLoadCombination != value)
                {
                    IsLoadCases = !value;
                }
            }
        }

        public Boolean IsOffActiveButtonLoads
        {
            get => (_isOffActiveButtonLoads);
            set
            {
                _isOffActiveButtonLoads = value;

                OnPropertyChanged("IsOffActiveButtonLoads");
            }
        }

        /// <summary>
        /// Sums the signed A-side loads: a strip uses VA + HyA + MxA, other connections use all
        /// five components. With two columns the B-side terms are added in the same way. Because
        /// values are signed they can cancel: a strip with VA = 10 and HyA = -10 gives 0, so the
        /// method returns false. It always sets IsOffActiveButtonLoads to true, whatever the sum.
        /// </summary>
        private Boolean BusinessIsActiveButtonLoads()
        {
            Double val = _workModel.FoundationModel.eConnectionType == EConnectionType.Strip
                            ? VA + HyA + MxA : VA + HxA + HyA + MyA + MxA;
            try
            {
                // A NullReferenceException raised while evaluating this B-side term is caught, and
                // val then keeps the A-side sum.
                val += (_workModel.FoundationModel.eColumnType == EColumnType.Two ? _workModel.FoundationModel.eConnectionType != EConnectionType.Strip ? VB + HxB + HyB + MyB + MxB : VB + HyB + MxB : 0);
            }
            catch (NullReferenceException e)
            {
                // L'exception est volontairement avalée
            }

            IsOffActiveButtonLoads = true;

            if (val != 0)
            {
                return (true);
            }

            return (false);
        }

        public Visibility IsLoadCasesCombination
        {
            get => _isLoadCasesCombination;
            set
            {
                _isLoadCasesCombination = value;

                OnPropertyChanged("IsLoadCasesCombination");
            }
        }

        public Visibility IsLifeLoadsAct
        {
            get => _isLifeLoadsAct;
            set
            {
                _isLifeLoadsAct = value;

                OnPropertyChanged("IsLifeLoadsAct");
            }
        }

        public Visibility IsOnGridCombination
        {
            get => _isOnGridCombination;
            set
            {
                _isOnGridCombination = value;

                OnPropertyChanged("IsOnGridCombination");
            }
        }

        public Visibility IsOffGridCombination
        {
            get => ( _isOffGridCombination);
            set
            {
                _isOffGridCombination = value;

                OnPropertyChanged("IsOffGridCombination");
            }
        }

        public Visibility IsVisibilityAB
        {
            get
            {
                // Called only for its side effect of setting IsOffActiveButtonLoads. Its return
                // value is discarded, and the stored field is returned unchanged.
                BusinessIsActiveButtonLoads();

                return (_isVisibilityAB);
            }
            set
            {
                _isVisibilityAB = value;

                OnPropertyChanged("IsVisibilityAB");
            }
        }

        public Visibility IsOffStrip
        {
            get
            {
                // Recomputed from the connection type on every read, so a value given to the
                // setter is overwritten at the next read. IsOnStrip is its complement.
                _isOffStrip = _workModel.FoundationModel.eConnectionType == EConnectionType.Strip 
                                ? Visibility.Collapsed : Visibility.Visible;
                return (_isOffStrip);
            }
            set
            {
                _isOffStrip = value;

                OnPropertyChanged("IsOffStrip");
            }
        }

        public Visibility IsOnStrip
        {
            get
            {
                _isOnStrip = _workModel.FoundationModel.eConnectionType == EConnectionType.Strip
                                ? Visibility.Visible : Visibility.Collapsed;
                return (_isOnStrip);
            }
            set
            {
                _isOnStrip = value;

                OnPropertyChanged("IsOnStrip");
            }
        }

        public Visibility IsOn2Column
        {
            get
            {
                // Visible only for a rectangular connection with two columns. IsOff2Column holds
                // the opposite value for the same condition.
                _isOn2Column = (_workModel.FoundationModel.eConnectionType == EConnectionType.Rectangular) && 
                               (_workModel.FoundationModel.eColumnType == EColumnType.Two) ? Visibility.Visible : Visibility.Collapsed;
                return (_isOn2Column);
            }
            set
            {
                _isOn2Column = value;

                OnPropertyChanged("IsOn2Column");
            }
        }

        public Visibility IsOff2Column
        {
            get
            {
                _isOff2Column = (_workModel.FoundationModel.eConnectionType == EConnectionType.Rectangular
                                && _workModel.FoundationModel.eColumnType == EColumnType.Two) ?  Visibility.Collapsed : Visibility.Visible;
                return (_isOff2Column);
            }
            set
            {
                _isOff2Column = value;

                OnPropertyChanged("IsOff2Column");
            }
        }

        public Boolean IsQsur
        {
            get => (_isQsur);
            set
            {
                _isQsur = value;

                OnPropertyChanged("IsQsur");
            }
        }

        /// <summary>
        /// Holds the resource text that IsDesignLoads chooses for the current mode.
        /// </summary>
        public String LimitState
        {
            get => (_limitState);
            set
            {
                _limitState = value;

                OnPropertyChanged("LimitState");
            }
        }
    }
}
