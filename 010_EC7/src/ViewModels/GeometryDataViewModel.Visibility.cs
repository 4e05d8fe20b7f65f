/*
 * Works out which dimension controls, the optimisation checkbox and the cross-section tooltip the
 * geometry frame shows. It reads the connection, column and foundation types of geometryModel and
 * the state of Main.DataConversionService. Each getter recomputes its value on every read, so
 * bound controls always see current state. A setter raises PropertyChanged for its property, so
 * assigning any value makes bindings read the getter again. Results are only Visible or Hidden,
 * and in WPF Hidden keeps the control's layout space.
 */
using System.Windows;
using System.Windows.Input;
using EC7.Commands;
using EC7.Models;

namespace EC7.ViewModels
{
    /// <summary>
    ///  ViewModel dla ramki oznaczonej jako geometria
    /// </summary>
    public partial class GeometryDataViewModel : BraveRex.ViewModels.ValidatingViewModel
    {
        /// <summary>
        /// These fields are written by the matching setters, but no getter here reads them, so the
        /// value a setter receives is not the value later returned.
        /// </summary>
        Visibility visibilityB2l2ex2e2;
        Visibility visibilityB1h1;
        Visibility visibilityL1;
        Visibility visibilityL2;
        Visibility visibilityB2h2;
        Visibility visibilityOpt;
        Visibility visibilityDe;
        Visibility toolTipVisibility;

        /// <summary>
        /// Widoczność kontrolki dimB2l2ex2e2
        /// </summary>
        public Visibility isVisibility_b2l2ex2e2
        {
            get
            {
                // Visible only for a Rectangular connection with Two columns; Rectangular with any
                // other column type gives Hidden.
                if (geometryModel.eConnectionType == EConnectionType.Rectangular &&
                    geometryModel.eColumnType == EColumnType.Two)
                {
                    return Visibility.Visible;
                }
                else 
                {
                    return Visibility.Hidden;
                }
            }
            set
            {
                visibilityB2l2ex2e2 = value;
                RaisePropertyChanged(() => isVisibility_b2l2ex2e2);
            }
        }

        /// <summary>
        /// Widoczność kontrolki dimB1h1
        /// </summary>
        public Visibility isVisibility_B1h1
        {
            get
            {
                // Strip and Rectangular connections share the same foundation test. Visible when
                // the connection is either one and the foundation is Stepped or Trapezoidal;
                // Circular with Stepped gives Hidden.
                return (geometryModel.eConnectionType == EConnectionType.Strip &&
                    (geometryModel.eFoundationType == EFoundationType.Stepped ||
                        geometryModel.eFoundationType == EFoundationType.Trapezoidal)) ||
                    (geometryModel.eConnectionType == EConnectionType.Rectangular &&
                        (geometryModel.eFoundationType == EFoundationType.Stepped ||
                            geometryModel.eFoundationType == EFoundationType.Trapezoidal)) ? 
                                Visibility.Visible : Visibility.Hidden;
                    
            }
            set
            {
                visibilityB1h1 = value;
                RaisePropertyChanged(() => isVisibility_B1h1);
            }
        }

        /// <summary>
        /// Widoczność kontrolki dimL1
        /// </summary>
        public Visibility isVisibility_L1
        {
            get
            {
                // Narrower than isVisibility_B1h1 because the Strip case is left out, so Strip
                // with Trapezoidal shows B1h1 but hides L1.
                return geometryModel.eConnectionType == EConnectionType.Rectangular &&
                    (geometryModel.eFoundationType == EFoundationType.Stepped ||
                        geometryModel.eFoundationType == EFoundationType.Trapezoidal) ?
                            Visibility.Visible : Visibility.Hidden;
            }
            set
            {
                visibilityL1 = value;
                RaisePropertyChanged(() => isVisibility_L1);
            }
        }

        /// <summary>
        /// Widoczność kontrolki dimL2
        /// </summary>
        public Visibility isVisibility_L2
        {
            get
            {
                // The result is the same whatever the model state, so a change notification
                // re-reads Hidden again.
                return Visibility.Hidden;
            }
            set
            {
                visibilityL2 = value;
                // This string and the lambdas in the other setters both notify by property name,
                // so the string must be updated if the property is renamed.
                RaisePropertyChanged("isVisibility_L2");
            }
        }

        /// <summary>
        /// Widoczność kontrolki dimB2h2
        /// </summary>
        public Visibility isVisibility_B2h2
        {
            get
            {
                return Visibility.Hidden;
            }
            set
            {
                visibilityB2h2 = value;
                RaisePropertyChanged(() => isVisibility_B2h2);
            }
        }

        /// <summary>
        /// Widoczność kontrolki chbOpt
        /// </summary>
        public Visibility isVisibility_Opt
        {
            get
            {
                // Both service flags must be true; if either is false, the checkbox is hidden.
                return Main.DataConversionService.IsNotEmpty &&
                    Main.DataConversionService.IsValid ?
                    Visibility.Visible : Visibility.Hidden;
            }
            set
            {
                visibilityOpt = value;
                RaisePropertyChanged(() => isVisibility_Opt);
            }
        }

        /// <summary>
        /// Widoczność kontrolki txtDe, dimDe
        /// </summary>
        public Visibility isVisibility_De
        {
            get
            {
                // Adds a Circular connection condition to the isVisibility_Opt test, so De is
                // never shown while that checkbox is hidden.
                return Main.DataConversionService.IsNotEmpty && 
                    Main.DataConversionService.IsValid &&
                    geometryModel.eConnectionType == EConnectionType.Circular ? 
                    Visibility.Visible : Visibility.Hidden;
            }
            set
            {
                visibilityDe = value;
                RaisePropertyChanged(() => isVisibility_De);
            }
        }
     

        /// <summary>
        /// Komenda otwiera widok baz materiałowych
        /// </summary>
        ICommand materialDataBase = null;
        public ICommand MaterialDataBase
        {
            // The command is created on first read and then cached in materialDataBase, so every
            // binding gets the same instance.
            get { return this.materialDataBase ?? (materialDataBase = new DelegateCommand(OpenEditMaterialDataBase)); }
        }

        /// <summary>
        /// Tooltips dla ramki Geometria dane, kontrolki Przekrój
        /// </summary>
        public Visibility isToolTip
        {
            get
            {
                // Each connection type checks its own fix flags: Rectangular checks h, B or L;
                // Strip checks h or B; Circular checks h or R. For example, Strip with only isFixL
                // true ends in Hidden.
                if (geometryModel.eConnectionType == EConnectionType.Rectangular)
                {
                    if (isFixh || isFixB || isFixL)
                    {
                        return Visibility.Visible;
                    }
                }
                if (geometryModel.eConnectionType == EConnectionType.Strip)
                {
                    if (isFixh || isFixB)
                    {
                        return Visibility.Visible;
                    }
                }
                if (geometryModel.eConnectionType == EConnectionType.Circular)
                {
                    if (isFixh || isFixR)
                    {
                        return Visibility.Visible;
                    }
                }
                // Reached when none of the flags checked for the current connection type is set,
                // or when the type is none of the three.
                return Visibility.Hidden;
            }
            set 
            {
                toolTipVisibility = value;
                RaisePropertyChanged(() => isToolTip);
            }
        }

        #region Keyboard validation
        /// <summary>
        /// Empty here; a derived class may override it to register its own rules.
        /// </summary>
        protected virtual void OnRegisterValidationRules()
        {
        }
        #endregion Keyboard validation
    }
}
