/*
 * Maps the GeoDBModel entity "SoilState", which has a long key and nullable string and double
 * columns, onto an Entity Framework EntityObject. Each setter wraps its field write between
 * ReportPropertyChanging and ReportPropertyChanged so the change tracker records the edit. The key
 * setter reports only when the value actually differs. CreateSoilState builds an instance with
 * just its key filled in.
 */
namespace GeoSoilDatabase.DB
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

    /// <summary>
    /// IsReference=true makes DataContractSerializer keep object identity, so an entity reached
    /// twice in a graph is written once and then referenced.
    /// </summary>
    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="GeoDBModel", Name="SoilState")]
    public class SoilState : EntityObject
    {
        /// <summary>
        /// Only the non-nullable key is set; every other property stays null until assigned, which
        /// its IsNullable=true mapping allows.
        /// </summary>
        public static SoilState CreateSoilState(long stateID)
        {
            SoilState e = new SoilState();
            e.StateID = stateID;
            return e;
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public long StateID
        {
            get
            {
                return this._StateID;
            }
            set
            {
                // An unchanged key is neither reported nor rewritten, so assigning the same ID
                // leaves the entity's state untouched.
                if (this._StateID != value)
                {
                    // Changing must come before the write and Changed after it, so the tracker can
                    // capture the old value before it is replaced.
                    this.ReportPropertyChanging("StateID");
                    this._StateID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("StateID");
                }
            }
        }

        private long _StateID;

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string SoilState1
        {
            get
            {
                return this._SoilState1;
            }
            set
            {
                // Unlike StateID, this setter reports a change even when the new value equals the
                // old one.
                this.ReportPropertyChanging("SoilState1");
                // The true argument declares the value nullable, so a null string is accepted.
                this._SoilState1 = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SoilState1");
            }
        }

        private string _SoilState1;

        /// <summary>
        /// No code ties IDMin to IDMax or ILMin to ILMax; either bound may be null or out of order
        /// independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public double? IDMin
        {
            get
            {
                return this._IDMin;
            }
            set
            {
                this.ReportPropertyChanging("IDMin");
                this._IDMin = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDMin");
            }
        }

        private double? _IDMin;

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public double? IDMax
        {
            get
            {
                return this._IDMax;
            }
            set
            {
                this.ReportPropertyChanging("IDMax");
                this._IDMax = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDMax");
            }
        }

        private double? _IDMax;

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public double? ILMin
        {
            get
            {
                return this._ILMin;
            }
            set
            {
                this.ReportPropertyChanging("ILMin");
                this._ILMin = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ILMin");
            }
        }

        private double? _ILMin;

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public double? ILMax
        {
            get
            {
                return this._ILMax;
            }
            set
            {
                this.ReportPropertyChanging("ILMax");
                this._ILMax = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ILMax");
            }
        }

        private double? _ILMax;

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string StateEnum
        {
            get
            {
                return this._StateEnum;
            }
            set
            {
                this.ReportPropertyChanging("StateEnum");
                // As with SoilState1, null is accepted here because of the true argument.
                this._StateEnum = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("StateEnum");
            }
        }

        private string _StateEnum;
    }
}
