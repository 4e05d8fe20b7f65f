namespace EC7.Models
{
    /// <summary>A square pad with the moments its top and bottom steel in x and y are designed for.</summary>
    public class SquareModel : GeometryModel
    {
        public ColumnLoads Asxov { get; set; }
        public ColumnLoads Asyov { get; set; }
    }
}
