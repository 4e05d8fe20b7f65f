/*
 * Tests whether two doubles lie strictly within precision of each other, so a precision of 0 never
 * matches.
 */
namespace EC7.MathT
{
    public class Helper
    {

        public static bool compareDouble(double valueA, double valueB, double precision) {
            bool result = false;
            if (valueA + precision > valueB && valueA - precision < valueB) {
                result = true;
            }
            return result;
        }
    }
}
