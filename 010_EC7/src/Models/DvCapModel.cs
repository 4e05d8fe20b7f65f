namespace EC7.Models
{
    /// <summary>Depth values of a pile cap the punching check reads: the effective depth dv, the ratio Vcdm = h0 / dv it stores, and whether the cap stands submerged.</summary>
    public class DvCapModel
    {
        public double dv { get; set; }
        public double Vcdm { get; set; }
        public bool Submerged { get; set; }
    }
}
