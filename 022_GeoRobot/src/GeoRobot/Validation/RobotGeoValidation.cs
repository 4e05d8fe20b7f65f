/*
 * Holds validation helpers and a shared, mutable count of decimal digits that any code can read or
 * change; it starts at seven.
 */
namespace GeoRobot.Validation
{
    public static class RobotGeoValidation
    {
        /// <summary>
        /// number of decimal digit   
        /// </summary>
        public static int precision = 7;

        public static bool IsLessThanZero(double compare, string trueString, string falseString, out string resultString)
        {
            bool result = false;
            resultString = string.Empty;

            return result;
        }
    }
}
