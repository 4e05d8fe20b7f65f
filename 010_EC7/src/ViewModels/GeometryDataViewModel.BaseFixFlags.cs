/*
 * Manages the flags that fix the Bb, Ll and Lp values in the geometry view model, and the enabled
 * state of h. Each fix flag is forced off unless design optimization is considered, is copied into
 * geometryModel, and carries a tooltip only while requested on. Each setter raises change
 * notifications for the values that depend on the flag, so bound controls read them again. The Bb
 * flag and isWall together decide isAutoPermanentLoad, and the Ll and Lp flags together decide
 * geometryModel.isFixL.
 */
using EC7.Models;
using System.Windows.Controls;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class GeometryDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        /// <summary>
        /// Recomputed by the isFixBb setter as isWall &amp;&amp; the stored Bb flag, then copied to
        /// geometryModel.
        /// </summary>
        private bool isAutoPermanentLoad = false;
        /// <summary>
        /// Holds whether both Ll and Lp are fixed; both of their setters recompute it and push it
        /// to geometryModel.isFixL.
        /// </summary>
        private bool verifySLS;
        private bool isWall;
        private ToolTip _buToolTip;
        private bool _isFixBb;
        private ToolTip _BbToolTip;
        private bool _isFixLl;
        private ToolTip _LlToolTip;
        private bool _isFixLp;
        private ToolTip _LpToolTip;
        private bool _isEnable_h;
        public ToolTip BuToolTip
        {
            get
            {
                return _buToolTip;
            }
            set
            {
                _buToolTip = value;
                this.RaisePropertyChanged("BuToolTip");
            }
        }
        public bool isFixBb
        {
            get
            {
                return _isFixBb;
            }
            set
            {
                // The tooltip follows the requested value and is set before the optimization check
                // below, which may still clear the flag.
                BbToolTip = value ? new ToolTip() { Content = Resources.InitValue_TIP_EN} : null;
                _isFixBb = value;
                // Without optimization a fix flag cannot stay on: setting true while
                // ConsiderOptimization is false stores false.
                if (!designOptimization.ConsiderOptimization)
                {
                    _isFixBb = false;
                }
                this.RaisePropertyChanged("isFixBb");
                this.RaisePropertyChanged("Bb");
                geometryModel.isFixBb = _isFixBb;
                // For example, isWall true with Bb fixed gives true, and either one false gives
                // false; Bu is notified afterwards so the view reads it again.
                isAutoPermanentLoad = isWall && _isFixBb;
                geometryModel.isAutoPermanentLoad = isAutoPermanentLoad;
                this.RaisePropertyChanged("isAutoPermanentLoad");
                this.RaisePropertyChanged("Bu");
                this.RaisePropertyChanged("isEnable_h");
            }
        }
        public ToolTip BbToolTip
        {
            get
            {
                return _BbToolTip;
            }

            set
            {
                _BbToolTip = value;
                this.RaisePropertyChanged("BbToolTip");
            }
        }

        public bool isFixLl
        {
            get
            {
                return _isFixLl;
            }
            set
            {
                LlToolTip = value ? new ToolTip() { Content = Resources.InitValue_TIP_EN } : null;
                _isFixLl = value;
                if (!designOptimization.ConsiderOptimization)
                {
                    _isFixLl = false;
                }
                this.RaisePropertyChanged("isFixLl");
                this.RaisePropertyChanged("isEnable_h");
                this.RaisePropertyChanged("Ll");
                geometryModel.isFixLl = _isFixLl;
                // Fixing Ll alone leaves isFixL false until Lp is also fixed; both setters
                // recompute this, so the order in which the flags are set does not matter.
                verifySLS = _isFixLl && _isFixLp;
                geometryModel.isFixL = verifySLS;
                this.RaisePropertyChanged("isFixL");
                this.RaisePropertyChanged("Lp");
                this.RaisePropertyChanged("Bb");
            }
        }

        public ToolTip LlToolTip
        {
            get
            {
                return _LlToolTip;
            }

            set
            {
                _LlToolTip = value;
                this.RaisePropertyChanged("LlToolTip");
            }
        }

        public bool isFixLp
        {
            get
            {
                return _isFixLp;
            }
            set
            {
                LpToolTip = value ? new ToolTip() { Content = Resources.InitValue_TIP_EN } : null;
                _isFixLp = value;
                if (!designOptimization.ConsiderOptimization)
                {
                    _isFixLp = false;
                }
                this.RaisePropertyChanged("isFixLp");
                this.RaisePropertyChanged("isEnable_h");
                this.RaisePropertyChanged("Lp");
                geometryModel.isFixLp = _isFixLp;
                verifySLS = _isFixLl && _isFixLp;
                geometryModel.isFixL = verifySLS;
                this.RaisePropertyChanged("isFixL");
                this.RaisePropertyChanged("Ll");
                this.RaisePropertyChanged("Bb");
            }
        }

        public ToolTip LpToolTip
        {
            get
            {
                return _LpToolTip;
            }

            set
            {
                _LpToolTip = value;
                this.RaisePropertyChanged("LpToolTip");
            }
        }

        public bool isEnable_h
        {
            get
            {
                // The result is derived from the optimization settings on each read and overwrites
                // the backing field. ConsiderOptimization true with ConstantVolume true gives
                // false; every other combination gives true.
                if (designOptimization.ConsiderOptimization)
                {
                    if (designOptimization.ConstantVolume)
                    {
                        _isEnable_h = false;
                    }
                    else
                    {
                        _isEnable_h = true;
                    }
                }
                else
                {
                    _isEnable_h = true;
                }
                return _isEnable_h;
            }
            set
            {
                // geometryModel receives the value given here, while a binding that reads
                // isEnable_h gets the value derived in the getter.
                _isEnable_h = value;
                this.RaisePropertyChanged("isEnable_h");
                geometryModel.isEnable_h = _isEnable_h;
            }
        }
    }
}
