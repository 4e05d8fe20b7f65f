using System.Diagnostics.CodeAnalysis;
using System.Runtime.Remoting.Messaging;

#pragma warning disable CS1587
#pragma warning disable CS1591

namespace EC7.Models
{
    /// <summary>
    /// Holds one strip distribution as a single top and bottom pressure, a centre point and a
    /// reaction, plus the pressures as they stood before equalization, so the equalized and
    /// original values can be kept side by side.
    /// </summary>
    public class StripStressesDistribution2
    {
        /// <summary>
        /// Sets pressures and centre to zero, giving the same values the property defaults already
        /// have. As and both Original pressures stay at their default zero as well.
        /// </summary>
        public StripStressesDistribution2()
        {
            fUB = 0;
            fUT = 0;
            x = 0;
            y = 0;
        }

        /// <summary>
        /// pressure at the top of the slab foundation
        /// </summary>
        public double fUB { get; set; }
        /// <summary>
        /// pressure at the underside of the slab foundation
        /// </summary>
        public double fUT { get; set; }
        /// <summary>
        /// X coordinate of the center of distribution
        /// </summary>
        public double x { get; set; }
        /// <summary>
        /// Y coordinate of the center of distributtion
        /// </summary>
        public double y { get; set; }
        /// <summary>
        /// reaction at the underside of the slab foundation
        /// </summary>
        public double As { get; set; }
        /// <summary>
        /// pressure at the top of the slab foundation before modification in equalization
        /// </summary>
        public double fUBOriginal { get; set; }
        /// <summary>
        /// pressure at the underside of the slab foundation  before modification in equalization
        /// </summary>
        public double fUTOriginal { get; set; }
    }
}
