/*
 * Exposes the fields of one load entry and one set of safety factors as bindable view-model
 * properties; each getter reads straight from the backing object and each setter writes to it and
 * then raises a change notification under the property's own name. The load values and the three
 * positions also call UpdatePair after the write and before the notification, whereas Name, qsur
 * and the three Psi factors do not. The three tooltip properties work differently: their getters
 * rebuild the text on each read rather than returning what was last set.
 */
namespace EC7.ViewModels
{
    public partial class LoadsViewModel : BaseViewModel
    {
        #region [Public Properties]
        /// <summary>
        /// Permits the setting and retrieval of the load name.
        /// </summary>
        public string Name
        {
            get { return _loadEntry.Name; }
            // No equality check is made, so assigning the current value again still raises the
            // notification.
            set
            {
                _loadEntry.Name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Unlike the force, moment and position values below, a change here does not call
        /// UpdatePair; only the notification is raised.
        /// </summary>
        public double qsur
        {
            get { return _loadEntry.qsur; }
            // The setters for VA through MxB follow one order: write to the entry, call
            // UpdatePair, then notify. Listeners on the change event therefore see the entry as it
            // stands after UpdatePair has run.
            set
            {
                _loadEntry.qsur = value;
                OnPropertyChanged("qsur");
            }
        }

        public double VA
        {
            get { return _loadEntry.VA; }
            set
            {
                _loadEntry.VA = value;
                // Moving this call after the notification would let bound controls react before
                // UpdatePair has done its work.
                UpdatePair();
                OnPropertyChanged("VA");
            }
        }

        public double VB
        {
            get { return _loadEntry.VB; }
            set
            {
                _loadEntry.VB = value;
                UpdatePair();
                OnPropertyChanged("VB");
            }
        }

        public double HxA
        {
            get { return _loadEntry.HxA; }
            set
            {
                _loadEntry.HxA = value;
                UpdatePair();
                OnPropertyChanged("HxA");
            }
        }

        public double HxB
        {
            get { return _loadEntry.HxB; }
            set
            {
                _loadEntry.HxB = value;
                UpdatePair();
                OnPropertyChanged("HxB");
            }
        }

        public double HyA
        {
            get { return _loadEntry.HyA; }
            set
            {
                _loadEntry.HyA = value;
                UpdatePair();
                OnPropertyChanged("HyA");
            }
        }

        public double HyB
        {
            get { return _loadEntry.HyB; }
            set
            {
                _loadEntry.HyB = value;
                UpdatePair();
                OnPropertyChanged("HyB");
            }
        }

        public double MyA
        {
            get { return _loadEntry.MyA; }
            set
            {
                _loadEntry.MyA = value;
                UpdatePair();
                OnPropertyChanged("MyA");
            }
        }

        public double MyB
        {
            get { return _loadEntry.MyB; }
            set
            {
                _loadEntry.MyB = value;
                UpdatePair();
                OnPropertyChanged("MyB");
            }
        }

        public double MxA
        {
            get { return _loadEntry.MxA; }
            set
            {
                _loadEntry.MxA = value;
                UpdatePair();
                OnPropertyChanged("MxA");
            }
        }

        public double MxB
        {
            get { return _loadEntry.MxB; }
            set
            {
                _loadEntry.MxB = value;
                UpdatePair();
                OnPropertyChanged("MxB");
            }
        }

        /// <summary>
        /// Permits the setting and retrieval of the X coordinate for the point of application for the load.
        /// </summary>
        public double XPos
        {
            get { return _loadEntry.XPos; }
            // The coordinate setters follow the same write, UpdatePair, notify order as the load
            // values, so moving the point of application is treated like a change of load.
            set
            {
                _loadEntry.XPos = value;
                UpdatePair();
                OnPropertyChanged("XPos");
            }
        }

        /// <summary>
        /// Permits the setting and retrieval of the Y coordinate for the point of application for the load.
        /// </summary>
        public double YPos
        {
            get { return _loadEntry.YPos; }
            set
            {
                _loadEntry.YPos = value;
                UpdatePair();
                OnPropertyChanged("YPos");
            }
        }

        /// <summary>
        /// Permits the setting and retrieval of the Z coordinate for the point of application for the load.
        /// </summary>
        public double ZPos
        {
            get { return _loadEntry.ZPos; }
            set
            {
                _loadEntry.ZPos = value;
                UpdatePair();
                OnPropertyChanged("ZPos");
            }
        }

        /// <summary>
        /// The Psi factors are stored on the safety factor object, not on the load entry, and a
        /// change to them does not call UpdatePair.
        /// </summary>
        public double PsiOE
        {
            get { return _safetyFactors.PsiOE; }
            set
            {
                _safetyFactors.PsiOE = value;
                OnPropertyChanged("PsiOE");
            }
        }

        public double PsiOW
        {
            get { return _safetyFactors.PsiOW; }
            set
            {
                _safetyFactors.PsiOW = value;
                OnPropertyChanged("PsiOW");
            }
        }

        public double PsiOS
        {
            get { return _safetyFactors.PsiOS; }
            set
            {
                _safetyFactors.PsiOS = value;
                OnPropertyChanged("PsiOS");
            }
        }

        /// <summary>
        /// The getter does not return the stored field. It calls getIsToolTipNr on each read, keeps
        /// the result in _toolTipNr and returns it.
        /// </summary>
        public string IsToolTipNr
        {
            get
            {
                // A string written through the setter stays only until the next read, because this
                // line replaces it with a fresh result.
                _toolTipNr = (string)getIsToolTipNr();
                return _toolTipNr;
            }

            // Setting still raises the notification, so bindings read again and, through the
            // getter, get newly computed text.
            set
            {
                _toolTipNr = value;
                OnPropertyChanged("IsToolTipNr");
            }
        }

        public string IsToolTipName
        {
            get
            {
                // This follows the same read path as IsToolTipNr, with getIsToolTipName as the
                // source and _toolTipName as the field it overwrites.
                _toolTipName = (string)getIsToolTipName();
                return _toolTipName;
            }

            set
            {
                _toolTipName = value;
                OnPropertyChanged("IsToolTipName");
            }
        }

        public string IsToolTipLimiteState
        {
            get
            {
                // This is the same pattern again, rebuilding the limit state tooltip from
                // getIsToolTipLimiteState each time the property is read.
                _toolTipLimiteState = (string)getIsToolTipLimiteState();
                return _toolTipLimiteState;
            }

            set
            {
                _toolTipLimiteState = value;
                OnPropertyChanged("IsToolTipLimiteState");
            }
        }
        #endregion
    }
}
