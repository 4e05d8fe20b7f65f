using BraveRex.Data;

namespace EC7
{
    namespace Models
    {
        /// <summary>
        /// 配筋参数模型
        /// </summary>
        public class DesignReinforcementParameters
        {
            /// <summary>
            /// Backing field for MainBarsMaterial; the constructor fills it with a fresh selector,
            /// so it is non-null unless that assignment is skipped.
            /// </summary>
            private BraveRex.Data.MaterialSelector mainBarsMaterial;

            /// <summary>
            /// 构造函数
            /// </summary>
            public DesignReinforcementParameters()
            {
                // Data must be created before anything reads Cnom, which dereferences it directly.
                this.Data = new EC2.Data.CalculationData();
                this.MainBarsMaterial = new BraveRex.Data.MaterialSelector();
                // Defaults are in metres: 0.016 is a 16 mm bar and 0.1 a 100 mm spacing, the same
                // for top and bottom in both directions.
                this.TopXDiam = 0.016;
                this.TopXSpacing = 0.1;
                this.TopYDiam = 0.016;
                this.TopYSpacing = 0.1;
                this.BotXDiam = 0.016;
                this.BotXSpacing = 0.1;
                this.BotYDiam = 0.016;
                this.BotYSpacing = 0.1;
                // Runs after the bar defaults, so SteelType starts as an empty string rather than
                // null.
                this.InitializeComponent();
            }

            private void InitializeComponent()
            {
                this.SteelType = "";
            }

            /// <summary>
            /// 钢筋等级
            /// </summary>
            public string SteelType { get; set; }

            /// <summary>
            /// 钢筋强度等级数值
            /// </summary>
            public double SteelGrade { get; set; }

            /// <summary>
            /// 计算数据
            /// </summary>
            public EC2.Data.CalculationData Data { get; set; }

            /// <summary>
            /// 保护层厚度
            /// </summary>
            public double Cnom
            {
                get
                {
                    // Cover is not stored here; it is read live from the calculation data, so
                    // replacing Data changes Cnom, and a null Data throws.
                    return (double)this.Data.Cnom;
                }
            }

            /// <summary>
            /// 主筋材料
            /// </summary>
            public BraveRex.Data.MaterialSelector MainBarsMaterial
            {
                get
                {
                    return this.mainBarsMaterial;
                }
                set
                {
                    // A null assignment is ignored and the previous material is kept, so callers
                    // can never clear the selector through this property.
                    if (value == null)
                    {
                        return;
                    }
                    this.mainBarsMaterial = value;
                }
            }
            /// <summary>
            /// 底部Y向钢筋直径
            /// </summary>
            public double BotYDiam { get; set; }
            /// <summary>
            /// 底部X向钢筋直径
            /// </summary>
            public double BotXDiam { get; set; }
            /// <summary>
            /// 底部Y向钢筋间距
            /// </summary>
            public double BotYSpacing { get; set; }
            /// <summary>
            /// 底部X向钢筋间距
            /// </summary>
            public double BotXSpacing { get; set; }
            /// <summary>
            /// 顶部Y向钢筋直径
            /// </summary>
            public double TopYDiam { get; set; }
            /// <summary>
            /// 顶部X向钢筋直径
            /// </summary>
            public double TopXDiam { get; set; }
            /// <summary>
            /// 顶部Y向钢筋间距
            /// </summary>
            public double TopYSpacing { get; set; }
            /// <summary>
            /// 顶部X向钢筋间距
            /// </summary>
            public double TopXSpacing { get; set; }

            /// <summary>
            /// Set independently of SteelGrade and SteelType; nothing here keeps them consistent.
            /// </summary>
            public double fyk { get; set; }
            public double fyd { get; set; }

            /// <summary>
            /// Whether the provided bottom x area was given explicitly (AsxProvided) instead of
            /// being computed from the bars.
            /// </summary>
            public bool AsxStatusProvAssigned { get; set; }

            /// <summary>
            /// The provided bottom x area given explicitly, read when AsxStatusProvAssigned is set.
            /// </summary>
            public double AsxProvided { get; set; }
        }
    }
}
