using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using EC7.Enums;

namespace EC7.Common.Results
{
    /// <summary>
    /// Klasa zawierająca wyniki obliczeń.
    /// </summary>
    [Serializable]
    public class CommonResults : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        /// <summary>
        /// Typ prostej sprawdzanej przy wyznaczaniu nośności obliczeniowej.
        /// </summary>
        protected enum ActionType
        {
            /// <summary>
            /// wzdluz selects the FdHmax against FvRdH check, and pod_katem selects Fd against
            /// FvRd.
            /// </summary>
            wzdluz,
            pod_katem
        }
        /// <summary>
        /// Jaki rodzaj zniszczenia kruchego został wybrany w Materiał.
        /// </summary>
        public enum BrittleFailureEnum
        {
            /// <summary>
            /// The letters run a to m without i and match the suffixes of FvRka to FvRkm one to
            /// one.
            /// </summary>
            a, b, c, d, e, f, g, h, j, k, l, m
        }

        /// <summary>
        /// Rodzaj grubości płyty.
        /// </summary>
        public enum PlateThicknessTypeEnum
        {
            /// <summary>
            /// Cienka.
            /// </summary>
            CIENKA,
            /// <summary>
            /// Średia.
            /// </summary>
            SREDIA,
            /// <summary>
            /// Gruba.
            /// </summary>
            GRUBA
        }

        /// <summary>
        /// Przechowuje informację czy zweryfikowano obciążenie pod katem.
        /// </summary>
        private EC7.Enums.ConnectionResultEnum _obciazeniePodKatemDoWlokien;

        /// <summary>
        /// Przechowuje informację o zweryfikowaniu obciążenie wzdłóż wlókien.
        /// </summary>
        private EC7.Enums.ConnectionResultEnum _obciazenieWzdlozWlokien;

        /// <summary>
        /// Właściwość czy zweryfikowano obciążenie pod katem.
        /// </summary>
        public virtual EC7.Enums.ConnectionResultEnum ObciazeniePodKatemDoWlokien
        {
            get
            {
                return _obciazeniePodKatemDoWlokien;
            }
            set
            {
                _obciazeniePodKatemDoWlokien = value;
                // Raises the change notification so that bound views update after every angled
                // check run.
                NotifyPropertyChanged("ObciazeniePodKatemDoWlokien");
            }
        }

        /// <summary>
        /// Właściwość o zweryfikowaniu obciążenie wzdłóż wlókien
        /// </summary>
        public virtual EC7.Enums.ConnectionResultEnum ObciazenieWzdlozWlokien
        {
            get
            {
                return _obciazenieWzdlozWlokien;
            }
            set
            {
                _obciazenieWzdlozWlokien = value;
                // Raises the change notification so that bound views update after every
                // along-grain check run.
                NotifyPropertyChanged("ObciazenieWzdlozWlokien");
            }
        }

        /*FvRk,H   [kN]*/
        /// <summary>
        /// Nośność charakterystyczna FvRk,H.
        /// </summary>
        private double _fdHRd;

        /// <summary>
        /// Indeks opisujący rozszerzoność wyników.
        /// </summary>
        public int ComponentModeIndex { get; set; }

        /*Fd   [kN]*/
        /// <summary>
        /// Obciążenie obliczeniowe (zakładane).
        /// </summary>
        private double _fd;

        /// <summary>
        /// Obciążenie obliczeniowe (zakładane).
        /// </summary>
        public virtual double Fd
        {
            // Setters store the value already passed through ValidateValue, so the getter never
            // returns NaN or infinity.
            get { return _fd; }
            set
            {
                _fd = ValidateValue(value);
                NotifyPropertyChanged("Fd");
                // Re-runs the angled check on every set of Fd, so ObciazeniePodKatemDoWlokien
                // always reflects the latest Fd and FvRd pair. While the two are assigned one
                // after another, the first set compares against the old partner value and the
                // second set settles the result.
                VerifyResult(ActionType.pod_katem);
            }
        }

        /*FvRd   [kN]*/
        /// <summary>
        /// Nośność obliczeniowa elementu.
        /// </summary>
        private double _fvRd;

