using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Input;
using BraveRex.Controls.Dialogs.Commands;
using BraveRex.Controls.Dialogs.Model;

namespace BraveRex.Controls.Dialogs.ViewModel
{
    /// <summary>
    /// Represents View model for Design dialog.
    /// </summary>
    public class DesignSettingsDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of the first annex culture that uses design approach 2.
        /// </summary>
        private const string FirstDA2AnnexCulture = "xx-XX";

        /// <summary>
        /// Name of the second annex culture that uses design approach 2.
        /// </summary>
        private const string SecondDA2AnnexCulture = "yy-YY";

        /// <summary>
        /// Reference to Model object.
        /// </summary>
        private DesignSettingsDialogModel dataModel;

        /// <summary>
        /// Restored selected partial factors index.
        /// </summary>
        /// <remarks>
        /// This is a temporary variable for restoring selected PF index when canceling new user Design approach dialog.
        /// </remarks>
        private int restoredSelectedPartialFactorsIdx;

        /// <summary>
        /// Partial factors list.
        /// </summary>
        private ObservableCollection<string> _listPartialFactors;

        /// <summary>
        /// Selected partial factors index.
        /// </summary>
        private int _listPartialFactorsIdx;

        /// <summary>
        /// Is partial factor combo controls enable.
        /// </summary>
        private bool _isControlsEnable;

        /// <summary>
        /// List of Design approach.
        /// </summary>
        private Dictionary<DesignApproach, string> _listDesignApproach;

        /// <summary>
        /// Selected Design approach value.
        /// </summary>
        private DesignApproach _designApproach;

        /// <summary>
        /// Formula 6.10.
        /// </summary>
        private bool _formula610;

        /// <summary>
        /// Formula 6.10a.
        /// </summary>
        private bool _formula610a;

        /// <summary>
        /// Formula 6.10b.
        /// </summary>
        private bool _formula610b;

        /// <summary>
        /// Partial factor gamma G negative A1.
        /// </summary>
        private double _YGnegA1;

        /// <summary>
        /// Partial factor gamma G negative A2.
        /// </summary>
        private double _YGnegA2;

        /// <summary>
        /// Partial factor gamma G positive A1.
        /// </summary>
        private double _YGposA1;

        /// <summary>
        /// Partial factor gamma G positive A2.
        /// </summary>
        private double _YGposA2;

        /// <summary>
        /// Partial factor gamma Q negative A1.
        /// </summary>
        private double _YQnegA1;

        /// <summary>
        /// Partial factor gamma Q negative A2.
        /// </summary>
        private double _YQnegA2;

        /// <summary>
        /// Partial factor gamma Q positive A1.
        /// </summary>
        private double _YQposA1;

        /// <summary>
        /// Partial factor gamma Q positive A2.
        /// </summary>
        private double _YQposA2;

        /// <summary>
        /// Partial factor gamma M.
        /// </summary>
        private double _YfM1;

        /// <summary>
        /// Partial factor gamma M2.
        /// </summary>
        private double _YfM2;

        /// <summary>
        /// Partial factor gamma Cu M.
        /// </summary>
        private double _YcM1;

        /// <summary>
        /// Partial factor gamma Cu M2.
        /// </summary>
        private double _YcM2;

        /// <summary>
        /// Partial factor gamma CuM.
        /// </summary>
        private double _YcuM1;

        /// <summary>
        /// Partial factor gamma CuM2.
        /// </summary>
        private double _YcuM2;

        /// <summary>
        /// Partial factor gamma QuM.
        /// </summary>
        private double _YquM1;

        /// <summary>
        /// Partial factor gamma QuM2.
        /// </summary>
        private double _YquM2;

        /// <summary>
        /// Partial factor gamma YyM.
        /// </summary>
        private double _YyM1;

        /// <summary>
        /// Partial factor gamma YyM2.
        /// </summary>
        private double _YyM2;

        /// <summary>
        /// Partial factor gamma YRvM.
        /// </summary>
        private double _YRvR1;

        /// <summary>
        /// Partial factor gamma YRvM2.
        /// </summary>
        private double _YRvR2;

        /// <summary>
        /// Partial factor gamma YRvM3.
        /// </summary>
        private double _YRvR3;

        /// <summary>
        /// Partial factor gamma YRhM1.
        /// </summary>
        private double _YRhR1;

        /// <summary>
        /// Partial factor gamma YRhM2.
        /// </summary>
        private double _YRhR2;

