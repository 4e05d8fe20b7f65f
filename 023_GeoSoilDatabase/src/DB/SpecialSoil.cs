/*
 * Represents one soil record as an Entity Framework entity object, mapped to the
 * GeoDBModel.SpecialSoil type, whose only required value is the Int64 SoilID key and whose other
 * fields are optional numbers, text or flags. A caller creates an instance through
 * CreateSpecialSoil or through the context, then reads and writes the properties. Every setter
 * reports the change to the change tracker before and after writing its backing field. The
 * attributes make the same properties visible to data-contract and binary serialization. Each
 * optional property also exposes a pair of partial hooks that another part of the class can
 * implement to check or react to a change.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="SpecialSoil")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class SpecialSoil : EntityObject
    {
        /// <summary>
        /// Create a new SpecialSoil object.
        /// </summary>
        /// <param name="soilID">Initial value of the SoilID property.</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static SpecialSoil CreateSpecialSoil(global::System.Int64 soilID)
        {
            // The new object starts with every nullable and string field at null and SoilID at 0,
            // because those are the language defaults for the backing fields, until the next line
            // assigns the key.
            SpecialSoil specialSoil = new SpecialSoil();
            // The key is set through the property so the same notifications run as for any later
            // edit; if soilID is 0, the setter's equality check sees 0 already stored and skips
            // them.
            specialSoil.SoilID = soilID;
            // The returned object is not added to any context here; it is stored only after a
            // caller attaches or adds it to one.
            return specialSoil;
        }
		#region Primitive Properties
        /// <summary>
        /// EntityKeyProperty=true makes SoilID the identity the entity framework uses to match this
        /// object to its row. IsNullable=false gives it no null state, unlike every other property
        /// in this class, which all declare IsNullable=true.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int64 SoilID
        {
            // NoInlining on each accessor keeps the JIT from folding the getter or setter into its
            // callers, so every read and write stays a real call to this method.
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // The getter has no side effects; only the setter talks to the change tracker.
                return _SoilID;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Only the key setter compares the old and new values. Writing 42 over 42 returns
                // without any notification, so reassigning an unchanged key is not treated as a
                // key edit. Writing 43 over 42 runs the three steps below.
                if (_SoilID != value)
                {
                    // The Changing notice reaches the tracker before the field is written, so the
                    // old value is still in place for it to record. Where the tracker refuses a
                    // key change, the exception is thrown here, before the field is touched, and
                    // the old key stays.
                    ReportPropertyChanging("SoilID");
                    // For a non-nullable Int64, SetValidValue has nothing to reject and returns
                    // the value unchanged, so the field simply takes the new key.
                    this._SoilID = StructuralObject.SetValidValue(value);
                    // Changed is reported only after the field holds the new value, so
                    // PropertyChanged listeners such as bound controls read 43, not 42, when they
                    // handle it.
                    ReportPropertyChanged("SoilID");
                }
            }
        }
        /// <summary>
        /// Backing store for the key. It holds 0 until it is assigned, and only the SoilID setter
        /// writes it.
        /// </summary>
        private global::System.Int64 _SoilID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> SoilSolidDensity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Null here means no value has been loaded or set for this column.
                return _SoilSolidDensity;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // The partial hook receives the incoming value first. The language drops calls to
                // a partial method that has no body, so without an implementation this line does
                // nothing. An implementation that throws stops the setter before the tracker or
                // the field sees the value.
                OnSoilSolidDensityChanging(value);
                // Unlike SoilID, this setter checks nothing first. Assigning 1.8 over 1.8 still
                // sends both notifications to the tracker, so a write that keeps the same value is
                // still reported as a change.
                ReportPropertyChanging("SoilSolidDensity");
                // For a nullable double, SetValidValue passes the value through. Null is stored as
                // null, and a number such as -5 or NaN is stored as given, because no range is
                // enforced at this point.
                _SoilSolidDensity = StructuralObject.SetValidValue(value);
                // PropertyChanged is raised with the exact property name. Bindings and the tracker
                // match on that string, so it has to stay identical to the property's name.
                ReportPropertyChanged("SoilSolidDensity");
                // The Changed hook runs last, after the field and the notifications, so hook code
                // that reads SoilSolidDensity sees the new value.
                OnSoilSolidDensityChanged();
            }
        }
        /// <summary>
        /// Backing field for SoilSolidDensity. Only the setter above writes it, which keeps every
        /// change going through the notifications.
        /// </summary>
        private Nullable<global::System.Double> _SoilSolidDensity;
        /// <summary>
        /// The hook returns void, so an implementation can refuse a value only by throwing; it
        /// cannot replace the value that is about to be stored.
        /// </summary>
        partial void OnSoilSolidDensityChanging(Nullable<global::System.Double> value);
        /// <summary>
        /// The Changed hook takes no argument, so code in it reads the property itself to get the
        /// value just stored.
        /// </summary>
        partial void OnSoilSolidDensityChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> WetDensity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _WetDensity;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // WetDensity goes through the same five steps as SoilSolidDensity. Nothing in this
                // class derives one density from the other or compares the two.
                OnWetDensityChanging(value);
                ReportPropertyChanging("WetDensity");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Moisture
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Moisture;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Moisture holds only the number. Nothing here checks it against the text in
                // MoistureType, so the two can be set in either order or left inconsistent.
                OnMoistureChanging(value);
                ReportPropertyChanging("Moisture");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Poisson
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Poisson;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning null clears a stored Poisson value and still raises both
                // notifications; that is how a caller removes a measurement rather than replacing
                // it.
                OnPoissonChanging(value);
                ReportPropertyChanging("Poisson");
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ConsolidometerModulus
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ConsolidometerModulus;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnConsolidometerModulusChanging(value);
                ReportPropertyChanging("ConsolidometerModulus");
                // ConsolidometerModulus and InitialConsolidometerModulus are separate columns.
                // Neither setter reads or updates the other, so a caller who knows both values
                // must set both.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialConsolidometerModulus
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _InitialConsolidometerModulus;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ConsolidationIndex
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ConsolidationIndex;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnConsolidationIndexChanging(value);
                // The string passed here must match the property name. The tracker looks the
                // member up by this name, so renaming the property without also changing the three
                // string literals in its setter breaks change tracking for it.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Young
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Young;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Young and InitialYoung are independent in the same way as the two consolidometer
                // moduli: writing one leaves the other untouched.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> InitialYoung
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _InitialYoung;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ShearAngle
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ShearAngle;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnShearAngleChanging(value);
                ReportPropertyChanging("ShearAngle");
                // No unit conversion happens on the way in or out; the double is stored and
                // returned exactly as the caller gave it.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> Cohesion
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Cohesion;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnCohesionChanging(value);
                ReportPropertyChanging("Cohesion");
                // Cohesion and CohesionNonDrain are separate fields, and this setter writes only
                // its own.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Type;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // String properties use the two-argument SetValidValue with true, which permits
                // null; with false the same call would reject null with an exception. This matches
                // IsNullable=true in the attribute above the property.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Name;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // Name is not checked for uniqueness or length here. Two records can share a Name,
                // because only SoilID identifies a record.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilSymbol
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _SoilSymbol;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnSoilSymbolChanging(value);
                ReportPropertyChanging("SoilSymbol");
                // SoilSymbol follows the same nullable string handling as Type and Name, so a
                // caller that displays it must allow for null.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileEndCapacity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _PileEndCapacity;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnPileEndCapacityChanging(value);
                ReportPropertyChanging("PileEndCapacity");
                // PileEndCapacity is independent of PileSurfCapacity. Nothing in this class adds
                // or compares the two, so any combined capacity has to be worked out by the
                // caller.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> PileSurfCapacity
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _PileSurfCapacity;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnPileSurfCapacityChanging(value);
                ReportPropertyChanging("PileSurfCapacity");
                // Either capacity can be null while the other holds a number; each has its own
                // field and its own pair of hooks.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SoilState
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _SoilState;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnSoilStateChanging(value);
                ReportPropertyChanging("SoilState");
                // SoilState is free text. No list of allowed values is checked, so any string, or
                // null, is stored.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ConsolidationType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ConsolidationType;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnConsolidationTypeChanging(value);
                ReportPropertyChanging("ConsolidationType");
                // Code that branches on ConsolidationType must handle null, and must match the
                // exact spelling and letter case, because the value is kept as plain text.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> IL_S_ID
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _IL_S_ID;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnIL_S_IDChanging(value);
                ReportPropertyChanging("IL_S_ID");
                // Although it is declared as a nullable double, this property is not part of the
                // key: its attribute sets EntityKeyProperty=false, so it has no part in identity
                // or in matching rows.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> DeltaGamma
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _DeltaGamma;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnDeltaGammaChanging(value);
                ReportPropertyChanging("DeltaGamma");
                // DeltaGamma accepts any double, positive, negative or zero, as well as null.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> Active
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _Active;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnActiveChanging(value);
                ReportPropertyChanging("Active");
                // A nullable bool has three states: true, false and null. Code that filters on
                // Active must decide how null counts, because this class does not map null to
                // either value.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ColourR
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ColourR;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnColourRChanging(value);
                ReportPropertyChanging("ColourR");
                // Each colour channel is an unclamped Int64, so 300 or -1 is stored unchanged. A
                // caller building a colour from R, G and B must range-check or convert each
                // channel itself.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ColourG
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ColourG;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnColourGChanging(value);
                ReportPropertyChanging("ColourG");
                // Changing one channel sends notifications for that channel only. A caller that
                // updates a whole colour produces three separate change reports, one each for R, G
                // and B.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> ColourB
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _ColourB;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnColourBChanging(value);
                ReportPropertyChanging("ColourB");
                // ColourB is written and reported on its own, like the other two channels, and
                // nothing resets the others when it changes.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String GeoMethodType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _GeoMethodType;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnGeoMethodTypeChanging(value);
                ReportPropertyChanging("GeoMethodType");
                // GeoMethodType is stored as text, not as an enumeration, so comparisons depend on
                // the exact strings that callers write.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Boolean> CohesiveSoil
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _CohesiveSoil;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnCohesiveSoilChanging(value);
                ReportPropertyChanging("CohesiveSoil");
                // CohesiveSoil is not linked to Cohesion. Setting this flag to true does not
                // require or fill in a Cohesion value, and a null flag says nothing about it.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String MoistureType
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _MoistureType;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnMoistureTypeChanging(value);
                ReportPropertyChanging("MoistureType");
                // MoistureType goes through the same nullable string path as the other text
                // properties, and it is kept apart from the numeric Moisture value.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FrictionCoef
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _FrictionCoef;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnFrictionCoefChanging(value);
                ReportPropertyChanging("FrictionCoef");
                // FrictionCoef has the same nullable double handling as the other measurements:
                // the value is stored exactly as given, and a partial hook implementation is the
                // only place in this class that could check it.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> FfiltrationCoef
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _FfiltrationCoef;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnFfiltrationCoefChanging(value);
                ReportPropertyChanging("FfiltrationCoef");
                // The setter calls this property's own hooks, OnFfiltrationCoefChanging and
                // OnFfiltrationCoefChanged, under exactly this name. Renaming the property means
                // renaming the hooks, the backing field and the three name strings together.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CohesionNonDrain
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _CohesionNonDrain;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnCohesionNonDrainChanging(value);
                ReportPropertyChanging("CohesionNonDrain");
                // CohesionNonDrain can hold a value even when Cohesion is null, and the reverse;
                // the class does not tie the two together.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> CriticalDepth
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return _CriticalDepth;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                OnCriticalDepthChanging(value);
                ReportPropertyChanging("CriticalDepth");
                // To add another column, write a property with the same attributes, backing field,
                // pair of partial hooks and Changing/Changed calls. The model mapping then finds
                // it, and the change tracker sees its edits.
                _CriticalDepth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CriticalDepth");
                OnCriticalDepthChanged();
            }
        }
        private Nullable<global::System.Double> _CriticalDepth;
        partial void OnCriticalDepthChanging(Nullable<global::System.Double> value);
        partial void OnCriticalDepthChanged();

		#endregion

    }
}
