/*
 * Holds one soil layer's geometry, unit weights and strength values, and derives design values
 * from them. Getters ending in _ToKilo pass a stored value through Units.ValueToKilo. Each
 * *_by_Div method divides such a value by a factor the caller supplies. The derived properties
 * carry XmlIgnore, so XML serialization skips them. The last two regions expose the same data
 * under other names, some with flipped sign or negated flags.
 */
using System;
using System.Xml.Serialization;
using BraveRex.Converters;

namespace EC7.Models
{


    public class SoilLayer : IComparable
    {
        private double _z;
        public double Z
        {
            get { return _z; }
            set { _z = value; }
        }

        private double _h;
        public double H
        {
            get { return _h; }
            set { _h = value; }
        }

        private double _zUpLevel;
        public double ZUpLevel
        {
            get { return _zUpLevel; }
            set { _zUpLevel = value; }
        }

        private double _idil;
        public double IDIL
        {
            get { return _idil; }
            set { _idil = value; }
        }

        private string _symbol;
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private double _ysoil_i;

        public double Ysoil_i
        {
            get { return _ysoil_i; }
            set { _ysoil_i = value; }
        }

        /// <summary>
        /// Effective unit weight, found in two steps. First, ratio = (Y_s_ToKilo - Y_d_ToKilo) /
        /// Y_d_ToKilo. Then the result is (1 - ratio) * (Y_s_ToKilo - Y_w). For example, Y_s 20,
        /// Y_d 16 and Y_w 10 give ratio 0.25 and a result of 0.75 * 10 = 7.5.
        /// </summary>
        [XmlIgnore]
        private double Y_ew
        {
            get
            {
                Func<double, double, double> func = (a, b) =>
                {
                    // A dry weight of zero makes the ratio 0 instead of dividing by zero, so the
                    // result falls back to Y_s_ToKilo - Y_w.
                    if (b == 0)
                        return 0;

                    return (a - b) / b;
                };

                var func2 = (Func<double, double, double, double>)((ratio, y_s, y_w) => (1 - ratio) * (y_s - y_w));

                return func2(func(Y_s_ToKilo, Y_d_ToKilo),
                            Y_s_ToKilo,
                            Y_w);
            }
        }

        /// <summary>
        /// Index 0 selects the dry unit weight. Every other index, negative ones included, selects
        /// the effective weight from Y_ew.
        /// </summary>
        public double Y_ewIndex(int index)
        {
            if (index == 0)
                return Y_d_ToKilo;
            else
                return Y_ew;
        }

        /// <summary>
        /// This uses the factored saturated weight minus water, without the ratio step of Y_ew, and
        /// Y_w is not divided by the factor. For example, Y_s_ToKilo 20 with Yy 1.0 and Y_w 10
        /// gives 10, where Y_ew could give a different value.
        /// </summary>
        internal double Y_ew_by_Div(double Yy) => Y_s_by_Div(Yy) - Y_w;


        /// <summary>
        /// Index 0 gives the factored dry weight, and any other index gives Y_ew_by_Div.
        /// </summary>
        public double Y_ewIndex_by_Div(int index, double Yy)
        {
            if (index == 0)
                return Y_d_by_Div(Yy);
            else return Y_ew_by_Div(Yy);
        }

        private double _fi;
        public double fi
        {
            get { return _fi; }
            set { _fi = value; }
        }

        /// <summary>
        /// The stored angle itself is divided, with no tangent taken. For example, fi 30 with Yfi
        /// 1.25 gives 24. fiRad_by_Div returns this same value.
        /// </summary>
        public double fi_by_Div(double Yfi)
        {
            return fi / Yfi;

        }


        private double _fi_deg;
        public double fi_deg
        {
            get { return _fi_deg; }
            set { _fi_deg = value; }
        }

        [XmlIgnore]
        public double c_ToKilo
        {
            get { return Units.ValueToKilo(c); }
        }

        /// <summary>
        /// Yc, like the other factors, is used as given. A factor of 0 yields infinity or NaN, as
        /// double division does, rather than an exception.
        /// </summary>
        public double c_by_Div(double Yc)
        {
            return c_ToKilo / Yc;
        }

        private double _c;
        public double c
        {
            get { return _c; }
            set { _c = value; }
        }



        [XmlIgnore]
        public double cu_ToKilo
        {
            get { return Units.ValueToKilo(cu); }
        }
        public double cu_by_Div(double Ycu)
        {
            return cu_ToKilo / Ycu;
        }

        private double _cu;
        public double cu
        {
            get { return _cu; }
            set { _cu = value; }
        }

