/*
 * Binds the eccentricity and length inputs of a geometry form to a shared geometry model. Each
 * property keeps a backing field, copies every accepted value into geometryModel and raises a
 * change notification under its own name. Setting ex1 or ex2 also recalculates e2 from the model
 * when the connection is rectangular and there are two columns. All setters except L2 and h1 check
 * the value with ValidateProperty first.
 */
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
            get { return _ex1; }

            set
            {
                if (ValidateProperty("ex1", value))
                {
                    _ex1 = value;

                    geometryModel.ex1 = value;

                    // This runs after the model write above because e2ex1ex2ReCalc is given
                    // geometryModel, so the new ex1 must already be there. For any other
                    // connection or column type, e2 keeps its current value.
                    if ((geometryModel.eConnectionType == EC7.Models.EConnectionType.Rectangular)&(geometryModel.eColumnType == EC7.Models.EColumnType.Two))
                        e2 = EC7.Calculation.Calc.CalcGeometryModel.e2ex1ex2ReCalc(geometryModel);

                    // ex1 is announced only after e2 has been reassigned, so a listener reacting
                    // to ex1 sees the recalculated e2.
                    RaisePropertyChanged("ex1");
                }
            }
        }

        public double ex2
        {
            get { return _ex2; }

            set
            {
                if (ValidateProperty("ex2", value))
                {
                    _ex2 = value;

                    geometryModel.ex2 = value;

                    // This repeats the ex1 recalculation, so changing either offset refreshes e2
                    // under the same condition.
                    if ((geometryModel.eConnectionType == EC7.Models.EConnectionType.Rectangular)&(geometryModel.eColumnType == EC7.Models.EColumnType.Two))
                        e2 = EC7.Calculation.Calc.CalcGeometryModel.e2ex1ex2ReCalc(geometryModel);

                    RaisePropertyChanged("ex2");
                }
            }
        }

        public double ey
        {
            get { return _ey; }

            set
            {
                if (ValidateProperty("ey", value))
                {
                    _ey = value;

                    // Here the notification comes before the model write, so a handler that reads
                    // geometryModel.ey while handling it still gets the previous value. L, L1, l1,
                    // L2, l2, h and h1 use the same order.
                    RaisePropertyChanged("ey");

                    geometryModel.ey = value;
                }
            }
        }


        public double L
        {
            get { return _L; }

            set
            {
                if (ValidateProperty("L", value))
                {
                    _L = value;

                    RaisePropertyChanged("L");

                    geometryModel.L = value;
                }
            }
        }

        public double L1
        {
            get { return _L1; }

            set
            {
                if (ValidateProperty("L1", value))
                {
                    _L1 = value;

                    RaisePropertyChanged("L1");

                    geometryModel.L1= value;
                }
            }
        }

        public double l1
        {
            get { return _l1; }

            set
            {
                if (ValidateProperty("l1", value))
                {
                    _l1 = value;

                    RaisePropertyChanged("l1");

                    geometryModel.l1 = value;
                }
            }
        }

        public double L2
        {
            get { return _L2; }

            set
            {
                // There is no ValidateProperty check here, so any value, including NaN or a
                // negative number, goes straight to the model.
                _L2 = value;

                RaisePropertyChanged("L2");

                geometryModel.L2 = value;
            }
        }

        public double l2
        {
            get { return _l2; }

            set
            {
                if (ValidateProperty("l2", value))
                {
                    _l2 = value;

                    RaisePropertyChanged("l2");

                    geometryModel.l2 = value;
                }
            }
        }

        public double h
        {
            get { return _h; }

            set
            {
                if (ValidateProperty("h", value))
                {
                    _h = value;

                    RaisePropertyChanged("h");

                    geometryModel.h = value;
                }
            }
        }

       
        public double h1
        {
            get { return _h1; }

            set
            {
                // Like L2, h1 accepts any value without a ValidateProperty check and passes it to
                // the model unchanged.
                _h1 = value;

                RaisePropertyChanged("h1");

                geometryModel.h1 = value;
            }
        }


        #endregion
    }
}
