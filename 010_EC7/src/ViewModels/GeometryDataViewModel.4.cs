using EC7.Models;

namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        #region Properties

        /// <summary>
        /// Each validated setter follows one pattern: check with ValidateProperty, store, push to
        /// the geometry model, notify. An invalid value is dropped without a trace, so the field,
        /// the model and the view all keep the previous value.
        /// </summary>
        public double ex1
        {
            get { return FEGBHBEJLPNCNEMGLABPLDGOPFJKLCBIJDMO; }

            set
            {
                if (ValidateProperty("ex1", value))
                {
                    FEGBHBEJLPNCNEMGLABPLDGOPFJKLCBIJDMO = value;

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.semilength = value;

                    // For a two-column rectangular connection, e2 is refreshed from the model's l
                    // after semilength is set, so e2 reflects the model's value once the new
                    // eccentricity is in place. Moving this above the model write would read the
                    // value from before the change.
                    if ((OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.eConnectionType == EC7.Models.EConnectionType.Rectangular)&(OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.eColumnType == EC7.Models.EColumnType.Two))
                        e2 = OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.l;

                    // Notification is raised only after the model and e2 are updated, so bindings
                    // that read derived values see the new state.
                    RaisePropertyChanged("ex1");
                }
            }
        }

        public double ex2
        {
            get { return NENHOAPCFDIOPKHGPKGNMDMMPNCFIELMMAJL; }

            set
            {
                if (ValidateProperty("ex2", value))
                {
                    NENHOAPCFDIOPKHGPKGNMDMMPNCFIELMMAJL = value;

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.semilength1 = value;

                    // Same refresh as in ex1, here after semilength1 is written. Both
                    // eccentricities feed e2, so a change to either must update it.
                    if ((OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.eConnectionType == EC7.Models.EConnectionType.Rectangular)&(OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.eColumnType == EC7.Models.EColumnType.Two))
                        e2 = OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.l;

                    RaisePropertyChanged("ex2");
                }
            }
        }

        public double ey
        {
            get { return AJJDKIBPJHEMGFFOCPOIBHMODJBCBDGPNBOM; }

            set
            {
                if (ValidateProperty("ey", value))
                {
                    AJJDKIBPJHEMGFFOCPOIBHMODJBCBDGPNBOM = value;

                    // Here the view is notified before the model is written. A handler that reads
                    // the model during this event sees the old semiwidth.
                    RaisePropertyChanged("ey");

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.semiwidth = value;
                }
            }
        }


        public double L
        {
            get { return KKINBKHLCGONPFMLHPGCOICHFPKDIAGCLEGN; }

            set
            {
                if (ValidateProperty("L", value))
                {
                    KKINBKHLCGONPFMLHPGCOICHFPKDIAGCLEGN = value;

                    RaisePropertyChanged("L");

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.L = value;
                }
            }
        }

        public double L1
        {
            get { return CLBOBDBBBCDCEPOHPDAKDMKCDLKGNLMJINKM; }

            set
            {
                if (ValidateProperty("L1", value))
                {
                    CLBOBDBBBCDCEPOHPDAKDMKCDLKGNLMJINKM = value;

                    RaisePropertyChanged("L1");

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.L1= value;
                }
            }
        }

        public double l1
        {
            get { return DEFDJGLBOGOHBIOMGMLDLKIOLHJFNJNNMDJL; }

            set
            {
                if (ValidateProperty("l1", value))
                {
                    DEFDJGLBOGOHBIOMGMLDLKIOLHJFNJNNMDJL = value;

                    RaisePropertyChanged("l1");

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.l1 = value;
                }
            }
        }

        public double L2
        {
            get { return FMLMNOPDPMOBHOKPGMAIDICHBGMHGLDJNOPJ; }

            set
            {
                // There is no ValidateProperty check here, so any value, including NaN or a
                // negative number, goes straight to the model.
                FMLMNOPDPMOBHOKPGMAIDICHBGMHGLDJNOPJ = value;

                RaisePropertyChanged("L2");

                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.L2 = value;
            }
        }

        public double l2
        {
            get { return PIPELGCDCMJMFOPBLIBOCADEJGNLHMPDJAMO; }

            set
            {
                if (ValidateProperty("l2", value))
                {
                    PIPELGCDCMJMFOPBLIBOCADEJGNLHMPDJAMO = value;

                    RaisePropertyChanged("l2");

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.l2 = value;
                }
            }
        }

        public double h
        {
            get { return COAJBHFHEJPDECHPOHOKLIPEEMDLGMIIJGKH; }

            set
            {
                if (ValidateProperty("h", value))
                {
                    COAJBHFHEJPDECHPOHOKLIPEEMDLGMIIJGKH = value;

                    RaisePropertyChanged("h");

                    OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.h = value;
                }
            }
        }

       
        public double h1
        {
            get { return BODBMOGJEPNGKMGEKNLEPJOFPLOHKFEBDCFB; }

            set
            {
                // As with L2, h1 is stored and forwarded without validation.
                BODBMOGJEPNGKMGEKNLEPJOFPLOHKFEBDCFB = value;

                RaisePropertyChanged("h1");

                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.h1 = value;
            }
        }


        #endregion
    }
}
