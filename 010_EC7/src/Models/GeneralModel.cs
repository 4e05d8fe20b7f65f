using BraveRex.Data;
using Microsoft.Practices.Prism;
using System.ComponentModel.DataAnnotations;
using EC7.Common;
using BraveRex.Controls.Dialogs.Model;

namespace EC7.Models
{
    /// <summary>
    /// The model used to describe the MVVM model of the General Main Model.
    /// This model will contain properties that are concerned 
    /// with any type of design settings, Material Data lists and project priority.
    /// This model is used primarily in conjuction the GeneralDockViewModel and the LoadAndSaveUtility
    /// </summary>
    public class GeneralModel : ModelBase
    {
        #region variables

        DesignSettingModel designSettingsModel;
        MaterialList concreteMaterials;

        MaterialList steelMaterials;
        BraveRex.Controls.Dialogs.Model.DesignSettingsDialogModel designSettingsDialogModel;

        #endregion variables

        /// <summary>
        /// A new model starts with the design settings dialog's own approaches.
        /// </summary>
        public GeneralModel()
        {
            designSettingsDialogModel = new DesignSettingsDialogModel();
        }

        #region properties

        public DesignSettingModel DesignSettingModel
        {
            get { return designSettingsModel; }
            set { designSettingsModel = value; }
        }

        public MaterialList ConcreteMaterials
        {
            get { return concreteMaterials; }
            set
            {
                concreteMaterials = value;
                // The name is taken from the lambda rather than a string literal, so it stays
                // right after a rename; only the material lists raise change notification.
                OnPropertyChanged(MethodUtilityClass.GetMethodName(() => ConcreteMaterials));
            }
        }

        public MaterialList SteelMaterials
        {
            get { return steelMaterials; }
            set
            {
                steelMaterials = value;
                OnPropertyChanged(MethodUtilityClass.GetMethodName(() => SteelMaterials));
            }
        }

        public DesignSettingsDialogModel DesignSettingsDialogModel
        {
            get { return designSettingsDialogModel; }
            set
            {
                // No change notification is raised here, so bindings will not see a replaced
                // dialog model.
                designSettingsDialogModel = value;
            }
        }


        #endregion properties

    }
}
