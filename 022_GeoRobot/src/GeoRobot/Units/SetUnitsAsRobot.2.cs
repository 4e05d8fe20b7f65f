/*
 * Declares a public class in the units namespace that has no members.
 */
namespace GeoRobot.Units
{
    public class SetUnitsAsRobot
    {
    }
}
