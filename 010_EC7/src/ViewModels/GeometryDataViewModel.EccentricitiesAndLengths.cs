using EC7.Models;

namespace EC7.ViewModels
{
    public partial class GeometryDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        #region Properties

        /// <summary>
        /// Each validated setter follows one pattern: check with ValidateProperty, store, push to
        /// the geometry model, notify. An invalid value is dropped without a trace, so the field,
        /// the model and the view all keep the previous value.
        /// </summary>
        public double ex1
        {
            get { return geometryValue7; }

            set
            {
                if (ValidateProperty("ex1", value))
                {
                    geometryValue7 = value;

                    geometryModel.ex1 = value;

                    // For a two-column rectangular connection, e2 is refreshed from the model's l
                    // after semilength is set, so e2 reflects the model's value once the new
                    // eccentricity is in place. Moving this above the model write would read the
                    // value from before the change.
                    if ((geometryModel.eConnectionType == EC7.Models.EConnectionType.Rectangular)&(geometryModel.eColumnType == EC7.Models.EColumnType.Two))
                        e2 = EC7.Calculation.Calc.CalcGeometryModel.e2ex1ex2ReCalc(geometryModel);

                    // Notification is raised only after the model and e2 are updated, so bindings
                    // that read derived values see the new state.
                    RaisePropertyChanged("ex1");
                }
            }
        }

        public double ex2
        {
            get { return geometryValue8; }

            set
            {
                if (ValidateProperty("ex2", value))
                {
                    geometryValue8 = value;

                    geometryModel.ex2 = value;

                    // Same refresh as in ex1, here after semilength1 is written. Both
                    // eccentricities feed e2, so a change to either must update it.
                    if ((geometryModel.eConnectionType == EC7.Models.EConnectionType.Rectangular)&(geometryModel.eColumnType == EC7.Models.EColumnType.Two))
                        e2 = EC7.Calculation.Calc.CalcGeometryModel.e2ex1ex2ReCalc(geometryModel);

                    RaisePropertyChanged("ex2");
                }
            }
        }

        public double ey
        {
            get { return geometryValue9; }

            set
            {
                if (ValidateProperty("ey", value))
                {
                    geometryValue9 = value;

                    // Here the view is notified before the model is written. A handler that reads
                    // the model during this event sees the old semiwidth.
                    RaisePropertyChanged("ey");

                    geometryModel.ey = value;
                }
            }
        }


        public double L
        {
            get { return geometryValue10; }

            set
            {
                if (ValidateProperty("L", value))
                {
                    geometryValue10 = value;

                    RaisePropertyChanged("L");

                    geometryModel.L = value;
                }
            }
        }

        public double L1
        {
            get { return geometryValue11; }

            set
            {
                if (ValidateProperty("L1", value))
                {
                    geometryValue11 = value;

                    RaisePropertyChanged("L1");

                    geometryModel.L1= value;
                }
            }
        }

        public double l1
        {
            get { return geometryValue12; }

            set
            {
                if (ValidateProperty("l1", value))
                {
                    geometryValue12 = value;

                    RaisePropertyChanged("l1");

                    geometryModel.l1 = value;
                }
            }
        }

        public double L2
        {
            get { return geometryValue13; }

            set
            {
                // There is no ValidateProperty check here, so any value, including NaN or a
                // negative number, goes straight to the model.
                geometryValue13 = value;

                RaisePropertyChanged("L2");

                geometryModel.L2 = value;
            }
        }

        public double l2
        {
            get { return geometryValue14; }

            set
            {
                if (ValidateProperty("l2", value))
                {
                    geometryValue14 = value;

                    RaisePropertyChanged("l2");

                    geometryModel.l2 = value;
                }
            }
        }

        public double h
        {
            get { return geometryValue15; }

            set
            {
                if (ValidateProperty("h", value))
                {
                    geometryValue15 = value;

                    RaisePropertyChanged("h");

                    geometryModel.h = value;
                }
            }
        }

       
        public double h1
        {
            get { return geometryValue16; }

            set
            {
                // As with L2, h1 is stored and forwarded without validation.
                geometryValue16 = value;

                RaisePropertyChanged("h1");

                geometryModel.h1 = value;
            }
        }


        #endregion
    }
}
