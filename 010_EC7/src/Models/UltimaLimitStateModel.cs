/*
 * Holds the ultimate limit state settings: the critical load combination and whether the full
 * calculation diagram is shown. Init selects the ULS combination, and Clone copies the model.
 */
using System.Windows;
using BraveRex.Data;

namespace EC7.Models
{
    /// <summary>
    /// 承载能力极限状态模型类
    /// </summary>
    public class UltimaLimitStateModel:ModelBase
    {
        /// <summary>
        /// 克隆函数
        /// </summary>
        /// <returns></returns>
        public UltimaLimitStateModel Clone()
        {
            // MemberwiseClone makes a shallow copy, but both fields are an enum and a bool, so the
            // copy holds its own values and changing it leaves this model unchanged.
            UltimaLimitStateModel model = (UltimaLimitStateModel)this.MemberwiseClone();
            return (model);
        }

        /// <summary>
        /// 临时荷荷载状况
        /// </summary>
        private ECriticalLoadCombinations eCriticalLoadCombinations;

        /// <summary>
        /// 临时荷荷载状况
        /// </summary>
        public ECriticalLoadCombinations CriticalLoadCombinations
        {
            get { return eCriticalLoadCombinations; }
            set { eCriticalLoadCombinations = value; }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Until Init runs, the field keeps default(ECriticalLoadCombinations).
            this.CriticalLoadCombinations = ECriticalLoadCombinations.ULSCriticalLoadCombinations;
        }


        private bool eIsFullNote;

        /// <summary>
        /// 是否显示全局计算简图
        /// </summary>
        public bool IsFullNote
        {
            get { return eIsFullNote; }
            set { eIsFullNote = value; }
        }
    }
}
