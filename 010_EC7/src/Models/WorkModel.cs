using System.ComponentModel.DataAnnotations;
using Microsoft.Practices.Prism;
using System.Xml.Serialization;
using EC7.Common;
using BraveRex.Reporting;
using CommonControls;
using BraveRex.Controls.Dialogs.Model;
using BraveRex.Common;
using BraveRex.Data;

namespace EC7.Models
{
    /// <summary>
    /// The model used to describe the MVVM model of the MainViewModel. 
    /// This model will contain properties that are concerned 
    /// with any type of calculations (ULS), serviceabilty (SLS) (or reinforcment designing) 
    /// and optimizing a pile fundation. 
    /// </summary>
    public class WorkModel : AbWorkModel
    {
        #region variables

        /// <summary>
        /// The properties below read and write through these three fields, so each one must be
        /// assigned before any property is read or set, or the call throws a
        /// NullReferenceException.
        /// </summary>
        ElementModel elementModel;
        IssueModel issueModel;
        GeneralModel generalModel;

        #endregion variables

        public WorkModel(ElementModel elementModel, IssueModel issueModel, GeneralModel generalModel)
        {
            this.elementModel = elementModel;
            this.issueModel = issueModel;
            this.generalModel = generalModel;
        }

        #region properties

        public override GeometryModel FoundationModel
        {
            // Geometry, design parameters, reinforcement parameters, soil and optimisation live on
            // the element model, while loads, limit-state results, reinforcement and safety
            // factors live on the issue model.
            get { return elementModel.FoundationModel; }
            set { elementModel.FoundationModel = value; }
        }

        /// <summary>The calculation reads the foundation geometry under this name.</summary>
        public GeometryModel GeometryModel
        {
            get { return FoundationModel; }
        }

        public DesignSettingModel DesignSettingModel
        {
            // Only the design settings come from the general model; its material lists and dialog
            // model are not reached through this class.
            get { return generalModel.DesignSettingModel; }
            set { generalModel.DesignSettingModel = value; }
        }

        public LoadsModel LoadsModel
        {
            get { return issueModel.LoadsModel; }
            set { issueModel.LoadsModel = value; }
        }

        public DesignParamModel DesignParamModel
        {
            get { return elementModel.DesignParamModel; }
            set { elementModel.DesignParamModel = value; }
        }

        public ReinforcementParamModel ReinforcementParamModel
        {
            get { return elementModel.ReinforcementParamModel; }
            set { elementModel.ReinforcementParamModel = value; }
        }

        public SoilModel SoilModel
        {
            get { return elementModel.SoilModel; }
            set { elementModel.SoilModel = value; }
        }

        public UltimaLimitStateModel UltimaLimitStateModel
        {
            get { return issueModel.UltimaLimitStateModel; }
            set { issueModel.UltimaLimitStateModel = value; }
        }

        public ServiceabilityLimitStateModel ServiceabilityLimitStateModel
        {
            get { return issueModel.ServiceabilityLimitStateModel; }
            set { issueModel.ServiceabilityLimitStateModel = value; }
        }

        public ReinforcementModel ReinforcementModel
        {
            get { return issueModel.ReinforcementModel; }
            set { issueModel.ReinforcementModel = value; }
        }

        public OptimizationModal OptimizationModal
        {
            get { return elementModel.OptimizationModal; }
            set { elementModel.OptimizationModal = value; }
        }

        /// <summary>
        /// The property name is kept exactly as on the issue model, so code that binds to either
        /// one uses the same spelling.
        /// </summary>
        public CorrelationSafetyFactorsModel CorrelationSafwtyFactorsModel
        {
            get { return issueModel.CorrelationSafwtyFactorsModel; }
            set { issueModel.CorrelationSafwtyFactorsModel = value; }
        }

        #endregion properties

        #region methods

        public WorkModel Clone()
        {
            // MemberwiseClone copies the three field references, so the copy and the original
            // share the same element, issue and general models; setting a forwarded property on
            // either one changes what both return.
            return (WorkModel)this.MemberwiseClone();
        }
        #endregion methods

        #region Names other layouts of the program read these values under

        public GeometryModel Footing { get { return FoundationModel; } }
        public GeometryModel Geometry { get { return FoundationModel; } }
        public GeometryModel GetFoundation() { return FoundationModel; }
        public LoadsModel Loads { get { return LoadsModel; } }
        public SoilModel SoilModelData { get { return SoilModel; } }
        public SoilModel SoilProfile { get { return SoilModel; } }
        public ECastType ECastType { get { return SoilModel.eCastType; } }
        public bool IsTwoColumn { get { return FoundationModel.eColumnType == EColumnType.Two; } }

        /// <summary>Self-weight of the foundation per unit of base area.</summary>
        public double SelfWeight { get { return EC7.Calculation.Calc.CalcLoadsModel.Qswt(this); } }

        /// <summary>Weight of the soil above the foundation base per unit area, from the given level.</summary>
        public double GetSoilWeight(double level) { return EC7.Calculation.Calc.CalcLoadsModel.Qsoil(this, level); }

        #endregion

        /// <summary>The column standing on the pad: this version keeps it on the foundation model.</summary>
        public GeometryModel ConnectionModel { get { return FoundationModel; } }
        public DesignSlidingResistance DesignSlidingResistance { get { return DesignParamModel.SlidingResistance; } }
        public CreationSoftware Creator { get; set; }

        /// <summary>The pile cap's depth values for the punching check.</summary>
        public DvCapModel DvCapModel { get; set; } = new DvCapModel();
        public double dv { get { return DvCapModel.dv; } }
        /// <summary>The concrete values (fc) stand on the foundation model in this version.</summary>
        public GeometryModel MaterialsModel { get { return FoundationModel; } }
        public WorkModelMetaData WorkModelMetaData { get; } = new WorkModelMetaData();
    }
}
