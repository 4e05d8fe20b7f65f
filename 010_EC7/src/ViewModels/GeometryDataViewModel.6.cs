using EC7.Common;
using BraveRex.ViewModels;
using System.Windows.Controls;

namespace EC7.ViewModels {
    using Resources = EC7.Properties.Resources;
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        /// <summary>
        /// Fixing Bu can also fix or clear B, and fixing B with linking on can fix and link Bu.
        /// Both setters write the other's backing fields directly so that neither setter calls the
        /// other endlessly.
        /// </summary>
        public bool isFixBu
        {
          get
            {
                return _isFixBu;
            }
            set
            {
                // The tooltip follows the requested value and is set before the AllowFixedBu check
                // below, so the stored flag may end up false while the tooltip is still set.
                BuToolTip = value ? new ToolTip() { Content = Resources.LABEL_BELOWWATERTABLEHINT } : null;
                _isFixBu = value;
                // When the options do not allow a fixed Bu, the flag is always stored as false,
                // whatever value was requested.
                if (!_options.AllowFixedBu)
                    _isFixBu = false;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54658));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54676));
                // The model is written after the check, so it receives the value actually kept,
                // not the value requested.
                _model.isFixBu = _isFixBu;
                // B is fixed only when Bu is both fixed and linked. In every other case B is
                // cleared, even if it was fixed on its own.
                if (_isFixBu && _isBuLinked)
                {
                    // Backing fields are used so that B's setter logic does not run here,
                    // including its tooltip and its own linking back to Bu.
                    _isFixB = true;
                    _model.isFixB = true;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54698));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54714));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54736));
                }
                else
                {
                    _isFixB = false;
                    _model.isFixB = false;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54758));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54774));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54796));
                }
            }
        }
        /// <summary>
        /// Setting this flag pushes the value to the model. When the LinkFixedValues option is on,
        /// the lock and link flags for L follow it in both directions.
        /// </summary>
        public bool isFixL
        {
          get
            {
                return _isFixL;
            }
            set
            {
                LToolTip = value ? new ToolTip() { Content = Resources.LABEL_CANTVARYINMIDDLEOFLAYERHINT } : null;
                _isFixL = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54526));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54542));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54564));
                _model.isFixL = _isFixL;
                // With LinkFixedValues off, the lock and link flags are left as they are whether L
                // is fixed or cleared.
                if (_isFixL)
                {
                    if (_options.LinkFixedValues)
                    {
                        _isLLocked = true;
                        _isLLinked = true;
                        _model.isLLocked = true;
                        _model.isLLinked = true;
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54586));
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54604));
                    }
                }
                else if (_options.LinkFixedValues)
                {
                    _isLLocked = false;
                    _isLLinked = false;
                    _model.isLLocked = false;
                    _model.isLLinked = false;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54622));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54640));
                }
            }
        }
        /// <summary>
        /// This value is derived from the stored flag and has no setter. Its change notification
        /// has to come from the isFixL setter.
        /// </summary>
        public bool isNotFixL { get { return !_isFixL; } }
        public System.Windows.Controls.ToolTip BToolTip
        {
            get
            {
                return _bToolTip;
            }
            set
            {
                _bToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54424));
            }
        }
        public System.Windows.Controls.ToolTip LToolTip
        {
            get
            {
                return _lToolTip;
            }
            set
            {
                _lToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54444));
            }
        }
        public System.Windows.Controls.ToolTip hToolTip
        {
            get
            {
                return _hToolTip;
            }
            set
            {
                _hToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54464));
            }
        }
        public System.Windows.Controls.ToolTip RToolTip
        {
            get
            {
                return _rToolTip;
            }
            set
            {
                _rToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54484));
            }
        }
        public System.Windows.Controls.ToolTip DeToolTip
        {
            get
            {
                return _deToolTip;
            }
            set
            {
                _deToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54504));
            }
        }
        /// <summary>
        /// With LinkFixedValues on, fixing B also fixes and links Bu, and clearing B clears both.
        /// This mirrors the Bu setter, which fixes B when Bu is fixed and linked.
        /// </summary>
        public bool isFixB
        {
            get { return _isFixB; }
            set
            {
                BToolTip = value ? new System.Windows.Controls.ToolTip() { Content = Resources.LABEL_BELOWWATERTABLEHINT } : null;
                _isFixB = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54292));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54308));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54330));
                _model.isFixB = _isFixB;
                // Unlike the Bu setter, no AllowFixedBu check is made here, so linking can fix Bu
                // even when that option is off.
                if (_isFixB)
                {
                    if (_options.LinkFixedValues)
                    {
                        _isFixBu = true;
                        _isBuLinked = true;
                        _model.isFixBu = true;
                        _model.isBuLinked = true;
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54352));
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54370));
                    }
                }
                else if (_options.LinkFixedValues)
                {
                    _isFixBu = false;
                    _isBuLinked = false;
                    _model.isBuLinked = false;
                    _model.isFixBu = false;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54388));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54406));
                }
            }
        }
        /// <summary>
        /// This value is derived from the stored flag. Its change notification has to come from the
        /// isFixB setter.
        /// </summary>
        public bool isNotFixB { get { return !_isFixB; } }
        /// <summary>
        /// Maximum and Average exclude each other. Setting one true clears the other, but setting
        /// one false leaves the other unchanged, so both can be false. No change notification is
        /// raised here.
        /// </summary>
        public bool ReactionClassValueMaximum
        {
            get { return _reactionClassValueMaximum; }
            set
            {
                if (_reactionClassValueMaximum != value)
                {
                    _reactionClassValueMaximum = value;
                    // The other option is cleared through its backing field, so its setter does
                    // not run and no notification reaches the view for it.
                    if (value)
                        _reactionClassValueAverage = false;
                }
            }
        }

        /// <summary>
        /// This mirrors ReactionClassValueMaximum. An unchanged value does nothing, and only
        /// setting true clears the other option.
        /// </summary>
        public bool ReactionClassValueAverage
        {
            get { return _reactionClassValueAverage; }
            set
            {
                if (_reactionClassValueAverage != value)
                {
                    _reactionClassValueAverage = value;
                    if (value)
                        _reactionClassValueMaximum = false;
                }
            }
        }
    }
}