        /// <summary>
        /// Partial factor gamma YRhM3.
        /// </summary>
        private double _YRhR3;

        /// <summary>
        /// Partial factor gamma Cdst.
        /// </summary>
        private double _YGdst;

        /// <summary>
        /// Partial factor gamma Cstb.
        /// </summary>
        private double _YGstb;

        /// <summary>
        /// Partial factor gamma QYdst.
        /// </summary>
        private double _YQdst;

        /// <summary>
        /// Command for the OK button.
        /// </summary>
        private DelegateCommand _OKcommand;

        /// <summary>
        /// Command for the Cancel button.
        /// </summary>
        private DelegateCommand _Cancelcommand;

        /// <summary>
        /// The Property Changed handler.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignSettingsDialogViewModel" /> class.
        /// </summary>
        /// <param name="model">The Model object.</param>
        /// <remarks>
        /// Object of <see cref="DesignSettingsDialogModel" /> type.
        /// </remarks>
        public DesignSettingsDialogViewModel(DesignSettingsDialogModel model)
        {
            // Save reference to Model object
            this.dataModel = model;

            // Create dictionary of Design Approaches
            Dictionary<DesignApproach, string> approaches = new Dictionary<DesignApproach, string>();
            // Each key is the enum value bound as the selected DesignApproach, and each value is
            // the text shown for it. A duplicate key would make Add throw.
            approaches.Add(DesignApproach.DA1, Properties.Resources.DSDA1);
            approaches.Add(DesignApproach.DA2, Properties.Resources.DSDA2);
            approaches.Add(DesignApproach.DA3, Properties.Resources.DSDA3);

            // Assigned through the property so the change is announced. During construction no
            // handler is attached yet, so nothing is raised.
            ListDesignApproach = approaches;

            // Filled before being assigned to ListPartialFactors, so the list raises one property
            // notification rather than a change per item.
            ObservableCollection<string> pfList = new ObservableCollection<string>();

            // If there are more than 2 approaches then remove the surplus ones
            if (model.ApproachList.Count > 2)
            {
                // Entries are removed from the front, so the last two approaches in the list are
                // kept. The loop ends because the count is above 2 on entry and drops by one each
                // pass.
                while (model.ApproachList.Count != 2)
                {
                    model.ApproachList.RemoveAt(0);
                }
            }

            // Fall back to the default approach if the current index is out of range
            if (model.CurrentApproachIdx > 1)
            {
                // Only indices 0 and 1 exist after trimming. A larger stored index falls back to
                // 0, the default partial factors.
                model.CurrentApproachIdx = 0;
            }

            // Create list of partial factors
            pfList.Add(Properties.Resources.DSDefault);
            // The order of this list is a rule. Index 0 is the default factors and index 1 the
            // user factors. It must match the positions in ApproachList and the value == 0 check
            // in ListPartialFactorsIdx.
            pfList.Add(Properties.Resources.DSUser);

            ListPartialFactors = pfList;

            // The index is saved before the setter below runs, because that setter already writes
            // CurrentApproachIdx into the model. Cancel uses this saved value to undo that write.
            this.restoredSelectedPartialFactorsIdx = model.CurrentApproachIdx;
            // Going through the property loads the selected approach's values and sets
            // IsControlsEnable before the view binds. The field alone would leave every factor at
            // zero.
            ListPartialFactorsIdx = this.restoredSelectedPartialFactorsIdx;
        }

        /// <summary>
        /// Loads the settings and partial factors of the current design approach.
        /// </summary>
        private void LoadCurrentApproach()
        {
            // Get reference to current design approach object
            Approach approach = this.dataModel.CurrentApproach;

            // Every value is assigned through its property, so each raises PropertyChanged and the
            // bound controls refresh. Writing the fields directly would leave the view showing the
            // previous approach.
            DesignApproach = approach.DesignApproach;
            Formula610 = approach.Formula610;
            Formula610a = approach.Formula610a;
            Formula610b = approach.Formula610b;

            YGnegA1 = approach.YGnegA1;
            YGposA1 = approach.YGposA1;

            YQnegA1 = approach.YQnegA1;
            YQposA1 = approach.YQposA1;

            YGnegA2 = approach.YGnegA2;
            YGposA2 = approach.YGposA2;

            YQnegA2 = approach.YQnegA2;
            YQposA2 = approach.YQposA2;

            // The material factors come in two sets, suffix 1 and suffix 2. Each value is copied
            // to its own same-named property, in the same way that SaveChangedPreferences copies
            // them back.
            YfM1 = approach.YfM1;
            YcM1 = approach.YcM1;
            YcuM1 = approach.YcuM1;
            YquM1 = approach.YquM1;
            YyM1 = approach.YyM1;

            YfM2 = approach.YfM2;
            YcM2 = approach.YcM2;
            YcuM2 = approach.YcuM2;
            YquM2 = approach.YquM2;
            YyM2 = approach.YyM2;

            // The resistance factors have three sets each for the Rv and Rh groups. Any new factor
            // must be added both here and in SaveChangedPreferences, or it will load without being
            // saved, or save without being loaded.
            YRvR1 = approach.YRvR1;
            YRvR2 = approach.YRvR2;
            YRvR3 = approach.YRvR3;
            YRhR1 = approach.YRhR1;
            YRhR2 = approach.YRhR2;
            YRhR3 = approach.YRhR3;

            YGdst = approach.YGdst;
            YGstb = approach.YGstb;
            YQdst = approach.YQdst;
        }

