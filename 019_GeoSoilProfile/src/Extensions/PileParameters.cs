namespace GeoSoilProfile.Extensions
{
    /// <summary>
    /// 杩介晣闂病
    /// </summary>
    public class PileParameters
    { 
        /// <summary>
        /// 姘村钩闂病
        /// </summary>
        public double hDepth1 { get; set; } = 0.0;

        /// <summary>
        /// 鍨傜洿闂病
        /// </summary>
        public double hDepth2 { get; set; } = 0.0;

        /// <summary>
        /// 姘村钩闂寸
        /// </summary>
        public double aSpacing1 { get; set; } = 0.0;

        /// <summary>
        /// 鍨傜洿闂寸
        /// </summary>
        public double aSpacing2 { get; set; } = 0.0;

        /// <summary>
        /// 姘村钩鎺掓暟
        /// </summary>
        public int aQuantity1 { get; set; } = 0;

        /// <summary>
        /// 鍨傜洿鎺掓暟
        /// </summary>
        public int aQuantity2 { get; set; } = 0;

        /// <summary>
        /// 杩介晣灏哄
        /// </summary>
        public double bPileSize { get; set; } = 0;
    }
}
