namespace EC7.Calculation
{
    public partial class Vector2d
    {
        public Vector2d(double x, double y)
            : base(x, y)
        {
        }

        public Vector2d(Point2d pt)
            : base(pt)
        {
        }
    }
}