        /// <summary>
        /// Saves the changed preferences to Settings xml doc.
        /// </summary>
        private void SaveChangedPreferences()
        {
            // The model index is set again before CurrentApproach is read, so the values are
            // written into the approach the user has selected.
            this.dataModel.CurrentApproachIdx = ListPartialFactorsIdx;

            // Get reference to current design approach object
            Approach approach = this.dataModel.CurrentApproach;

            // When the default factors are selected, this writes the annex-derived approach chosen
            // in ListPartialFactorsIdx, not the value loaded from the model.
            approach.DesignApproach = DesignApproach;
            approach.Formula610 = Formula610;
            approach.Formula610a = Formula610a;
            approach.Formula610b = Formula610b;
            
            approach.YGnegA1 = YGnegA1;
            approach.YGposA1 = YGposA1;
            
            approach.YQnegA1 = YQnegA1;
            approach.YQposA1 = YQposA1;
            
            approach.YGnegA2 = YGnegA2;
            approach.YGposA2 = YGposA2;
            
            approach.YQnegA2 = YQnegA2;
            approach.YQposA2 = YQposA2;
            
            // This mirrors LoadCurrentApproach field for field. Keep the two lists in step.
            approach.YfM1 = YfM1;
            approach.YcM1 = YcM1;
            approach.YcuM1 = YcuM1;
            approach.YquM1 = YquM1;
            approach.YyM1 = YyM1;

            approach.YfM2 = YfM2;
            approach.YcM2 = YcM2;
            approach.YcuM2 = YcuM2;
            approach.YquM2 = YquM2;
            approach.YyM2 = YyM2;
            approach.YRvR1 = YRvR1;
            approach.YRvR2 = YRvR2;
            approach.YRvR3 = YRvR3;
            approach.YRhR1 = YRhR1;
            approach.YRhR2 = YRhR2;
            approach.YRhR3 = YRhR3;

            approach.YGdst = YGdst;
            approach.YGstb = YGstb;
            approach.YQdst = YQdst;
        }

        /// <summary>
        /// Gets or sets Partial factors list.
        /// </summary>
        public ObservableCollection<string> ListPartialFactors
        {
            get
            {
                return _listPartialFactors;
            }

            set
            {
                _listPartialFactors = value;
                OnPropertyChanged("ListPartialFactors");
            }
        }

        /// <summary>
        /// Gets or sets Selected partial factors index.
        /// </summary>
        public int ListPartialFactorsIdx
        {
            get
            {
                return _listPartialFactorsIdx;
            }

            set
            {
                _listPartialFactorsIdx = value;

                // The model index must change before LoadCurrentApproach, because that method
                // reads dataModel.CurrentApproach. The model is changed as the selection changes,
                // not only on OK, so Cancel has to restore it.
                this.dataModel.CurrentApproachIdx = value;
                // Loading raises a notification for every factor and formula property before the
                // index notification below.
                this.LoadCurrentApproach();

                // This runs after the load on purpose. For the default factors the stored design
                // approach is replaced by one chosen from the annex culture. Moving it before
                // LoadCurrentApproach would let the stored value overwrite it.
                if (value == 0)
                {
                    // The backing field is set directly. The single IsControlsEnable notification
                    // below covers both branches.
                    _isControlsEnable = false;

                    // The default partial factors depend on the annex culture
                    string annexName = this.dataModel.Annex.Name;
                    // Annexes named by either constant get DA2 and every other annex gets DA1.
                    // This override changes only the view model. It reaches the approach at index
                    // 0 only if OK saves it.
                    if (annexName == FirstDA2AnnexCulture || annexName == SecondDA2AnnexCulture)
                    {
                        // Assigning through the property also refreshes ApproachStr for the
                        // default selection.
                        DesignApproach = DesignApproach.DA2;
                    }
                    else
                    {
                        DesignApproach = DesignApproach.DA1;
                    }
                }
                else
                {
                    // User factors keep whatever design approach was loaded from the model, and
                    // the factor controls become editable.
                    _isControlsEnable = true;
                }

                OnPropertyChanged("ListPartialFactorsIdx");
                OnPropertyChanged("IsControlsEnable");
            }
        }

