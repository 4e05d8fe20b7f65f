using EC7;
using EC7.Models;
using System.Windows;

namespace EC7.Models
{
    /// <summary>
    /// 配筋参数数据源
    /// </summary>
    public class ReinforcementParamModel : ModelBase
    {
        /// <summary>
        /// 配筋参数
        /// </summary>
        public DesignReinforcementParameters ReinforcementParameters { get; set; }
    }
}