        [XmlIgnore]
        public double Moi_ToKilo
        {
            get { return Units.ValueToKilo(Moi); }
        }

        private double _moi;
        public double Moi
        {
            get { return _moi; }
            set { _moi = value; }
        }

        [XmlIgnore]
        public double Mi_ToKilo
        {
            get { return Units.ValueToKilo(Mi); }
        }

        private double _mi;
        public double Mi
        {
            get { return _mi; }
            set { _mi = value; }
        }

        private double _ficvk;
        public double ficvk
        {
            get { return _ficvk; }
            set { _ficvk = value; }
        }

        /// <summary>
        /// The factor is applied directly to the stored ficvk value, as fi_by_Div does for fi.
        /// </summary>
        public double ficvk_by_Div(double Yfi)
        {
            return ficvk / Yfi;

        }

        [XmlIgnore]
        public double Y_s_ToKilo
        {
            get { return Units.ValueToKilo(Y_s); }
        }
        public double Y_s_by_Div(double Yy)
        {
            return Y_s_ToKilo / Yy;
        }

        private double _y_s;
        public double Y_s
        {
            get { return _y_s; }
            set { _y_s = value; }
        }


        [XmlIgnore]
        public double Y_d_ToKilo
        {
            get { return Units.ValueToKilo(Y_d); }
        }
        public double Y_d_by_Div(double Yy)
        {
            return Y_d_ToKilo / Yy;
        }

        private double _y_d;
        public double Y_d
        {
            get { return _y_d; }
            set { _y_d = value; }

        }

        private double _y_w;
        public double Y_w
        {
            get { return _y_w; }
            set { _y_w = value; }
        }

        private bool _isCohesion;
        public bool IsCohesion
        {
            get { return _isCohesion; }
            set { _isCohesion = value; }
        }

        private bool _isCriticalLayer;
        public bool IsCriticalLayer
        {
            get { return _isCriticalLayer; }
            set { _isCriticalLayer = value; }
        }

        #region IComparable Members

        /// <summary>
        /// Null or a non-SoilLayer object makes this instance sort first, with a result of -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                return -1;

            var o = obj as SoilLayer;

            if (o == null)
                return -1;

            // The order comes from each instance's GetHashCode, inherited from object here, and
            // not from depth or any layer property. Layers compare as equal only when their hash
            // codes match.
            var objck = GetHashCode();
            
            return objck.CompareTo(o.GetHashCode());
        }

        #endregion

        public SoilLayer()
        {
            // Water unit weight defaults to 10. Y_ew and Y_ew_by_Div use it as stored, without
            // Units.ValueToKilo.
            Y_w = 10;
        }

        #region Names other layouts of the program read these values under

        public double Epaisseur { get { return H; } }
        public double Hr { get { return H; } }
        /// <summary>Level of the layer's base.</summary>
        public double CoteFin { get { return Z; } }
        /// <summary>Depths (downwards positive) of the layer's top and base.</summary>
        public double Top { get { return -ZUpLevel; } }
        /// <summary>
        /// For example, ZUpLevel -2 and Z -5 give Top 2 and Bottom 5.
        /// </summary>
        public double Bottom { get { return -Z; } }
        public double Weight { get { return Ysoil_i; } }
        /// <summary>The layer's soil as the report prints it: name, symbol and icon.</summary>
        public SoilLayer Soil { get { return this; } }
        public string AndroName { get { return Symbol; } }
        /// <summary>
        /// Isincohesion and IsSand both negate IsCohesion, while Cond returns it unchanged.
        /// </summary>
        public bool Isincohesion { get { return !IsCohesion; } }
        public double fiRad_by_Div(double Yfi) { return fi_by_Div(Yfi); }
        public double GammaEff_by_Div(double Yy) { return Y_ew_by_Div(Yy); }
        public double Gamma_by_Div(double Yy) { return Y_d_by_Div(Yy); }
        public double Y_sat_by_Div(double Yy) { return Y_s_by_Div(Yy); }

        #endregion

        #region Values of other soil layouts

        public int Index { get; set; }
        public byte[] imageIcon { get; set; }
        public bool IsSand { get { return !IsCohesion; } }
        public bool Cond { get { return IsCohesion; } }
        public double TCapillaryRise { get; set; }
        public double Gammakr { get; set; }
        public double Gammakaxd { get; set; }
        /// <summary>
        /// This returns ficvk unchanged, with no factor applied.
        /// </summary>
        public double Deltakan_min { get { return ficvk; } }
        public double HyT { get; set; }

        #endregion
    }
}
