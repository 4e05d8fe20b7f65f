/*
 * Exposes footing dimensions and lock flags as bindable properties for a WPF view, copying each
 * value into geometryModel. The setters for R, r1, De and isCircCol call ValidateProperty first
 * and return early on failure, so the field, notifications and model stay unchanged. De, Bu, Bb,
 * Ll and Lp are recomputed by their getters from backing fields, so a raised notification makes
 * the view read a fresh value. Bb and Lp subtract the cached _Bu and _Ll, which are refreshed only
 * when the Bu and Ll getters run.
 */
using System.Windows.Controls;
using EC7.Models;
using BraveRex.ViewModels;
using EC7.Properties;
using System;

namespace EC7.ViewModels
{
    using Resources = EC7.Properties.Resources;
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        /// <summary>
        /// Assigns without validation and raises a change notification for De rather than for h2.
        /// </summary>
        public double h2
        {
            get { return _h2; }
            set
            {
                _h2 = value;
                RaisePropertyChanged("De");
                geometryModel.h2 = h2;
            }
        }
        public double R
        {
            get { return _R; }
            set
            {
                // A rejected value leaves the previous R in force.
                if (!ValidateProperty("R", value))
                    return;
                _R = value;
                RaisePropertyChanged("R");
                // Raising Bu before Bb lets the Bu getter refresh _Bu before Bb subtracts it.
                RaisePropertyChanged("De");
                RaisePropertyChanged("Bu");
                geometryModel.R = R;
                RaisePropertyChanged("Bb");
            }
        }
        public double r1
        {
            get { return _r1; }
            set
            {
                if (!ValidateProperty("r1", value))
                    return;
                _r1 = value;
                RaisePropertyChanged("r1");
                RaisePropertyChanged("De");
                geometryModel.r1 = r1;
            }
        }
        public double De
        {
            get
            {
                // De is R minus the distance of the eccentricity point (_ex1, _ey) from the
                // centre. With R = 2, ex1 = 0.3 and ey = 0.4, the root is 0.5 and De = 1.5. Each
                // read overwrites _De, so a value from the setter lasts only until the next read.
                _De = R - Math.Sqrt(Math.Pow(_ex1, 2d) + Math.Pow(_ey, 2d));

                return _De;
            }
            set
            {
                if (!ValidateProperty("De", value))
                    return;
                _De = value;
                RaisePropertyChanged("De");
                geometryModel.De = De;
            }
        }
        public double Bu
        {
            get
            {
                // With B = 3 and ey = 0.4, Bu = 1.1 and then Bb = 3 - 1.1 = 1.9.
                _Bu = _B / 2 - _ey;
                return _Bu;
            }
            set
            {
                _Bu = value;
                RaisePropertyChanged("Bu");
                geometryModel.Bu = Bu;
            }
        }
        public double Bb
        {
            get
            {
                // Uses the stored _Bu, so the result is current only after Bu has been read.
                _Bb = _B - _Bu;
                return _Bb;
            }
            set
            {
                _Bb = value;
                RaisePropertyChanged("Bb");
                geometryModel.Bb = Bb;
            }
        }
        public double Ll
        {
            get
            {
                // With L = 4 and ex1 = 0.3, Ll = 2.3 and Lp = 1.7.
                _Ll = _L / 2 + _ex1;

                return _Ll;
            }
            set
            {
                _Ll = value;
                RaisePropertyChanged("Ll");
                geometryModel.Ll = Ll;
            }
        }
        public double Lp
        {
            get
            {
                // Depends on _Ll having been refreshed by a prior read of Ll.
                _Lp = _L - _Ll;
                return _Lp;
            }
            set
            {
                _Lp = value;
                RaisePropertyChanged("Lp");
                geometryModel.Lp = Lp;
            }
        }

        public bool isCircCol
        {
            get { return _isCircCol; }
            set
            {
                if (!ValidateProperty("isCircCol", value))
                    return;
                _isCircCol = value;
                RaisePropertyChanged("isCircCol");
                geometryModel.isCircCol = isCircCol;
            }
        }
        public bool isFixR
        {
            get { return _isFixR; }
            set
            {
                if (value)
                {
                    // Fixing R attaches a tooltip with the resource text, and clearing it removes
                    // the tooltip. RToolTip is then raised so the view rebinds.
                    RToolTip = new ToolTip(); RToolTip.Content = Resources.GeomRFixed;
                }
                else
                {
                    RToolTip = null;
                }
                _isFixR = value;
                RaisePropertyChanged("isFixR");
                RaisePropertyChanged("isNotFixR");
                RaisePropertyChanged("RToolTip");
                geometryModel.isFixR = isFixR;
            }
        }
        /// <summary>
        /// Read-only inverse, refreshed through the notification raised by isFixR's setter.
        /// </summary>
        public bool isNotFixR { get { return !_isFixR; } }
        public bool isFixDe
        {
            get { return _isFixDe; }
            set
            {
                _isFixDe = value;
                RaisePropertyChanged("isFixDe");
                RaisePropertyChanged("isNotFixDe");
                // De is raised so the view re-reads it when the lock changes.
                RaisePropertyChanged("De");
                geometryModel.isFixDe = isFixDe;
            }
        }
        public bool isNotFixDe { get { return !_isFixDe; } }
        public bool isFixh
        {
            get { return _isFixh; }
            set
            {
                if (value)
                {
                    // Same tooltip handling as isFixR, applied to h.
                    hToolTip = new ToolTip(); hToolTip.Content = Resources.GeomhFixed;
                }
                else
                {
                    hToolTip = null;
                }
                _isFixh = value;
                RaisePropertyChanged("isFixh");
                RaisePropertyChanged("isNotFixh");
                RaisePropertyChanged("hToolTip");
                geometryModel.isFixh = isFixh;
            }
        }
        public bool isNotFixh { get { return !_isFixh; } }
    }
}
