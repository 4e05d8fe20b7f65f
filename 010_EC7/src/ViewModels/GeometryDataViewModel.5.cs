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
        /// The getter of De reads R and two other fields, so each input that feeds it raises "De"
        /// to make the form re-read the derived value.
        /// </summary>
        public double h2
        {
            get { return IONAJBNGPMCGDNAKGCJKKIFHCHPKMGAIGBAE; }
            set
            {
                IONAJBNGPMCGDNAKGCJKKIFHCHPKMGAIGBAE = value;
                RaisePropertyChanged("De");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.h2 = h2;
            }
        }
        public double R
        {
            get { return DJEHEINMLLHKCPPOHOGFJHPNCNEDLIMMMIEN; }
            set
            {
                // When validation fails, R keeps its old value and neither the form nor the model
                // hears of the attempt.
                if (!ValidateProperty("R", value))
                    return;
                DJEHEINMLLHKCPPOHOGFJHPNCNEDLIMMMIEN = value;
                // Bu and Bb are derived values but do not read R, so these notifications only
                // prompt the form to re-read them.
                RaisePropertyChanged("Bu");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.R = R;
                RaisePropertyChanged("Bb");
            }
        }
        public double r1
        {
            get { return IPNHMFCIANKOJKCHIKKNINHLGKBLGMHIDOCC; }
            set
            {
                if (!ValidateProperty("r1", value))
                    return;
                IPNHMFCIANKOJKCHIKKNINHLGKBLGMHIDOCC = value;
                RaisePropertyChanged("De");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.r1 = r1;
            }
        }
        public double De
        {
            get
            {
                // De is recomputed on every read as R minus the length of the vector formed by two
                // other fields, so a value stored by the setter is replaced on the next read.
                // Example: R = 5 with components 3 and 4 gives 5 - 5 = 0.
                BBKEGFAIJKPCKGFBOPLCNIBLNMPIADDEDFOL = R - Math.Sqrt(Math.Pow(FEGBHBEJLPNCNEMGLABPLDGOPFJKLCBIJDMO, 2d) + Math.Pow(AJJDKIBPJHEMGFFOCPOIBHMODJBCBDGPNBOM, 2d));

                return BBKEGFAIJKPCKGFBOPLCNIBLNMPIADDEDFOL;
            }
            set
            {
                // A value that fails validation is dropped here, so neither the field nor the
                // model changes.
                if (!ValidateProperty("De", value))
                    return;
                BBKEGFAIJKPCKGFBOPLCNIBLNMPIADDEDFOL = value;
                RaisePropertyChanged("De");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.De = De;
            }
        }
        public double Bu
        {
            get
            {
                // Bu is half of one field minus another, and Bb below is that field minus Bu.
                // Example: 10 and 1 give Bu = 4 and Bb = 6, so the two always add up to the whole.
                JKGEJIFICGGAOBCOOFOEGEBJJLOAPIOMNPMP = OMILNMIFCJLFKJAFJKKOCOHKDPBDEMHJLLEO / 2 - AJJDKIBPJHEMGFFOCPOIBHMODJBCBDGPNBOM;
                return JKGEJIFICGGAOBCOOFOEGEBJJLOAPIOMNPMP;
            }
            set
            {
                JKGEJIFICGGAOBCOOFOEGEBJJLOAPIOMNPMP = value;
                RaisePropertyChanged("Bu");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.Bu = Bu;
            }
        }
        public double Bb
        {
            get
            {
                // This uses the Bu field as last stored, so the form should read Bu before Bb for
                // the two to agree.
                EDAAIIBJCJAHEMAPMOHPOKFFAFFKMOADDLFF = OMILNMIFCJLFKJAFJKKOCOHKDPBDEMHJLLEO - JKGEJIFICGGAOBCOOFOEGEBJJLOAPIOMNPMP;
                return EDAAIIBJCJAHEMAPMOHPOKFFAFFKMOADDLFF;
            }
            set
            {
                EDAAIIBJCJAHEMAPMOHPOKFFAFFKMOADDLFF = value;
                RaisePropertyChanged("Bb");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.Bb = Bb;
            }
        }
        public double Ll
        {
            get
            {
                // Ll is half of one field plus another, and Lp is the remainder of that field.
                // Example: 8 and 1 give Ll = 5 and Lp = 3.
                PEFMCCDJLKFGHHILGBDOKFGBJJBLAFCKGONE = KKINBKHLCGONPFMLHPGCOICHFPKDIAGCLEGN / 2 + FEGBHBEJLPNCNEMGLABPLDGOPFJKLCBIJDMO;

                return PEFMCCDJLKFGHHILGBDOKFGBJJBLAFCKGONE;
            }
            set
            {
                PEFMCCDJLKFGHHILGBDOKFGBJJBLAFCKGONE = value;
                RaisePropertyChanged("Ll");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.Ll = Ll;
            }
        }
        public double Lp
        {
            get
            {
                // This uses the Ll field as last stored, so it depends on Ll being read first.
                DABIIAPMEADFLLGEBLACLFELMJMKADDJHAJC = KKINBKHLCGONPFMLHPGCOICHFPKDIAGCLEGN - PEFMCCDJLKFGHHILGBDOKFGBJJBLAFCKGONE;
                return DABIIAPMEADFLLGEBLACLFELMJMKADDJHAJC;
            }
            set
            {
                DABIIAPMEADFLLGEBLACLFELMJMKADDJHAJC = value;
                RaisePropertyChanged("Lp");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.Lp = Lp;
            }
        }

        public bool isCircCol
        {
            get { return PNMDAOPBJMKGOMNONDKEJELEIKDPGCEKCPDF; }
            set
            {
                if (!ValidateProperty("isCircCol", value))
                    return;
                PNMDAOPBJMKGOMNONDKEJELEIKDPGCEKCPDF = value;
                RaisePropertyChanged("isCircCol");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.isCircCol = isCircCol;
            }
        }
        public bool isFixR
        {
            get { return LBCGLDHOEDFANDBLODDGMENICJGEKCLCLGNE; }
            set
            {
                // The hint is built only while R is locked, and clearing it removes the hint from
                // the form.
                if (value)
                {
                    RToolTip = new ToolTip(); RToolTip.Content = Resources.GeomRFixed;
                }
                else
                {
                    RToolTip = null;
                }
                LBCGLDHOEDFANDBLODDGMENICJGEKCLCLGNE = value;
                RaisePropertyChanged("isFixR");
                // isNotFixR has no setter of its own, so it must be raised here for bindings to
                // refresh.
                RaisePropertyChanged("isNotFixR");
                RaisePropertyChanged("RToolTip");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.isFixR = isFixR;
            }
        }
        public bool isNotFixR { get { return !LBCGLDHOEDFANDBLODDGMENICJGEKCLCLGNE; } }
        public bool isFixDe
        {
            get { return HFMDGLJKEFFDLEEHBIECHPILCAIOKEKBBPNG; }
            set
            {
                HFMDGLJKEFFDLEEHBIECHPILCAIOKEKBBPNG = value;
                RaisePropertyChanged("isFixDe");
                RaisePropertyChanged("isNotFixDe");
                // Locking or unlocking De raises De so the form re-reads the recomputed value.
                RaisePropertyChanged("De");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.isFixDe = isFixDe;
            }
        }
        public bool isNotFixDe { get { return !HFMDGLJKEFFDLEEHBIECHPILCAIOKEKBBPNG; } }
        public bool isFixh
        {
            get { return GCFOINIHMMIEGJJBFEAJPCMGGKNCFPGJOIDO; }
            set
            {
                // The hint is shown only while h is locked.
                if (value)
                {
                    hToolTip = new ToolTip(); hToolTip.Content = Resources.GeomhFixed;
                }
                else
                {
                    hToolTip = null;
                }
                GCFOINIHMMIEGJJBFEAJPCMGGKNCFPGJOIDO = value;
                RaisePropertyChanged("isFixh");
                RaisePropertyChanged("isNotFixh");
                RaisePropertyChanged("hToolTip");
                OFHBICKEPMAHDBPKKFGAFCCGFDLCBKIEDFBI.isFixh = isFixh;
            }
        }
        public bool isNotFixh { get { return !GCFOINIHMMIEGJJBFEAJPCMGGKNCFPGJOIDO; } }
    }
}
