/*
 * Defines an Entity Framework entity for the "Grunty" type of the "GeoDBModel" conceptual model,
 * holding one row's key and 33 nullable scalar columns. Each value lives in a private backing
 * field and is reached only through a public property. The setters bracket every write with
 * ReportPropertyChanging and ReportPropertyChanged, so the ObjectContext change tracker that owns
 * an attached instance sees the old value before it is replaced and the new value after. The same
 * properties carry DataMember attributes, so WCF-style serializers read and write instances
 * through these getters and setters. New detached instances come from CreateGrunty, which fills in
 * only the key.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DBNull = System.DBNull;
using System;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Serializable allows binary serialization of the whole object; DataContract with
    /// IsReference=true makes the data contract serializer keep object identity, so a graph that
    /// reaches one instance twice is written once and linked by reference.
    /// </summary>
    [Serializable]
    [EdmEntityType(NamespaceName="GeoDBModel", Name="Grunty")]
    [DataContract(IsReference=true)]
    public class Grunty : EntityObject
    {
        /// <summary>
        /// The key starts at 0 until assigned. Every other field is nullable, with null meaning no
        /// stored value, which matches IsNullable=true on each mapped property.
        /// </summary>
        private long _ID;
        /// <summary>
        /// bool? here is three-state: callers testing it must treat null separately, for example by
        /// comparing with == true instead of reading .Value.
        /// </summary>
        private bool? _G_IsVisible;
        private double? _G_GammaS;
        private double? _G_NaturalMoisture;
        private double? _G_M;
        private double? _G_Mo;
        private double? _G_E;
        private double? _G_FiU;
        private string _G_Symbol;
        private double? _G_CapacityQ;
        private double? _G_CapacityT;
        private string _G_CompSoil;
        private double? _G_GammaMin;
        private double? _G_GammaMax;
        private string _G_CalcMet;
        private double? _G_F;
        private string _G_Type;
        private string _G_Name;
        private string _G_Consolid;
        private string _G_MoistureType;
        private double? _G_IDIL;
        /// <summary>
        /// The one nullable long among the non-key columns; the other numeric columns are doubles.
        /// </summary>
        private long? _G_Color;
        private double? _G_Gamma;
        private double? _G_FrictionAngle2;
        private double? _G_C;
        private double? _G_Cu;
        private double? _G_Mi;
        private double? _G_Ni;
        private double? _G_Eo;
        private double? _G_Cni;
        private double? _G_qMax;
        private bool? _G_IsCohesive;
        private double? _G_Zc;
        private string _G_Group;

        /// <summary>
        /// Builds a detached instance with only the key set, so every other property stays null
        /// until assigned, and nothing is saved until the caller adds the object to a context.
        /// </summary>
        public static Grunty CreateGrunty(long id)
        {
            // The object initializer runs the ID setter. With id 0 the value equals the default,
            // so the setter's guard skips the notifications; with id 7 they fire and _ID becomes
            // 7.
            return new Grunty { ID = id };
        }

        /// <summary>
        /// EntityKeyProperty=true marks ID as the identity the context uses to find and match
        /// instances, and IsNullable=false is why its type is plain long.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true,IsNullable=false)]
        [DataMember]
        public long ID
        {
            get { return this._ID; }
            // Only this setter compares before writing, so assigning the current key again raises
            // no change events and leaves the key's tracked state untouched. Any real change still
            // goes through Changing, store, Changed in that order.
            set { if (this._ID != value) { ReportPropertyChanging("ID"); this._ID = StructuralObject.SetValidValue(value); ReportPropertyChanged("ID"); } }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public bool? G_IsVisible
        {
            get { return this._G_IsVisible; }
            // Changing must come before the store so the tracker can record the original value;
            // moving the assignment above it would make the tracker see the new value as the
            // original.
            set { ReportPropertyChanging("G_IsVisible"); this._G_IsVisible = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_IsVisible"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_GammaS
        {
            get { return this._G_GammaS; }
            // Unlike ID, this and every other non-key setter always reports a change, so even
            // assigning the value already held reaches the change tracker of an attached instance.
            set { ReportPropertyChanging("G_GammaS"); this._G_GammaS = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_GammaS"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_NaturalMoisture
        {
            get { return this._G_NaturalMoisture; }
            // Nothing in this class checks ranges, so negative or zero moisture values are stored
            // as given; any limits must be enforced by callers or the database.
            set { ReportPropertyChanging("G_NaturalMoisture"); this._G_NaturalMoisture = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_NaturalMoisture"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_M
        {
            get { return this._G_M; }
            set { ReportPropertyChanging("G_M"); this._G_M = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_M"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Mo
        {
            get { return this._G_Mo; }
            set { ReportPropertyChanging("G_Mo"); this._G_Mo = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Mo"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_E
        {
            get { return this._G_E; }
            set { ReportPropertyChanging("G_E"); this._G_E = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_E"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_FiU
        {
            get { return this._G_FiU; }
            set { ReportPropertyChanging("G_FiU"); this._G_FiU = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_FiU"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_Symbol
        {
            get { return this._G_Symbol; }
            // Strings use the two-argument SetValidValue; the true argument allows null, so
            // clearing the text with null is accepted rather than rejected.
            set { ReportPropertyChanging("G_Symbol"); this._G_Symbol = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Symbol"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_CapacityQ
        {
            get { return this._G_CapacityQ; }
            set { ReportPropertyChanging("G_CapacityQ"); this._G_CapacityQ = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_CapacityQ"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_CapacityT
        {
            get { return this._G_CapacityT; }
            set { ReportPropertyChanging("G_CapacityT"); this._G_CapacityT = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_CapacityT"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_CompSoil
        {
            get { return this._G_CompSoil; }
            // An empty string and null are distinct values here; the setter keeps whichever is
            // given, and both are passed to the tracker as changes.
            set { ReportPropertyChanging("G_CompSoil"); this._G_CompSoil = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_CompSoil"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_GammaMin
        {
            get { return this._G_GammaMin; }
            set { ReportPropertyChanging("G_GammaMin"); this._G_GammaMin = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_GammaMin"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_GammaMax
        {
            get { return this._G_GammaMax; }
            set { ReportPropertyChanging("G_GammaMax"); this._G_GammaMax = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_GammaMax"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_CalcMet
        {
            get { return this._G_CalcMet; }
            // Same reporting pattern as the other string columns; any new property added to this
            // class needs the same Changing and Changed calls with its exact name string, or the
            // tracker will not see updates to it.
            set { ReportPropertyChanging("G_CalcMet"); this._G_CalcMet = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_CalcMet"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_F
        {
            get { return this._G_F; }
            set { ReportPropertyChanging("G_F"); this._G_F = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_F"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_Type
        {
            get { return this._G_Type; }
            set { ReportPropertyChanging("G_Type"); this._G_Type = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Type"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_Name
        {
            get { return this._G_Name; }
            set { ReportPropertyChanging("G_Name"); this._G_Name = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Name"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_Consolid
        {
            get { return this._G_Consolid; }
            set { ReportPropertyChanging("G_Consolid"); this._G_Consolid = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Consolid"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_MoistureType
        {
            get { return this._G_MoistureType; }
            set { ReportPropertyChanging("G_MoistureType"); this._G_MoistureType = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_MoistureType"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_IDIL
        {
            get { return this._G_IDIL; }
            // The string passed to ReportPropertyChanging and ReportPropertyChanged must match the
            // property name exactly; a mismatch means the framework cannot match the notification
            // to the mapped member.
            set { ReportPropertyChanging("G_IDIL"); this._G_IDIL = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_IDIL"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public long? G_Color
        {
            get { return this._G_Color; }
            // SetValidValue for a nullable long passes the value through unchanged, so null clears
            // the column.
            set { ReportPropertyChanging("G_Color"); this._G_Color = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Color"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Gamma
        {
            get { return this._G_Gamma; }
            // Like every double column, the getter returns the stored field directly with no
            // computation or defaulting, so a null read means no value was loaded or assigned.
            set { ReportPropertyChanging("G_Gamma"); this._G_Gamma = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Gamma"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_FrictionAngle2
        {
            get { return this._G_FrictionAngle2; }
            set { ReportPropertyChanging("G_FrictionAngle2"); this._G_FrictionAngle2 = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_FrictionAngle2"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_C
        {
            get { return this._G_C; }
            set { ReportPropertyChanging("G_C"); this._G_C = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_C"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Cu
        {
            get { return this._G_Cu; }
            set { ReportPropertyChanging("G_Cu"); this._G_Cu = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Cu"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Mi
        {
            get { return this._G_Mi; }
            set { ReportPropertyChanging("G_Mi"); this._G_Mi = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Mi"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Ni
        {
            get { return this._G_Ni; }
            set { ReportPropertyChanging("G_Ni"); this._G_Ni = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Ni"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Eo
        {
            get { return this._G_Eo; }
            set { ReportPropertyChanging("G_Eo"); this._G_Eo = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Eo"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Cni
        {
            get { return this._G_Cni; }
            set { ReportPropertyChanging("G_Cni"); this._G_Cni = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Cni"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_qMax
        {
            get { return this._G_qMax; }
            // Each setter is independent; setting this property does not touch any related column,
            // so keeping related values consistent is left to callers.
            set { ReportPropertyChanging("G_qMax"); this._G_qMax = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_qMax"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public bool? G_IsCohesive
        {
            get { return this._G_IsCohesive; }
            // Another three-state flag: null is distinct from false, and code that branches on it
            // must choose how to treat the missing value.
            set { ReportPropertyChanging("G_IsCohesive"); this._G_IsCohesive = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_IsCohesive"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public double? G_Zc
        {
            get { return this._G_Zc; }
            // Assigning null through this setter still raises both notifications, so the tracker
            // records a change from a number to null like any other edit.
            set { ReportPropertyChanging("G_Zc"); this._G_Zc = StructuralObject.SetValidValue(value); ReportPropertyChanged("G_Zc"); }
        }

        [EdmScalarProperty(EntityKeyProperty=false,IsNullable=true)]
        [DataMember]
        public string G_Group
        {
            get { return this._G_Group; }
            // The last mapped column; like the other strings it accepts null, and its DataMember
            // attribute includes it in data contract serialization alongside the rest.
            set { ReportPropertyChanging("G_Group"); this._G_Group = StructuralObject.SetValidValue(value, true); ReportPropertyChanged("G_Group"); }
        }
    }
}