        /// <summary>
        /// Nośność obliczeniowa elementu.
        /// </summary>
        public virtual double FvRd
        {
            get { return _fvRd; }
            set
            {
                _fvRd = ValidateValue(value);
                NotifyPropertyChanged("FvRd");
                // Same re-check as in Fd. Setting FvRd before Fd briefly marks the angled check
                // against the previous Fd, and only the later set gives the final state.
                VerifyResult(ActionType.pod_katem);
            }
        }

        /*Fd,Hmax   [kN]*/
        /// <summary>
        /// Maksymalna siła poprzeczna występująca w elemencie.
        /// </summary>
        private double _fdHmax;

        /// <summary>
        /// Maksymalna siła poprzeczna występująca w elemencie.
        /// </summary>
        public virtual double FdHmax
        {
            get { return _fdHmax; }
            set
            {
                _fdHmax = ValidateValue(value);
                NotifyPropertyChanged("FdHmax");
                // Re-runs the along-grain check. FdHmax and FvRdH feed only
                // ObciazenieWzdlozWlokien and never touch the angled check.
                VerifyResult(ActionType.wzdluz);
            }
        }

        /*FvRd,H   [kN]*/
        /// <summary>
        /// Nośność obliczeniowa przy ściskaniu.
        /// </summary>
        private double _fvRdH;

        /// <summary>
        /// Nośność obliczeniowa przy ściskaniu.
        /// </summary>
        public virtual double FvRdH
        {
            get { return _fvRdH; }
            set
            {
                _fvRdH = ValidateValue(value);
                NotifyPropertyChanged("FvRdH");
                // Paired with FdHmax. Either order of assignment ends with the same final state
                // once both are set.
                VerifyResult(ActionType.wzdluz);
            }
        }

        /*FmdMax   [kN*m]*/
        /// <summary>
        /// Moment graniczny dla przenoszenia sił równoległych
        /// </summary>
        private double _fmdmax;

        /// <summary>
        /// Moment graniczny dla przenoszenia sił równoległych
        /// </summary>
        public virtual double Fmdmax
        {
            get { return _fmdmax; }
            // Unlike Fd, FvRd, FdHmax and FvRdH, this setter and the ones below raise no change
            // notification and trigger no check. Bound views will not refresh from these setters
            // alone.
            set { _fmdmax = ValidateValue(value); }
        }

        /*nsp   [-]*/
        /// <summary>
        /// Liczba śrub
        /// </summary>
        private double _nsp;

        /// <summary>
        /// Liczba śrub
        /// </summary>
        public virtual double nsp
        {
            get { return _nsp; }
            set { _nsp = ValidateValue(value); }
        }

        /*rmax   [mm]*/
        /// <summary>
        /// Maksymalna odległość sprawdzanej śruby od osi obrotu
        /// </summary>
        private double _rmax;

        /// <summary>
        /// Maksymalna odległość sprawdzanej śruby od osi obrotu
        /// </summary>
        public virtual double rmax
        {
            get { return _rmax; }
            set { _rmax = ValidateValue(value); }
        }

        /*Fvd   [kN]*/
        /// <summary>
        /// Siła obliczeniowa działająca na trzpień śrubowy równolegle do płaszczyzny złącza.
        /// </summary>
        private double _fvd;

        /// <summary>
        /// Siła obliczeniowa działająca na trzpień śrubowy równolegle do płaszczyzny złącza.
        /// </summary>
        public virtual double Fvd
        {
            get { return _fvd; }
            set { _fvd = ValidateValue(value); }
        }

        /*Fhd   [kN]*/
        /// <summary>
        /// Siła obliczeniowa działająca na trzpień śrubowy prostopadle do płaszczyzny złącza.
        /// </summary>
        private double _fhd;

        /// <summary>
        /// Siła obliczeniowa działająca na trzpień śrubowy prostopadle do płaszczyzny złącza.
        /// </summary>
        public virtual double Fhd
        {
            get { return _fhd; }
            set { _fhd = ValidateValue(value); }
        }

