namespace EC7.Models
{
    /// <summary>A rectangular pad; the reinforcement design moves its eccentricity fut by the load case.</summary>
    public class RectangularModel : GeometryModel
    {
        public double fut { get; set; }
    }
}
