namespace EC7.Models
{
    /// <summary>A circular pad (diameter D).</summary>
    public class CircularModel : GeometryModel
    {
    }
}
