using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using BraveRex.Common;
using BraveRex.Data;
using System.Xml.Serialization;

namespace EC7.Models
{
    /// <summary>
    /// 地基土模型类
    /// </summary>
    public class SoilModel : ModelBase
    {
        /// <summary>
        /// 沉降计算类型
        /// </summary>
        private ESettlementType eESettlementType;

        public ESettlementType eSettlementType
        {
            get { return eESettlementType; }
            set { eESettlementType = value; }
        }

        private ECastType eECastType;

        public ECastType eCastType
        {
            get { return eECastType; }
            set { eECastType = value; }
        }


        /// <summary>
        /// 岩土分层集合
        /// </summary>
        private ObservableCollection<SoilLayer> collectionESoilLayer;

        public ObservableCollection<SoilLayer> CollectionSoilLayer
        {
            get { return collectionESoilLayer; }
            set { collectionESoilLayer = value; }
        }


        /// <summary>
        /// 是否取用极限状态下的计算承载力值
        /// false：计算承载力值为设计基准期内平均状态值。
        /// true:计算承载力值为设计基准期内最不利状态值。
        /// 1993年版的《广东省建筑地基基础设计规范》中，计算承载力 qa 定义为“按设计基准期内土体和地下水处于最不利状态时的计算值:
        /// 施工勘察阶段在仅有钻孔资料时，根据 GBJ7-1989，勘察单位可按设计基准期内平均条件考虑提供承载力的计算值；
        /// 在有静力触探资料时，则按最不利条件考虑提供计算值；
        /// 在设计时应根据勘察提供的资料校核（应包括地下水位变化的考虑）。
        /// </summary>
        public bool IsQmax
        {
            get
            {
                return eISQmax;
            }

            set
            {
                eISQmax = value;
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class switches between Qmax and another bearing value
        /// based on this flag.
        /// </summary>
        private bool eISQmax; 

        /// <summary>
        /// 设计基准期内最不利状态地基承载力
        /// </summary>
        public double Qmax
        {
            get
            {
                return eQmax;
            }

            set
            {
                eQmax = value;
            }
        }


        /// <summary>
        /// 设计基准期内最不利状态地基承载力
        /// </summary>
        private double eQmax;


        /// <summary>
        /// 基础面绝对坐标
        /// </summary>
        public double FormationLevel_z
        {
            // Formation level and water level are absolute coordinates, so both must share one
            // vertical datum.
            get; set;
        }


        /// <summary>
        /// 地下水位绝对坐标
        /// </summary>
        public double WaterLevel_z
        {
            get; set;
        }



        /// <summary>
        /// 地下水位线否参与计算
        /// </summary>
        public bool IsWaterLevel_z
        {
            // Only a flag; WaterLevel_z keeps its value whether or not this is set.
            get; set;
        }



        /// <summary>
        /// 地基允许沉降量 mm
        /// </summary>
        public double Sallow
        {
            get; set;
        }


        /// <summary>
        /// 地基的最大差异沉降
        /// </summary>
        public double SettlementDifferential
        {
            get; set;
        }


        /// <summary>
        /// 岩土的加权平均重度
        /// </summary>
        public double Ysoil(int index)
        {
            try
            {
                // Thickness-weighted mean of layer unit weights: layers of 2 m at 18 and 3 m at 20
                // give (36 + 60) / 5 = 19.2.
                return CollectionSoilLayer.Sum(s => s.H * s.Y_ewIndex(index)) / CollectionSoilLayer.Sum(m => m.H);
            }
            catch (ArgumentNullException)
            {
                return 0;
            }
        }



        /// <summary>
        /// 地基二进制数据
        /// </summary>
        public byte[] GeoData
        {
            get; set;
        }



        /// <summary>
        /// 复制土体对象
        /// </summary>
        /// <returns></returns>
        public SoilModel Clone()
        {
            // The copy is whatever XMLClone produces from this instance, so callers get a separate
            // SoilModel object.
            return BraveRex.Data.DeepCloner.XMLClone(this);
        }



        #region Names other layouts of the program read these values under

        public double Wb { get { return FormationLevel_z; } }
        public double MasterOutBottomFloor { get { return FormationLevel_z; } }
        public double FoundationLevel_z { get { return FormationLevel_z; } }
        public bool IsWaterLevel { get { return IsWaterLevel_z; } }
        public bool Water { get { return IsWaterLevel_z; } }
        public double Water_z { get { return WaterLevel_z; } }
        public ECastType CastType { get { return eCastType; } }
        /// <summary>The column of layers; its last layer's thickness is HeightLastLayer.</summary>
        public SoilModel SoilColumnDefinition { get { return this; } }
        public double HeightLastLayer { get { return CollectionSoilLayer.Count > 0 ? CollectionSoilLayer[CollectionSoilLayer.Count - 1].H : 0; } }

        #endregion

        #region Values of other soil layouts

        /// <summary>The ground surface: levels are measured from it (Calculate_qLevel takes it as 0).</summary>
        public double GroundLevel_z { get { return 0d; } }
        /// <summary>The formation level: layers are measured from it down (Calc.LayeredSubstrata's Hpodpod, the depth below the base).</summary>
        public double HAmbientAir { get { return FormationLevel_z; } }
        public double Smixt { get; set; }
        public double Sci { get; set; }

        #endregion
    }
}
