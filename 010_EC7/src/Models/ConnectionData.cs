namespace EC7.Models
{
	using BIMCommonUtils.Logger;
	using EC7.Common;
	using EC7.Common.Connectors;
	using EC7.Common.Elements;
	using EC7.Common.Forces;
	using EC7.Common.Results;
	using EC7.Enums;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	/// <summary>
	/// Container class for all connection data necessary for modeling, calculations and initial report generation
	/// </summary>
	[Serializable]
	public class ConnectionData : NotifyObject, ISerializable
	{
		/// <summary>
		/// Delegate of the method that attaches recalculation to value change handlers
		/// </summary>
		/// <param name="propertyName">Changed value</param>
		public delegate void ConnectionGeometrySynchronizationDelegate(object sender, string propertyName);

		/// <summary>
		/// Delegate of the method that attaches recalculation to value change handlers
		/// </summary>
		protected delegate void CalculationsChanged();

		/// <summary>
		/// Delegate of modified event which is raised whenever one of element's property has been changed
		/// </summary>
		public delegate void ConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of modified event which is raised whenever one of forces' property has been changed
		/// </summary>
		public delegate void ForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of modified event which is raised whenever one of element's property has been changed
		/// </summary>
		public delegate void GeneralElementInformationPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of modified event which is raised whenever N value has been changed
		/// </summary>
		/// <param name="data">ConnectionGeneral class instance = sender</param>
		public delegate void ConnectionGeneralNValueChanged(object data, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of modified event which is raised whenever one of element's property has been changed
		/// </summary>
		public delegate void OnConnectionGeneralPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of the method that recalculates connectors solution
		/// </summary>
		public delegate void ConnectionGeometryGeometryConditionsChanged(object sender, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of the event that is raised whenever connection is recalculated
		/// </summary>
		public delegate void ConnectionRecalculated(ConnectionData data, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of modified event which is raised whenever one of element's property has been changed
		/// </summary>
		public delegate void ConnectionTypePropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of modified event which is raised whenever A value has been changed
		/// </summary>
		/// <param name="data">ConnectionGeometryCollection class instance = sender</param>
		public delegate void ConnectorsGeometryCollectionAValueChanged(object data, int ConnectionIdentifier);

		/// <summary>
		/// Delegate of parent connection changed event
		/// </summary>
		public delegate void ParentConnectionChanged();

		/// <summary>
		/// Delegate of modified event which is raised whenever ResultElement property has been changed
		/// </summary>
		public delegate void ResultElementModified(object sender, int ConnectionIdentifier);

		private int _connectionIdentifier;
		/// <summary>
		/// ConnectionInputData identifier
		/// </summary>
		public int ConnectionIdentifier
		{
			get { return this._connectionIdentifier; }
			set { this._connectionIdentifier = value; }
		}

		/// <summary>
		/// Parent connection changed event
		/// </summary>
		public event ParentConnectionChanged OnParentConnectionChanged;


        private ElementGeneral _generalElementInformation;
        /// <summary>
		/// Connections elements are derived from ElementGeneral
		/// </summary>
		public ElementGeneral GeneralElementInformation
		{
			get { return this._generalElementInformation; }
			set { this._generalElementInformation = value;}
		}

		private List<Element> _elements;
		/// <summary>
		/// Elements of calculated connection
		/// </summary>
		public List<Element> Elements
		{
			get { return this._elements; }
			set { this._elements = value; }
		}

		private InternalForces _forces;
		/// <summary>
		/// Forces of calculated connection
		/// </summary>
		public InternalForces Forces
		{
			get { return this._forces; }
			set { this._forces = value; }
		}

		private PileCapsGeneral _connectionGeneral;
		/// <summary>
		/// General parameters responsible for setting and joint dimensions
		/// </summary>
		public PileCapsGeneral ConnectionGeneral
		{
			get { return this._connectionGeneral; }
			set { this._connectionGeneral = value; }
		}

		private ConnectorType _connectionType;
		/// <summary>
		/// Object that reflects active bolts of calculated connection
		/// </summary>
		public ConnectorType ConnectionType
		{
			get { return this._connectionType; }
			set { this._connectionType = value; }
		}

		private ConnectorsGeometryCollection _connectionGeometry;
		/// <summary>
		/// Object that stores connecting materials dimensions
		/// </summary>
		public ConnectorsGeometryCollection ConnectionGeometry
		{
			get { return this._connectionGeometry; }
			set { this._connectionGeometry = value; }
		}

		private GeneralResults _results;
		/// <summary>
		/// Object that stores calculation results
		/// </summary>
		public GeneralResults Results
		{
			get { return this._results; }
			set { this._results = value; }
		}

		private bool _setDefaultValues;
		/// <summary>
		/// Indicates that input parameter classes should contain default values
		/// </summary>
		public bool SetDefaultValues
		{
			get { return this._setDefaultValues; }
			set { this._setDefaultValues = value; }
		}


        /// <summary>
		/// Enables calculations after event invoke
		/// </summary>
		public bool EnableCalculationsEvent = true;

		/// <summary>
		/// Calculation class container instance
		/// </summary>
		protected BaseCalculations calculations;
		/// <summary>
		/// Calculation class container instance
		/// </summary>
		public BaseCalculations Calculations
		{
			get { return this.calculations; }
			set
			{
				this.calculations = value;
				// Setting the property raises OnCalculationsChanged only when
				// EnableCalculationsEvent is on; Initialize assigns the field directly, so
				// construction never raises it.
				if (this.EnableCalculationsEvent && OnCalculationsChanged != null)
				{
					this.OnCalculationsChanged();
				}
			}
		}

		/// <summary>
		/// On value changed event
		/// </summary>
		protected event CalculationsChanged OnCalculationsChanged;

		private string _invocationModule;

		private EventMethodName _invocationMethod;

		private string _propertyChangeProcessing;

		/// <summary>
		/// Raised whenever one of element's property has been changed
		/// </summary>
		public event ConnectionElementPropertyChanged OnConnectionElementPropertyChanged;

		/// <summary>
		/// Raised whenever one of forces' property has been changed
		/// </summary>
		public event ForcesElementPropertyChanged OnForcesElementPropertyChanged;

		/// <summary>
		/// Raised whenever one of general element information property has been changed
		/// </summary>
		public event GeneralElementInformationPropertyChanged OnGeneralElementInformationPropertyChanged;

		/// <summary>
		/// Raised whenever one of connection type property has been changed
		/// </summary>
		public event ConnectionTypePropertyChanged OnConnectionTypePropertyChanged;

		/// <summary>
		/// Raised whenever ResultElement property has been changed
		/// </summary>
		public event ResultElementModified OnResultElementModified;

		/// <summary>
		/// Raised whenever one of connection general property has been changed
		/// </summary>
		public event OnConnectionGeneralPropertyChanged ConnectionGeneralPropertyChanged;

		/// <summary>
		/// Raised whenever connectors geometry conditions have been changed
		/// </summary>
		public event ConnectionGeometryGeometryConditionsChanged OnConnectionGeometryGeometryConditionsChanged;

		/// <summary>
		/// Raised whenever connection is recalculated
		/// </summary>
		public event ConnectionRecalculated OnConnectionRecalculated;

		/// <summary>
		/// Raised whenever A value has been changed
		/// </summary>
		public event ConnectorsGeometryCollectionAValueChanged OnConnectorsGeometryCollectionAValueChanged;

		/// <summary>
		/// Raised whenever N value has been changed
		/// </summary>
		public event ConnectionGeneralNValueChanged OnConnectionGeneralNValueChanged;

		/// <summary>
		/// Defines which property has cause all recalculations
		/// </summary>
		protected enum EventMethodName
		{
			/// <summary>
			/// Specifies that the ConnectionGeneral_PropertyChanged caused the recalculations
			/// </summary>
			ConnectionGeneral_PropertyChanged,
			/// <summary>
			/// Specifies that the forces_PropertyChanged caused the recalculations
			/// </summary>
			forces_PropertyChanged,
			/// <summary>
			/// Specifies that the ConnectionType_PropertyChanged caused the recalculations
			/// </summary>
			ConnectionType_PropertyChanged,
			/// <summary>
			/// Specifies that the GeneralElementInformation_PropertyChanged caused the recalculations
			/// </summary>
			GeneralElementInformation_PropertyChanged,
			/// <summary>
			/// Specifies that the connectionElement_PropertyChanged caused the recalculations
			/// </summary>
			connectionElement_PropertyChanged,
			/// <summary>
			/// Specifies that the element_PropertyChanged caused the recalculations
			/// </summary>
			element_PropertyChanged,
			/// <summary>
			/// Specifies that the ConnectionGeometry_GeometryConditionsChanged caused the recalculations
			/// </summary>
			ConnectionGeometry_GeometryConditionsChanged,
			/// <summary>
			/// Specifies that the connectionGeneral_NValueChanged caused the recalculations
			/// </summary>
			connectionGeneral_NValueChanged
		}

		/// <summary>
		/// Initializes container's data
		/// </summary>
		protected virtual void Initialize()
		{
			this._connectionType = new ConnectorType();
			this.calculations = new BaseCalculations();
			this._elements = new List<Element>();
			this._generalElementInformation = new ElementGeneral();
			this._forces = new InternalForces();
			// Forces start with one force pair so code reading NVForces finds an entry on a fresh
			// connection.
			this._forces.NVForces.Add(new ForcesPair(0));
			this._results = new GeneralResults();
			this._connectionGeneral = new PileCapsGeneral();
			this.OnCalculationsChanged += new CalculationsChanged(this.ConnectionData_OnCalculationsChanged);
		}
		virtual protected void ConnectionData_OnCalculationsChanged()
		{
		}

		/// <summary>
		/// Initializes necessary components after deserialization
		/// </summary>
		public virtual void InitializeCommonEvents()
		{
			// Default values are restored on every part before events are attached, so restoring
			// them raises no recalculation.
			this._generalElementInformation.SetDefaultValues();
			foreach (Element element in this.Elements)
			{
				element.SetDefaultValues();
			}
			this._forces.SetDefaultValues();
			this._connectionType.SetDefaultValues();
			this._connectionGeneral.SetDefaultValues();
			foreach(ConnectorGeometry geometry in this.ConnectionGeometry)
			{
				geometry.SetDefaultValues();
			}
			// Handlers are attached only here, so a connection that never calls this or
			// AttachEvents does not react to changes of its parts.
			this.AttachEvents();
		}

		/// <summary>
		/// Attaches recalculation to value change handlers
		/// </summary>
		public virtual void AttachEvents()
		{
			this._connectionGeneral.NValueChanged += new PileCapsGeneral.NValueChangedEventHandler(this._connectionGeneral_NValueChanged);
			this.Results.OnResultElementModified += new EC7.Common.Results.GeneralResults.ResultElementModified(this.Results_OnResultElementModified);
			this._forces.OnKmodElementChanged += this._forces_OnKmodElementChanged;
			//Adding events to all elements in the collection
			foreach (Element element in this.Elements)
			{
				element.PropertyChanged += new PropertyChangedEventHandler(this.element_PropertyChanged);
			}
			this._connectionType.PropertyChanged += new PropertyChangedEventHandler(this.ConnectionType_PropertyChanged);
			foreach (ConnectorGeometry connectionGeometry in this.ConnectionGeometry)
			{
				connectionGeometry.PropertyChanged += new PropertyChangedEventHandler(this.connectionElement_PropertyChanged);
			}
			this._forces.PropertyChanged += new PropertyChangedEventHandler(this._forces_PropertyChanged);
			this._generalElementInformation.PropertyChanged += new PropertyChangedEventHandler(this.GeneralElementInformation_PropertyChanged);
			this._connectionGeneral.PropertyChanged += new PropertyChangedEventHandler(this.ConnectionGeneral_PropertyChanged);
		}

		/// <summary>
		/// Activated when value of one of properties of element situated in GeneralData tab changes
		/// </summary>
		/// <param name="sender">Element that has changed</param>
		/// <param name="e">Event</param>
		virtual protected void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PreEventAction(e.PropertyName, ConnectionData.EventMethodName.GeneralElementInformation_PropertyChanged, global::ba.a(6280));
			string propertyName = e.PropertyName;
			if(propertyName!=null)
			{
				if (propertyName==global::ba.a(6312))
				{
					// Index 0 and 1 are assumed to exist in Elements; a list with fewer entries
					// throws here.
					this.CalculateKl(this.Elements[0] as BaseTimberElement);
				}
				else if (propertyName==global::ba.a(6322))
				{
					this.CalculateKl(this.Elements[1] as BaseTimberElement);
				}
			}

			if (this.OnGeneralElementInformationPropertyChanged != null)
			{
				this.OnGeneralElementInformationPropertyChanged.Invoke(sender, e, this.ConnectionIdentifier);
			}
			PostEventAction(e.PropertyName, ConnectionData.EventMethodName.GeneralElementInformation_PropertyChanged, global::ba.a(6332));
		}

		/// <summary>
		/// Activated when value of one of properties of ConnectionType class changes
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="e">Event</param>
		virtual protected void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			PreEventAction(e.PropertyName, ConnectionData.EventMethodName.ConnectionType_PropertyChanged, global::ba.a(6364));
			if (this.OnConnectionTypePropertyChanged != null)
			{
				this.OnConnectionTypePropertyChanged.Invoke(sender, e, this.ConnectionIdentifier);
			}
			PostEventAction(e.PropertyName, ConnectionData.EventMethodName.ConnectionType_PropertyChanged, global::ba.a(6468));
		}

		/// <summary>
		/// Activated when ResultElement class property has been modified
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="propertyName">Name of the changed property</param>
		virtual protected void Results_OnResultElementModified(object sender, string propertyName)
		{
			this.NotifyOnResultElementModified(sender, ConnectionIdentifier);
		}

		/// <summary>
		/// Notifies for modified object
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		protected void NotifyOnResultElementModified(object sender, int ConnectionIdentifier)
		{
			if (this.OnResultElementModified != null)
			{
				this.OnResultElementModified.Invoke(sender, ConnectionIdentifier);
			}
		}

		/// <summary>
		/// Activated when value of one of properties of ConnectionGeneral class changes
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="e">Event</param>
		virtual protected void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			string propertyArg = e.PropertyName;
			this.PreEventAction(propertyArg, ConnectionData.EventMethodName.ConnectionGeneral_PropertyChanged, global::ba.a(6538));
			if (ConnectionGeneralPropertyChanged != null)
			{
				this.ConnectionGeneralPropertyChanged.Invoke(sender, e, this.ConnectionIdentifier);
			}
			this.PostEventAction(propertyArg, ConnectionData.EventMethodName.ConnectionGeneral_PropertyChanged, global::ba.a(6588));
		}

		/// <summary>
		/// Precedes recalculation method running by setting invocation parameters
		/// </summary>
		/// <param name="propertyName">The name of the property</param>
		/// <param name="invocationMethod">The name of the method that recalculates the connection</param>
		/// <param name="invocationModule">The name of the connection type</param>
		protected void PreEventAction(string propertyName, EventMethodName invocationMethod, string invocationModule)
		{
			// A new recalculation cycle is claimed only when no other change is being processed
			// and both recalculation flags are set; nested change events raised while one is
			// running leave the recorded trigger untouched.
			if (string.Empty == this._propertyChangeProcessing && this.startRecalculationMechanism & this.enableAfterChangeCalculations)
			{
				this._invocationModule = invocationModule;
				this._propertyChangeProcessing = propertyName;
				this._invocationMethod = invocationMethod;
			}
		}

		/// <summary>
		/// Activated after recalculation has stopped
		/// </summary>
		/// <param name="propertyName">The name of the property</param>
		/// <param name="invocationMethod">The name of the method that recalculates the connection</param>
		/// <param name="invocationModule">The name of the connection type</param>
		protected void PostEventAction(string propertyName, EventMethodName invocationMethod, string invocationModule)
		{
			// Only the handler call that opened the cycle may close it: property name, handler and
			// module text must all match what PreEventAction recorded, so nested events return
			// here without recalculating.
			if (propertyName != this._propertyChangeProcessing)
			{
				return;
			}
			if (!this._invocationMethod.Equals(invocationMethod))
			{
				return;
			}
			if (this._invocationModule != invocationModule)
			{
				return;
			}
			if (!this.startRecalculationMechanism)
			{
				return;
			}
			if (!this.enableAfterChangeCalculations)
			{
				return;
			}
			// The recalculation runs before the marker is reset, so changes raised during
			// Recalculate still see a cycle in progress and cannot start a second one.
			this.RecalculateAfterChange();
			// Resetting to empty reopens PreEventAction for the next change; if
			// RecalculateAfterChange throws, the marker stays set and later cycles are not
			// claimed.
			this._propertyChangeProcessing = string.Empty;
		}

		/// <summary>
		/// Activated when value of one of properties of ConnectorsGeometryCollection class changes
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="propertyName">Name of the changed property</param>
		protected void ConnectorsGeometryCollection_AValueChanged(object sender, string propertyName)
		{
			ConnectorGeometry connectorGeometry = sender as ConnectorGeometry;
			if (connectorGeometry != null)
			{
				// The A-value event of this geometry is switched off while dependent spacings are
				// rewritten, so setting A3, A32, A4 or A42 below does not re-enter this handler.
				connectorGeometry.EnableAxEvent = false;
				this.SynchronizeMasterGeometry(connectorGeometry, propertyName);
				this.SynchronizeGeometryWithOtherGeometryTabs(connectorGeometry, propertyName);
				// Geometry conditions are processed after both synchronization steps, so the
				// recalculation sees the already adjusted spacings.
				this.ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);
				connectorGeometry.EnableAxEvent = true;
				// Locations are computed after the A-event is switched back on; the cast fails if
				// the calculation returns another collection type.
				ConnectorLocationsCollection locations = (ConnectorLocationsCollection)this.calculations.CalculateConnectorsLocations(this);
				if (this.ConnectionType.Locations != null)
				{
					this.ConnectionType.Locations.AddCollection(locations);
					// N is written back without notification so that the active location count
					// does not raise NValueChanged and recompute the locations again.
					this.ConnectionGeneral.SetNvalueWithoutNotification((double)this.ConnectionType.Locations.ActiveCount());
				}
			}
			if (this.OnConnectorsGeometryCollectionAValueChanged != null)
			{
				this.OnConnectorsGeometryCollectionAValueChanged.Invoke(sender, ConnectionIdentifier);
			}
		}

		/// <summary>
		/// Activated when dependent connector paramters change
		/// </summary>
		/// <param name="sender">Changed object</param>
		/// <param name="propertyName">Name of the changed property</param>
		virtual protected void SynchronizeMasterGeometry(ConnectorGeometry sender, string propertyName)
		{
			CommonPlateConnectorGeometry connectorGeometry = sender as CommonPlateConnectorGeometry;
			StraightElementGeneral elementGeneral = this.GeneralElementInformation as StraightElementGeneral;
			double value;
			double range;
			if (connectorGeometry == null)
			{
				return;
			}
			if (propertyName == global::ba.a(6620))
			{
				// The count of gaps is one less than the connector count, held to at least 1 so a
				// single connector does not divide or multiply by zero; with N2 = 4, three gaps
				// are used.
				value = this.ConnectionGeneral.N2.Value - 1;
				if (value < 1)
					value = 1;
				// The length left over after the inner spacings is split between both end
				// distances; for example Lz = 300 and A1 = 60 with three gaps leave 120, giving A3
				// = 60 and A32 = 60.
				range = elementGeneral.Lz - connectorGeometry.A1.Value * value;
				connectorGeometry.A3.Value = range / 2.0;
				// A32 takes the remainder rather than a second half, so A3 + A32 always equals the
				// leftover range exactly.
				connectorGeometry.A32.Value = range - connectorGeometry.A3.Value;
			}
			if (propertyName == global::ba.a(6628))
			{
				value = this.ConnectionGeneral.N1.Value - 1;
				if (value < 1)
					value = 1;
				// The edge distance is computed on the lower element and the distance on the
				// higher one is offset by half the height difference, keeping both connector
				// groups centred; with H 200 and 240, N1 = 3 and A2 = 50, A4 = 50 and A42 = 70.
				if (this.Elements[0].H < this.Elements[1].H)
				{
					connectorGeometry.A4.Value = (this.Elements[0].H - value * connectorGeometry.A2.Value) / 2.0;
					connectorGeometry.A42.Value = connectorGeometry.A4.Value + (this.Elements[1].H - this.Elements[0].H) / 2.0;
				}
				else
				{
					connectorGeometry.A42.Value = (this.Elements[1].H - value * connectorGeometry.A2.Value) / 2.0;
					connectorGeometry.A4.Value = connectorGeometry.A42.Value + (this.Elements[0].H - this.Elements[1].H) / 2.0;
				}
			}
			if (propertyName == global::ba.a(6636))
			{
				value = this.ConnectionGeneral.N2.Value - 1;
				if (value < 1)
					value = 1;
				range = elementGeneral.Lz - connectorGeometry.A1.Value * value;
				// Only the opposite end distance is adjusted, so the value just edited stays as
				// entered and the sum still fills the range.
				connectorGeometry.A32.Value = range - connectorGeometry.A3.Value;
			}
			if (propertyName == global::ba.a(6644))
			{
				value = this.ConnectionGeneral.N2.Value - 1;
				if (value < 1)
					value = 1;
				range = elementGeneral.Lz - connectorGeometry.A1.Value * value;
				connectorGeometry.A3.Value = range - connectorGeometry.A32.Value;
			}
			if (propertyName == global::ba.a(6654))
			{
				value = this.ConnectionGeneral.N1.Value - 1;
				if (value < 1)
					value = 1;
				// The inner spacing is derived from the edited edge distance so the connector rows
				// fill the first element's height; the second element's edge distance follows by
				// the same half-difference offset.
				connectorGeometry.A2.Value = (this.Elements[0].H - 2 * connectorGeometry.A4.Value) / value;
				connectorGeometry.A42.Value = connectorGeometry.A4.Value + (this.Elements[1].H - this.Elements[0].H) / 2.0;
			}
			if (propertyName == global::ba.a(6662))
			{
				value = this.ConnectionGeneral.N1.Value - 1;
				if (value < 1)
					value = 1;
				// Mirror of the branch above, driven by the second element's height and edge
				// distance.
				connectorGeometry.A2.Value = (this.Elements[1].H - 2 * connectorGeometry.A42.Value) / value;
				connectorGeometry.A4.Value = connectorGeometry.A42.Value + (this.Elements[0].H - this.Elements[1].H) / 2.0;
			}
		}

		/// <summary>
		/// Activated when dependent connector paramters change
		/// </summary>
		/// <param name="sender">Changed object</param>
		/// <param name="propertyName">Name of the changed property</param>
		virtual protected void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
		{

		}

		/// <summary>
		/// Activated when value of one of properties of forces class changes
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="e">Event</param>
		virtual protected void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.PreEventAction(e.PropertyName, ConnectionData.EventMethodName.forces_PropertyChanged, global::ba.a(6672));
			if (this.OnForcesElementPropertyChanged != null)
			{
				this.OnForcesElementPropertyChanged.Invoke(sender, e, this.ConnectionIdentifier);
			}
			this.PostEventAction(e.PropertyName, ConnectionData.EventMethodName.forces_PropertyChanged, global::ba.a(6832));
		}

		/// <summary>
		/// Activated when value of one of properties of element changes
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="e">Event</param>
		virtual protected void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.PreEventAction(e.PropertyName, ConnectionData.EventMethodName.connectionElement_PropertyChanged, global::ba.a(6864));
			if (this.OnConnectionElementPropertyChanged != null)
			{
				this.OnConnectionElementPropertyChanged.Invoke(sender, e, this.ConnectionIdentifier);
			}
			this.PostEventAction(e.PropertyName, ConnectionData.EventMethodName.connectionElement_PropertyChanged, global::ba.a(6896));
		}

		/// <summary>
		/// Enables recalculations after a property change
		/// </summary>
		protected bool enableAfterChangeCalculations;

		/// <summary>
		/// Indicates that the recalculation mechanism has been started
		/// </summary>
		protected bool startRecalculationMechanism;

		/// <summary>
		/// Calculates beam buckling length
		/// </summary>
		/// <param name="el">Object with the defined buckling length</param>
		public void CalculateKl(BaseTimberElement el)
        {
        }

		/// <summary>
		/// Calculates timber joint strength
		/// </summary>
		/// <param name="sender">Object for which the value will be calculated</param>
		public void CalculateKh(object sender)
        {
        }

		/// <summary>
		/// Activated when value of one of properties of element changes
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="e">Event</param>
		protected virtual void element_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			BaseTimberElement baseTimberElement;
			TimberElement timberElement;
			this.PreEventAction(e.PropertyName, ConnectionData.EventMethodName.element_PropertyChanged, global::ba.a(6928));
			string propertyName = e.PropertyName;
			if (propertyName != null)
			{
				if (propertyName == global::ba.a(6966) || propertyName == global::ba.a(6978))
				{
					this.CalculateKh(sender);
				}
				else if (propertyName == global::ba.a(6990))
				{
					this.CalculateKl(this.Elements[0] as BaseTimberElement);
				}
				else if (propertyName == global::ba.a(7004))
				{
					this.CalculateKl(this.Elements[1] as BaseTimberElement);
				}
				else if (propertyName == global::ba.a(7018))
				{
					baseTimberElement = sender as BaseTimberElement;
					if (baseTimberElement != null)
					{
						// A material category other than the enum default makes Kl unavailable;
						// the default category computes Kl and makes it available. Either way Kl
						// editing is switched off.
						if (baseTimberElement.MaterialCategory != default(TimberMaterialEnum))
						{
							baseTimberElement.KlAvailable = false;
						}
						else
						{
							this.CalculateKl(baseTimberElement);
							baseTimberElement.KlAvailable = true;
						}
						baseTimberElement.KlEnabled = false;
					}
				}
				else if (propertyName == global::ba.a(7054))
				{
					baseTimberElement = sender as BaseTimberElement;
					// The cast result is not checked, so a sender that is not a BaseTimberElement
					// throws here.
					if (baseTimberElement.KlEnabled)
					{
						this.CalculateKl(baseTimberElement);
					}
				}
				else if (propertyName == global::ba.a(7076))
				{
					timberElement = sender as TimberElement;
					if (timberElement.KhEnabled)
					{
						this.CalculateKh(timberElement);
					}
				}
			}
			if (this.OnConnectionElementPropertyChanged != null)
			{
				this.OnConnectionElementPropertyChanged.Invoke(sender, e, this.ConnectionIdentifier);
			}
			this.PostEventAction(e.PropertyName, ConnectionData.EventMethodName.element_PropertyChanged, global::ba.a(7098));
		}

		/// <summary>
		/// Activated when the load duration or service class of forces has been changed
		/// </summary>
		/// <param name="KlasaUzytkowaniaKonstrukcji">Service class</param>
		/// <param name="KlasaTrwaniaObciazenia">Load duration class</param>
		protected virtual void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia)
		{
		}

		/// <summary>
		/// Recalculates connectors solution
		/// </summary>
		/// <param name="propertyName">Modified property that cause the event execution</param>
		protected virtual void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
		{
			this.PreEventAction(propertyName, ConnectionData.EventMethodName.ConnectionGeometry_GeometryConditionsChanged, global::ba.a(7130));
			if (OnConnectionGeometryGeometryConditionsChanged != null)
			{
				this.OnConnectionGeometryGeometryConditionsChanged.Invoke(sender, this.ConnectionIdentifier);
			}
			this.PostEventAction(propertyName, ConnectionData.EventMethodName.ConnectionGeometry_GeometryConditionsChanged, global::ba.a(7162));
		}

		/// <summary>
		/// Activated when N value has been modified
		/// </summary>
		/// <param name="sender">Object that has changed</param>
		/// <param name="propertyName">Changed value</param>
		protected virtual void _connectionGeneral_NValueChanged(object sender, string propertyName)
		{
			EC7.Common.Connectors.ConnectorLocationsCollection locations;
			PreEventAction(propertyName, ConnectionData.EventMethodName.connectionGeneral_NValueChanged, global::ba.a(7194));
			if (this.ConnectionGeneral.EnableNNotification)
			{
				// Existing locations are dropped before the new set is added, so a changed N never
				// leaves stale positions; a null calculation result leaves the collection empty.
				this.ConnectionType.Locations.Clear();
				locations = (ConnectorLocationsCollection)this.calculations.CalculateConnectorsLocations(this);
				if (locations != null)
				{
					this.ConnectionType.Locations.AddCollection(locations);
					// The stored N is replaced by the number of active locations actually placed,
					// without raising this event again.
					this.ConnectionGeneral.SetNvalueWithoutNotification((double)this.ConnectionType.Locations.ActiveCount());
				}
			}
			if (OnConnectionGeneralNValueChanged != null)
            {
				this.OnConnectionGeneralNValueChanged(sender, this.ConnectionIdentifier);
			}
			PostEventAction(propertyName, ConnectionData.EventMethodName.connectionGeneral_NValueChanged, global::ba.a(7226));
		}

        /// <summary>
        /// Recalculate after change of property
        /// </summary>
        public virtual void RecalculateAfterChange()
        {
			if (enableAfterChangeCalculations & startRecalculationMechanism)
			{
				this.Recalculate();
			}
        }

        /// <summary>
        /// Clear log record
        /// </summary>
        protected void ClearLog(int id)
        {
            BIMCommonUtils.Logger.Logger connectionLogger;
            if (enableAfterChangeCalculations & startRecalculationMechanism)
            {
                connectionLogger = new BIMCommonUtils.Logger.Logger();
                connectionLogger.Clear(true, id);
            }
        }

        /// <summary>
        /// Perform recalculations
        /// </summary>
        public virtual void Recalculate()
        {
            // The log is cleared before the recalculated event fires; ClearLog does nothing until
            // both recalculation flags have been set once.
            ClearLog(ConnectionIdentifier);
            // enableAfterChangeCalculations ends true here, and both flags are true afterwards, so
            // the first explicit Recalculate also arms recalculation after later property changes.
            this.enableAfterChangeCalculations = false;
            this.enableAfterChangeCalculations = true;
            this.startRecalculationMechanism = true;
            if (OnConnectionRecalculated != null)
            {
                this.OnConnectionRecalculated(this, ConnectionIdentifier);
            }
		}

        /// <summary>
        /// Saves data associated with connector
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The identifier is stored as a plain value; all other parts go through the shared
			// serialization helper under their own keys, which reading code has to match.
			info.AddValue(global::ba.a(7258), this.ConnectionIdentifier);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7302), this.Forces);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7318), this.GeneralElementInformation);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7372), this.Elements);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7392), this.ConnectionGeneral);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7426), this.ConnectionType);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7458), this.ConnectionGeometry);
			BIMCommonUtils.Utils.Serialize(info, context, global::ba.a(7498), this.Results);
		}

        /// <summary>
        /// Gets data associated with connections which are needed to perform the necessary calculations
        /// </summary>
        /// <returns>Data needed for calculations</returns>
        public virtual ConnectorLocationsInputData GetConnectorLocationsData()
		{
			ConnectorLocationsInputData clInputData = new ConnectorLocationsInputData();
			clInputData.ConnectionType = this.ConnectionType;
			clInputData.PileCapsGeneral = this.ConnectionGeneral;
			PileSetTypeEnum setType = clInputData.PileCapsGeneral.SetType;
			switch (setType)
			{
			case PileSetTypeEnum.SingleRowReversedStaggered:
				// A reversed staggered single row uses 2·N2 − 1 rows, e.g. N2 = 3 gives 5; other
				// set types leave RowCount at its initial value.
				clInputData.RowCount = this.ConnectionGeneral.N2.Value * (double)2 - (double)1;
				break;
			case PileSetTypeEnum.SingleRow:
				clInputData.RowCount = this.ConnectionGeneral.N2.Value;
				break;
			}
			clInputData.ColumnCount = this.ConnectionGeneral.N1.Value;
			// The padding is a fixed fraction of the full range used by the location calculation.
			clInputData.PaddingAsPartOfFullRange = 0.1;
			return clInputData;
		}
	}
}
