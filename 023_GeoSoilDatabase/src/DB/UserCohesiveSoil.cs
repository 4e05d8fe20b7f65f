/*
 * Defines an Entity Framework entity class for the "UserCohesiveSoil" type of the GeoDBModel
 * model, with one key field and nine nullable scalar fields. A new instance can be built through
 * the factory method, which sets only the key. Every property setter follows the same order: a
 * partial "Changing" hook, ReportPropertyChanging, storing the value through
 * StructuralObject.SetValidValue, ReportPropertyChanged, then a partial "Changed" hook. The Report
 * calls drive the change tracking that EntityObject provides. The class also carries data-contract
 * and binary serialization attributes so instances can be serialized.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace GeoSoilDatabase.DB
{
    [EdmEntityTypeAttribute(NamespaceName="GeoDBModel", Name="UserCohesiveSoil")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class UserCohesiveSoil : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new UserCohesiveSoil object.
        /// </summary>
        /// <param name="usrCohSoilID">Initial value of the UsrCohSoilID property.</param>
        public static UserCohesiveSoil CreateUserCohesiveSoil(global::System.Int64 usrCohSoilID)
        {
            // The public constructor leaves every other field at its default. For example,
            // CreateUserCohesiveSoil(7) yields an entity with UsrCohSoilID 7 and all nine nullable
            // fields null.
            UserCohesiveSoil userCohesiveSoil = new UserCohesiveSoil();
            // Assigning through the property rather than the field still runs the change
            // notifications. With the default key of 0, any non-zero argument passes the equality
            // check in the setter.
            userCohesiveSoil.UsrCohSoilID = usrCohSoilID;
            return userCohesiveSoil;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// This is the only property marked as the entity key and as non-nullable, so each row is
        /// identified by this Int64 alone.
        /// </summary>
        [DataMemberAttribute()]
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int64 UsrCohSoilID
        {
            get
            {
                return _UsrCohSoilID;
            }
            set
            {
                // Only this setter skips work when the value is unchanged. Reassigning the same
                // key therefore raises no notifications and leaves the tracked state alone.
                if (_UsrCohSoilID != value)
                {
                    // The partial hook runs before ReportPropertyChanging. A hook implementation
                    // sees the new value while the field still holds the old one.
                    OnUsrCohSoilIDPropertyChanging(value);
                    ReportPropertyChanging("UsrCohSoilID");
                    // For a non-nullable value type, SetValidValue just returns the value it is
                    // given. The field must be written between the Changing and Changed reports so
                    // the tracker records the before and after values around the write.
                    _UsrCohSoilID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("UsrCohSoilID");
                    OnUsrCohSoilIDPropertyChanged();
                }
            }
        }
        /// <summary>
        /// This is the backing store for the key. It starts at 0 until the factory or the setter
        /// assigns it.
        /// </summary>
        private global::System.Int64 _UsrCohSoilID;
        /// <summary>
        /// If no other part of this partial class implements these hooks, the calls to them are
        /// dropped and cost nothing.
        /// </summary>
        partial void OnUsrCohSoilIDPropertyChanging(global::System.Int64 value);
        partial void OnUsrCohSoilIDPropertyChanged();
    
        /// <summary>
        /// This is a plain nullable Int64 with no key role, so null is stored as-is.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> CohSoilID
        {
            get
            {
                return _CohSoilID;
            }
            set
            {
                // Unlike the key setter, this setter has no equality check. Assigning the value
                // the field already holds still raises both reports and both hooks, which can mark
                // the property as modified.
                OnCohSoilIDPropertyChanging(value);
                ReportPropertyChanging("CohSoilID");
                _CohSoilID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CohSoilID");
                OnCohSoilIDPropertyChanged();
            }
        }
        private Nullable<global::System.Int64> _CohSoilID;
        partial void OnCohSoilIDPropertyChanging(Nullable<global::System.Int64> value);
        partial void OnCohSoilIDPropertyChanged();
    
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
                // The second argument, true, tells SetValidValue that null is allowed, so a null
                // string is stored rather than rejected. An empty string is stored unchanged as
                // well.
                _ConsolidationType = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ConsolidationType");
                OnConsolidationTypeChanged();
            }
        }
        private global::System.String _ConsolidationType;
        partial void OnConsolidationTypeChanging(global::System.String value);
        partial void OnConsolidationTypeChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> TypeID
        {
            get
            {
                return _TypeID;
            }
            set
            {
                OnTypeIDChanging(value);
                ReportPropertyChanging("TypeID");
                // The setter stores any Int64 or null without range checks, so any meaning for
                // particular values must be enforced elsewhere.
                _TypeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("TypeID");
                OnTypeIDChanged();
            }
        }
        private Nullable<global::System.Int64> _TypeID;
        partial void OnTypeIDChanging(Nullable<global::System.Int64> value);
        partial void OnTypeIDChanged();
    
        /// <summary>
        /// As a nullable Boolean, this field has three states: true, false and null. Code that
        /// reads it must handle null separately from false.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Boolean> Active
        {
            get
            {
                return _Active;
            }
            set
            {
                OnActiveChanging(value);
                ReportPropertyChanging("Active");
                _Active = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Active");
                OnActiveChanged();
            }
        }
        private Nullable<global::System.Boolean> _Active;
        partial void OnActiveChanging(Nullable<global::System.Boolean> value);
        partial void OnActiveChanged();
    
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
                // Like ConsolidationType, this property passes true to SetValidValue, so null
                // names are accepted and stored.
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        /// <summary>
        /// Any double is accepted here, including NaN and the infinities, along with null. The
        /// setter performs no validation.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> IL
        {
            get
            {
                return _IL;
            }
            set
            {
                OnILChanging(value);
                ReportPropertyChanging("IL");
                _IL = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IL");
                OnILChanged();
            }
        }
        private Nullable<global::System.Double> _IL;
        partial void OnILChanging(Nullable<global::System.Double> value);
        partial void OnILChanged();
    
        /// <summary>
        /// The three colour channels are separate nullable Int64 fields with identical setters.
        /// Nothing here limits them to a byte range, so a value such as 300 or -1 is stored
        /// unchanged.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ColourR
        {
            get
            {
                return _ColourR;
            }
            set
            {
                OnColourRChanging(value);
                ReportPropertyChanging("ColourR");
                _ColourR = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColourR");
                OnColourRChanged();
            }
        }
        private Nullable<global::System.Int64> _ColourR;
        partial void OnColourRChanging(Nullable<global::System.Int64> value);
        partial void OnColourRChanged();
    
        /// <summary>
        /// This setter follows the same pattern as ColourR, with no clamping.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ColourG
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
        /// This setter follows the same pattern as ColourR. Any one channel can be null while the
        /// others hold values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ColourB
        {
            get
            {
                return _ColourB;
            }
            set
            {
                OnColourBChanging(value);
                ReportPropertyChanging("ColourB");
                _ColourB = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ColourB");
                OnColourBChanged();
            }
        }
        private Nullable<global::System.Int64> _ColourB;
        partial void OnColourBChanging(Nullable<global::System.Int64> value);
        partial void OnColourBChanged();
    
        /// <summary>
        /// This is a nullable double like IL, and any value or null is stored without checks.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> CriticalDepth
        {
            get
            {
                return _CriticalDepth;
            }
            set
            {
                OnCriticalDepthChanging(value);
                ReportPropertyChanging("CriticalDepth");
                _CriticalDepth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CriticalDepth");
                // The Changed hook is last, after ReportPropertyChanged, so an implementation sees
                // the stored value.
                OnCriticalDepthChanged();
            }
        }
        private Nullable<global::System.Double> _CriticalDepth;
        partial void OnCriticalDepthChanging(Nullable<global::System.Double> value);
        partial void OnCriticalDepthChanged();

        #endregion
    }
}
