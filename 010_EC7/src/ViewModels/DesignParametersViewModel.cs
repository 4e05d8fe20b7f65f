#pragma warning disable 1591

namespace EC7.ViewModels
{
    using System;
    using System.Windows;
    using EC7.Models;
    using EC7.Validations;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Class DesignParametersViewModel.
    /// </summary>
    public class DesignParametersViewModel : BaseViewModel
    {
        /// <summary>
        /// The e model
        /// </summary>
        DesignParamModel eModel;
        /// <summary>
        /// The soil model
        /// </summary>
        SoilModel soilModel;
        /// <summary>
        /// The passive of soil
        /// </summary>
        bool passiveOfSoil;
        /// <summary>
        /// The hsoil
        /// </summary>
        double hsoil;
        /// <summary>
        /// The is h soil less1m
        /// </summary>
        bool isHSoilLess1m;
        /// <summary>
        /// The soil cohesion
        /// </summary>
        bool soilCohesion;
        /// <summary>
        /// The work tolerance
        /// </summary>
        bool workTolerance;
        /// <summary>
        /// The active preassure from soil
        /// </summary>
        bool activePreassureFromSoil;
        /// <summary>
        /// The overturning check
        /// </summary>
        bool overturningCheck;
        /// <summary>
        /// The consider optimization
        /// </summary>
        bool considerOptimization;
        /// <summary>
        /// The visible volume
        /// </summary>
        Visibility visibleVolume;
        /// <summary>
        /// The incresement step
        /// </summary>
        double incresementStep;
        /// <summary>
        /// The restriction in one way
        /// </summary>
        bool restrictionInOneWay;
        /// <summary>
        /// The constant volume
        /// </summary>
        bool constantVolume;
        /// <summary>
        /// The un drainedcondition
        /// </summary>
        bool unDrainedCondition;
        /// <summary>
        /// The c tool tip
        /// </summary>
        System.Windows.Controls.ToolTip toolTip;
        /// <summary>
        /// The is fix optimization
        /// </summary>
        bool fixOptimization;

        /// <summary>
        /// The design parameters page over the design parameters; the soil model bounds
        /// the optimisation step.
        /// </summary>
        public DesignParametersViewModel(DesignParamModel eModel, GeometryModel geometryModel, SoilModel soilModel)
        {
            this.eModel = eModel;
            this.soilModel = soilModel;
            passiveOfSoil = eModel.SlidingResistance.PassiveOfSoil;
            hsoil = eModel.SlidingResistance.Hsoil;
            soilCohesion = eModel.SlidingResistance.SoilCohesion;
            activePreassureFromSoil = eModel.SlidingResistance.ActivePreassureFromSoil;
            unDrainedCondition = eModel.SlidingResistance.UnDrainedCondition;
            workTolerance = eModel.LargeEccentricity.WorkTolerance;
            overturningCheck = eModel.LargeEccentricity.OverturningCheck;
            considerOptimization = eModel.Optimization.ConsiderOptimization;
            visibleVolume = eModel.Optimization.VisibleVolume;
            incresementStep = eModel.Optimization.IncresementStep;
            restrictionInOneWay = eModel.Optimization.RestrictionInOneWay;
            constantVolume = eModel.Optimization.ConstantVolume;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [passive of soil].
        /// </summary>
        /// <value><c>true</c> if [passive of soil]; otherwise, <c>false</c>.</value>
        public bool PassiveOfSoil
        {
            // Each property setter writes the value through to the matching section of eModel and
            // then raises a change notice, so eModel must be set before any setter runs.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.passiveOfSoil; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.passiveOfSoil = value;
                eModel.SlidingResistance.PassiveOfSoil = value;
                this.OnPropertyChanged("PassiveOfSoil");
            }
        }

        /// <summary>
        /// Gets or sets the hsoil.
        /// </summary>
        /// <value>The hsoil.</value>
        public double Hsoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.hsoil; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The model is written before the field. If the model setter throws, the field and
                // the screen keep the old value.
                eModel.SlidingResistance.Hsoil = value;

                this.hsoil = value;