        /// <summary>
        /// Gets a value indicating whether is partial factor combo controls enable.
        /// </summary>
        public bool IsControlsEnable
        {
            // Read-only. The value changes only through ListPartialFactorsIdx, which raises this
            // property's notification. It is true only when the user factors (index 1) are
            // selected.
            get { return this._isControlsEnable; }
        }

        /// <summary>
        /// Gets or sets List of Design approach.
        /// </summary>
        public Dictionary<DesignApproach, string> ListDesignApproach
        {
            get
            {
                return _listDesignApproach;
            }

            set
            {
                _listDesignApproach = value;
                OnPropertyChanged("ListDesignApproach");
            }
        }

        /// <summary>
        /// Gets or sets Selected Design approach value.
        /// </summary>
        public DesignApproach DesignApproach
        {
            get
            {
                return _designApproach;
            }

            set
            {
                _designApproach = value;
                OnPropertyChanged("DesignApproach");

                // ApproachStr is derived from DesignApproach and has no setter of its own. Its
                // notification must be raised here, or the text shown for the approach stays
                // stale.
                OnPropertyChanged("ApproachStr");
            }
        }

        /// <summary>
        /// Gets or sets Formula 6.10.
        /// </summary>
        public bool Formula610
        {
            get
            {
                return _formula610;
            }

            set
            {
                _formula610 = value;
                OnPropertyChanged("Formula610");
            }
        }

        /// <summary>
        /// Gets or sets Formula 6.10a.
        /// </summary>
        public bool Formula610a
        {
            get
            {
                return _formula610a;
            }

            set
            {
                _formula610a = value;
                OnPropertyChanged("Formula610a");
            }
        }

        /// <summary>
        /// Gets or sets Formula 6.10b.
        /// </summary>
        public bool Formula610b
        {
            get
            {
                return _formula610b;
            }

            set
            {
                _formula610b = value;
                OnPropertyChanged("Formula610b");
            }
        }

