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
            // Reads and writes go straight to the NameValue field of the backing object, so no
            // copy is held here; unlike the force and position setters, a name change does not
            // call UpdatePair.
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Name; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// The surface load is stored without calling UpdatePair, so changing it leaves the paired
        /// data as it was and only raises a change notice for "qsur".
        /// </summary>
        public double qsur
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value11; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value11 = value;
                OnPropertyChanged("qsur");
            }
        }

        public double VA
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value1; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value1 = value;
                // UpdatePair runs after the new value is stored and before the change notice, so
                // bindings that refresh on "VA" read data already brought into line with the new
                // force.
                UpdatePair();
                OnPropertyChanged("VA");
            }
        }

        public double VB
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value2; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value2 = value;
                // Same order as VA: store the value, bring the paired data into line, then notify.
                // Reversing the last two steps would let the view read stale paired values.
                UpdatePair();
                OnPropertyChanged("VB");
            }
        }

        public double HxA
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value3; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value3 = value;
                UpdatePair();
                OnPropertyChanged("HxA");
            }
        }

        public double HxB
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value4; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value4 = value;
                UpdatePair();
                OnPropertyChanged("HxB");
            }
        }

        public double HyA
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value5; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value5 = value;
                UpdatePair();
                OnPropertyChanged("HyA");
            }
        }

        public double HyB
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value6; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value6 = value;
                UpdatePair();
                OnPropertyChanged("HyB");
            }
        }

        public double MyA
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value7; }
            set
            {
                // Every moment setter stores first and calls UpdatePair before notifying, matching
                // the force setters.
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value7 = value;
                UpdatePair();
                OnPropertyChanged("MyA");
            }
        }

        public double MyB
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value8; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value8 = value;
                UpdatePair();
                OnPropertyChanged("MyB");
            }
        }

        public double MxA
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value9; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value9 = value;
                UpdatePair();
                OnPropertyChanged("MxA");
            }
        }

        public double MxB
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value10; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value10 = value;
                UpdatePair();
                OnPropertyChanged("MxB");
            }
        }

        /// <summary>
        /// Permits the setting and retrieval of the X coordinate for the point of application for the load.
        /// </summary>
        public double XPos
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value12; }
            set
            {
                // A change to the point of application also calls UpdatePair, since the stored
                // position feeds the paired data as the forces and moments do.
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value12 = value;
                UpdatePair();
                OnPropertyChanged("XPos");
            }
        }

        /// <summary>
        /// Permits the setting and retrieval of the Y coordinate for the point of application for the load.
        /// </summary>
        public double YPos
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value13; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value13 = value;
                UpdatePair();
                OnPropertyChanged("YPos");
            }
        }

        /// <summary>
        /// Permits the setting and retrieval of the Z coordinate for the point of application for the load.
        /// </summary>
        public double ZPos
        {
            get { return BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value14; }
            set
            {
                BBHGEMILKDCBFHNLBJGFIGDECJFHJODILLML.Value14 = value;
                UpdatePair();
                OnPropertyChanged("ZPos");
            }
        }

        /// <summary>
        /// The combination factors live on a different backing object from the load values and
        /// never call UpdatePair, so changing them only refreshes their own binding.
        /// </summary>
        public double PsiOE
        {
            get { return MPMKGJALOGEDGIMMALBIHFIELHPCDLIDFHJP.PsiOE; }
            set
            {
                MPMKGJALOGEDGIMMALBIHFIELHPCDLIDFHJP.PsiOE = value;
                OnPropertyChanged("PsiOE");
            }
        }

        public double PsiOW
        {
            get { return MPMKGJALOGEDGIMMALBIHFIELHPCDLIDFHJP.PsiOW; }
            set
            {
                MPMKGJALOGEDGIMMALBIHFIELHPCDLIDFHJP.PsiOW = value;
                OnPropertyChanged("PsiOW");
            }
        }

        public double PsiOS
        {
            get { return MPMKGJALOGEDGIMMALBIHFIELHPCDLIDFHJP.PsiOS; }
            set
            {
                MPMKGJALOGEDGIMMALBIHFIELHPCDLIDFHJP.PsiOS = value;
                OnPropertyChanged("PsiOS");
            }
        }

        public string IsToolTipNr
        {
            get
            {
                // Each read replaces the backing field with the result of getIsToolTipNr, so a
                // value given to the setter is overwritten the next time the tooltip is read. The
                // cast throws InvalidCastException if the getter returns a non-string object; null
                // passes through unchanged.
                BIFIGJAJIAMGJICOIHFJNJECJNMIFJDFOBJB = (string)getIsToolTipNr();
                return BIFIGJAJIAMGJICOIHFJNJECJNMIFJDFOBJB;
            }

            set
            {
                // The setter stores the value and notifies, which makes the view read the getter
                // again and so show the computed text rather than this value.
                BIFIGJAJIAMGJICOIHFJNJECJNMIFJDFOBJB = value;
                OnPropertyChanged("IsToolTipNr");
            }
        }

        public string IsToolTipName
        {
            get
            {
                // As with IsToolTipNr, the getter recomputes from getIsToolTipName on every read,
                // and the stored field keeps only the latest computed or assigned text.
                PNEGIGGCDAEOMFBJAHKPBBKGPHNOAAPCMFGH = (string)getIsToolTipName();
                return PNEGIGGCDAEOMFBJAHKPBBKGPHNOAAPCMFGH;
            }

            set
            {
                PNEGIGGCDAEOMFBJAHKPBBKGPHNOAAPCMFGH = value;
                OnPropertyChanged("IsToolTipName");
            }
        }

        public string IsToolTipLimiteState
        {
            get
            {
                // The getter recomputes from getIsToolTipLimiteState on every read, so an assigned
                // value lasts only until the next read.
                OAMKEIAHEPBONLEOEFMEEOCEGHPBFAJEDECA = (string)getIsToolTipLimiteState();
                return OAMKEIAHEPBONLEOEFMEEOCEGHPBFAJEDECA;
            }

            set
            {
                OAMKEIAHEPBONLEOEFMEEOCEGHPBFAJEDECA = value;
                OnPropertyChanged("IsToolTipLimiteState");
            }
        }
        #endregion
    }
}