                OnPropertyChanged("Hsoil");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is h soil less1m.
        /// </summary>
        /// <value><c>true</c> if this instance is h soil less1m; otherwise, <c>false</c>.</value>
        public bool IsHSoilLess1m
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isHSoilLess1m; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the other options, this flag stays on the screen only and is never passed
                // to eModel.
                this.isHSoilLess1m = value;
                OnPropertyChanged("IsHSoilLess1m");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [soil cohesion].
        /// </summary>
        /// <value><c>true</c> if [soil cohesion]; otherwise, <c>false</c>.</value>
        public bool SoilCohesion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.soilCohesion; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                eModel.SlidingResistance.SoilCohesion = value;
                this.soilCohesion = value;
                bool blnd = Validate();
                OnPropertyChanged("SoilCohesion");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [work tolerance].
        /// </summary>
        /// <value><c>true</c> if [work tolerance]; otherwise, <c>false</c>.</value>
        public bool WorkTolerance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.workTolerance; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.workTolerance = value;
                eModel.LargeEccentricity.WorkTolerance = value;
                OnPropertyChanged("WorkTolerance");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [active preassure from soil].
        /// </summary>
        /// <value><c>true</c> if [active preassure from soil]; otherwise, <c>false</c>.</value>
        public bool ActivePreassureFromSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.activePreassureFromSoil; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Validation runs before anything is stored. If it fails, neither the model nor
                // the field changes.
                bool blnd = Validate();
                if (blnd)
                {
                    eModel.SlidingResistance.ActivePreassureFromSoil = value;
                    this.activePreassureFromSoil = value;
                }

                // The notice is raised even when the value was rejected, so a bound control reads
                // back the stored value and shows the old state.
                OnPropertyChanged("ActivePreassureFromSoil");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [overturning check].
        /// </summary>
        /// <value><c>true</c> if [overturning check]; otherwise, <c>false</c>.</value>
        public bool OverturningCheck
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.overturningCheck; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field takes the new value before validation. Only eModel is kept unchanged
                // when validation fails.
                this.overturningCheck = value;
                bool blnd = Validate();
                if (blnd)
                {
                    eModel.LargeEccentricity.OverturningCheck = value;
                }

