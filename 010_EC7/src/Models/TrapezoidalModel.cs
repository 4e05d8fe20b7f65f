namespace EC7.Models
{
    /// <summary>A trapezoidal pad (bases B1, B2 and length LL).</summary>
    public class TrapezoidalModel : GeometryModel
    {
        public double LL { get { return Ll; } set { Ll = value; } }
    }
}
