/*
 * Defines one Entity Framework entity, CharactNonCohesive, keyed by a 64-bit ID and holding a
 * nullable group string plus nullable moisture, state and wet density values. Each property setter
 * runs the same sequence: a partial Changing hook, ReportPropertyChanging, a store into the
 * backing field through StructuralObject.SetValidValue, ReportPropertyChanged, and then a partial
 * Changed hook. That order lets the object context's change tracker see the old value before the
 * field changes and the new value after it. The factory method sets only the key and leaves every
 * other property null.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CharactNonCohesive")]
    [Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class CharactNonCohesive : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CharactNonCohesive object.
        /// </summary>
        /// <param name="charactNonCohesiveID">Initial value of the CharactNonCohesiveID property.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CharactNonCohesive CreateCharactNonCohesive(global::System.Int64 charactNonCohesiveID)
        {
            // The parameterless constructor leaves every nullable field at null, so the returned
            // object carries only its key until callers set more.
            CharactNonCohesive charactNonCohesive = new CharactNonCohesive();
            // Assigning through the property runs the setter below, so the key goes through its
            // equality check and change reporting. The field starts at 0, so an ID of 0 skips both
            // steps.
            charactNonCohesive.CharactNonCohesiveID = charactNonCohesiveID;
            return charactNonCohesive;
        }

        #endregion
        #region Scalar Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 CharactNonCohesiveID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _CharactNonCohesiveID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only the key setter compares before writing. Assigning the value it already
                // holds, such as 5 over 5, raises no hooks and no change reports, while the other
                // setters report even unchanged values.
                if (_CharactNonCohesiveID != value)
                {
                    OnCharactNonCohesiveIDChanging(value);
                    // ReportPropertyChanging must come before the field write so the tracker can
                    // capture the original value. ReportPropertyChanged after the write records
                    // the new one.
                    ReportPropertyChanging("CharactNonCohesiveID");
                    // For a non-nullable Int64, SetValidValue passes the value through unchanged.
                    _CharactNonCohesiveID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("CharactNonCohesiveID");
                    OnCharactNonCohesiveIDChanged();
                }
            }
        }
        /// <summary>
        /// Stays 0 until the factory or the setter assigns it. This is the entity key that
        /// EntityKeyProperty=true marks.
        /// </summary>
        private global::System.Int64 _CharactNonCohesiveID;
        /// <summary>
        /// These are partial hook declarations. If no other part of this partial class supplies a
        /// body, the compiler drops the calls to them.
        /// </summary>
        partial void OnCharactNonCohesiveIDChanging(global::System.Int64 value);
        partial void OnCharactNonCohesiveIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Group
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Group;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnGroupChanging(value);
                ReportPropertyChanging("Group");
                // The second argument, true, allows null, matching IsNullable=true on the
                // attribute. With false, a null string would throw instead of being stored.
                _Group = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Group");
                OnGroupChanged();
            }
        }
        private global::System.String _Group;
        partial void OnGroupChanging(global::System.String value);
        partial void OnGroupChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int64> MoistureID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _MoistureID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the key setter, this runs on every assignment, so setting null over null
                // still reports a change.
                OnMoistureIDChanging(value);
                ReportPropertyChanging("MoistureID");
                // For a Nullable<Int64>, SetValidValue stores null or any number as given.
                _MoistureID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MoistureID");
                OnMoistureIDChanged();
            }
        }
        private Nullable<global::System.Int64> _MoistureID;
        partial void OnMoistureIDChanging(Nullable<global::System.Int64> value);
        partial void OnMoistureIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int64> StateID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _StateID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnStateIDChanging(value);
                ReportPropertyChanging("StateID");
                _StateID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("StateID");
                OnStateIDChanged();
            }
        }
        private Nullable<global::System.Int64> _StateID;
        partial void OnStateIDChanging(Nullable<global::System.Int64> value);
        partial void OnStateIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int64> Moisture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Moisture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnMoistureChanging(value);
                ReportPropertyChanging("Moisture");
                // Moisture and MoistureID are separate stored values. Setting one never updates
                // the other.
                _Moisture = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Moisture");
                OnMoistureChanged();
            }
        }
        private Nullable<global::System.Int64> _Moisture;
        partial void OnMoistureChanging(Nullable<global::System.Int64> value);
        partial void OnMoistureChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> WetDensity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _WetDensity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OnWetDensityChanging(value);
                ReportPropertyChanging("WetDensity");
                // This class applies no range check to WetDensity, so any double or null reaches
                // the field.
                _WetDensity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("WetDensity");
                OnWetDensityChanged();
            }
        }
        /// <summary>
        /// Null until assigned, like the other nullable fields. The DataMember attribute on the
        /// property includes it in data contract serialization along with the rest.
        /// </summary>
        private Nullable<global::System.Double> _WetDensity;
        partial void OnWetDensityChanging(Nullable<global::System.Double> value);
        partial void OnWetDensityChanged();

        #endregion

    }
}
