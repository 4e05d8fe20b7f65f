/*
 * Holds fixed lower and upper bounds for the numeric values used in calculation results, as static
 * Min/Max property pairs that a static constructor fills once. Every bound except RMin has a
 * private setter, so only the static constructor assigns it. RMin has a public setter, so other
 * code can overwrite it at run time. Most pairs are doubles, while M and N are int pairs that both
 * span 1 to 99.
 */
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;

namespace GeoCommonUtils
{
    /// <summary>
    /// 计算结果用到的数值的范围
    /// </summary>
    public class ValuesRanges
    {
        /// <summary>
        /// Lower bound for D, set to 0.01 by the static constructor, which keeps zero out of the
        /// range.
        /// </summary>
        public static double DMin { get; private set; }

        /// <summary>
        /// Upper bound paired with DMin, set to 100000.0.
        /// </summary>
        public static double DMax { get; private set; }
        
        /// <summary>
        /// 桩体拼接处偏心距离的最小值
        /// </summary>
        public static double BMin { get; private set; }
        /// <summary>
        /// 桩体拼接处偏心距离的最大值
        /// </summary>
        public static double BMax { get; private set; }
        /// <summary>
        /// 各级桩长的最小值
        /// </summary>
        public static double PileLengthMin { get; private set; }
        /// <summary>
        /// 各级桩长的最大值
        /// </summary>
        public static double PileLengthMax { get; private set; }
        /// <summary>
        /// 桩顶高程的最小值
        /// </summary>
        public static double LevelOfCapMin{ get; private set; }
        /// <summary>
        /// 桩顶高程的最大值
        /// </summary>
        public static double LevelOfCapMax{ get; private set; }
        /// <summary>
        /// H值的最小值
        /// </summary>
        public static double MaxSupportsSpanMin{ get; private set; }
        /// <summary>
        /// H值的最大值
        /// </summary>
        public static double MaxSupportsSpanMax{ get; private set; }
        /// <summary>
        /// B宫柱顶面距设计路面的深度的最小值
        /// </summary>
        public static double DepthOfZoneIMin{ get; private set; }
        /// <summary>
        /// B宫柱顶面距设计路面的深度的最大值
        /// </summary>
        public static double DepthOfZoneIMax{ get; private set; }
        /// <summary>
        /// C宫柱顶面距设计路面的深度的最小值
        /// </summary>
        public static double DepthOfZoneIIMin{ get; private set; }
        /// <summary>
        /// C宫柱顶面距设计路面的深度的最大值
        /// </summary>
        public static double DepthOfZoneIIMax{ get; private set; }
        /// <summary>
        /// B宫最大跨距的最小值
        /// </summary>
        public static double MaxSpanInZoneIMin{ get; private set; }
        /// <summary>
        /// B宫最大跨距的最大值
        /// </summary>
        public static double MaxSpanInZoneIMax{ get; private set; }
        /// <summary>
        /// C宫最大跨距的最小值
        /// </summary>
        public static double MaxSpanInZoneIIMin{ get; private set; }
        /// <summary>
        /// C宫最大跨距的最大值
        /// </summary>
        public static double MaxSpanInZoneIIMax{ get; private set; }
        /// <summary>
        /// 横截面面积的误差范围的最小值
        /// </summary>
        public static double RMin { get; set; }
        /// <summary>
        /// 横截面面积的误差范围的最大值
        /// </summary>
        public static double RMax { get; private set; }
        /// <summary>
        /// 受压承载力的误差范围的最小值
        /// </summary>
        public static int MMin { get; private set; }
        /// <summary>
        /// 受压承载力的误差范围的最大值
        /// </summary>
        public static int MMax{ get; private set; }
        /// <summary>
        /// 每级桩节中各管节的个数的最小值
        /// </summary>
        public static int NMin{ get; private set; }
        /// <summary>
        /// 每级桩节中各管节的个数的最大值
        /// </summary>
        public static int NMax{ get; private set; }

        /// <summary>
        /// The runtime runs this once, before any static member is first read, so every getter
        /// returns the values below. Nothing here checks that Min does not exceed Max, although
        /// each assigned pair keeps that order.
        /// </summary>
        static ValuesRanges()
        {
            DMin = 0.01;
            
            DMax = 100000.0;
            
            BMin = 0.01;
            
            BMax = 100000.0;
            
            // Unlike DMin and BMin, which start at 0.01, this bound lets a pile length of exactly
            // 0 fall within range.
            PileLengthMin = 0;
            
            PileLengthMax = 1000000.0;
            
            // Cap levels lie between -100 and 0, so only non-positive elevations fit: -5 lies
            // within the range, and 2 lies above it.
            LevelOfCapMin = -100;
            
            LevelOfCapMax = 0;
            
            MaxSupportsSpanMin = 0.1;
            
            MaxSupportsSpanMax = 100000.0;
            
            DepthOfZoneIMin = 0.1;
            
            DepthOfZoneIMax = 100000.0;
            
            DepthOfZoneIIMin = 0.1;
            
            DepthOfZoneIIMax = 100000.0;
            
            MaxSpanInZoneIMin = 0.1;
            
            MaxSpanInZoneIMax = 100000.0;
            
            MaxSpanInZoneIIMin = 0.1;
            
            MaxSpanInZoneIIMax = 100000.0;
            
            // This is the only value that later code can replace, because RMin's setter is public.
            RMin = 0;
            
            RMax = 100000.0;
            
            // M and N are integer counts whose smallest value is 1 and largest is 99, so 0 and 100
            // both fall outside their ranges.
            MMin = 1;
            
            MMax = 99;
            
            NMin = 1;
            
            NMax = 99;
        }
    }
}
