/*
 * Sets Forces.Mxad to 0.001 × (−Ex·VzForce − Ez·NForce), the extra moment CalculateFvRdHandNb adds
 * to MxForce.
 */
namespace EC7.Models
{
    public partial class BaseCalculations
    {
        internal void CalculateAdditionalMoment(PileCapsData data)
        {
            data.Forces.Mxad = 0.001 *

                (-data.ConnectionType.Ex * data.Forces.VzForce - data.ConnectionType.Ez * data.Forces.NForce);
        }
    }
}
