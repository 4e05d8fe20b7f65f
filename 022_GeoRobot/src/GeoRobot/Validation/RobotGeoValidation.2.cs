/*
 * Holds a shared, publicly writable precision value starting at 7, and a static check that returns
 * a bool plus an out message string.
 */
using GeoRobot;

namespace GeoRobot.Validation
{
    public static class RobotGeoValidation
    {
        public static int precision = 7;

        public static bool IsLessThanZero(double compare, string trueString, string falseString, out string resultString)
        {
            bool flag = false;

            resultString = string.Empty;
            
            return flag;
        }
    }
}
