namespace EC7.Common.Connectors
{
    /// <summary>
    /// 坐标相同的对象的数量结构体
    /// </summary>
    public struct IdenticalXCount
    {
        /// <summary>
        /// X值
        /// </summary>
        public double X;

        /// <summary>
        /// 数量
        /// </summary>
        public int Count;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="count"></param>
        public IdenticalXCount(double x, int count)
        {
            // X and Count are public fields on a value type, so copies taken from collections must
            // be written back after changing them.
            X = x;
            Count = count;
        }
    }
}
