/*
 * Gives the dialogs one object through which to read and replace the parts of the open project's
 * data, without holding any of them itself. The element, issue and general models are fetched from
 * App.mainProject.Data on every access, so if the project object is swapped, the same MainModel
 * serves the new one. The other properties reach one step further in through those three, so
 * App.mainProject, its Data and the matching element, issue or general model must be non-null
 * before use. Setting a property replaces the object inside the project data, not a value held
 * here.
 */
using EC7;
using EC7.Models;

namespace EC7.Models
{
    /// <summary>
    /// 计算主类，包含每个类的各种实体的引用，相当于计算模块的模型，该模型的作用是连接数据库和各个对话框。
    /// </summary>
    public class MainModel : ModelBase
    {
        /// <summary>
        /// 主模型类的构造函数
        /// </summary>
        public MainModel()
        {
        }

        /// <summary>
        /// The state of the data converted into the open project: whether there is any and whether it is
        /// valid. The geometry page shows its optional inputs (optimisation, circular diameter) only when
        /// both hold; nothing in this version converts data in, so both stay true.
        /// </summary>
        public DataConversionState DataConversionService { get; } = new DataConversionState();

        /// <summary>
        /// Holds only the two flags below, which both start true and are changed by nothing shown
        /// here, so a reader that tests both sees true unless some caller sets one false.
        /// </summary>
        public class DataConversionState
        {
            public bool IsNotEmpty { get; set; } = true;
            public bool IsValid { get; set; } = true;
        }

        /// <summary>
        /// 设计类模型对象
        /// </summary>
        public ElementModel ElementModel
        {
            get
            {
                // Reads through the static project on each call, so the value tracks whichever
                // project App.mainProject points at; a null Data or Element there makes this
                // throw.
                return App.mainProject.Data.Element.ElementModel;
            }
            set
            {
                // Replaces the element stored in the project, so FoundationModel, SoilModel and
                // the other element-derived properties below read from the new object at once.
                App.mainProject.Data.Element.ElementModel = value;
            }
        }

        /// <summary>
        /// 分析类模型
        /// </summary>
        public IssueModel IssueModel
        {
            get
            {
                // Issue data backs LoadsModel and the limit state, reinforcement and safety factor
                // properties below, which all read through this getter.
                return App.mainProject.Data.Issue.IssueModel;
            }
            set
            {
                App.mainProject.Data.Issue.IssueModel = value;
            }
        }

        /// <summary>
        /// 常规类模型
        /// </summary>
        public GeneralModel GeneralModel
        {
            get
            {
                return App.mainProject.Data.General.GeneralModel;
            }
            set
            {
                App.mainProject.Data.General.GeneralModel = value;
            }
        }

        /// <summary>
        /// 基础模型
        /// </summary>
        public GeometryModel FoundationModel
        {
            get
            {
                // Goes through the ElementModel property, not a cached field, so it reaches the
                // element of the current project; a null ElementModel makes this throw.
                return this.ElementModel.FoundationModel;
            }
            set
            {
                // The new geometry is stored on the project's element model, so a later
                // replacement of ElementModel drops it along with the rest of that element.
                this.ElementModel.FoundationModel = value;
            }
        }

        /// <summary>
        /// 设计设置模型
        /// </summary>
        public DesignSettingModel DesignSettingModel
        {
            get
            {
                return this.GeneralModel.DesignSettingModel;
            }
            set
            {
                this.GeneralModel.DesignSettingModel = value;
            }
        }

        /// <summary>
        /// 荷载模型
        /// </summary>
        public LoadsModel LoadsModel
        {
            get
            {
                return this.IssueModel.LoadsModel;
            }
            set
            {
                this.IssueModel.LoadsModel = value;
            }
        }

        /// <summary>
        /// 设计参数模型
        /// </summary>
        public DesignParamModel DesignParamModel
        {
            get
            {
                return this.ElementModel.DesignParamModel;
            }
            set
            {
                this.ElementModel.DesignParamModel = value;
            }
        }

        /// <summary>
        /// 配筋参数模型
        /// </summary>
        public ReinforcementParamModel ReinforcementParamModel
        {
            get
            {
                return this.ElementModel.ReinforcementParamModel;
            }
            set
            {
                this.ElementModel.ReinforcementParamModel = value;
            }
        }

        /// <summary>
        /// 土层定义模型
        /// </summary>
        public SoilModel SoilModel
        {
            get
            {
                return this.ElementModel.SoilModel;
            }
            set
            {
                this.ElementModel.SoilModel = value;
            }
        }

        /// <summary>
        /// 承载能力极限状态模型对象
        /// </summary>
        public UltimaLimitStateModel UltimaLimitStateModel
        {
            get
            {
                // Limit state data lives on the issue model, so replacing IssueModel also changes
                // what this and the serviceability getter return.
                return this.IssueModel.UltimaLimitStateModel;
            }
            set
            {
                this.IssueModel.UltimaLimitStateModel = value;
            }
        }

        /// <summary>
        /// 正常使用极限状态模型对象
        /// </summary>
        public ServiceabilityLimitStateModel ServiceabilityLimitStateModel
        {
            get
            {
                return this.IssueModel.ServiceabilityLimitStateModel;
            }
            set
            {
                this.IssueModel.ServiceabilityLimitStateModel = value;
            }
        }

        /// <summary>
        /// 设计和校核模型对象 
        /// </summary>
        public ReinforcementModel ReinforcementModel
        {
            get
            {
                return this.IssueModel.ReinforcementModel;
            }
            set
            {
                this.IssueModel.ReinforcementModel = value;
            }
        }

        /// <summary>
        /// 优化设计模型
        /// </summary>
        public OptimizationModal OptimizationModal
        {
            get
            {
                // An element built by its constructor gets no optimisation model, so this can
                // return null until one is assigned.
                return ElementModel.OptimizationModal;
            }
            set
            {
                this.ElementModel.OptimizationModal = value;
            }
        }

        /// <summary>
        /// 极限状态相关系数模型
        /// </summary>
        public CorrelationSafetyFactorsModel CorrelationSafwtyFactorsModel
        {
            get
            {
                // Forwards to the issue model's member spelled the same way, so both names have to
                // change together.
                return this.IssueModel.CorrelationSafwtyFactorsModel;
            }
            set
            {
                this.IssueModel.CorrelationSafwtyFactorsModel = value;
            }
        }
    }
}
