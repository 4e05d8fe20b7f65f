/*
 * Exposes a foundation geometry model's pile-cap inputs for data binding. The constructor copies
 * the pile radius and the first pile's offsets into local fields, shares the model's pile-cap
 * layout object and computes connector locations once. Each setter validates the new value, stores
 * it locally, raises a change for Geometry and then writes the value back into the model. A model
 * change reported under the name Geometry is passed on as a change of every property.
 */
namespace EC7.ViewModels
{
    public class PileCapDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        private SelectionTypes selectionType;
        private EC7.Models.GeometryModel geometryModel;
        private Models.GeneralModel GM;
        private Models.ReinforcementParamModel RPM;


        private Models.PileCapsGeneral pcg;

        double pileRad;
        double px;
        double py;

        private System.Windows.Visibility visibility_PxPy = System.Windows.Visibility.Hidden;
        public Models.PileData pd = new Models.PileData();

        public PileCapDataViewModel(EC7.Models.MainModel model) : base()
        {
            // Validation stays frozen while the fields are loaded from the model, and is released
            // at the end of the constructor.
            EC7.Validations.BaseRule.FreezValidation = true;
            geometryModel = model.FoundationModel;
            GM = model.GeneralModel;
            RPM = model.ReinforcementParamModel;
            selectionType = geometryModel.SelectionType;
            pileRad = geometryModel.r1;
            // With an empty pile list, px and py keep their default of 0.
            if (geometryModel.Piles.Count > 0)
            {
                px = geometryModel.Piles[0].Px;
                py = geometryModel.Piles[0].Py;
            }
            pcg = geometryModel.PCG;
            // The layout page (PositionOfPiles) draws this pile cap: it shares the model's PCG, so
            // the layout chosen on the page is the one kept in the project.
            PileCaps = new Models.PileCapsData { ConnectionGeneral = pcg };
            // Connector locations are computed from the input data only here; this class does not
            // recompute them when PCG or the offsets change later.
            PileCaps.ConnectionType.Locations = PileCaps.Calculations.CalculateConnectorsLocationsFromInputData(PileCaps);
            EC7.Calculation.Calc.CalcGeometryModel.IsLoad = true;
            RaisePropertyChanged(nameof(Geometry));
            RaisePropertyChanged(nameof(PCG));
            EC7.Validations.BaseRule.FreezValidation = false;

            // An empty property name tells WPF bindings that all properties changed, so one
            // Geometry notification refreshes every bound value.
            geometryModel.PropertyChanged += delegate (object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {

                if (e.PropertyName == nameof(Geometry))
                {
                    RaisePropertyChanged("");
                }
            };
        }

        /// <summary>
        /// Checks a value against the geometry rules, using the rule's ControlKey and the current
        /// geometry model.
        /// </summary>
        private string CheckRule(EC7.Validations.ActionRule rule, double value)
        {
            return EC7.Validations.EC7GeometryRules.Check(geometryModel, rule.ControlKey, value);
        }


        /// <summary>
        /// Reads through to the current reinforcement parameters on every access instead of keeping
        /// a copy from construction.
        /// </summary>
        public EC2.Data.CalculationData Data => RPM.ReinforcementParameters.Data;

        public double pileRadius
        {
            get
            {
                return pileRad;
            }
            set
            {
                // The validation key is taken from the expression naming pileRadius, so it follows
                // a rename of the property.
                if (ValidateProperty(BraveRex.ViewModels.Helpers.PropertyNameHelper<PileCapDataViewModel>.GetPropertyName<double>(e => e.pileRadius), value))
                {
                    pileRad = value;
                    RaisePropertyChanged($"{nameof(Geometry)}");
                    Geometry.r1 = pileRadius;
                }
            }
        }

        public EC7.Models.GeometryModel Geometry => geometryModel;

        public EC7.Models.PileCapsData PileCaps { get; }

        /// <summary>
        /// Replacing PCG updates the model, but PileCaps.ConnectionGeneral keeps the object it was
        /// given in the constructor.
        /// </summary>
        public EC7.Models.PileCapsGeneral PCG
        {
            get { return pcg; }
            set
            {
                pcg = value;
                RaisePropertyChanged($"{nameof(Geometry)}");
                geometryModel.PCG = pcg;
            }
        }


        public double Px
        {
            get { return px; }
            set
            {
                // The key "Geometry.Px" ties any validation error to this input.
                if (ValidateProperty($"{nameof(Geometry)}.{nameof(Px)}", value))
                {
                    px = value;
                    RaisePropertyChanged($"{nameof(Geometry)}");
                    // If the model has no piles, a new pile is created with only Px set. For
                    // example, an empty list and Px = 0.5 give one pile with Px 0.5 and a default
                    // Py, and a later Py assignment updates that same pile.
                    if (Geometry.Piles.Count < 1)
                    {
                        var pile = new Models.PileData();
                        pile.Px = Px;
                        Geometry.Piles.Add(pile);
                    }
                    else
                    {
                        Geometry.Piles[0].Px = Px;
                    }

                }
            }
        }
        public double Py
        {
            get { return py; }
            set
            {
                if (ValidateProperty($"{nameof(Geometry)}.{nameof(Py)}", value))
                {
                    py = value;
                    RaisePropertyChanged($"{nameof(Geometry)}");
                    if (Geometry.Piles.Count < 1)
                    {
                        var pile = new Models.PileData();
                        pile.Py = Py;
                        Geometry.Piles.Add(pile);
                    }
                    else
                    {
                        Geometry.Piles[0].Py = Py;
                    }

                }
            }
        }
        public System.Windows.Visibility isVisibility_PxPy
        {
            get
            {
                if (Geometry.eFoundationType == EC7.Models.EFoundationType.PileCap)
                {
                    visibility_PxPy = System.Windows.Visibility.Visible;
                }
                else
                {
                    visibility_PxPy = System.Windows.Visibility.Visible;
                }
                return visibility_PxPy;
            }
            set
            {
                visibility_PxPy = value;
                RaisePropertyChanged($"{nameof(Geometry)}");
            }
        }
        /// <summary>
        /// The getter returns the model's own list, so changes made through it change the model
        /// directly.
        /// </summary>
        public System.Collections.Generic.List<Models.PileData> PilesLocationList
        {
            get { return Geometry.Piles; }
            set
            {
                Geometry.Piles.Add(pd);
            }
        }

    }
}
