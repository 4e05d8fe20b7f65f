namespace EC7.Models
{
    /// <summary>
    /// Класс предоставляет возможность получать экземпляры
    /// устанавливаемых загружений в зависимости от типа сопряжения (Рис. 7.1 ОДМ218.2.033-2013).
    /// </summary>
    public class FactoryLoadEccentricity
    {
        /// <summary>
        /// Возвращает: PressureDistributer по установленному для фундамента типу нагрузки (EConnectionType.Strip, EConnectionType.Rectangular, EConnectionType.Circular).  
        /// </summary>
        /// <param name="type">Тип сопряжения.</param>
        /// <returns>Экземпляр соответствующего загружения.</returns>
        public LoadEccentricity GetLoadEccentricity(EConnectionType type)
        {
            // The result stays null for any EConnectionType value not listed below, so callers
            // must check the result before use.
            LoadEccentricity result = null;
            EConnectionType dcConnectionType = type;

            // Each call returns a new instance, so loads built for different footings never share
            // state.
            switch (dcConnectionType)
            {
                case EConnectionType.Circular:
                    // The circular kind ties eTy to eTx and ties the B and L flags to
                    // IsBaseReaction.
                    result = new CircularLoadEccentricity();
                    break;

                case EConnectionType.Rectangular:
                    result = new RectangularLoadEccentricity();
                    break;

                case EConnectionType.Strip:
                    result = new StripLoadEccentricity();
                    break;
            }

            // This may be null when no case matched; no exception is thrown.
            return result;
        }

        /// <summary>
        /// A new, empty load for a foundation type: only a pad can stand on a circular base, the
        /// stepped, trapezoidal and pile-cap bases are rectangular.
        /// </summary>
        public LoadEccentricity Build(EFoundationType type)
        {
            if (type == EFoundationType.Pad)
                return new CircularLoadEccentricity();
            return new RectangularLoadEccentricity();
        }

        /// <summary>
        /// The load of one column on a circular base of radius r: the horizontal force hx acts at
        /// the height hC + hs above the base, so the moment at the base centre is (mx + hx (hC + hs))
        /// about one axis and my about the other, and eT = M / V. The torsion tz moves no load.
        /// </summary>
        public CircularLoadEccentricity CreateCircularLoadEccentricity(double v, double hC, double hs, double mx, double my, double tz, double hx, double r)
        {
            double m = System.Math.Sqrt(System.Math.Pow(mx + hx * (hC + hs), 2) + my * my);
            return new CircularLoadEccentricity
            {
                V = v,
                A = System.Math.PI * r * r,
                eTx = v != 0 ? m / v : 0
            };
        }

        /// <summary>
        /// The loads of one or two columns on a rectangular base: each horizontal force acts at
        /// the height hC + hS + hs of its column above the base, so eTx = (mx1 + mx2 + hx1 (hC + hS
        /// + hs1) + hx2 (hC + hS + hs2)) / (v1 + v2). The torsions tz1, tz2 move no load. The base
        /// area A is the caller's to set.
        /// </summary>
        public LoadEccentricity CreateRectangularLoadEccentricity(double v1, double hs1, double v2, double hs2, double mx1, double mx2, double tz1, double tz2, double hx1, double hx2, double hC, double hS)
        {
            double v = v1 + v2;
            double m = mx1 + mx2 + hx1 * (hC + hS + hs1) + hx2 * (hC + hS + hs2);
            return new RectangularLoadEccentricity
            {
                V = v,
                eTx = v != 0 ? m / v : 0
            };
        }
    }
}
