/*
 * Keeps the view model's "fix" flags in step with each other and with the underlying
 * geometryModel, and attaches hint tooltips to fixed fields. Each flag setter stores its backing
 * field, raises change notifications, copies the result to geometryModel, and then updates related
 * flags according to the designOptimization settings. When the setters update those related flags,
 * they write the backing fields directly rather than going through the related properties, so
 * those properties' own setter logic does not run. Two reaction-class flags form a pair in which
 * at most one can be true.
 */
using EC7.Common;
using BraveRex.ViewModels;
using System.Windows.Controls;

namespace EC7.ViewModels {
    using Resources = EC7.Properties.Resources;
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        /// <summary>
        /// Fixes the Bu part. Its setter also recomputes the combined B flag from Bu and Bb, in
        /// both directions.
        /// </summary>
        public bool isFixBu
        {
          get
            {
                return _isFixBu;
            }
            set
            {
                // The tooltip is chosen from the incoming value, before the optimization check
                // below can override the stored flag.
                BuToolTip = value ? new ToolTip() { Content = Resources.LABEL_BELOWWATERTABLEHINT } : null;
                _isFixBu = value;
                // When optimization is not considered, Bu can never stay fixed, whatever value the
                // caller passed.
                if (!designOptimization.ConsiderOptimization)
                    _isFixBu = false;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54658));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54676));
                // geometryModel receives the value after that override, so the model and the view
                // model agree.
                geometryModel.isFixBu = _isFixBu;
                // B counts as fixed only when both parts are fixed. For example, Bu=true with
                // Bb=false gives B=false, and Bu=true with Bb=true gives B=true. Any other
                // combination clears B.
                if (_isFixBu && _isFixBb)
                {
                    // This writes _isFixB directly, so BToolTip is not updated and the
                    // RestrictionInOneWay cascade in the isFixB setter is not triggered.
                    _isFixB = true;
                    geometryModel.isFixB = true;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54698));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54714));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54736));
                }
                else
                {
                    _isFixB = false;
                    geometryModel.isFixB = false;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54758));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54774));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54796));
                }
            }
        }
        /// <summary>
        /// Fixes L. When RestrictionInOneWay is on, the Ll and Lp parts follow it in both
        /// directions. When it is off, they are left unchanged.
        /// </summary>
        public bool isFixL
        {
          get
            {
                return _isFixL;
            }
            set
            {
                // Assigning through LToolTip raises that property's own change notification. A
                // false value clears the tooltip with null.
                LToolTip = value ? new ToolTip() { Content = Resources.LABEL_CANTVARYINMIDDLEOFLAYERHINT } : null;
                _isFixL = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54526));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54542));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54564));
                geometryModel.isFixL = _isFixL;
                // Unlike isFixBu, this setter does not check ConsiderOptimization, so a true value
                // is always stored.
                if (_isFixL)
                {
                    // With RestrictionInOneWay on, fixing the whole length fixes both parts. The
                    // parts are written as fields here and mirrored to the model separately.
                    if (designOptimization.RestrictionInOneWay)
                    {
                        _isFixLl = true;
                        _isFixLp = true;
                        geometryModel.isFixLl = true;
                        geometryModel.isFixLp = true;
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54586));
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54604));
                    }
                }
                else if (designOptimization.RestrictionInOneWay)
                {
                    _isFixLl = false;
                    _isFixLp = false;
                    geometryModel.isFixLl = false;
                    geometryModel.isFixLp = false;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54622));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54640));
                }
            }
        }
        /// <summary>
        /// Computed from the field on every read, so its value follows _isFixL with no backing
        /// field of its own.
        /// </summary>
        public bool isNotFixL { get { return !_isFixL; } }
        /// <summary>
        /// The tooltip properties below store the value as given, including null, and raise a
        /// change notification on every set, even when the value is unchanged.
        /// </summary>
        public System.Windows.Controls.ToolTip BToolTip
        {
            get
            {
                return _BToolTip;
            }
            set
            {
                _BToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54424));
            }
        }
        public System.Windows.Controls.ToolTip LToolTip
        {
            get
            {
                return _LToolTip;
            }
            set
            {
                _LToolTip = value;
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
                return _RToolTip;
            }
            set
            {
                _RToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54484));
            }
        }
        public System.Windows.Controls.ToolTip DeToolTip
        {
            get
            {
                return _DeToolTip;
            }
            set
            {
                _DeToolTip = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54504));
            }
        }
        /// <summary>
        /// Fixes B as a whole. When RestrictionInOneWay is on, its Bu and Bb parts follow in both
        /// directions. isFixBu performs the reverse step and derives B from those parts.
        /// </summary>
        public bool isFixB
        {
            get { return _isFixB; }
            set
            {
                // The setter uses the same hint text as isFixBu. Setting B to false removes the
                // tooltip.
                BToolTip = value ? new System.Windows.Controls.ToolTip() { Content = Resources.LABEL_BELOWWATERTABLEHINT } : null;
                _isFixB = value;
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54292));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54308));
                OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54330));
                geometryModel.isFixB = _isFixB;
                // Setting B to true does not check ConsiderOptimization. So under
                // RestrictionInOneWay, Bu can become true here even though the isFixBu setter
                // would force it to false.
                if (_isFixB)
                {
                    if (designOptimization.RestrictionInOneWay)
                    {
                        _isFixBu = true;
                        _isFixBb = true;
                        geometryModel.isFixBu = true;
                        geometryModel.isFixBb = true;
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54352));
                        OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54370));
                    }
                }
                else if (designOptimization.RestrictionInOneWay)
                {
                    // These assignments bypass the isFixBu setter, so BuToolTip keeps whatever it
                    // last held.
                    _isFixBu = false;
                    _isFixBb = false;
                    geometryModel.isFixBb = false;
                    geometryModel.isFixBu = false;
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54388));
                    OnPropertyChanged(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(54406));
                }
            }
        }
        /// <summary>
        /// Mirrors isNotFixL and is derived from _isFixB on every read.
        /// </summary>
        public bool isNotFixB { get { return !_isFixB; } }
        /// <summary>
        /// Mutually exclusive with ReactionClassValueAverage. Setting this to true clears the other
        /// flag, while setting it to false leaves the other flag as it was, so both can be false at
        /// once.
        /// </summary>
        public bool ReactionClassValueMaximum
        {
            get { return _reactionClassValueMaximum; }
            set
            {
                // Assigning the current value does nothing. Neither setter in this pair raises a
                // change notification, so a bound view is not told that either flag changed.
                if (_reactionClassValueMaximum != value)
                {
                    _reactionClassValueMaximum = value;
                    if (value)
                        _reactionClassValueAverage = false;
                }
            }
        }

        /// <summary>
        /// The mirror of ReactionClassValueMaximum. Setting Average to true forces Maximum to
        /// false, and setting it to false changes only Average.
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