                OnPropertyChanged("OverturningCheck");
            }
        }

        /// <summary>
        /// Gets or sets the consider optimization.
        /// </summary>
        /// <value>The consider optimization.</value>
        public bool ConsiderOptimization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.considerOptimization; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.considerOptimization = value;
                eModel.Optimization.ConsiderOptimization = value;
                OnPropertyChanged("ConsiderOptimization");

                // Turning optimisation off also clears both sub-options. They are set through
                // their fields, not their setters, so the mutual-exclusion and validation steps of
                // those setters do not run here.
                if (considerOptimization == false)
                {
                    this.constantVolume = false;
                    eModel.Optimization.ConstantVolume = false;
                    OnPropertyChanged("ConstantVolume");
                    this.restrictionInOneWay = false;
                    eModel.Optimization.RestrictionInOneWay = false;
                    OnPropertyChanged("RestrictionInOneWay");
                }
            }
        }

        /// <summary>
        /// Gets or sets the visible volume.
        /// </summary>
        /// <value>The visible volume.</value>
        public Visibility VisibleVolume
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.visibleVolume; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.visibleVolume = value;
                eModel.Optimization.VisibleVolume = visibleVolume;
                OnPropertyChanged("VisibleVolume");
            }
        }

        /// <summary>
        /// Gets or sets the increse.
        /// </summary>
        /// <value>The increse.</value>
        public double IncresementStep
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.incresementStep; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A failed validation leaves both the field and the model unchanged. The notice
                // makes the bound input show the stored step again.
                if (!Validate())
                {
                    OnPropertyChanged("IncresementStep");
                    return;
                }

                // A step of zero, or within double.Epsilon of it, is not kept in the field and does
                // not reach eModel. The notice makes the bound input show the stored step again.
                if (Math.Abs(value) > double.Epsilon)
                {
                    this.incresementStep = value;
                    if (!Validate())
                    {
                        OnPropertyChanged("IncresementStep");
                        return;
                    }
                }
                else
                {
                    OnPropertyChanged("IncresementStep");
                    return;
                }

                // Only reached after every validation has passed and the field was updated.
                eModel.Optimization.IncresementStep = value;
                OnPropertyChanged("IncresementStep");
            }
        }

        /// <summary>
        /// Gets or sets the restriction in one way.
        /// </summary>
        /// <value>The restriction in one way.</value>
        public bool RestrictionInOneWay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.restrictionInOneWay; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is set before validation, so a rejected value still shows through the
                // getter.
                this.restrictionInOneWay = value;
                bool blnd = Validate();
                if (blnd)
                {
                    eModel.Optimization.RestrictionInOneWay = value;
                    OnPropertyChanged("RestrictionInOneWay");

                    // Clearing the restriction leaves ConstantVolume as it is. Only switching it
                    // on forces ConstantVolume off.
                    if (!restrictionInOneWay)
                    {
                        return;
                    }

                    // RestrictionInOneWay and ConstantVolume are kept mutually exclusive. Turning
                    // this one on clears the other in both the field and the model.
                    this.constantVolume = false;
                    eModel.Optimization.ConstantVolume = false;
                }

                // This notice is also raised when validation fails, so the ConstantVolume control
                // refreshes in either case.
                OnPropertyChanged("ConstantVolume");
            }
        }

        /// <summary>
        /// Gets or sets the constant volume.
        /// </summary>
        /// <value>The constant volume.</value>
        public bool ConstantVolume
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.constantVolume; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is set before validation. The model and the notice for this property
                // depend on the result.
                this.constantVolume = value;
                bool blnd = Validate();

                if (blnd)
                {
                    eModel.Optimization.ConstantVolume = value;
                    OnPropertyChanged("ConstantVolume");
                }

                // This check reads the field, not the validation result, so RestrictionInOneWay is
                // cleared whenever ConstantVolume is true, even if validation failed.
                if (constantVolume)
                {
                    this.restrictionInOneWay = false;
                    eModel.Optimization.RestrictionInOneWay = false;
                    OnPropertyChanged("RestrictionInOneWay");
                }
            }
        }

        /// <summary>
        /// Gets or sets the un drained condition.
        /// </summary>
        /// <value>The un drained condition.</value>
        public bool UnDrainedCondition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.unDrainedCondition; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.unDrainedCondition = value;
                eModel.SlidingResistance.UnDrainedCondition = value;
                OnPropertyChanged("UnDrainedCondition");
            }
        }

        /// <summary>
        /// Gets the c tool tip.
        /// </summary>
        /// <value>The c tool tip.</value>
        public System.Windows.Controls.ToolTip cToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.toolTip; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The tooltip object is stored as given and is not passed to eModel.
                this.toolTip = value;
                OnPropertyChanged("cToolTip");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is fix optimization].
        /// </summary>
        /// <value><c>true</c> if [is fix optimization]; otherwise, <c>false</c>.</value>
        public bool isFixOptimization
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fixOptimization; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fixOptimization = value;

                // Only false is passed on. Going through the ConsiderOptimization setter, rather
                // than the field, also clears ConstantVolume and RestrictionInOneWay. Setting true
                // leaves ConsiderOptimization as it was.
                if (!value)
                {
                    ConsiderOptimization = value;
                }

                OnPropertyChanged("isFixOptimization");
            }
        }

        /// <summary>
        /// Validates the incresement step.
        /// </summary>
        /// <param name="rule">The rule.</param>
        /// <param name="value">The value.</param>
        /// <returns>System.String.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string VaidateIncresement(ActionRule rule, double value)
        {
            // A step is accepted when it is no larger than the absolute formation level. For
            // example, with FormationLevel_z = -1.5, a step of 1.0 or 1.5 passes and 2.0 gives the
            // error text. A NaN step makes the comparison false, so it also passes. The rule
            // argument is not read.
            if (!(value > Math.Abs(this.soilModel.FormationLevel_z)))
            {
                // An empty string means no validation error.
                return string.Empty;
            }

            return ResourceHelper.GetString("MoveIncresement_Err");
        }

        #region 设计参数验证-更改参数的时候使用.
        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        #endregion
        private bool Validate()
        {
            // Every setter that checks before storing relies on this result. A false return blocks
            // writes to eModel in those setters.
            return true;
        }
    }
}