        /*AlphaFd   [°]*/
        /// <summary>
        /// Alfa
        /// </summary>
        private double _alphaFd;

        /// <summary>
        /// Alfa
        /// </summary>
        public virtual double AlphaFd
        {
            get { return _alphaFd; }
            set { _alphaFd = ValidateValue(value); }
        }

        /*AlphaFd1   [°]*/
        /// <summary>
        /// Kąt AlphaFd1.
        /// </summary>
        private double _alphaFd1;

        /// <summary>
        /// Kąt AlphaFd1.
        /// </summary>
        public virtual double AlphaFd1
        {
            get { return _alphaFd1; }
            set { _alphaFd1 = ValidateValue(value); }
        }

        /*AlphaFd2   [°]*/
        /// <summary>
        /// Kąt AlphaFd2.
        /// </summary>
        private double _alphaFd2;

        /// <summary>
        /// Kąt AlphaFd2.
        /// </summary>
        public virtual double AlphaFd2
        {
            get { return _alphaFd2; }
            set { _alphaFd2 = ValidateValue(value); }
        }

        /*k1,90   [-]*/
        /// <summary>
        /// Współczynnik k1,90.
        /// </summary>
        private double _k190;

        /// <summary>
        /// Współczynnik k1,90.
        /// </summary>
        public virtual double k190
        {
            get { return _k190; }
            set { _k190 = ValidateValue(value); }
        }

        /*k2,90   [-]*/
        /// <summary>
        /// Współczynnik k2,90.
        /// </summary>
        private double _k290;

        /// <summary>
        /// Współczynnik k2,90.
        /// </summary>
        public virtual double k290
        {
            get { return _k290; }
            set { _k290 = ValidateValue(value); }
        }

        /*f h,1k   [N/mm^2]*/
        /// <summary>
        /// <c>f h,1k</c> - wytrzymałość na docisk.
        /// </summary>
        private double _fh1k;

        /// <summary>
        /// <c>f h,1k</c> - wytrzymałość na docisk.
        /// </summary>
        public virtual double fh1k
        {
            get { return _fh1k; }
            set { _fh1k = ValidateValue(value); }
        }

        /*f h,2k   [N/mm^2]*/
        /// <summary>
        /// <c>f h,2k</c> - wytrzymałość na docisk.
        /// </summary>
        private double _fh2k;

        /// <summary>
        /// <c>f h,2k</c> - wytrzymałość na docisk.
        /// </summary>
        public virtual double fh2k
        {
            get { return _fh2k; }
            set { _fh2k = ValidateValue(value); }
        }

        /*Betta   [-]*/
        private double _betta;

        /// <summary>
        /// Współczynnik beta.
        /// </summary>
        public virtual double Betta
        {
            get { return _betta; }
            set { _betta = ValidateValue(value); }
        }

        /*FaxRk   [kN]*/
        /// <summary>
        /// Wytrzymałość charakterystyczna.
        /// </summary>
        private double _faxRk;

        /// <summary>
        /// Wytrzymałość charakterystyczna.
        /// </summary>
        public virtual double FaxRk
        {
            get { return _faxRk; }
            set { _faxRk = ValidateValue(value); }
        }

