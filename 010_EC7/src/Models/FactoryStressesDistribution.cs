/*
 * Maps a connection type to a newly created stress distribution object for that shape (circular,
 * strip or rectangular), returning null for any value the switch does not handle.
 */
namespace EC7.Models
{
    public class FactoryStressesDistribution
    {
        public StressesDistribution GetStressesDistribution(EConnectionType type)
        {
            // Stays null when no case matches, so callers must check the result before use.
            StressesDistribution stress=null;
            switch (type)
            {
                case EConnectionType.Circular:
                    stress = new CircularStressesDistribution();
                    break;
                case EConnectionType.Strip:
                    stress = new StripStressesDistribution();
                    break;
                case EConnectionType.Rectangular:
                    stress = new RectangularStressesDistribution();
                    break;
            }
            return stress;
        }
    }
}
