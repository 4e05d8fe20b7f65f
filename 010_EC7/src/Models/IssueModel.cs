using EC7;
using EC7.Models;
using BraveRex.Controls.Dialogs.Model;
using Microsoft.Practices.Prism;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using BraveRex.Reporting;

namespace EC7.Models
{
    /// <summary>
    /// The model used to describe the MVVM model of the Issue. This model will contain properties that are concerned 
    /// with any type of calculations (ULS), serviceabilty (SLS) (or reinforcment designing) and optimizing a pile fundation. 
    /// </summary>
    public class IssueModel : ModelBase
    {
        #region variables

        LoadsModel loadsModel;
        UltimaLimitStateModel ultimaLimitStateModel;
        ServiceabilityLimitStateModel serviceabilityLimitStateModel;
        ReinforcementModel reinforcementModel;
        CorrelationSafetyFactorsModel correlationSafetyFactorsModel;

        #endregion variables

        public IssueModel()
        {
            // The limit-state models are not saved (XmlIgnore), so every issue, a stored clone or
            // a read one included, has them made here with their check type selected.
            ultimaLimitStateModel = new UltimaLimitStateModel();
            ultimaLimitStateModel.Init();
            serviceabilityLimitStateModel = new ServiceabilityLimitStateModel();
            serviceabilityLimitStateModel.Init();
        }

        #region properties

        /// <summary>
        /// XmlIgnore makes the serializer skip this property, so its XmlElement namespace has no
        /// effect on the saved file while the ignore stays.
        /// </summary>
        [XmlIgnore]
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public BraveRex.Reporting.StringReplacer PreviewULSReplacer { get; set; }

        [XmlIgnore]
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public BraveRex.Reporting.StringReplacer PreviewSLSReplacer { get; set; }

        [XmlIgnore]
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public BraveRex.Reporting.StringReplacer PreviewReinReplacer { get; set; }

        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        [XmlIgnore]
        public BraveRex.Reporting.StringReplacer MainReplacer { get; set; }

        /// <summary>
        /// The calculation type is not serialized, so a loaded issue starts with the enum's default
        /// value until code sets it.
        /// </summary>
        [XmlIgnore]
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public CalculationType CalculationType { get; set; }

        /// <summary>
        /// With no attributes this property is serialized under its own name, and renaming it would
        /// stop older saved files from filling it.
        /// </summary>
        public CorrelationSafetyFactorsModel CorrelationSafwtyFactorsModel
        {
            get { return correlationSafetyFactorsModel; }
            set { correlationSafetyFactorsModel = value; }
        }

        /// <summary>
        /// The ULS and SLS results are excluded from the file, so they are rebuilt by recalculating
        /// after a load.
        /// </summary>
        [XmlIgnore]
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public UltimaLimitStateModel UltimaLimitStateModel
        {
            get { return ultimaLimitStateModel; }
            set { ultimaLimitStateModel = value; }
        }


        [XmlIgnore]
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public ServiceabilityLimitStateModel ServiceabilityLimitStateModel
        {
            get { return serviceabilityLimitStateModel; }
            set { serviceabilityLimitStateModel = value; }
        }

        /// <summary>
        /// Unlike the results above, reinforcement is serialized; the marker namespace puts it in a
        /// namespace that hash calculation is told to skip, so it does not count toward the hash.
        /// </summary>
        [XmlElement(Namespace = "IgnoreElementOnHashCalculation")]
        public ReinforcementModel ReinforcementModel
        {
            get { return reinforcementModel; }
            set { reinforcementModel = value; }
        }

        public LoadsModel LoadsModel
        {
            get { return loadsModel; }
            set { loadsModel = value; }
        }

        #endregion properties
    }
}
