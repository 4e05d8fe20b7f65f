#region Using directives

using BIMCommonUtils;
using BIMCommonUtils.Converters.Units;
using BIMCommonUtils.ReportingServices;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

#endregion

namespace EC7.Common.Connectors
{
    #region Settings

    /// <summary>
    /// Represents a generic Geometry of Connectors.
    /// </summary>
    /// <remarks>Geometry is comprised of A1, A2, A3, and A4 parameters. All
    /// exposed as <see cref="Range" /> class.</remarks>
    [Serializable]
    public partial class ConnectorGeometry : Connector, IVerifyAble
    {
        /// <summary>
        /// Represents a value changed event handler signature. Event occurs when
        /// Value of the Geometry is changed.
        /// </summary>
        public delegate void AValueChangedEventHandler(object sender, string propertyName);
        /// <summary>
        /// Represents a min max changed event handler signature. Event occurs when
        /// one or more of MinValue/MaxValue/Step has changed in the Geometry.
        /// </summary>
        public delegate void AMinMaxChangedEventHandler(object sender, string propertyName);
        /// <summary>
        /// Occurs when Value has changed or is about to change. Promotes value change
        /// events in A1, A2, A3, and A4.
        /// </summary>
        public event AValueChangedEventHandler AValueChanged;
        /// <summary>
        /// Occurs when MinValue, MaxValue, or Step of the Geometry has changed or
        /// is about to change. Promotes min/max events in A1, A2, A3, and A4.
        /// </summary>
        public event AMinMaxChangedEventHandler AMinMaxChanged;

        /// <summary>
        /// Gets or sets a value that specifies whether the current node in the tree is
        /// a master component or not.
        /// </summary>
        public bool MasterComponent
        {
            get
            {
                return _masterComponent;
            }
            set
            {
                _masterComponent = value;
                // Notify as changed.
                NotifyPropertyChanged("MasterComponent");
            }
        }
        private bool _masterComponent;
        /// <summary>
        /// Gets or sets the A1 element of the geometry.
        /// </summary>
        public virtual Range A1
        {
            get { return _a1; }
            set
            {
                _a1 = value;
                // Notify as changed.
                NotifyPropertyChanged("A1");
            }
        }
        private Range _a1;
        /// <summary>
        /// Gets or sets the A2 element of the geometry.
        /// </summary>
        public virtual Range A2
        {
            get { return _a2; }
            set
            {
                _a2 = value;
                // Notify as changed.
                NotifyPropertyChanged("A2");
            }
        }
        private Range _a2;
        /// <summary>
        /// Gets or sets the A3 element of the geometry.
        /// </summary>
        public virtual Range A3
        {
            get { return _a3; }
            set
            {
                _a3 = value;
                // Notify as changed.
                NotifyPropertyChanged("A3");
            }
        }
        private Range _a3;
        /// <summary>
        /// Gets or sets the A4 element of the geometry.
        /// </summary>
        public virtual Range A4
        {
            get { return _a4; }
            set
            {
                _a4 = value;
                // Notify as changed.
                NotifyPropertyChanged("A4");
            }
        }
        private Range _a4;

        /// <summary>
        /// Suffix that keeps the report keys of several geometries apart in one parser.
        /// </summary>
        public string ElementIndex { get; set; }

        /// <summary>
        /// Creates instance of ConnectorGeometry.
        /// </summary>
        public ConnectorGeometry(string elementIndex)
            : this(elementIndex, false)
        {
        }

        /// <summary>
        /// Adds events to the A1, A2, A3, and A4 parameters of the
        /// Geometry.
        /// </summary>
        protected virtual void AddEvents()
        {
            // Only the four ranges present when this runs are subscribed. Ranges assigned later
            // through A1–A4 get no handler unless this is called again, and each extra call adds
            // one more subscription per range. A1–A4 must be non-null here.
            A1.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
            A2.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
            A3.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
            A4.PropertyChanged += new PropertyChangedEventHandler(Ax_PropertyChanged);
        }

        public bool EnableAxEvent { set { _enableAxEvent = value; } }
        /// <summary>
        /// Defaults to false, so AValueChanged is not raised until EnableAxEvent is set to true.
        /// There is no getter.
        /// </summary>
        private bool _enableAxEvent;

