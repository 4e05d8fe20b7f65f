#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS1587

namespace EC7.Models
{
    /// <summary>
    /// StressesDistribution
    /// </summary>
    public class CircularStressesDistribution : StressesDistribution
    {
        /// <summary>
        /// Every corner stress, centre coordinate and lever arm below reads and writes this one
        /// record, so q1 and q2 share fUB, q3 and q4 share fUT, x1 and x2 share x, and y1 and y2
        /// share y. Setting q2 to 150 after q1 was 120 leaves q1 also at 150, so the last write to
        /// either member of a pair wins for both. The same pairing holds for the Original stresses,
        /// and A maps to Ar. qmin, qmax, alpha, beta, Corner and the qmin/qmax originals are stored
        /// on this class and never pass through the record, so changing a corner stress leaves qmin
        /// and qmax untouched. Any code that expects four independent corner values or two distinct
        /// centre points will see pairs that always match on a circular distribution.
        /// </summary>
        private CircularStressesDistribution2 distribution = new CircularStressesDistribution2();

        /// <summary>
        /// Stress q1
        /// </summary>
        override public double q1 { get { return distribution.fUB; } set { distribution.fUB = value; } }
        /// <summary>
        /// Stress q2
        /// </summary>
        override public double q2 { get { return distribution.fUB; } set { distribution.fUB = value; } }
        /// <summary>
        /// Stress q3
        /// </summary>
        override public double q3 { get { return distribution.fUT; } set { distribution.fUT = value; } }
        /// <summary>
        /// Stress q4
        /// </summary>
        override public double q4 { get { return distribution.fUT; } set { distribution.fUT = value; } }
        /// <summary>
        /// Minimum value of stress's distribution
        /// </summary>
        override public double qmin { get; set; }
        /// <summary>
        /// Maximum value of stress's distribution
        /// </summary>
        override public double qmax { get; set; }

        /// <summary>
        /// X coordinate of the center of distribution
        /// </summary>
        override public double x1 { get { return distribution.x; } set { distribution.x = value; } }
        /// <summary>
        /// X coordinate of the center of distribution
        /// </summary>
        override public double x2 { get { return distribution.x; } set { distribution.x = value; } }
        /// <summary>
        /// Y coordinate of the center of distributtion
        /// </summary>
        override public double y1 { get { return distribution.y; } set { distribution.y = value; } }
        /// <summary>
        /// Y coordinate of the center of distribution
        /// </summary>
        override public double y2 { get { return distribution.y; } set { distribution.y = value; } }
        /// <summary>
        /// Rotation angle of sloped foundation plane
        /// </summary>
        override public double alpha { get; set; }
        /// <summary>
        /// Rotation angle of calculated plane (in case of calculations of a parcel)
        /// </summary>
        override public double beta { get; set; }
        /// <summary>
        /// Orientation of the stress distribution
        /// </summary>
        override public ECorners Corner { get; set; }
        /// <summary>
        /// Distance between the Q1 and the intersection of the lines defined by Q1, Q2 and Q3, Q4
        /// </summary>
        override public double A { get { return distribution.Ar; } set { distribution.Ar = value; } }
        /// <summary>
        /// Stress q1 before modification in equalization
        /// </summary>
        override public double q1Original { get { return distribution.fUBOriginal; } set { distribution.fUBOriginal = value; } }
        /// <summary>
        /// Stress q2 before modification in equalization
        /// </summary>
        override public double q2Original { get { return distribution.fUBOriginal; } set { distribution.fUBOriginal = value; } }
        /// <summary>
        /// Stress q3 before modification in equalization
        /// </summary>
        override public double q3Original { get { return distribution.fUTOriginal; } set { distribution.fUTOriginal = value; } }
        /// <summary>
        /// Stress q4 before modification in equalization
        /// </summary>
        override public double q4Original { get { return distribution.fUTOriginal; } set { distribution.fUTOriginal = value; } }
        /// <summary>
        /// Minimum value of stress's distribution before modification in equalization
        /// </summary>
        override public double qminOriginal { get; set; }
        /// <summary>
        /// Maximum value of stress's distribution before modification in equalization
        /// </summary>
        override public double qmaxOriginal { get; set; }
    }
}
