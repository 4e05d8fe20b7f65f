
namespace EC7.Models
{
    /// <summary>
    /// 设计类模型
    /// </summary>
    public class ElementModel : ModelBase
    {
        /// <summary>
        /// A new element has its foundation, soil, design and reinforcement parameters; their
        /// WPF-bound settings (material selectors, optimisation) are made by ElementData.
        /// </summary>
        public ElementModel()
        {
            foundationModel = new GeometryModel();
            // Its foundation is a pad for one column, as SelectionType reads it, until one is picked.
            foundationModel.SelectionType = EC7.ViewModels.SelectionTypes.PadOne;
            soilModel = new SoilModel();
            designParamModel = new DesignParamModel();
            reinforcementParamModel = new ReinforcementParamModel();
            // Its soil holds soil data as a project the program saved does (no layers yet; the soil
            // page's profile with its one blank row, in no database language yet, so the page reads
            // it in its own), so the soil page fills from it and saves what is typed.
            soilModel.CollectionSoilLayer = new System.Collections.ObjectModel.ObservableCollection<SoilLayer>();
            var profile = new GeoSoilProfile.GeoDataService { DatabaseLanguage = GeoSoilDatabase.LocalizationNameEnum.None };
            profile.GetCollection().Add(new GeoSoilDatabase.DB.GeoSoilDataModel(null));
            var stream = new System.IO.MemoryStream();
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, profile);
            soilModel.GeoData = stream.ToArray();
            // Its settlement and cast types are the soil page's first choices until picked.
            soilModel.eSettlementType = ESettlementType.LessYear;
            soilModel.eCastType = ECastType.CastInSitu;
        }

        /// <summary>
        /// Each field holds only a reference. The setters do no checks and raise no change notice,
        /// so a dialog bound to the old object does not see a replaced one.
        /// </summary>
        private SoilModel soilModel;
        /// <summary>
        /// 土层定义模型
        /// </summary>
        public SoilModel SoilModel
        {
            get { return soilModel; }
            set { soilModel = value; }
        }

        /// <summary>
        /// This is the object exposed as MainModel.FoundationModel, and it keeps the GeometryModel
        /// type even though the property has a different name.
        /// </summary>
        private GeometryModel foundationModel;
        /// <summary>
        /// 基础定义模型
        /// </summary>
        public GeometryModel FoundationModel
        {
            get { return foundationModel; }
            set { foundationModel = value; }
        }


        private OptimizationModal optimizationModal;
        /// <summary>
        /// 优化接口模型
        /// </summary>
        public OptimizationModal OptimizationModal
        {
            get { return optimizationModal; }
            set { optimizationModal = value; }
        }




        private DesignParamModel designParamModel;
        /// <summary>
        /// 设计参数模型
        /// </summary>
        public DesignParamModel DesignParamModel
        {
            get { return designParamModel; }
            set { designParamModel = value; }
        }

  


        private ReinforcementParamModel reinforcementParamModel;
        /// <summary>
        /// 配筋参数模型
        /// </summary>
        public ReinforcementParamModel ReinforcementParamModel
        {
            get { return reinforcementParamModel; }
            set { reinforcementParamModel = value; }
        }


        /// <summary>
        /// 计算结果数据模型
        /// </summary>
        private TechnicalDrawModel technicalDrawModel;

        /// <summary>
        /// 计算结果数据模型
        /// </summary>
        public TechnicalDrawModel TechnicalDrawModel
        {
            // This is the only member here that MainModel does not forward, so other code reaches
            // it through ElementModel directly.
            get { return technicalDrawModel; }
            set { technicalDrawModel = value; }
        }
    }
}
