namespace EC7.Models
{
    /// <summary>Bending moments of a pad under two columns.</summary>
    public class TwoColumnBendingMoments : BendingMoments
    {
    }
}
