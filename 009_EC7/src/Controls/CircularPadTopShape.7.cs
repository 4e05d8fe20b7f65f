namespace EC7.Controls
{
    public partial class CircularPadTopShape : PadTopShape
    {
    }
}
