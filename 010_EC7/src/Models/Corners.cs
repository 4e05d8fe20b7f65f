namespace EC7.Models
{
    /// <summary>
    /// 承台定义类
    /// </summary>
   public class Corners
    {
        /// <summary>
        /// 预钻孔位置短距离
        /// vector1变量和vector2变量的距离
        /// </summary>
        public double S
        {
            // S is the distance between the two positions vector1 and vector2, and this class
            // never checks its range.
            get ; set;
        }

        /// <summary>
        /// 承台高度
        /// </summary>
        public double t
        {
            get; set;
        }

        /// <summary>
        /// 锥台坡长
        /// </summary>
        public double tan_alpha
        {
            get; set;
        }

        /// <summary>
        /// 检验点锥台下底面竖向压力计算
        /// </summary>
        public double tan_beta
        {
            get; set;
        }

        /// <summary>
        /// 检验点A点承台底面竖向压力计算 
        /// </summary>
        public double P4
        {
            // The check points run in reverse: A maps to P4, B to P3, and C to P2.
            get; set;
        }

        /// <summary>
        /// 检验点B点承台底面竖向压力计算 
        /// </summary>
        public double P3
        {
            get; set;
        }

        /// <summary>
        /// Vertical pressure under the cap at check point A.
        /// </summary>
        public double P1
        {
            get; set;
        }

        /// <summary>
        /// 检验点C点承台底面竖向压力计算 
        /// </summary>
        public double P2
        {
            get; set;
        }

        /// <summary>
        /// 单桩承台底面竖向压力计算
        /// </summary>
        public double P
        {
            // P holds the single-pile case, separate from the three check-point pressures.
            get; set;
        }

        /// <summary>
        /// 预钻孔位置X距离
        /// </summary>
        public double DisX1
        {
            get;set;
        }

        /// <summary>
        /// DisX2, DisY1 and DisY2 carry no descriptions of their own; this class sets no relation
        /// or order among the four distances.
        /// </summary>
        public double DisX2
        {
            get; set;
        }

        public double DisY1
        {
            get; set;
        }

        public double DisY2
        {
            get; set;
        }
    }
}
