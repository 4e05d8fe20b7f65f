using System;
using System.Windows;
using BraveRex.Data;
using BraveRex.ViewModels;
using EC7.Models;
using EC7.Validations;

namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : ValidatingViewModel
    {
        /// <summary>
        /// Reads the foundation geometry from the project models and sets up the input checks; the
        /// model's geometry, general, reinforcement and design parameter members must be of the
        /// cast types or construction throws.
        /// </summary>
        public GeometryDataViewModel(MainModel model, Action dlgMaterial)
        {
            Initialize();
            IgnoreBetaValidations = true;

            _ShowAnimation = Visibility.Hidden;
            _boolCalcul = Visibility.Hidden;
            _AddPilesCaptionVis = Visibility.Hidden;
            _RectangleBounding = Visibility.Hidden;
            _LR0Visibility = Visibility.Hidden;
            _FooVisibility = Visibility.Hidden;
            _SRVisibility = Visibility.Hidden;

            ClearValidationRules();
            // Loading stays on while the fields are copied and refreshed, and is turned off before
            // the input checks are created.
            SetLoading(true);

            _geometryModel = (GeometryModel)model.GeometryModel;
            _generalModel = (GeneralModel)model.GeneralModel;
            _reinforcementModel = (ReinforcementParamModel)model.ReinforcementParamModel;
            _dlgMaterial = dlgMaterial;
            _designOptimization = (DesignOptimization)model.DesignParamModel.DesignOptimization;

            var gm = _geometryModel;
            // A pile cap always starts on PadOne, whatever selection type the geometry model
            // holds.
            if (gm.eFoundationType == EFoundationType.PileCap)
                _SelectType = SelectionTypes.PadOne;
            else
                _SelectType = gm.SelectType;

            // Assigned through the property, unlike the fields below, which are written directly
            // so that no change notification fires for each one.
            this.ConcreteMaterial = (MaterialSelector)gm.ConcreteMaterial;

            _eFoundationType = gm.eFoundationType;
            _Shape = gm.Shape;
            _L3 = gm.L3;
            _aDX = gm.aDX;
            _aDY = gm.aDY;
            _DiametreFoot = gm.DiametreFoot;
            _ex1 = gm.ex1;
            _UnSurDiametreFoot = gm.UnSurDiametreFoot;
            _elongation = gm.elongation;
            _h = gm.h;
            _H1 = gm.H1;
            _H2 = gm.H2;
            _H3 = gm.H3;
            _H4 = gm.H4;
            _L4 = gm.L4;
            _LP = gm.LP;
            _L2 = gm.L2;
            _GCj1 = gm.GCj1;
            _GCj2 = gm.GCj2;
            _VerConstruc = gm.VerConstruc;
            _HoriConstru = gm.HoriConstru;
            _Lp = gm.Lp;
            _Vmax = gm.Vmax;
            _Hmax = gm.Hmax;
            _Kinclin = gm.Kinclin;
            _ConingFactor = gm.ConingFactor;
            _ExcentricityNoted = gm.ExcentricityNoted;
            _Kc = gm.Kc;
            _RatioKc = gm.RatioKc;
            _OneAxis = gm.isFixBu;
            _Area = gm.Area;
            _FoundationArea = gm.FoundationArea;
            _Spacingmax = gm.Spacingmax;
            _ThicknessCover = gm.ThicknessCover;

            // Runs only after every dimension field has been copied, so it works from the
            // project's values.
            UpdateDimensions(true);

            RaisePropertyChanged(Localizer.GetString(52516));
            UpdateProperty(Localizer.GetString(52564));
            UpdateProperty(Localizer.GetString(52602));
            RaisePropertyChanged(Localizer.GetString(52636));
            UpdateProperty(Localizer.GetString(52674));
            UpdateProperty(Localizer.GetString(52708));
            UpdateProperty(Localizer.GetString(52730));
            UpdateProperty(Localizer.GetString(52766));
            UpdateProperty(Localizer.GetString(52800));

            // Reached only after the bound properties have been refreshed.
            SetLoading(false);

            // property name / error message pairs of the input checks
            int[,] ruleTexts =
            {
                { 52824, 52844 }, { 52850, 52870 }, { 52876, 52896 }, { 52904, 52924 },
                { 52932, 52952 }, { 52960, 52980 }, { 52990, 53010 }, { 53020, 53040 },
                { 53048, 53068 }, { 53076, 53096 }, { 53104, 53124 }, { 53132, 53152 },
                { 53160, 53180 }, { 53188, 53208 }, { 53216, 53236 }, { 53244, 53264 },
                { 53270, 53290 }, { 53300, 53320 }, { 53328, 53348 }, { 53356, 53376 },
                { 53384, 53404 }, { 53412, 53432 }, { 53440, 53462 }, { 53468, 53490 },
                { 53498, 53520 }, { 53528, 53550 }
            };

            // One rule per row: column 0 gives the property name and column 1 the error message,
            // so the array must stay two columns wide.
            for (int i = 0; i < ruleTexts.GetLength(0); i++)
            {
                // Every rule uses the same CheckRule callback; the rule it receives tells which
                // field is being checked.
                ActionRule.CreateRule(
                    Localizer.GetString(ruleTexts[i, 0]),
                    Localizer.GetString(ruleTexts[i, 1]),
                    new Func<ActionRule, double, string>(CheckRule));
            }
        }
    }
}
