/*
 * Maps the CharactCohesive entity of the GeoDBModel model for Entity Framework's ObjectContext,
 * with a 64-bit key and nullable soil ID, state ID, moisture and wet density columns. Every setter
 * runs the same steps in order: a partial Changing hook, ReportPropertyChanging so the change
 * tracker can record the old value, the store through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then a partial Changed hook. Partial hooks that no other part of the
 * class implements compile to nothing. The factory method sets the key in one call.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="CharactCohesive")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class CharactCohesive : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CharactCohesive object.
        /// </summary>
        /// <param name="charactCohesiveID">Initial value of the CharactCohesiveID property.</param>
        public static CharactCohesive CreateCharactCohesive(global::System.Int64 charactCohesiveID)
        {
            // Only the key is set here, so SoilID, StateID, Moisture and WetDensity start as null
            // until assigned.
            CharactCohesive charactCohesive = new CharactCohesive();
            charactCohesive.CharactCohesiveID = charactCohesiveID;
            return charactCohesive;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// EntityKeyProperty=true makes this the entity key, and Entity Framework rejects a key
        /// change on an entity it is tracking in a non-added state.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 CharactCohesiveID
        {
            get
            {
                return _CharactCohesiveID;
            }
            set
            {
                // Assigning the value already held, such as 5 over 5, returns here without running
                // any hooks or change reports.
                if (_CharactCohesiveID == value)
                {
                    return;
                }
                OnCharactCohesiveIDChanging(value);
                ReportPropertyChanging("CharactCohesiveID");
                // The value is stored only after ReportPropertyChanging, so the tracker can still
                // read the old key first.
                _CharactCohesiveID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CharactCohesiveID");
                OnCharactCohesiveIDChanged();
            }
        }
        /// <summary>
        /// Backing field for the key; it reads 0 until the property or the factory sets it.
        /// </summary>
        private global::System.Int64 _CharactCohesiveID;
        partial void OnCharactCohesiveIDChanging(global::System.Int64 value);
        partial void OnCharactCohesiveIDChanged();
    
        /// <summary>
        /// Nullable and not part of the key, so null is accepted and stored as a database null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> SoilID
        {
            get
            {
                return _SoilID;
            }
            set
            {
                // Unlike the key setter, there is no equality check, so re-assigning the same
                // value still runs both hooks and both change reports.
                OnSoilIDChanging(value);
                ReportPropertyChanging("SoilID");
                _SoilID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SoilID");
                OnSoilIDChanged();
            }
        }
        private Nullable<global::System.Int64> _SoilID;
        partial void OnSoilIDChanging(Nullable<global::System.Int64> value);
        partial void OnSoilIDChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> StateID
        {
            get
            {
                return _StateID;
            }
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
        /// Moisture is held as a nullable Int64, so it takes whole numbers only, whereas WetDensity
        /// below is a nullable Double.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> Moisture
        {
            get
            {
                return _Moisture;
            }
            set
            {
                OnMoistureChanging(value);
                ReportPropertyChanging("Moisture");
                _Moisture = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Moisture");
                OnMoistureChanged();
            }
        }
        private Nullable<global::System.Int64> _Moisture;
        partial void OnMoistureChanging(Nullable<global::System.Int64> value);
        partial void OnMoistureChanged();
    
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

        #endregion
    }
}