        /// <summary>
        /// Gets ApproachStr.
        /// </summary>
        public string ApproachStr
        {
            get
            {
                // Builds a multi-line description from resources. For example, DA2 gives DSDA2, a
                // newline, then DSDA2Set1. DA1 and DA3 each add two set lines. A value outside the
                // three cases gives an empty string.
                switch (DesignApproach)
                {
                    case DesignApproach.DA1:

                        return Properties.Resources.DSDA1 + Environment.NewLine + Properties.Resources.DSDA1Set1 + Environment.NewLine + Properties.Resources.DSDA1Set2;
                    case DesignApproach.DA2:

                        return Properties.Resources.DSDA2 + Environment.NewLine + Properties.Resources.DSDA2Set1;
                    case DesignApproach.DA3:

                        return Properties.Resources.DSDA3 + Environment.NewLine + Properties.Resources.DSDA3Set1 + Environment.NewLine + Properties.Resources.DSDA3Set2;
                    default:

                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets Partial factor gamma G negative A1.
        /// </summary>
        public double YGnegA1
        {
            get
            {
                return _YGnegA1;
            }

            set
            {
                _YGnegA1 = value;
                OnPropertyChanged("YGnegA1");
            }
        }

        /// <summary>
        /// Gets or sets Partial factor gamma G negative A2.
        /// </summary>
        public double YGnegA2
        {
            get
            {
                return _YGnegA2;
            }

            set
            {
                _YGnegA2 = value;
                OnPropertyChanged("YGnegA2");
            }
        }

        /// <summary>
        /// Gets or sets YGposA1.
        /// </summary>
        public double YGposA1
        {
            get
            {
                return _YGposA1;
            }

            set
            {
                _YGposA1 = value;
                OnPropertyChanged("YGposA1");
            }
        }

        /// <summary>
        /// Gets or sets YGposA2.
        /// </summary>
        public double YGposA2
        {
            get
            {
                return _YGposA2;
            }

            set
            {
                _YGposA2 = value;
                OnPropertyChanged("YGposA2");
            }
        }

        /// <summary>
        /// Gets or sets Partial factor gamma Q negative A1.
        /// </summary>
        public double YQnegA1
        {
            get
            {
                return _YQnegA1;
            }

            set
            {
                _YQnegA1 = value;
                OnPropertyChanged("YQnegA1");
            }
        }

        /// <summary>
        ///  Gets or sets Partial factor gamma Q negative A2.
        /// </summary>
        public double YQnegA2
        {
            get
            {
                return _YQnegA2;
            }

            set
            {
                _YQnegA2 = value;
                OnPropertyChanged("YQnegA2");
            }
        }

        /// <summary>
        /// Gets or sets YQposA1.
        /// </summary>
        public double YQposA1
        {
            get
            {
                return _YQposA1;
            }

            set
            {
                _YQposA1 = value;
                OnPropertyChanged("YQposA1");
            }
        }

        /// <summary>
        /// Gets or sets Partial factor gamma Q positive A2.
        /// </summary>
        public double YQposA2
        {
            get
            {
                return _YQposA2;
            }

            set
            {
                _YQposA2 = value;
                OnPropertyChanged("YQposA2");
            }
        }

        /// <summary>
        /// Gets or sets YfM1.
        /// </summary>
        public double YfM1
        {
            get
            {
                return _YfM1;
            }

            set
            {
                _YfM1 = value;
                OnPropertyChanged("YfM1");
            }
        }

        /// <summary>
        /// Gets or sets YfM2.
        /// </summary>
        public double YfM2
        {
            get
            {
                return _YfM2;
            }

            set
            {
                _YfM2 = value;
                OnPropertyChanged("YfM2");
            }
        }

        /// <summary>
        /// Gets or sets YcM1.
        /// </summary>
        public double YcM1
        {
            get
            {
                return _YcM1;
            }

            set
            {
                _YcM1 = value;
                OnPropertyChanged("YcM1");
            }
        }

        /// <summary>
        /// Gets or sets YcM2.
        /// </summary>
        public double YcM2
        {
            get
            {
                return _YcM2;
            }

            set
            {
                _YcM2 = value;
                OnPropertyChanged("YcM2");
            }
        }

        /// <summary>
        ///  Gets or sets YcuM1.
        /// </summary>
        public double YcuM1
        {
            get
            {
                return _YcuM1;
            }

            set
            {
                _YcuM1 = value;
                OnPropertyChanged("YcuM1");
            }
        }

        /// <summary>
        ///  Gets or sets YcuM2.
        /// </summary>
        public double YcuM2
        {
            get
            {
                return _YcuM2;
            }

            set
            {
                _YcuM2 = value;
                OnPropertyChanged("YcuM2");
            }
        }

        /// <summary>
        /// Gets or sets YquM1.
        /// </summary>
        public double YquM1
        {
            get
            {
                return _YquM1;
            }

            set
            {
                _YquM1 = value;
                OnPropertyChanged("YquM1");
            }
        }

        /// <summary>
        /// Gets or sets YquM2.
        /// </summary>
        public double YquM2
        {
            get
            {
                return _YquM2;
            }

            set
            {
                _YquM2 = value;
                OnPropertyChanged("YquM2");
            }
        }

        /// <summary>
        /// Gets or sets YyM1.
        /// </summary>
        public double YyM1
        {
            get
            {
                return _YyM1;
            }

            set
            {
                _YyM1 = value;
                OnPropertyChanged("YyM1");
            }
        }

        /// <summary>
        /// Gets or sets YyM2.
        /// </summary>
        public double YyM2
        {
            get
            {
                return _YyM2;
            }

            set
            {
                _YyM2 = value;
                OnPropertyChanged("YyM2");
            }
        }

        /// <summary>
        /// Gets or sets YRvR1.
        /// </summary>
        public double YRvR1
        {
            get
            {
                return _YRvR1;
            }

            set
            {
                _YRvR1 = value;
                OnPropertyChanged("YRvR1");
            }
        }

        /// <summary>
        ///  Gets or sets YRvR2.
        /// </summary>
        public double YRvR2
        {
            get
            {
                return _YRvR2;
            }

            set
            {
                _YRvR2 = value;
                OnPropertyChanged("YRvR2");
            }
        }

        /// <summary>
        /// Gets or sets YRvR3.
        /// </summary>
        public double YRvR3
        {
            get
            {
                return _YRvR3;
            }

            set
            {
                _YRvR3 = value;
                OnPropertyChanged("YRvR3");
            }
        }

        /// <summary>
        /// Gets or sets YRhR1.
        /// </summary>
        public double YRhR1
        {
            get
            {
                return _YRhR1;
            }

            set
            {
                _YRhR1 = value;
                OnPropertyChanged("YRhR1");
            }
        }

        /// <summary>
        /// Gets or sets YRhR2.
        /// </summary>
        public double YRhR2
        {
            get
            {
                return _YRhR2;
            }

            set
            {
                _YRhR2 = value;
                OnPropertyChanged("YRhR2");
            }
        }

        /// <summary>
        /// Gets or sets YRhR3.
        /// </summary>
        public double YRhR3
        {
            get
            {
                return _YRhR3;
            }

            set
            {
                _YRhR3 = value;
                OnPropertyChanged("YRhR3");
            }
        }

        /// <summary>
        /// Gets or sets YGdst.
        /// </summary>
        public double YGdst
        {
            get
            {
                return _YGdst;
            }

            set
            {
                _YGdst = value;
                OnPropertyChanged("YGdst");
            }
        }

        /// <summary>
        /// Gets or sets YGstb.
        /// </summary>
        public double YGstb
        {
            get
            {
                return _YGstb;
            }

            set
            {
                _YGstb = value;
                OnPropertyChanged("YGstb");
            }
        }

        /// <summary>
        /// Gets or sets YQdst.
        /// </summary>
        public double YQdst
        {
            get
            {
                return _YQdst;
            }

            set
            {
                _YQdst = value;
                OnPropertyChanged("YQdst");
            }
        }

        /// <summary>
        /// Gets OK command object.
        /// </summary>
        public ICommand OK
        {
            get
            {
                // The command is created on first access and cached, so every binding gets the
                // same instance.
                if (_OKcommand == null)
                {
                    _OKcommand = new DelegateCommand(() => 
                    { 
                        // The values are written into the model's Approach object only. Nothing
                        // here persists them beyond that.
                        this.SaveChangedPreferences();
                    });
                }

                return _OKcommand;
            }
        }

        /// <summary>
        /// Gets Cancel command object.
        /// </summary>
        public ICommand Cancel
        {
            get
            {
                // Created on first access and cached like OK.
                if (_Cancelcommand == null)
                {
                    _Cancelcommand = new DelegateCommand(() =>
                        {
                            // Cancel only resets the model's index. Edited factors stay in the
                            // view model and are never copied to an Approach, because
                            // SaveChangedPreferences is not called.
                            this.dataModel.CurrentApproachIdx = this.restoredSelectedPartialFactorsIdx;
                        }
                    );
                }

                return _Cancelcommand;
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // This is a lock-free add. A new combined delegate is built from the snapshot, and
                // it is published only if the field still holds that snapshot. If another thread
                // changed the field in between, CompareExchange returns the newer value and the
                // loop retries with it.
                PropertyChangedEventHandler prev, current = propertyChanged;
                do
                {
                    prev = current;

                    // Delegate.Combine returns a new delegate and leaves prev unchanged, so a
                    // failed exchange discards nothing that was shared. A null prev yields just
                    // value.
                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler) Delegate.Combine(prev, value);

                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, updated, prev);
                } 
                while (current != prev);
            }

            remove
            {
                // Same retry pattern as add. Delegate.Remove returns the list unchanged if value
                // is not subscribed, and returns null when the last handler is removed.
                PropertyChangedEventHandler prev, current = propertyChanged;
                do
                {
                    prev = current;

                    PropertyChangedEventHandler updated = (PropertyChangedEventHandler) Delegate.Remove(prev, value);

                    current = Interlocked.CompareExchange<PropertyChangedEventHandler>(ref propertyChanged, updated, prev);
                } 
                while (current != prev);
            }
        }

        /// <summary>
        /// Fires the Property Changed notification for a specific property name.
        /// </summary>
        /// <param name="propertyName">A Field that changed.</param>
        public void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised. The property name passed must match the bound
            // property exactly, or the view will not refresh.
            if (propertyChanged != null)
            {
                // Each call raises one notification. The ListPartialFactorsIdx setter raises two,
                // for the index and for IsControlsEnable, after all its state is updated.
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