        /// <summary>
        /// Gets fired each time a parameter's value or min/max properties are changed.
        /// </summary> 
        /// <param name="sender">Sender of the object.</param>
        /// <param name="e">Event arguement.</param>
        protected void Ax_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Stays null when the sender is not a Range; only the value branch checks for that.
            Range axRange = sender as Range;
            // Promote events.
            if (e.PropertyName != "Value")
            {
                if (AMinMaxChanged != null)
                {
                    // The argument is the range's name, not the property name, so handlers learn
                    // which of A1–A4 changed.
                    AMinMaxChanged(this, axRange.RangeName);
                }
            }
            else if (_enableAxEvent == true)
            {
                if (AValueChanged != null && e.PropertyName == "Value" && axRange != null)
                {
                    AValueChanged(this, axRange.RangeName);
                }
            }

        }

        /// <summary>
        /// Leaves all values unchanged.
        /// </summary>
        public void SetDefaults()
        {
        }

        /// <summary>
        /// Prepare connector geometry fot report
        /// </summary>
        public virtual void PrepareReportParameters(IParserParameters parser, string paramer)
        {
            // Each report key is the range name, an optional "max" or "min", the ElementIndex and
            // "_". For example, ElementIndex "2" gives "A1max2_", "A1min2_" and "A1" + "2_". A
            // null ElementIndex is concatenated as empty, which gives "A1max_". Values are
            // converted to S.ElementSectionUnit for display.
            parser["A1max" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A1.MaxValue, S.ElementSectionUnit).ToString();
            parser["A1min" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A1.MinValue, S.ElementSectionUnit).ToString();
            parser["A1" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A1.Value, S.ElementSectionUnit).ToString();
            parser["A2max" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A2.MaxValue, S.ElementSectionUnit).ToString();
            parser["A2min" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A2.MinValue, S.ElementSectionUnit).ToString();
            parser["A2" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A2.Value, S.ElementSectionUnit).ToString();
            parser["A3max" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A3.MaxValue, S.ElementSectionUnit).ToString();
            parser["A3min" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A3.MinValue, S.ElementSectionUnit).ToString();
            parser["A3" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A3.Value, S.ElementSectionUnit).ToString();
            parser["A4max" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A4.MaxValue, S.ElementSectionUnit).ToString();
            parser["A4min" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A4.MinValue, S.ElementSectionUnit).ToString();
            parser["A4" + ElementIndex + "_"] = UnitsHelper.GetDisplay(this.A4.Value, S.ElementSectionUnit).ToString();
        }

        /// <summary>
        /// Gets the object data using the passed object-stream alone.
        /// </summary>
        /// <param name="info">The serialization info object.</param>
        /// <param name="context">The streaming context object.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first. The key names below must match the ones read back
            // when the object is deserialized.
            base.GetObjectData(info, context);
            info.AddValue("ElementIndex", ElementIndex);
            info.AddValue("MasterComponent", MasterComponent);
            // The validation switches are saved so that a restored geometry validates the same
            // way.
            info.AddValue("ValidateA3", this.ValidateA3);
            info.AddValue("Validate", this.Validate);
            // The ranges are written through Utils.Serialize under their property names.
            Utils.Serialize(info, context, "A1", A1);
            Utils.Serialize(info, context, "A2", A2);
            Utils.Serialize(info, context, "A3", A3);
            Utils.Serialize(info, context, "A4", A4);
        }

        public bool ValidateA3
        {
            get
            {
                return _validateA3;
            }
            set
            {
                _validateA3 = value;
                // Notify as changed.
                NotifyPropertyChanged("ValidateA3");
            }
        }
        /// <summary>
        /// Defaults to true, so A3 is checked unless it is turned off.
        /// </summary>
        private bool _validateA3 = true;

        public bool Validate
        {
            get
            {
                return _validate;
            }
            set
            {
                _validate = value;
                // Notify as changed.
                NotifyPropertyChanged("Validate");
            }
        }
        /// <summary>
        /// Defaults to true, so IsValid checks the ranges unless it is turned off.
        /// </summary>
        private bool _validate = true;

        /// <summary>
        /// Inherited from <see cref="IVerifyAble" />. Verifies that both
        /// ConnectorGeometry and parameters are valid or not. For current class
        /// this method returns valid if A1, A2, and A4 are valid, and A3 too
        /// when ValidateA3 is set.
        /// </summary>
        public virtual bool IsValid()
        {
            bool isvalid;
            // When Validate is false, the geometry counts as valid no matter what the ranges
            // contain.
            if (Validate == true)
            {
                // The single & evaluates every range's IsValid, with no short-circuit. For
                // example, A1 invalid with A2 and A4 valid gives false. A3 is only included when
                // ValidateA3 is true.
                isvalid = A1.IsValid & A2.IsValid & A4.IsValid;
                if (ValidateA3)
                    isvalid &= A3.IsValid;
                return isvalid;
            }
            else
                return true;
        }
    }

    #endregion
}
