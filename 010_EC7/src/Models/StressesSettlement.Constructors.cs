namespace EC7.Models
{
    public partial class StressesSettlement
    {
        public StressesSettlement()
        {
        }

        /// <summary>
        /// One slice of the layer-summation settlement: zi is the depth of the slice's middle, p0 the
        /// mean contact pressure under the base, alpha the stress-spread factor at that depth and
        /// hi the slice thickness. Ep = alpha p0 is the additional vertical stress, P the soil's own
        /// stress at zi, and Sc = 0.8 Ep hi / Eoed the slice's settlement [m].
        /// </summary>
        public StressesSettlement(WorkModel work, SoilLayer layer, double zi, double p0, double alpha, double hi)
        {
            CurrentSoilLayer = layer;
            Z = zi;
            q = p0;
            this.hi = hi;
            Hi = hi;
            Ep = alpha * p0;
            sigmazp = Ep;
            P = work.SoilModel.Ysoil(work.SoilModel.IsWaterLevel_z ? 1 : 0) * zi;
            double eoed = layer.Moi_ToKilo;
            Sc = eoed > 0 ? 0.8 * Ep * hi / eoed : 0;
            S0i = Sc;
        }
    }
}
