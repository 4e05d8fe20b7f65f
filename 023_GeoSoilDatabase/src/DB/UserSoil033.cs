/*
 * Defines an Entity Framework entity for one row of the GeoDBModel type UserSoil033. It has an
 * Int64 key, UserSoilID, and a set of nullable numeric, Boolean and string soil values. Each
 * property pairs a private backing field with a getter that returns it and a setter that runs one
 * fixed sequence: a partial Changing hook, ReportPropertyChanging, the assignment through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial Changed hook. Those report
 * calls let the base EntityObject feed change tracking and raise property-change notifications.
 * The class is marked for binary and data-contract serialization, with IsReference=true so an
 * instance shared within a serialized graph keeps its identity.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserSoil033")]
    public partial class UserSoil033 : EntityObject, IUserSoil
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserSoil033 object.
        /// </summary>
        /// <param name="userSoilID">Initial value of the UserSoilID property.</param>
        public static UserSoil033 CreateUserSoil033(global::System.Int64 userSoilID)
        {
            // The parameterless constructor leaves every backing field at its default, so the new
            // object has UserSoilID 0 and null in each nullable property until something assigns
            // them.
            UserSoil033 userSoil033 = new UserSoil033();
            // The key is set through the property rather than the field, so the setter's change
            // reporting applies. On a fresh object the field is 0, so CreateUserSoil033(0) fails
            // the inequality check and reports nothing, still leaving 0. CreateUserSoil033(42)
            // runs the full sequence and stores 42.
            userSoil033.UserSoilID = userSoilID;
            // Nothing here adds the object to a context, so it leaves this method detached until
            // the caller attaches or adds it.
            return userSoil033;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 UserSoilID
        {
            // Getters in this class return the backing field as it is; none of them load data,
            // compute a value or raise events.
            get
            {
                return _UserSoilID;
            }
            set
            {
                // Only this setter compares before reporting. Assigning the current key, for
                // example 42 over 42, skips both hooks and both report calls. Every other setter
                // in this class runs its sequence even when the new value equals the old one.
                if (_UserSoilID != value)
                {
                    // The Changing hook receives the proposed value while _UserSoilID still holds
                    // the old one, so an implementation can compare the two. If it throws, nothing
                    // is reported and the field keeps its old value.
                    OnUserSoilIDChanging(value);
                    // Reporting must come before the assignment so the base class can act while
                    // the field still holds the value being replaced. The string must match the
                    // property name exactly, because that name is what ties the notification to
                    // the mapped key member.
                    ReportPropertyChanging("UserSoilID");
                    // The Int64 overload of SetValidValue returns the value unchanged, so this
                    // setter itself accepts any long, including 0 or a negative number.
                    _UserSoilID = StructuralObject.SetValidValue(value);
                    // ReportPropertyChanged runs only after the field holds the new value, so
                    // handlers that read UserSoilID during the notification see the new key, not
                    // the old one.
                    ReportPropertyChanged("UserSoilID");
                    // The Changed hook runs last, after notification, so it sees the stored value
                    // and any reaction it makes follows the change events.
                    OnUserSoilIDChanged();
                }
            }
        }
        /// <summary>
        /// The key's backing field starts at 0, and within this class it is written only by the
        /// setter above, which keeps it in step with the change reports.
        /// </summary>
        private global::System.Int64 _UserSoilID;
        /// <summary>
        /// This is declared without a body. Unless another part of this partial class implements
        /// it, the call to it has no effect. The same holds for every On...Changing and
        /// On...Changed pair below.
        /// </summary>
        partial void OnUserSoilIDChanging(global::System.Int64 value);
        /// <summary>
        /// It takes no argument because the new value is already in the field by the time it runs.
        /// </summary>
        partial void OnUserSoilIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // Unlike the key setter, this one has no equality test. Assigning "Clay" to a Name
                // that already holds "Clay" still calls both hooks and raises both change
                // notifications.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The second argument, true, marks the value as nullable, matching IsNullable=true
                // on the attribute, so null is stored rather than rejected. An empty string is
                // stored as given.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        /// <summary>
        /// It starts null, as does every nullable backing field in this class until its setter
        /// runs.
        /// </summary>
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> WetDensity
        {
            get
            {
                // The getter returns the Nullable<double> itself. Callers must test HasValue, or
                // compare with null, before reading Value, because Value throws when no number is
                // stored.
                return _WetDensity;
            }
            set
            {
                OnWetDensityChanging(value);
                ReportPropertyChanging("WetDensity");
                // The Nullable<double> overload passes the value through. Null clears the
                // property, and any number, such as -1.0 or NaN, is stored with no range check by
                // this setter.
                _WetDensity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WetDensity");
                OnWetDensityChanged();
            }
        }
        private Nullable<global::System.Double> _WetDensity;
        partial void OnWetDensityChanging(Nullable<global::System.Double> value);
        partial void OnWetDensityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Poisson
        {
            get
            {
                return _Poisson;
            }
            set
            {
                OnPoissonChanging(value);
                ReportPropertyChanging("Poisson");
                // This is the same pass-through as WetDensity. The setter imposes no bounds, so
                // any range a caller relies on has to be checked before assignment or inside
                // OnPoissonChanging.
                _Poisson = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Poisson");
                OnPoissonChanged();
            }
        }
        private Nullable<global::System.Double> _Poisson;
        partial void OnPoissonChanging(Nullable<global::System.Double> value);
        partial void OnPoissonChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ConsolidometerModulus
        {
            get
            {
                return _ConsolidometerModulus;
            }
            set
            {
                OnConsolidometerModulusChanging(value);
                ReportPropertyChanging("ConsolidometerModulus");
                // ConsolidometerModulus and InitialConsolidometerModulus have separate fields and
                // hooks, so setting one never reads or changes the other.
                _ConsolidometerModulus = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsolidometerModulus");
                OnConsolidometerModulusChanged();
            }
        }
        private Nullable<global::System.Double> _ConsolidometerModulus;
        partial void OnConsolidometerModulusChanging(Nullable<global::System.Double> value);
        partial void OnConsolidometerModulusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialConsolidometerModulus
        {
            get
            {
                return _InitialConsolidometerModulus;
            }
            set
            {
                OnInitialConsolidometerModulusChanging(value);
                ReportPropertyChanging("InitialConsolidometerModulus");
                _InitialConsolidometerModulus = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialConsolidometerModulus");
                OnInitialConsolidometerModulusChanged();
            }
        }
        private Nullable<global::System.Double> _InitialConsolidometerModulus;
        partial void OnInitialConsolidometerModulusChanging(Nullable<global::System.Double> value);
        partial void OnInitialConsolidometerModulusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ConsolidationIndex
        {
            get
            {
                return _ConsolidationIndex;
            }
            set
            {
                OnConsolidationIndexChanging(value);
                ReportPropertyChanging("ConsolidationIndex");
                _ConsolidationIndex = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ConsolidationIndex");
                OnConsolidationIndexChanged();
            }
        }
        private Nullable<global::System.Double> _ConsolidationIndex;
        partial void OnConsolidationIndexChanging(Nullable<global::System.Double> value);
        partial void OnConsolidationIndexChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Young
        {
            get
            {
                return _Young;
            }
            set
            {
                OnYoungChanging(value);
                ReportPropertyChanging("Young");
                _Young = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Young");
                OnYoungChanged();
            }
        }
        private Nullable<global::System.Double> _Young;
        partial void OnYoungChanging(Nullable<global::System.Double> value);
        partial void OnYoungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoung
        {
            get
            {
                return _InitialYoung;
            }
            set
            {
                // As with the consolidometer pair, Young and InitialYoung are stored separately,
                // and neither setter reads or updates the other.
                OnInitialYoungChanging(value);
                ReportPropertyChanging("InitialYoung");
                _InitialYoung = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("InitialYoung");
                OnInitialYoungChanged();
            }
        }
        private Nullable<global::System.Double> _InitialYoung;
        partial void OnInitialYoungChanging(Nullable<global::System.Double> value);
        partial void OnInitialYoungChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ShearAngle
        {
            get
            {
                return _ShearAngle;
            }
            set
            {
                OnShearAngleChanging(value);
                ReportPropertyChanging("ShearAngle");
                // The value is stored as a plain double with no unit conversion or normalisation,
                // so it is kept exactly as the caller supplies it.
                _ShearAngle = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ShearAngle");
                OnShearAngleChanged();
            }
        }
        private Nullable<global::System.Double> _ShearAngle;
        partial void OnShearAngleChanging(Nullable<global::System.Double> value);
        partial void OnShearAngleChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Cohesion
        {
            get
            {
                return _Cohesion;
            }
            set
            {
                OnCohesionChanging(value);
                ReportPropertyChanging("Cohesion");
                // Cohesion and CohesionNonDrain, declared further down, are separate columns with
                // separate hooks, and a change to one runs no code belonging to the other.
                _Cohesion = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Cohesion");
                OnCohesionChanged();
            }
        }
        private Nullable<global::System.Double> _Cohesion;
        partial void OnCohesionChanging(Nullable<global::System.Double> value);
        partial void OnCohesionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity
        {
            get
            {
                return _PileEndCapacity;
            }
            set
            {
                OnPileEndCapacityChanging(value);
                ReportPropertyChanging("PileEndCapacity");
                // PileEndCapacity and PileSurfCapacity follow the same pattern with their own
                // fields. Updating both therefore raises two separate sets of notifications, one
                // per property, in the order the caller assigns them.
                _PileEndCapacity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileEndCapacity");
                OnPileEndCapacityChanged();
            }
        }
        private Nullable<global::System.Double> _PileEndCapacity;
        partial void OnPileEndCapacityChanging(Nullable<global::System.Double> value);
        partial void OnPileEndCapacityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity
        {
            get
            {
                return _PileSurfCapacity;
            }
            set
            {
                OnPileSurfCapacityChanging(value);
                ReportPropertyChanging("PileSurfCapacity");
                _PileSurfCapacity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PileSurfCapacity");
                OnPileSurfCapacityChanged();
            }
        }
        private Nullable<global::System.Double> _PileSurfCapacity;
        partial void OnPileSurfCapacityChanging(Nullable<global::System.Double> value);
        partial void OnPileSurfCapacityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilSymbol
        {
            get
            {
                return _SoilSymbol;
            }
            set
            {
                OnSoilSymbolChanging(value);
                ReportPropertyChanging("SoilSymbol");
                // Like the other strings, this is passed as nullable, so null or any text goes
                // through. This setter doesn't trim, limit length or compare against a list of
                // symbols.
                _SoilSymbol = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoilSymbol");
                OnSoilSymbolChanged();
            }
        }
        private global::System.String _SoilSymbol;
        partial void OnSoilSymbolChanging(global::System.String value);
        partial void OnSoilSymbolChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Active
        {
            get
            {
                return _Active;
            }
            set
            {
                OnActiveChanging(value);
                ReportPropertyChanging("Active");
                // Nullable<bool> gives three states: true, false and null. A test such as Active
                // == true treats null like false, while Active == false does not match null, so
                // callers must decide how null is read.
                _Active = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Active");
                OnActiveChanged();
            }
        }
        private Nullable<global::System.Boolean> _Active;
        partial void OnActiveChanging(Nullable<global::System.Boolean> value);
        partial void OnActiveChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ColourR
        {
            get
            {
                return _ColourR;
            }
            set
            {
                OnColourRChanging(value);
                ReportPropertyChanging("ColourR");
                // Each colour component is a nullable Int64 set on its own. No clamp is applied,
                // so 300 or -1 is stored unchanged, and null in one component leaves the others as
                // they were.
                _ColourR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColourR");
                OnColourRChanged();
            }
        }
        private Nullable<global::System.Int64> _ColourR;
        partial void OnColourRChanging(Nullable<global::System.Int64> value);
        partial void OnColourRChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ColourG
        {
            get
            {
                return _ColourG;
            }
            set
            {
                OnColourGChanging(value);
                ReportPropertyChanging("ColourG");
                _ColourG = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColourG");
                OnColourGChanged();
            }
        }
        private Nullable<global::System.Int64> _ColourG;
        partial void OnColourGChanging(Nullable<global::System.Int64> value);
        partial void OnColourGChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ColourB
        {
            get
            {
                return _ColourB;
            }
            set
            {
                OnColourBChanging(value);
                ReportPropertyChanging("ColourB");
                // Setting all three components raises three separate change notifications, one per
                // assignment, with no single notification for the colour as a whole.
                _ColourB = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColourB");
                OnColourBChanged();
            }
        }
        private Nullable<global::System.Int64> _ColourB;
        partial void OnColourBChanging(Nullable<global::System.Int64> value);
        partial void OnColourBChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FrictionCoef
        {
            get
            {
                return _FrictionCoef;
            }
            set
            {
                OnFrictionCoefChanging(value);
                ReportPropertyChanging("FrictionCoef");
                _FrictionCoef = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FrictionCoef");
                OnFrictionCoefChanged();
            }
        }
        private Nullable<global::System.Double> _FrictionCoef;
        partial void OnFrictionCoefChanging(Nullable<global::System.Double> value);
        partial void OnFrictionCoefChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> SoilStrength
        {
            get
            {
                return _SoilStrength;
            }
            set
            {
                OnSoilStrengthChanging(value);
                ReportPropertyChanging("SoilStrength");
                _SoilStrength = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoilStrength");
                OnSoilStrengthChanged();
            }
        }
        private Nullable<global::System.Double> _SoilStrength;
        partial void OnSoilStrengthChanging(Nullable<global::System.Double> value);
        partial void OnSoilStrengthChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CohesiveSoil
        {
            get
            {
                return _CohesiveSoil;
            }
            set
            {
                OnCohesiveSoilChanging(value);
                ReportPropertyChanging("CohesiveSoil");
                // This is another three-state flag. It is set independently of Cohesion and
                // CohesionNonDrain, and nothing in this class derives one from the others.
                _CohesiveSoil = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesiveSoil");
                OnCohesiveSoilChanged();
            }
        }
        private Nullable<global::System.Boolean> _CohesiveSoil;
        partial void OnCohesiveSoilChanging(Nullable<global::System.Boolean> value);
        partial void OnCohesiveSoilChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> SoilSolidDensity
        {
            get
            {
                return _SoilSolidDensity;
            }
            set
            {
                OnSoilSolidDensityChanging(value);
                ReportPropertyChanging("SoilSolidDensity");
                _SoilSolidDensity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoilSolidDensity");
                OnSoilSolidDensityChanged();
            }
        }
        private Nullable<global::System.Double> _SoilSolidDensity;
        partial void OnSoilSolidDensityChanging(Nullable<global::System.Double> value);
        partial void OnSoilSolidDensityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Moisture
        {
            get
            {
                return _Moisture;
            }
            set
            {
                OnMoistureChanging(value);
                ReportPropertyChanging("Moisture");
                // Moisture holds a number and MoistureType a separate string. Neither setter reads
                // the other, so keeping the pair consistent rests with the code that assigns them.
                _Moisture = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Moisture");
                OnMoistureChanged();
            }
        }
        private Nullable<global::System.Double> _Moisture;
        partial void OnMoistureChanging(Nullable<global::System.Double> value);
        partial void OnMoistureChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IL_S_ID
        {
            get
            {
                return _IL_S_ID;
            }
            set
            {
                // IL_S_ID is held as a nullable double, not an integer like UserSoilID and
                // GlobalTypeID, and it is not part of the entity key.
                OnIL_S_IDChanging(value);
                ReportPropertyChanging("IL_S_ID");
                _IL_S_ID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IL_S_ID");
                OnIL_S_IDChanged();
            }
        }
        private Nullable<global::System.Double> _IL_S_ID;
        partial void OnIL_S_IDChanging(Nullable<global::System.Double> value);
        partial void OnIL_S_IDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> GlobalTypeID
        {
            get
            {
                return _GlobalTypeID;
            }
            set
            {
                // This is a plain nullable Int64 scalar. The class declares no navigation property
                // for it, so setting it loads and checks no related record.
                OnGlobalTypeIDChanging(value);
                ReportPropertyChanging("GlobalTypeID");
                _GlobalTypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GlobalTypeID");
                OnGlobalTypeIDChanged();
            }
        }
        private Nullable<global::System.Int64> _GlobalTypeID;
        partial void OnGlobalTypeIDChanging(Nullable<global::System.Int64> value);
        partial void OnGlobalTypeIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilState
        {
            get
            {
                return _SoilState;
            }
            set
            {
                OnSoilStateChanging(value);
                ReportPropertyChanging("SoilState");
                // This is free text like the other string properties, and no allowed values are
                // checked here. The same holds for ConsolidationType, GeoMethodType, MoistureType
                // and Type.
                _SoilState = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SoilState");
                OnSoilStateChanged();
            }
        }
        private global::System.String _SoilState;
        partial void OnSoilStateChanging(global::System.String value);
        partial void OnSoilStateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ConsolidationType
        {
            get
            {
                return _ConsolidationType;
            }
            set
            {
                OnConsolidationTypeChanging(value);
                ReportPropertyChanging("ConsolidationType");
                _ConsolidationType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ConsolidationType");
                OnConsolidationTypeChanged();
            }
        }
        private global::System.String _ConsolidationType;
        partial void OnConsolidationTypeChanging(global::System.String value);
        partial void OnConsolidationTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> GammaMin
        {
            get
            {
                return _GammaMin;
            }
            set
            {
                // GammaMin and GammaMax are set independently with no ordering check, so GammaMin
                // 2.0 with GammaMax 1.0 is accepted. DeltaGamma, further down, is its own stored
                // value and is not computed from them.
                OnGammaMinChanging(value);
                ReportPropertyChanging("GammaMin");
                _GammaMin = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GammaMin");
                OnGammaMinChanged();
            }
        }
        private Nullable<global::System.Double> _GammaMin;
        partial void OnGammaMinChanging(Nullable<global::System.Double> value);
        partial void OnGammaMinChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> GammaMax
        {
            get
            {
                return _GammaMax;
            }
            set
            {
                // Only OnGammaMaxChanging and OnGammaMaxChanged run here. A change to GammaMax
                // does not call the GammaMin hooks, so a check spanning both values would have to
                // be reached from each pair of hooks.
                OnGammaMaxChanging(value);
                ReportPropertyChanging("GammaMax");
                _GammaMax = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("GammaMax");
                OnGammaMaxChanged();
            }
        }
        private Nullable<global::System.Double> _GammaMax;
        partial void OnGammaMaxChanging(Nullable<global::System.Double> value);
        partial void OnGammaMaxChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GeoMethodType
        {
            get
            {
                return _GeoMethodType;
            }
            set
            {
                OnGeoMethodTypeChanging(value);
                ReportPropertyChanging("GeoMethodType");
                _GeoMethodType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("GeoMethodType");
                OnGeoMethodTypeChanged();
            }
        }
        private global::System.String _GeoMethodType;
        partial void OnGeoMethodTypeChanging(global::System.String value);
        partial void OnGeoMethodTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MoistureType
        {
            get
            {
                return _MoistureType;
            }
            set
            {
                OnMoistureTypeChanging(value);
                ReportPropertyChanging("MoistureType");
                _MoistureType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MoistureType");
                OnMoistureTypeChanged();
            }
        }
        private global::System.String _MoistureType;
        partial void OnMoistureTypeChanging(global::System.String value);
        partial void OnMoistureTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FfiltrationCoef
        {
            get
            {
                return _FfiltrationCoef;
            }
            set
            {
                OnFfiltrationCoefChanging(value);
                ReportPropertyChanging("FfiltrationCoef");
                // The spelling FfiltrationCoef appears in the property, the two reported name
                // strings, the field and both hooks. All of them have to change together if the
                // property is renamed, or the reported name stops matching the member.
                _FfiltrationCoef = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FfiltrationCoef");
                OnFfiltrationCoefChanged();
            }
        }
        private Nullable<global::System.Double> _FfiltrationCoef;
        partial void OnFfiltrationCoefChanging(Nullable<global::System.Double> value);
        partial void OnFfiltrationCoefChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> DeltaGamma
        {
            get
            {
                return _DeltaGamma;
            }
            set
            {
                OnDeltaGammaChanging(value);
                ReportPropertyChanging("DeltaGamma");
                _DeltaGamma = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DeltaGamma");
                OnDeltaGammaChanged();
            }
        }
        private Nullable<global::System.Double> _DeltaGamma;
        partial void OnDeltaGammaChanging(Nullable<global::System.Double> value);
        partial void OnDeltaGammaChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // The string property named Type follows the same nullable-string rule, so null,
                // empty or any text is stored without checks.
                _Type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionNonDrain
        {
            get
            {
                return _CohesionNonDrain;
            }
            set
            {
                OnCohesionNonDrainChanging(value);
                ReportPropertyChanging("CohesionNonDrain");
                _CohesionNonDrain = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohesionNonDrain");
                OnCohesionNonDrainChanged();
            }
        }
        private Nullable<global::System.Double> _CohesionNonDrain;
        partial void OnCohesionNonDrainChanging(Nullable<global::System.Double> value);
        partial void OnCohesionNonDrainChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CriticalDepth
        {
            get
            {
                return _CriticalDepth;
            }
            set
            {
                OnCriticalDepthChanging(value);
                ReportPropertyChanging("CriticalDepth");
                // Like every Nullable<double> here, CriticalDepth can be set back to null after
                // holding a number. That assignment runs both hooks and both report calls exactly
                // as a numeric one does.
                _CriticalDepth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CriticalDepth");
                OnCriticalDepthChanged();
            }
        }
        /// <summary>
        /// This field starts null and, like the others, is written only through its setter in this
        /// class, so every change to it passes through the reporting sequence above.
        /// </summary>
        private Nullable<global::System.Double> _CriticalDepth;
        partial void OnCriticalDepthChanging(Nullable<global::System.Double> value);
        partial void OnCriticalDepthChanged();

        #endregion
    }
}
