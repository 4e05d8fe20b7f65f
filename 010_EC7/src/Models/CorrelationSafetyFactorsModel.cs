using EC7;
using EC7.Models;
using System.Windows;

namespace EC7.Models
{
    /// <summary>
    /// 系数关联
    /// </summary>
    public class CorrelationSafetyFactorsModel : ModelBase
    {
        /// <summary>
        /// All three combination factors start at zero, so variable actions contribute nothing
        /// until values are assigned.
        /// </summary>
        public CorrelationSafetyFactorsModel()
        {
            PsiOE = 0;
            PsiOW = 0;
            PsiOS = 0;
        }

        /// <summary>
        /// 组合系数 ψ0 (E)
        /// </summary>
        public double PsiOE { get; set; }

        /// <summary>
        /// 组合系数 ψ0 (W)
        /// </summary>
        public double PsiOW { get; set; }

        /// <summary>
        /// 组合系数 ψ0 (S)
        /// </summary>
        public double PsiOS { get; set; }
    }
}
