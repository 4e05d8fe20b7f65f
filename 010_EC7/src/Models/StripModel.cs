namespace EC7.Models
{
    /// <summary>A strip foundation with its own reinforcement parameters.</summary>
    public class StripModel : GeometryModel
    {
        public ReinforcementParamModel ReinforcementParamModel { get; set; }
    }
}
