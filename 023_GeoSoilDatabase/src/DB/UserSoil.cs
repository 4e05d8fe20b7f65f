/*
 * Maps one row of the UserSoil entity in the GeoDBModel conceptual model to an object that an
 * Entity Framework ObjectContext can track and that data-contract serialization can carry. Every
 * mapped property is written through the same path: an OnXChanging partial hook,
 * ReportPropertyChanging, storing the value through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then an OnXChanged hook. The two report calls bracket each write so the
 * change tracker can record the old and new values and PropertyChanged listeners are notified.
 * UserSoilID is the single entity key and the only property whose setter skips writes of an
 * unchanged value. The other properties are nullable doubles, longs, booleans or strings, each
 * persisted as a database null when unset.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserSoil")]
        [Serializable()]
        [DataContractAttribute(IsReference=true)]
        public partial class UserSoil : EntityObject, IUserSoil
        {
            #region Factory Method
    
            /// <summary>
            /// Create a new UserSoil object.
            /// </summary>
            /// <param name="userSoilID">Initial value of the UserSoilID property.</param>
            public static UserSoil CreateUserSoil(global::System.Int64 userSoilID)
            {
                // CreateUserSoil sets only the key because UserSoilID is the one property marked
                // IsNullable=false, so every other column starts as null. Example:
                // CreateUserSoil(5) yields an entity with UserSoilID 5 and every measurement, flag
                // and string null.
                UserSoil userSoil = new UserSoil();
                // When userSoilID is 0, the setter's inequality check compares it with the field's
                // default of 0 and skips its whole body, so no hooks or change reports run and the
                // key simply stays 0.
                userSoil.UserSoilID = userSoilID;
                // The returned entity belongs to no context yet, so it must be added or attached
                // to an ObjectContext before SaveChanges will insert or update it.
                return userSoil;
            }

            #endregion

            #region Primitive Properties
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
            [DataMemberAttribute()]
            public global::System.Int64 UserSoilID
            {
                // Reads return the backing field directly, with no tracker involvement, so reading
                // a property never marks the entity modified.
                get
                {
                    return _UserSoilID;
                }
                set
                {
                    // The equality guard matters for a key: once the entity is attached, the
                    // change tracker rejects modifications to key members, so reassigning the same
                    // ID would otherwise fail instead of doing nothing. Example: with UserSoilID
                    // 7, setting 7 returns at once, while setting 8 on an attached entity fails
                    // inside ReportPropertyChanging.
                    if (_UserSoilID != value)
                    {
                        // The Changing hook runs before any state changes, so an implementation in
                        // another part of this partial class can throw to refuse the write,
                        // leaving both the field and the tracker untouched.
                        OnUserSoilIDChanging(value);
                        // The string must equal the property's declared name, because the tracker
                        // looks up the mapped member by it, and this call has to come before
                        // ReportPropertyChanged for the same name.
                        ReportPropertyChanging("UserSoilID");
                        // For a non-nullable Int64, SetValidValue passes the value through
                        // unchanged; the call keeps every scalar write in one uniform pattern.
                        _UserSoilID = StructuralObject.SetValidValue(value);
                        // Raises PropertyChanged and lets the tracker record the member as
                        // modified; it runs only after the field already holds the new value, so
                        // listeners read the updated ID.
                        ReportPropertyChanged("UserSoilID");
                        // The Changed hook runs last, after both reports, so any code in it sees a
                        // value that is already stored and reported.
                        OnUserSoilIDChanged();
                    }
                }
            }
            /// <summary>
            /// Backing storage for the key; it holds 0 until set, which is also the value the
            /// setter's inequality guard compares against.
            /// </summary>
            private global::System.Int64 _UserSoilID;
            /// <summary>
            /// These partial methods have no body here; if no other part of the class implements
            /// them, the language removes the calls and the evaluation of their arguments, so they
            /// cost nothing.
            /// </summary>
            partial void OnUserSoilIDChanging(global::System.Int64 value);
            partial void OnUserSoilIDChanged();
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> SoilSolidDensity
            {
                // Returns null when the density was never set or was loaded from a database null,
                // so callers must check HasValue before using .Value.
                get
                {
                    return _SoilSolidDensity;
                }
                set
                {
                    // Unlike UserSoilID, this setter has no equality guard, so assigning the
                    // current value again still runs both hooks and both reports, and
                    // PropertyChanged listeners fire on every assignment.
                    OnSoilSolidDensityChanging(value);
                    ReportPropertyChanging("SoilSolidDensity");
                    // SetValidValue accepts null for a Nullable<double>, matching IsNullable=true
                    // in the attribute; null stays null and is written as a database null, which
                    // is distinct from 0.0.
                    _SoilSolidDensity = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SoilSolidDensity");
                    OnSoilSolidDensityChanged();
                }
            }
            /// <summary>
            /// Starts as null, so a freshly created entity reports no density until one is
            /// assigned.
            /// </summary>
            private Nullable<global::System.Double> _SoilSolidDensity;
            partial void OnSoilSolidDensityChanging(Nullable<global::System.Double> value);
            partial void OnSoilSolidDensityChanged();
    
            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> WetDensity
            {
                get
                {
                    return _WetDensity;
                }
                set
                {
                    // The Changing hook receives the incoming value while _WetDensity still holds
                    // the old one, so an implementation can compare the two before the write
                    // happens.
                    OnWetDensityChanging(value);
                    ReportPropertyChanging("WetDensity");
                    // No range or unit check is made here; negative values, zero or NaN are stored
                    // exactly as given unless a Changing hook rejects them.
                    _WetDensity = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("WetDensity");
                    OnWetDensityChanged();
                }
            }
            /// <summary>
            /// Starts as null and is kept apart from SoilSolidDensity; nothing in this class
            /// derives one density from the other.
            /// </summary>
            private Nullable<global::System.Double> _WetDensity;
            partial void OnWetDensityChanging(Nullable<global::System.Double> value);
            partial void OnWetDensityChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> Moisture
            {
                get
                {
                    return _Moisture;
                }
                set
                {
                    // ReportPropertyChanging and ReportPropertyChanged must stay paired around the
                    // assignment in this order; the tracker expects the changing call first so it
                    // can capture the original value.
                    OnMoistureChanging(value);
                    ReportPropertyChanging("Moisture");
                    _Moisture = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Moisture");
                    // OnMoistureChanged takes no argument, so an implementation reads Moisture,
                    // which by then already returns the new value.
                    OnMoistureChanged();
                }
            }
            /// <summary>
            /// Starts as null; MoistureType is a separate string property and is not updated when
            /// this number changes.
            /// </summary>
            private Nullable<global::System.Double> _Moisture;
            partial void OnMoistureChanging(Nullable<global::System.Double> value);
            partial void OnMoistureChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> Poisson
            {
                get
                {
                    return _Poisson;
                }
                set
                {
                    // Every assignment, including one that repeats the current value, is reported,
                    // so an attached entity can become Modified without any real change in this
                    // column.
                    OnPoissonChanging(value);
                    ReportPropertyChanging("Poisson");
                    // The value is stored as given with no clamping, so any double, including
                    // values outside the usual physical range, is accepted here.
                    _Poisson = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Poisson");
                    OnPoissonChanged();
                }
            }
            /// <summary>
            /// Starts as null, and a null here is persisted as a database null rather than a
            /// default number.
            /// </summary>
            private Nullable<global::System.Double> _Poisson;
            partial void OnPoissonChanging(Nullable<global::System.Double> value);
            partial void OnPoissonChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> ConsolidometerModulus
            {
                get
                {
                    return _ConsolidometerModulus;
                }
                set
                {
                    // The hook sees the proposed value first, which is the only point in this
                    // setter where a write can be refused.
                    OnConsolidometerModulusChanging(value);
                    ReportPropertyChanging("ConsolidometerModulus");
                    // Assigning null clears a previously set value and is reported to the tracker
                    // as a modification like any other change.
                    _ConsolidometerModulus = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ConsolidometerModulus");
                    OnConsolidometerModulusChanged();
                }
            }
            /// <summary>
            /// Starts as null and is independent of InitialConsolidometerModulus; neither setter
            /// reads or updates the other.
            /// </summary>
            private Nullable<global::System.Double> _ConsolidometerModulus;
            partial void OnConsolidometerModulusChanging(Nullable<global::System.Double> value);
            partial void OnConsolidometerModulusChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Stored independently of ConsolidometerModulus; nothing in this class keeps
                    // the two in step, so callers that need both consistent must set each one
                    // themselves.
                    _InitialConsolidometerModulus = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("InitialConsolidometerModulus");
                    OnInitialConsolidometerModulusChanged();
                }
            }
            /// <summary>
            /// Starts as null, so an entity built with CreateUserSoil has neither modulus value
            /// until both are assigned.
            /// </summary>
            private Nullable<global::System.Double> _InitialConsolidometerModulus;
            partial void OnInitialConsolidometerModulusChanging(Nullable<global::System.Double> value);
            partial void OnInitialConsolidometerModulusChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Because the class is a DataContract with IsReference=true and each property
                    // is a DataMember, this value is serialized as a nullable double, and a null
                    // is written out rather than a zero.
                    _ConsolidationIndex = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ConsolidationIndex");
                    OnConsolidationIndexChanged();
                }
            }
            /// <summary>
            /// Starts as null; no other property in this class is computed from it.
            /// </summary>
            private Nullable<global::System.Double> _ConsolidationIndex;
            partial void OnConsolidationIndexChanging(Nullable<global::System.Double> value);
            partial void OnConsolidationIndexChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // The value is stored as given, without any conversion or link to
                    // InitialYoung.
                    _Young = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Young");
                    OnYoungChanged();
                }
            }
            /// <summary>
            /// Starts as null, and setting it does not touch _InitialYoung.
            /// </summary>
            private Nullable<global::System.Double> _Young;
            partial void OnYoungChanging(Nullable<global::System.Double> value);
            partial void OnYoungChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> InitialYoung
            {
                get
                {
                    return _InitialYoung;
                }
                set
                {
                    OnInitialYoungChanging(value);
                    ReportPropertyChanging("InitialYoung");
                    // Kept separately from Young; as with the two consolidometer moduli, this
                    // class never copies one into the other, so each must be set explicitly.
                    _InitialYoung = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("InitialYoung");
                    OnInitialYoungChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned, independently of Young.
            /// </summary>
            private Nullable<global::System.Double> _InitialYoung;
            partial void OnInitialYoungChanging(Nullable<global::System.Double> value);
            partial void OnInitialYoungChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // No unit conversion happens here; the double is stored and persisted exactly
                    // as assigned.
                    _ShearAngle = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ShearAngle");
                    OnShearAngleChanged();
                }
            }
            /// <summary>
            /// Starts as null, and null is kept distinct from an angle of 0.
            /// </summary>
            private Nullable<global::System.Double> _ShearAngle;
            partial void OnShearAngleChanging(Nullable<global::System.Double> value);
            partial void OnShearAngleChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Written as given and independent of CohesionNonDrain, which has its own
                    // field and setter.
                    _Cohesion = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Cohesion");
                    OnCohesionChanged();
                }
            }
            /// <summary>
            /// Starts as null until a value is assigned or loaded.
            /// </summary>
            private Nullable<global::System.Double> _Cohesion;
            partial void OnCohesionChanging(Nullable<global::System.Double> value);
            partial void OnCohesionChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Int64> GlobalTypeID
            {
                get
                {
                    return _GlobalTypeID;
                }
                set
                {
                    OnGlobalTypeIDChanging(value);
                    ReportPropertyChanging("GlobalTypeID");
                    // Held as a plain nullable Int64 scalar; no navigation property is declared
                    // alongside it, so setting it loads or updates no related object and only the
                    // raw value is persisted.
                    _GlobalTypeID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GlobalTypeID");
                    OnGlobalTypeIDChanged();
                }
            }
            /// <summary>
            /// Starts as null, meaning no type ID is stored for the row.
            /// </summary>
            private Nullable<global::System.Int64> _GlobalTypeID;
            partial void OnGlobalTypeIDChanging(Nullable<global::System.Int64> value);
            partial void OnGlobalTypeIDChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // The second argument true tells SetValidValue the column is nullable, so null
                    // is accepted; with false a null would raise a ConstraintException. An empty
                    // string is kept as empty and not converted to null.
                    _SoilSymbol = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("SoilSymbol");
                    OnSoilSymbolChanged();
                }
            }
            /// <summary>
            /// Starts as null, and null and the empty string remain two different stored values.
            /// </summary>
            private global::System.String _SoilSymbol;
            partial void OnSoilSymbolChanging(global::System.String value);
            partial void OnSoilSymbolChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Stored as given with no check against PileSurfCapacity; the two capacities
                    // are independent values.
                    _PileEndCapacity = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PileEndCapacity");
                    OnPileEndCapacityChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private Nullable<global::System.Double> _PileEndCapacity;
            partial void OnPileEndCapacityChanging(Nullable<global::System.Double> value);
            partial void OnPileEndCapacityChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Like PileEndCapacity, written without range checks and reported on every
                    // assignment, even a repeated one.
                    _PileSurfCapacity = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PileSurfCapacity");
                    OnPileSurfCapacityChanged();
                }
            }
            /// <summary>
            /// Starts as null, and null is persisted as a database null rather than 0.
            /// </summary>
            private Nullable<global::System.Double> _PileSurfCapacity;
            partial void OnPileSurfCapacityChanging(Nullable<global::System.Double> value);
            partial void OnPileSurfCapacityChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Nullable string written through SetValidValue with nullable set to true, so
                    // assigning null clears it without raising an error.
                    _SoilState = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("SoilState");
                    OnSoilStateChanged();
                }
            }
            /// <summary>
            /// Starts as null; no fixed list of allowed values is enforced by this setter.
            /// </summary>
            private global::System.String _SoilState;
            partial void OnSoilStateChanging(global::System.String value);
            partial void OnSoilStateChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Any string, including null or empty, is accepted and stored as given, since
                    // the setter applies no validation of its own.
                    _ConsolidationType = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("ConsolidationType");
                    OnConsolidationTypeChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned or loaded.
            /// </summary>
            private global::System.String _ConsolidationType;
            partial void OnConsolidationTypeChanging(global::System.String value);
            partial void OnConsolidationTypeChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public global::System.String Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    OnNameChanging(value);
                    ReportPropertyChanging("Name");
                    // The setter applies no length or uniqueness check, so any such limits defined
                    // by the store surface only when changes are saved.
                    _Name = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("Name");
                    OnNameChanged();
                }
            }
            /// <summary>
            /// Starts as null, so a new entity has no name until one is set.
            /// </summary>
            private global::System.String _Name;
            partial void OnNameChanging(global::System.String value);
            partial void OnNameChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> IL_S_ID
            {
                get
                {
                    return _IL_S_ID;
                }
                set
                {
                    OnIL_S_IDChanging(value);
                    ReportPropertyChanging("IL_S_ID");
                    // Stored as a nullable double exactly as given; nothing here rounds it, so 3.0
                    // and 3.5 are both kept unchanged.
                    _IL_S_ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IL_S_ID");
                    OnIL_S_IDChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private Nullable<global::System.Double> _IL_S_ID;
            partial void OnIL_S_IDChanging(Nullable<global::System.Double> value);
            partial void OnIL_S_IDChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> GammaMin
            {
                get
                {
                    return _GammaMin;
                }
                set
                {
                    OnGammaMinChanging(value);
                    ReportPropertyChanging("GammaMin");
                    // This setter does not compare the value with GammaMax, so a minimum larger
                    // than the maximum is accepted; any ordering rule has to be enforced by
                    // callers or a Changing hook.
                    _GammaMin = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GammaMin");
                    OnGammaMinChanged();
                }
            }
            /// <summary>
            /// Starts as null, independently of _GammaMax.
            /// </summary>
            private Nullable<global::System.Double> _GammaMin;
            partial void OnGammaMinChanging(Nullable<global::System.Double> value);
            partial void OnGammaMinChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public Nullable<global::System.Double> GammaMax
            {
                get
                {
                    return _GammaMax;
                }
                set
                {
                    OnGammaMaxChanging(value);
                    ReportPropertyChanging("GammaMax");
                    // Like GammaMin, written without reference to the other bound, so either can
                    // be null while the other is set.
                    _GammaMax = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GammaMax");
                    OnGammaMaxChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private Nullable<global::System.Double> _GammaMax;
            partial void OnGammaMaxChanging(Nullable<global::System.Double> value);
            partial void OnGammaMaxChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Nullable<bool> gives three states, true, false and null, so code reading
                    // Active must decide how to treat null, for example with Active ?? false.
                    _Active = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Active");
                    OnActiveChanged();
                }
            }
            /// <summary>
            /// Starts as null, not false, for an entity built with CreateUserSoil.
            /// </summary>
            private Nullable<global::System.Boolean> _Active;
            partial void OnActiveChanging(Nullable<global::System.Boolean> value);
            partial void OnActiveChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Stored as Int64 with no clamping, so a value such as 300 or -1 is kept as
                    // given.
                    _ColourR = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ColourR");
                    OnColourRChanged();
                }
            }
            /// <summary>
            /// Starts as null; each colour channel is independent, so one can be null while the
            /// others are set.
            /// </summary>
            private Nullable<global::System.Int64> _ColourR;
            partial void OnColourRChanging(Nullable<global::System.Int64> value);
            partial void OnColourRChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Written separately from ColourR and ColourB; no setter here updates the
                    // three channels together.
                    _ColourG = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ColourG");
                    OnColourGChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private Nullable<global::System.Int64> _ColourG;
            partial void OnColourGChanging(Nullable<global::System.Int64> value);
            partial void OnColourGChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Like the other channels, any Int64 is accepted, and each assignment is
                    // reported on its own.
                    _ColourB = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ColourB");
                    OnColourBChanged();
                }
            }
            /// <summary>
            /// Starts as null, independently of the other two channels.
            /// </summary>
            private Nullable<global::System.Int64> _ColourB;
            partial void OnColourBChanging(Nullable<global::System.Int64> value);
            partial void OnColourBChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
            [DataMemberAttribute()]
            public string GeoMethodType
            {
                get
                {
                    return _GeoMethodType;
                }
                set
                {
                    // Declared as string rather than global::System.String, but both name the same
                    // type, so the setter behaves exactly like the other string properties.
                    OnGeoMethodTypeChanging(value);
                    ReportPropertyChanging("GeoMethodType");
                    // Passing true allows null, so clearing this value does not raise an error.
                    _GeoMethodType = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("GeoMethodType");
                    OnGeoMethodTypeChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private global::System.String _GeoMethodType;
            partial void OnGeoMethodTypeChanging(global::System.String value);
            partial void OnGeoMethodTypeChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // A nullable flag: null, true and false are three distinct stored states, and
                    // nothing here links it to Cohesion or CohesionNonDrain.
                    _CohesiveSoil = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CohesiveSoil");
                    OnCohesiveSoilChanged();
                }
            }
            /// <summary>
            /// Starts as null rather than false.
            /// </summary>
            private Nullable<global::System.Boolean> _CohesiveSoil;
            partial void OnCohesiveSoilChanging(Nullable<global::System.Boolean> value);
            partial void OnCohesiveSoilChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Written as given; changing it does not alter the numeric Moisture value.
                    _MoistureType = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("MoistureType");
                    OnMoistureTypeChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private global::System.String _MoistureType;
            partial void OnMoistureTypeChanging(global::System.String value);
            partial void OnMoistureTypeChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Stored without range checks, so zero, negative or very large coefficients
                    // are all accepted.
                    _FrictionCoef = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FrictionCoef");
                    OnFrictionCoefChanged();
                }
            }
            /// <summary>
            /// Starts as null, and null is kept distinct from a coefficient of 0.
            /// </summary>
            private Nullable<global::System.Double> _FrictionCoef;
            partial void OnFrictionCoefChanging(Nullable<global::System.Double> value);
            partial void OnFrictionCoefChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // The name passed to the report calls must match the property name exactly as
                    // written, including its spelling, because the tracker looks the member up by
                    // that string.
                    _FfiltrationCoef = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FfiltrationCoef");
                    OnFfiltrationCoefChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private Nullable<global::System.Double> _FfiltrationCoef;
            partial void OnFfiltrationCoefChanging(Nullable<global::System.Double> value);
            partial void OnFfiltrationCoefChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Written as given, and reported on every assignment, since the setter has no
                    // equality guard.
                    _SoilStrength = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("SoilStrength");
                    OnSoilStrengthChanged();
                }
            }
            /// <summary>
            /// Starts as null until a value is assigned or loaded.
            /// </summary>
            private Nullable<global::System.Double> _SoilStrength;
            partial void OnSoilStrengthChanging(Nullable<global::System.Double> value);
            partial void OnSoilStrengthChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Nullable string, so null is allowed; no set of permitted values is checked
                    // here.
                    _Type = StructuralObject.SetValidValue(value, true);
                    ReportPropertyChanged("Type");
                    OnTypeChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private global::System.String _Type;
            partial void OnTypeChanging(global::System.String value);
            partial void OnTypeChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Kept in its own field, separate from Cohesion; setting one never changes the
                    // other.
                    _CohesionNonDrain = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CohesionNonDrain");
                    OnCohesionNonDrainChanged();
                }
            }
            /// <summary>
            /// Starts as null until assigned.
            /// </summary>
            private Nullable<global::System.Double> _CohesionNonDrain;
            partial void OnCohesionNonDrainChanging(Nullable<global::System.Double> value);
            partial void OnCohesionNonDrainChanged();

            /// <summary>
            /// No Metadata Documentation available.
            /// </summary>
            [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                    // Stored as given with no sign or range check, so a negative depth is accepted
                    // unless a Changing hook rejects it.
                    _CriticalDepth = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CriticalDepth");
                    OnCriticalDepthChanged();
                }
            }
            /// <summary>
            /// Starts as null, and null is persisted as a database null rather than a depth of 0.
            /// </summary>
            private Nullable<global::System.Double> _CriticalDepth;
            partial void OnCriticalDepthChanging(Nullable<global::System.Double> value);
            partial void OnCriticalDepthChanged();

            #endregion
    
    
    }
}
