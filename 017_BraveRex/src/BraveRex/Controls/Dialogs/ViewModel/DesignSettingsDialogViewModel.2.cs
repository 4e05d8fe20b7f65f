/*
 * A view model for a dialog that edits partial-factor sets stored in a DesignSettingsDialogModel.
 * The constructor trims the model's approach list to its last two entries, keeps the current index
 * within that range, builds the display lists, and then selects the starting index. Selecting an
 * index through ListPartialFactorsIdx points the model at that approach and copies its values into
 * this object's properties. Edits stay in this object's fields until the OK command writes them
 * back with SaveToCurrentApproach. Cancel only restores the model's index that was in place after
 * construction, and every setter raises PropertyChanged through OnPropertyChanged so bound
 * controls refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace BraveRex.Controls.Dialogs.ViewModel
{
    public partial class DesignSettingsDialogViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The model is shared with the caller, not copied. Its CurrentApproachIdx is changed by
        /// the index setter, SaveToCurrentApproach and OnCancel, so the caller sees the index that
        /// the dialog leaves behind.
        /// </summary>
        private BraveRex.Controls.Dialogs.Model.DesignSettingsDialogModel _model;
        /// <summary>
        /// This is the model index after the constructor has clamped it. OnCancel writes it back so
        /// that browsing between entries without pressing OK does not move the model's selection.
        /// </summary>
        private int _initialApproachIdx;
        /// <summary>
        /// It holds two display strings, default first and user second. Their positions match the
        /// model's approach indices 0 and 1.
        /// </summary>
        private ObservableCollection<string> _listPartialFactors;
        /// <summary>
        /// This is the selected position in ListPartialFactors. Only the ListPartialFactorsIdx
        /// setter writes it, so every change goes through that setter's load-and-notify sequence.
        /// </summary>
        private int _listPartialFactorsIdx;
        /// <summary>
        /// It is false while index 0 is selected and true for any other index. It has no setter of
        /// its own; only the ListPartialFactorsIdx setter assigns it.
        /// </summary>
        private bool _isControlsEnable;
        /// <summary>
        /// This maps each DesignApproach value to its display text from resources, and the
        /// constructor fills it with three entries.
        /// </summary>
        private Dictionary<BraveRex.Controls.Dialogs.Model.DesignApproach, string> _listDesignApproach;
        private BraveRex.Controls.Dialogs.Model.DesignApproach _designApproach;
        /// <summary>
        /// The three flags below are copied from and to the current approach unchanged; nothing in
        /// this class ties their values to each other.
        /// </summary>
        private bool _formula610;
        private bool _formula610a;
        private bool _formula610b;
        /// <summary>
        /// This field and the doubles that follow are working copies of the current approach's
        /// factors. LoadCurrentApproach fills them, and only SaveToCurrentApproach writes them
        /// back, so edits do not reach the model until OK runs.
        /// </summary>
        private double _yGnegA1;
        private double _yGnegA2;
        private double _yGposA1;
        private double _yGposA2;
        private double _yQnegA1;
        private double _yQnegA2;
        private double _yQposA1;
        private double _yQposA2;
        private double _yfM1;
        private double _yfM2;
        private double _ycM1;
        private double _ycM2;
        private double _ycuM1;
        private double _ycuM2;
        private double _yquM1;
        private double _yquM2;
        private double _yyM1;
        private double _yyM2;
        private double _yRvR1;
        private double _yRvR2;
        private double _yRvR3;
        private double _yRhR1;
        private double _yRhR2;
        private double _yRhR3;
        private double _yGdst;
        private double _yGstb;
        private double _yQdst;
        private BraveRex.Controls.Dialogs.Commands.DelegateCommand _command;
        /// <summary>
        /// Each command is created on the first read of its property and is then reused for every
        /// later read.
        /// </summary>
        private BraveRex.Controls.Dialogs.Commands.DelegateCommand _okCommand;
        private BraveRex.Controls.Dialogs.Commands.DelegateCommand _cancelCommand;

        /// <summary>
        /// The order of steps matters: the display lists are built and the model's list and index
        /// are trimmed before ListPartialFactorsIdx is assigned, because that setter reads
        /// _model.CurrentApproach. When the check at the top returns false, the constructor returns
        /// at once, leaving _model and both lists unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DesignSettingsDialogViewModel(BraveRex.Controls.Dialogs.Model.DesignSettingsDialogModel model)
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(12))
            {
                return;
            }
            PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH.OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO.SLV0fFIsptsZtjvFft17();
            AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)this);
            _model = model;
            // Three entries are added, one for each of DA1, DA2 and DA3, each with its resource
            // text. Assigning the property raises a change notification.
            Dictionary<BraveRex.Controls.Dialogs.Model.DesignApproach, string> dictionary = new Dictionary<BraveRex.Controls.Dialogs.Model.DesignApproach, string>();
            dictionary.Add(BraveRex.Controls.Dialogs.Model.DesignApproach.DA1, BraveRex.Controls.Dialogs.Properties.Resources.DSDA1);
            dictionary.Add(BraveRex.Controls.Dialogs.Model.DesignApproach.DA2, BraveRex.Controls.Dialogs.Properties.Resources.DSDA2);
            dictionary.Add(BraveRex.Controls.Dialogs.Model.DesignApproach.DA3, BraveRex.Controls.Dialogs.Properties.Resources.DSDA3);
            ListDesignApproach = dictionary;
            ObservableCollection<string> observableCollection = new ObservableCollection<string>();
            // Entries are removed from the front until two remain, so the last two are kept. For
            // example, with four entries the first two are removed and the original third and
            // fourth become indices 0 and 1. A list with two or fewer entries is left as it is.
            while (_model.ApproachList.Count > 2)
            {
                _model.ApproachList.RemoveAt(0);
            }
            // An index above 1 would point past the two-entry list, so it is reset to 0. For
            // example, a stored index of 3 becomes 0. A negative index is not changed here.
            if (_model.CurrentApproachIdx > 1)
            {
                _model.CurrentApproachIdx = 0;
            }
            // Order matters here: the default text must be at position 0 and the user text at
            // position 1, so the list lines up with the model's approach indices.
            observableCollection.Add(BraveRex.Controls.Dialogs.Properties.Resources.DSDefault);
            observableCollection.Add(BraveRex.Controls.Dialogs.Properties.Resources.DSUser);
            ListPartialFactors = observableCollection;
            // The index is captured before it is assigned through the setter, so Cancel returns to
            // the state that the dialog opened with.
            _initialApproachIdx = _model.CurrentApproachIdx;
            ListPartialFactorsIdx = _initialApproachIdx;
        }

        /// <summary>
        /// This copies every field of _model.CurrentApproach into the matching property through its
        /// setter, so each value raises its own change notification. It depends on the model's
        /// index already being set, which the ListPartialFactorsIdx setter does just before calling
        /// it. When the check at the top returns false, nothing is loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadCurrentApproach()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(16))
            {
                return;
            }
            BraveRex.Controls.Dialogs.Model.Approach approach = _model.CurrentApproach;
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
        /// This is the display list that backs the selection; the constructor assigns it once.
        /// Replacing it raises a notification but does not change the selected index.
        /// </summary>
        public ObservableCollection<string> ListPartialFactors
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _listPartialFactors;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _listPartialFactors = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1114));
            }
        }

        /// <summary>
        /// The setter runs in a fixed order: it stores the index, points the model at it, loads
        /// that approach's values, sets the enabled state, and for index 0 overrides DesignApproach
        /// from the annex. Two notifications follow once all of this state is settled.
        /// </summary>
        public int ListPartialFactorsIdx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _listPartialFactorsIdx;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // When this check returns true, the setter returns before storing anything, so
                // neither the index nor the model changes.
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(20))
                {
                    return;
                }
                _listPartialFactorsIdx = value;
                // The model's current approach follows the selection immediately, before OK is
                // pressed. This is why OnCancel has to restore the index.
                _model.CurrentApproachIdx = value;
                // Values are loaded before the index-0 branch below runs, so for index 0 the
                // loaded DesignApproach is then replaced by the annex-based choice.
                LoadCurrentApproach();
                // Every index other than 0, including 1, enables the controls.
                if (value != 0)
                {
                    _isControlsEnable = true;
                }
                else
                {
                    // Index 0 is the default set, so editing is switched off and DesignApproach is
                    // chosen from the annex name rather than taken from the stored approach.
                    _isControlsEnable = false;
                    // This reads _model.Annex.Name, so Annex must not be null when index 0 is
                    // selected.
                    string annexName = _model.Annex.Name;
                    // In the chain below, a null name gives DA1, a name equal to either of the two
                    // compared after the first gives DA2, and any other name, including the first
                    // compared one, gives DA1.
                    if (annexName == null)
                    {
                        DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA1;
                    }
                    else if (annexName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1154))
                    {
                        DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA1;
                    }
                    else if (annexName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1168))
                    {
                        DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA2;
                    }
                    else if (annexName == OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1182))
                    {
                        DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA2;
                    }
                    else
                    {
                        DesignApproach = BraveRex.Controls.Dialogs.Model.DesignApproach.DA1;
                    }
                }
                // These two notifications are raised only after the index, the enabled state and
                // the approach values are all final, so bindings read consistent state.
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1196));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1242));
            }
        }

        /// <summary>
        /// This property is read-only; it changes only as a side effect of assigning
        /// ListPartialFactorsIdx.
        /// </summary>
        public bool IsControlsEnable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isControlsEnable;
            }
        }

        /// <summary>
        /// Its keys are the three DesignApproach values and its values are their display texts. The
        /// constructor sets it once.
        /// </summary>
        public Dictionary<BraveRex.Controls.Dialogs.Model.DesignApproach, string> ListDesignApproach
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _listDesignApproach;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _listDesignApproach = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1278));
            }
        }

        /// <summary>
        /// Each assignment raises two change notifications. The setter does not compare the old and
        /// new values, so assigning the same value still notifies.
        /// </summary>
        public BraveRex.Controls.Dialogs.Model.DesignApproach DesignApproach
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _designApproach;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _designApproach = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1318));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1350));
            }
        }

        /// <summary>
        /// This flag and the two that follow are plain stored values with no checks.
        /// LoadCurrentApproach fills them and SaveToCurrentApproach reads them.
        /// </summary>
        public bool Formula610
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _formula610;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _formula610 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1376));
            }
        }

        public bool Formula610a
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _formula610a;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _formula610a = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1400));
            }
        }

        public bool Formula610b
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _formula610b;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _formula610b = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1426));
            }
        }

        /// <summary>
        /// The text is built from resource strings according to DesignApproach. DA1 and DA3 each
        /// join their name with two set descriptions using separators, while DA2 joins its name
        /// with one set description. No setter exists for this property, so it is recalculated on
        /// every read.
        /// </summary>
        public string ApproachStr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(24))
                {
                    return BraveRex.Controls.Dialogs.Properties.Resources.DSDA2 + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1472) + BraveRex.Controls.Dialogs.Properties.Resources.DSDA2Set1;
                }
                if (DesignApproach == BraveRex.Controls.Dialogs.Model.DesignApproach.DA1)
                {
                    // Five parts are joined in order: the approach name, a separator, the first
                    // set, a separator and the second set.
                    string[] array = new string[5];
                    array[0] = BraveRex.Controls.Dialogs.Properties.Resources.DSDA1;
                    array[1] = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1452);
                    array[2] = BraveRex.Controls.Dialogs.Properties.Resources.DSDA1Set1;
                    array[3] = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1464);
                    array[4] = BraveRex.Controls.Dialogs.Properties.Resources.DSDA1Set2;
                    return string.Concat(array);
                }
                if (DesignApproach == BraveRex.Controls.Dialogs.Model.DesignApproach.DA2)
                {
                    return BraveRex.Controls.Dialogs.Properties.Resources.DSDA2 + OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1472) + BraveRex.Controls.Dialogs.Properties.Resources.DSDA2Set1;
                }
                if (DesignApproach == BraveRex.Controls.Dialogs.Model.DesignApproach.DA3)
                {
                    // This uses the same five-part layout as DA1, with the DA3 name, its own
                    // separators and its two set texts.
                    string[] array2 = new string[5];
                    array2[0] = BraveRex.Controls.Dialogs.Properties.Resources.DSDA3;
                    array2[1] = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1484);
                    array2[2] = BraveRex.Controls.Dialogs.Properties.Resources.DSDA3Set1;
                    array2[3] = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1496);
                    array2[4] = BraveRex.Controls.Dialogs.Properties.Resources.DSDA3Set2;
                    return string.Concat(array2);
                }
                // Any DesignApproach value other than the three handled above produces an empty
                // string.
                return "";
            }
        }

        /// <summary>
        /// This group of settable doubles accepts any value, including negatives and NaN, with no
        /// range check. Whatever is entered is written to the model unchanged when OK runs.
        /// </summary>
        public double YGnegA1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yGnegA1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yGnegA1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1504));
            }
        }

        public double YGnegA2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yGnegA2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yGnegA2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1522));
            }
        }

        public double YGposA1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yGposA1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yGposA1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1540));
            }
        }

        public double YGposA2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yGposA2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yGposA2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1558));
            }
        }

        public double YQnegA1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yQnegA1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yQnegA1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1576));
            }
        }

        public double YQnegA2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yQnegA2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yQnegA2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1594));
            }
        }

        public double YQposA1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yQposA1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yQposA1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1612));
            }
        }

        public double YQposA2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yQposA2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yQposA2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1630));
            }
        }

        /// <summary>
        /// These two-part factors follow the same pattern as the group above: they are stored, they
        /// notify, and they are copied to and from the approach without validation.
        /// </summary>
        public double YfM1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yfM1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yfM1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1648));
            }
        }

        public double YfM2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yfM2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yfM2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1660));
            }
        }

        public double YcM1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ycM1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ycM1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1672));
            }
        }

        public double YcM2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ycM2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ycM2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1684));
            }
        }

        public double YcuM1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ycuM1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ycuM1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1696));
            }
        }

        public double YcuM2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ycuM2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ycuM2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1710));
            }
        }

        public double YquM1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yquM1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yquM1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1724));
            }
        }

        public double YquM2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yquM2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yquM2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1738));
            }
        }

        public double YyM1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yyM1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yyM1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1752));
            }
        }

        public double YyM2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yyM2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yyM2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1764));
            }
        }

        /// <summary>
        /// The six factors from here onward are also copied one for one by LoadCurrentApproach and
        /// SaveToCurrentApproach. A new factor must be added to both methods, or it will not
        /// survive a load-and-save cycle.
        /// </summary>
        public double YRvR1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yRvR1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yRvR1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1776));
            }
        }

        public double YRvR2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yRvR2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yRvR2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1790));
            }
        }

        public double YRvR3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yRvR3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yRvR3 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1804));
            }
        }

        public double YRhR1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yRhR1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yRhR1 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1818));
            }
        }

        public double YRhR2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yRhR2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yRhR2 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1832));
            }
        }

        public double YRhR3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yRhR3;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yRhR3 = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1846));
            }
        }

        /// <summary>
        /// These are the last three factors; they are handled in the same way as the rest.
        /// </summary>
        public double YGdst
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yGdst;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yGdst = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1860));
            }
        }

        public double YGstb
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yGstb;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yGstb = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1874));
            }
        }

        public double YQdst
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _yQdst;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _yQdst = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(1888));
            }
        }

        /// <summary>
        /// This writes the working values back into the model's approach at the selected index.
        /// When the check at the top returns false, nothing is saved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveToCurrentApproach()
        {
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(28))
            {
                return;
            }
            // The model is first pointed at the selected index so that CurrentApproach resolves to
            // the same entry the dialog is showing, even if the index was changed elsewhere after
            // selection.
            _model.CurrentApproachIdx = ListPartialFactorsIdx;
            BraveRex.Controls.Dialogs.Model.Approach approach = _model.CurrentApproach;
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
            approach.DesignApproach = DesignApproach;
        }

        /// <summary>
        /// This exposes the OK action to bindings. The command wraps OnOk and is created only once.
        /// </summary>
        public System.Windows.Input.ICommand OK
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new BraveRex.Controls.Dialogs.Commands.DelegateCommand(new Action(OnOk));
                }
                return _okCommand;
            }
        }

        /// <summary>
        /// This commits the working values into the model. The dialog's index in the model stays at
        /// the selected entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOk()
        {
            SaveToCurrentApproach();
        }

        /// <summary>
        /// This exposes the Cancel action to bindings. The command wraps OnCancel and is created
        /// only once.
        /// </summary>
        public System.Windows.Input.ICommand Cancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new BraveRex.Controls.Dialogs.Commands.DelegateCommand(new Action(OnCancel));
                }
                return _cancelCommand;
            }
        }

        /// <summary>
        /// This restores only the model's index. Edits are held in this object's fields and reach
        /// the model only through SaveToCurrentApproach, so no approach values need to be undone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancel()
        {
            _model.CurrentApproachIdx = _initialApproachIdx;
        }

        /// <summary>
        /// Bound controls subscribe here, and every property setter in this class raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This raises PropertyChanged with the given name, but only when at least one handler is
        /// attached. It is public, so the other parts of this partial class can raise notifications
        /// as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
