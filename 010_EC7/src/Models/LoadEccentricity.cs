namespace EC7.Models
{
    /// <summary>
    /// 荷载偏心
    /// </summary>
    public abstract class LoadEccentricity
    {


        /// <summary>
        /// 承台底面积
        /// </summary>
        protected double _A;

        /// <summary>
        /// 承台底面积
        /// </summary>
        public abstract double A { get; set; }

        /// <summary>
        /// 总竖向力
        /// </summary>
        protected double _V;

        /// <summary>
        /// 总竖向力
        /// </summary>
        public abstract double V { get; set; }

        /// <summary>
        /// ex偏心值
        /// </summary>
        protected double _eTx;

        /// <summary>
        /// ex偏心值
        /// </summary>
        public abstract double eTx { get; set; }

        /// <summary>
        /// ey偏心值
        /// </summary>
        protected double _eTy;

        /// <summary>
        /// ey偏心值
        /// </summary>
        public abstract double eTy { get; set; }

        /// <summary>
        /// 是底反力
        /// </summary>
        protected bool _isBaseReaction;

        /// <summary>
        /// 是否为底反力
        /// </summary>
        public abstract bool IsBaseReaction { get; set; }

        /// <summary>
        /// 本地反力宽度
        /// </summary>
        protected bool _isBaseReactionB;

        /// <summary>
        /// 本地反力宽度
        /// </summary>
        public abstract bool IsBaseReactionB { get; set; }

        /// <summary>
        /// 本地反力长度
        /// </summary>
        protected bool _isBaseReactionL;

        /// <summary>
        /// 本地反力长度
        /// </summary>
        public abstract bool IsBaseReactionL { get; set; }

        /// <summary>
        /// 是否显示底反力
        /// </summary>
        protected bool _isVeryBaseReaction;
        /// <summary>
        /// 是否显示底反力
        /// </summary>
        public abstract bool IsVeryBaseReaction { get; set; }

        #region Names other layouts of the program read these values under

        /// <summary>The flag that selects the design dimensions for a base reaction (large eccentricity).</summary>
        public bool EccentricityType { get { return IsBaseReaction; } }
        public bool Value { get { return IsBaseReaction; } }
        public bool eLoadNormal { get { return IsBaseReaction; } }
        public bool TangentialEccentricity { get { return IsBaseReaction; } }
        public double ey { get { return eTy; } }

        public double NormalEccentricity { get; set; }

        #endregion
    }
}
