using System;
using System.Xml.Serialization;

namespace GeoRobot
{
    /// <summary>
    /// Mutable three-component vector of doubles; X, Y and Z each read or replace one field, with
    /// no checks, so NaN or infinite values are kept as given.
    /// </summary>
    public class RobotGeoVector3D
    {
        private double m_x;

        private double m_y;

        private double m_z;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RobotGeoVector3D(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public double X
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_x;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_x = value;
            }
        }

        public double Y
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_y;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_y = value;
            }
        }

        public double Z
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_z;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_z = value;
            }
        }

        /// <summary>
        /// Computes the Euclidean length from the current fields on every call, without caching, so
        /// it reflects any later change to X, Y or Z.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double Length()
        {
            // Sums the squares before the root, so (3, 4, 0) gives sqrt(9 + 16 + 0) = 5; very
            // large components can overflow the sum to infinity even when the true length fits in
            // a double.
            return Math.Sqrt(m_x * m_x + m_y * m_y + m_z * m_z);
        }
    }
}
