/*
 * Bundles an area, a hole-location flag and a minimum-area location into one mutable value type.
 */
namespace EC7.Models
{
    public struct ANetto
    {
        public double Area;
        public bool IsHoleLocationAsAxial;
        public double MinimumAreaLocation;

        /// <summary>
        /// Stores each argument unchanged in its matching field, without checking ranges or signs.
        /// </summary>
        public ANetto(double area, bool isHoleLocationAsAxial, double minimumAreaLocation)
        {
            Area = area;
            IsHoleLocationAsAxial = isHoleLocationAsAxial;
            MinimumAreaLocation = minimumAreaLocation;
        }
    }
}
