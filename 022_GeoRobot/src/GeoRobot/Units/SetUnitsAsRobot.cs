/*
 * Declares a units class that holds no state and does nothing beyond its construction.
 */
namespace GeoRobot.Units
{
    public class SetUnitsAsRobot
    {
        public SetUnitsAsRobot()
        {
        }
    }
}