        /*FvRk   [N]*/
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkA;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRka
        {
            // The nullable setter keeps null, which PrepareReportParameters treats as a reason to
            // print 0 for this variant.
            get { return _fvRkA; }
            set { _fvRkA = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkB;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkb
        {
            get { return _fvRkB; }
            set { _fvRkB = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkC;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkc
        {
            get { return _fvRkC; }
            set { _fvRkC = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkD;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkd
        {
            get { return _fvRkD; }
            set { _fvRkD = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkE;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRke
        {
            get { return _fvRkE; }
            set { _fvRkE = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkF;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkf
        {
            get { return _fvRkF; }
            set { _fvRkF = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkG;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkg
        {
            get { return _fvRkG; }
            set { _fvRkG = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkH;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkh
        {
            get { return _fvRkH; }
            set { _fvRkH = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkJ;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkj
        {
            get { return _fvRkJ; }
            set { _fvRkJ = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkK;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkk
        {
            get { return _fvRkK; }
            set { _fvRkK = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkL;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkl
        {
            get { return _fvRkL; }
            set { _fvRkL = ValidateValue(value); }
        }

        //FvRk [N]
        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double? _fvRkM;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double? FvRkm
        {
            get { return _fvRkM; }
            set { _fvRkM = ValidateValue(value); }
        }

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double _fvRk1;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double FvRk1
        {
            get { return _fvRk1; }
            set { _fvRk1 = ValidateValue(value); }
        }

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        private double _fvRk2;

        /// <summary>
        /// Nośność charakterystyczna złącza drewno-drewno.
        /// </summary>
        public virtual double FvRk2
        {
            get { return _fvRk2; }
            set { _fvRk2 = ValidateValue(value); }
        }

        /// <summary>
        /// Jaki rodzaj zniszczenia kruchego został wybrany w Materiał.
        /// </summary>
        private BrittleFailureEnum _brittleFailure;

        /// <summary>
        /// Jaki rodzaj zniszczenia kruchego został wybrany w Materiał.
        /// </summary>
        public BrittleFailureEnum BrittleFailure
        {
            get { return _brittleFailure; }
            // No validation and no notification. Any BrittleFailureEnum value is stored as given.
            set { _brittleFailure = value; }
        }

        /*FVRk   [N]*/
        /// <summary>
        /// Nośność charakterystyczna złącza.
        /// </summary>
        private double _fvRk;

        /// <summary>
        /// Nośność charakterystyczna złącza.
        /// </summary>
        public virtual double FvRk
        {
            get { return _fvRk; }
            set { _fvRk = ValidateValue(value); }
        }

        /*n   [-]*/
        /// <summary>
        /// Liczba gwoździ (n).
        /// </summary>
        private double _nb;

        /// <summary>
        /// Liczba gwoździ (n).
        /// </summary>
        public virtual double nb
        {
            get { return _nb; }
            set { _nb = ValidateValue(value); }
        }

        /*n,eff   [-]*/
        /// <summary>
        /// Liczba efektywna.
        /// </summary>
        private double _nef;

        /// <summary>
        /// Liczba efektywna.
        /// </summary>
        public virtual double nef
        {
            get { return _nef; }
            set { _nef = ValidateValue(value); }
        }

        /*r2sum   [mm^2]*/
        /// <summary>
        /// Suma kwadratów odległości.
        /// </summary>
        private double _r2Sum;

        /// <summary>
        /// Suma kwadratów odległości.
        /// </summary>
        public virtual double r2sum
        {
            get { return _r2Sum; }
            set { _r2Sum = ValidateValue(value); }
        }

        /// <summary>
        /// Nośność charakterystyczna FvRk,H.
        /// </summary>
        public virtual double FvRkH
        {
            // Backs onto _fdHRd, the field declared near the top with the FvRk,H summary.
            get { return _fdHRd; }
            set { _fdHRd = ValidateValue(value); }
        }

        /*x1*/
        /// <summary>
        /// Parametr x1.
        /// </summary>
        private double _x1;

        /// <summary>
        /// Parametr x1.
        /// </summary>
        public virtual double x1
        {
            get { return _x1; }
            set { _x1 = ValidateValue(value); }
        }

        /*z1*/
        /// <summary>
        /// Parametr z1.
        /// </summary>
        private double _z1;

        /// <summary>
        /// Parametr z1.
        /// </summary>
        public virtual double z1
        {
            get { return _z1; }
            set { _z1 = ValidateValue(value); }
        }

        /*f h,k,1   [N/mm^2]*/
        /// <summary>
        /// <c>f h,k,1</c> - wytrzymałość na docisk.
        /// </summary>
        private double _fh01k;

        /// <summary>
        /// <c>f h,k,1</c> - wytrzymałość na docisk.
        /// </summary>
        public virtual double fh01k
        {
            get { return _fh01k; }
            set { _fh01k = ValidateValue(value); }
        }

        /*f h,k,2   [N/mm^2]*/
        /// <summary>
        /// <c>f h,k,2</c> - wytrzymałość na docisk.
        /// </summary>
        private double _fh02k;

        /// <summary>
        /// <c>f h,k,2</c> - wytrzymałość na docisk.
        /// </summary>
        public virtual double fh02k
        {
            get { return _fh02k; }
            set { _fh02k = ValidateValue(value); }
        }

        /*w1   [-]*/
        /// <summary>
        /// Współczynnik wytężenia w1.
        /// </summary>
        private double _w1;

        /// <summary>
        /// Współczynnik wytężenia w1.
        /// </summary>
        public virtual double w1
        {
            get { return _w1; }
            set { _w1 = ValidateValue(value); }
        }

        /*w2   [-]*/
        /// <summary>
        /// Współczynnik wytężenia w2.
        /// </summary>
        private double _w2;

        /// <summary>
        /// Współczynnik wytężenia w2.
        /// </summary>
        public virtual double w2
        {
            get { return _w2; }
            set { _w2 = ValidateValue(value); }
        }

        /// <summary>
        /// Rodzaj grubości płyty.
        /// </summary>
        private PlateThicknessTypeEnum _plateThicknessType;

        /// <summary>
        /// Rodzaj grubości płyty.
        /// </summary>
        public PlateThicknessTypeEnum PlateThicknessType
        {
            get { return _plateThicknessType; }
            set { _plateThicknessType = value; }
        }

        /// <summary>
        /// Weryfikuje wynik.
        /// </summary>
        /// <param name="value">Wartość.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double? ValidateValue(double? value)
        {
            // Nullable overload. Null passes through unchanged, so an unset FvRk variant stays
            // distinguishable from a computed zero, while NaN and both infinities become 0.
            // IsInfinity already covers both infinite cases, and the extra tests do not change the
            // outcome.
            return (value != null && (double.IsInfinity(value.Value) || double.IsNaN(value.Value) ||
                                      double.IsNegativeInfinity(value.Value) ||
                                      double.IsPositiveInfinity(value.Value))
                ? 0
                : value);
        }

        /// <summary>
        /// Weryfikuje wynik.
        /// </summary>
        /// <param name="value">Wartość.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected double ValidateValue(double value)
        {
            // Any non-finite input, such as a division by zero upstream, is stored as 0 rather
            // than NaN or infinity. A zero capacity then makes the related load check fail unless
            // the load is below zero.
            return (double.IsInfinity(value) || double.IsNaN(value) || double.IsNegativeInfinity(value) ||
                    double.IsPositiveInfinity(value)
                ? 0
                : value);
        }

        /// <summary>
        /// Prepares the report parameters.
        /// </summary>
        /// <param name="parser">Parser.</param>
        /// <param name="paramer">Parametr.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Every report key is overwritten on each call, so the report reflects the current
            // property values. Values already replaced by ValidateValue appear here as 0.
            parser[Resources.FD] = UnitsHelper.GetDisplay(Fd, S.ForceUnit).ToString();
            parser[Resources.FVRD] = UnitsHelper.GetDisplay(FvRd, S.ForceUnit).ToString();
            parser[Resources.FDHMAX] = UnitsHelper.GetDisplay(FdHmax, S.ForceUnit).ToString();
            parser[Resources.FVRDH] = UnitsHelper.GetDisplay(FvRdH, S.ForceUnit).ToString();
            parser[Resources.FAXRK] = UnitsHelper.GetDisplay(FaxRk, S.ForceUnit).ToString();

            // A null variant is written to the report as the plain integer 0 with no unit
            // conversion or formatting. A non-null 0 goes through GetDisplay instead, so the two
            // may look different in the report.
            if (FvRka != null)
            {
                parser[Resources.FVRKA] = UnitsHelper.GetDisplay(FvRka.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKA] = 0.ToString();
            }
            if (FvRkb != null)
            {
                parser[Resources.FVRKB] = UnitsHelper.GetDisplay(FvRkb.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKB] = 0.ToString();
            }
            if (FvRkc != null)
            {
                parser[Resources.FVRKC] = UnitsHelper.GetDisplay(FvRkc.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKC] = 0.ToString();
            }
            if (FvRkd != null)
            {
                parser[Resources.FVRKD] = UnitsHelper.GetDisplay(FvRkd.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKD] = 0.ToString();
            }
            if (FvRke != null)
            {
                parser[Resources.FVRKE] = UnitsHelper.GetDisplay(FvRke.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKE] = 0.ToString();
            }
            if (FvRkf != null)
            {
                parser[Resources.FVRKF] = UnitsHelper.GetDisplay(FvRkf.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKF] = 0.ToString();
            }
            if (FvRkg != null)
            {
                parser[Resources.FVRKG] = UnitsHelper.GetDisplay(FvRkg.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKG] = 0.ToString();
            }
            if (FvRkh != null)
            {
                parser[Resources.FVRKH] = UnitsHelper.GetDisplay(FvRkh.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKH] = 0.ToString();
            }
            if (FvRkj != null)
            {
                parser[Resources.FVRKJ] = UnitsHelper.GetDisplay(FvRkj.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKJ] = 0.ToString();
            }
            if (FvRkk != null)
            {
                parser[Resources.FVRKK] = UnitsHelper.GetDisplay(FvRkk.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKK] = 0.ToString();
            }
            if (FvRkl != null)
            {
                parser[Resources.FVRKL] = UnitsHelper.GetDisplay(FvRkl.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKL] = 0.ToString();
            }
            if (FvRkm != null)
            {
                parser[Resources.FVRKM] = UnitsHelper.GetDisplay(FvRkm.Value, S.ForceUnit).ToString();
            }
            else
            {
                parser[Resources.FVRKM] = 0.ToString();
            }

            parser[Resources.FVRK] = UnitsHelper.GetDisplay(FvRk, S.ForceUnit).ToString();
            parser[Resources.FVRK1] = UnitsHelper.GetDisplay(FvRk1, S.ForceUnit).ToString();
            parser[Resources.FVRK2] = UnitsHelper.GetDisplay(FvRk2, S.ForceUnit).ToString();
            // nb and nsp are held as double but shown with S.NoUnitInt, so any fractional part is
            // rendered however that unit formats integers.
            parser[Resources.N] = UnitsHelper.GetDisplay(nb, S.NoUnitInt).ToString();
            parser[Resources.NEF] = UnitsHelper.GetDisplay(nef, S.NoUnit).ToString();
            parser[Resources.FVRK_H] = UnitsHelper.GetDisplay(FvRkH, S.ForceUnit).ToString();
            // Fmdmax is formatted with the force unit, the same as the force results, even though
            // its marker above gives kN*m.
            parser[Resources.FMDMAX] = UnitsHelper.GetDisplay(Fmdmax, S.ForceUnit).ToString();
            parser[Resources.NSP] = UnitsHelper.GetDisplay(nsp, S.NoUnitInt).ToString();
            parser[Resources.RMAX] = UnitsHelper.GetDisplay(rmax, S.ElementSectionUnit).ToString();
            // r2sum is a sum of squared distances, so it uses the area unit. rmax on the line
            // above uses the section length unit.
            parser[Resources.R2SUM] = UnitsHelper.GetDisplay(r2sum, S.ElementSectionAreaUnit).ToString();
            parser[Resources.FVD] = UnitsHelper.GetDisplay(Fvd, S.ForceUnit).ToString();
            parser[Resources.FHD] = UnitsHelper.GetDisplay(Fhd, S.ForceUnit).ToString();
            // The angle is passed through GetSharpAngle before unit display, so the report shows
            // the value that helper returns rather than the stored AlphaFd. The stored value
            // itself is left unchanged.
            parser[Resources.ALPHAFD] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(AlphaFd), S.AngleUnit).ToString();
            parser[Resources.ALPHAFD1] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(AlphaFd1), S.AngleUnit).ToString();
            parser[Resources.ALPHAFD2] = UnitsHelper.GetDisplay(UnitsHelper.GetSharpAngle(AlphaFd2), S.AngleUnit).ToString();
            parser[Resources.K190] = UnitsHelper.GetDisplay(k190, S.NoUnit).ToString();
            parser[Resources.K290] = UnitsHelper.GetDisplay(k290, S.NoUnit).ToString();
            parser[Resources.FH1K] = UnitsHelper.GetDisplay(fh1k, S.StressUnit).ToString();
            parser[Resources.FH2K] = UnitsHelper.GetDisplay(fh2k, S.StressUnit).ToString();
            parser[Resources.FH01K] = UnitsHelper.GetDisplay(fh01k, S.StressUnit).ToString();
            parser[Resources.FH02K] = UnitsHelper.GetDisplay(fh02k, S.StressUnit).ToString();
            parser[Resources.BETTA] = UnitsHelper.GetDisplay(Betta, S.NoUnit).ToString();
            // x1 and z1 are displayed with the area unit, as the code passes
            // S.ElementSectionAreaUnit for both.
            parser[Resources.X1] = UnitsHelper.GetDisplay(x1, S.ElementSectionAreaUnit).ToString();
            parser[Resources.Z1] = UnitsHelper.GetDisplay(z1, S.ElementSectionAreaUnit).ToString();
            parser[Resources.W1] = UnitsHelper.GetDisplay(w1, S.NoUnit).ToString();
            parser[Resources.W2] = UnitsHelper.GetDisplay(w2, S.NoUnit).ToString();
        }

        /// <summary>
        /// Serializacja danych.
        /// </summary>
        /// <param name="info">Informacja.</param>
        /// <param name="context">Kontekst.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// Weryfikuje wynik.
        /// </summary>
        /// <param name="actionType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void VerifyResult(ActionType actionType)
        {
            switch (actionType)
            {
                case ActionType.pod_katem:
                    // Ok only when Fd is strictly below FvRd by ValueConversionUtils.ComplexLt, so
                    // a load equal to the capacity is marked Fail. Example: Fd 12.0 and FvRd 15.0
                    // give Ok, Fd 15.0 and FvRd 15.0 give Fail, subject to how ComplexLt compares
                    // near-equal values.
                    ObciazeniePodKatemDoWlokien = ValueConversionUtils.ComplexLt(Fd, FvRd)
                        ? Enums.ConnectionResultEnum.Ok
                        : Enums.ConnectionResultEnum.Fail;
                    break;
                case ActionType.wzdluz:
                    // Strict less-than as in the angled case, so FdHmax equal to FvRdH gives Fail.
                    // With both at their default 0 the check reads Fail until real values arrive.
                    ObciazenieWzdlozWlokien = ValueConversionUtils.ComplexLt(FdHmax, FvRdH) ? Enums.ConnectionResultEnum.Ok : Enums.ConnectionResultEnum.Fail;
                    break;
            }
        }

        /// <summary>
        /// Czy obliczenia spełniają warunek.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid()
        {
            // Both checks must be Ok. A check whose inputs were never set keeps the enum default
            // for its field and is not re-evaluated, so the result depends on whether that default
            // is Ok.
            if (ObciazeniePodKatemDoWlokien == Enums.ConnectionResultEnum.Ok &&
                ObciazenieWzdlozWlokien == Enums.ConnectionResultEnum.Ok)
                return true;
            return false;
        }

        /// <summary>
        /// Zwraca współczynnik wytężenia dla oblicin.
        /// </summary>
        /// <returns>wartość współczynnika wytężenia</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual double GetWspolczynnikWytezenia()
        {
            double retVal;
            var vals = new double[2];
            vals[0] = w1;
            vals[1] = w2;
            // The utilisation ratio is the larger of w1 and w2. Example: w1 0.62 and w2 0.88 give
            // 0.88. A negative value is returned as is, since only non-finite values are replaced.
            retVal = vals.Max();
            // Both inputs were already cleaned by their setters, so this call only changes the
            // result if Max itself yields a non-finite number.
            return ValidateValue(retVal);
        }
    }
}
