namespace EC7.Calculation
{
    public static partial class Calc
    {
    }
}
