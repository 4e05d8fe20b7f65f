/*
 * Keeps one connection's input model (elements, forces, general data, connector type, connector
 * geometry and results) together with a BaseCalculations object that recomputes derived values
 * when those parts raise change events. Each handler runs its targeted calculation steps and
 * forwards the change to outside subscribers tagged with ConnectionIdentifier. PreEventAction and
 * PostEventAction bracket each handler so that only the outermost change of a cascade triggers a
 * full Recalculate. The expected order of calls is: construct, assign ConnectionGeometry, call
 * InitializeCommonEvents, then call Recalculate once, which switches on recalculation after later
 * changes.
 */
namespace EC7.Models
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    using EC7.Common;
    using EC7.Common.Connectors;
    using EC7.Common.Elements;
    using EC7.Common.Forces;
    using EC7.Common.Results;
    using EC7.Enums;

    using CommonProperties = EC7.CommonProperties;

    #endregion

    /// <summary>
    /// GetObjectData writes only the model parts and the identifier. The handler lists, the
    /// recalculation flags and the Calculations object are therefore not part of the stored data.
    /// </summary>
    [Serializable]
    public class PileCapsData : NotifyObject, ISerializable
    {
        #region Fields

        /// <summary>
        /// Passed as the last argument of every forwarded notification, and used by Recalculate as
        /// the id handed to the log clearing.
        /// </summary>
        private int _connectionIdentifier;
        private ParentConnectionChanged _onParentConnectionChanged;
        /// <summary>
        /// The constructor calls Initialize, which replaces these initial objects, so every new
        /// instance ends up with the objects created there.
        /// </summary>
        private ElementGeneral _generalElementInformation = new ElementGeneral();
        private List<Element> _elements = new List<Element>();
        private InternalForces _forces = new InternalForces();
        private PileCapsGeneral _connectionGeneral = new PileCapsGeneral();
        private ConnectorType _connectionType = new ConnectorType();
        /// <summary>
        /// Has no initializer and Initialize does not set it, so it stays null until assigned.
        /// InitializeCommonEvents and AttachEvents enumerate it, so it must be set before either
        /// runs.
        /// </summary>
        private ConnectorsGeometryCollection _connectionGeometry;
        private GeneralResults _results = new GeneralResults();
        private bool _setDefaultValues;

        /// <summary>
        /// When false, assigning Calculations raises no change event, so the new calculation object
        /// is not asked to CalculateForces.
        /// </summary>
        public bool EnableCalculationsEvent = true;

        protected BaseCalculations calculations;

        /// <summary>
        /// Backing handler list for OnCalculationsChanged. The Calculations setter invokes it
        /// directly after storing the new object.
        /// </summary>
        [NonSerialized] private CalculationsChanged _chanalculationsChanged;

        /// <summary>
        /// Together with InvocationName and InvocationModule, records the change that started the
        /// current cascade. Empty means nothing is recorded, and PostEventAction sets it back to
        /// empty after the recalculation it triggers.
        /// </summary>
        [NonSerialized] private string InvocationMethod = string.Empty;
        [NonSerialized] private EventMethodName InvocationName;
        [NonSerialized] private string InvocationModule;
        [NonSerialized] private ConnectionElementPropertyChanged _onConnectionElementPropertyChanged;
        [NonSerialized] private ForcesElementPropertyChanged _onForcesElementPropertyChanged;
        [NonSerialized] private GeneralElementInformationPropertyChanged _onGeneralElementInformationPropertyChanged;
        [NonSerialized] private ConnectionTypePropertyChanged _onConnectionTypePropertyChanged;
        [NonSerialized] private ResultElementModified _onResultElementModified;
        [NonSerialized] private OnConnectionGeneralPropertyChanged _connectionGeneralPropertyChanged;
        [NonSerialized] private ConnectionGeometryGeometryConditionsChanged _onConnectionGeometryGeometryConditionsChanged;
        [NonSerialized] private ConnectionRecalculated _onConnectionRecalculated;
        [NonSerialized] private ConnectorsGeometryCollectionAValueChanged _onConnectorsGeometryCollectionAValueChanged;

        private ConnectionGeneralNValueChanged _onConnectionGeneralNValueChanged;

        /// <summary>
        /// False while Recalculate runs calculations.Calculate. While it is false, PreEventAction
        /// records nothing, and PostEventAction, RecalculateAfterChange and ClearLog do nothing, so
        /// changes raised by the full calculation do not start another one.
        /// </summary>
        protected bool enableAfterChangeCalculations;
        /// <summary>
        /// Starts false and, in this class, only Recalculate sets it, together with setting
        /// enableAfterChangeCalculations to true. So no change-driven recalculation happens before
        /// the first explicit Recalculate.
        /// </summary>
        protected bool startRecalculationMechanism;

        #endregion

        #region ConnectionIdentifier 
        
        public int ConnectionIdentifier
        {
            get { return this._connectionIdentifier; }

            set { this._connectionIdentifier = value; }
        }

        #endregion //ConnectionIdentifier 

        #region OnParentConnectionChanged 
        
        /// <summary>
        /// Lock-free accessors. Each pass reads the current handler list, builds the combined list,
        /// and publishes it with Interlocked.CompareExchange only if the field still holds the list
        /// that was read. If another thread swapped the field in between, the loop retries with the
        /// newer list. Every other event in the class uses the same pattern.
        /// </summary>
        public event ParentConnectionChanged OnParentConnectionChanged
        {
            add
            {
                ParentConnectionChanged refMyDel1;
                ParentConnectionChanged refMyDel2 = this._onParentConnectionChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ParentConnectionChanged) Delegate.Combine(refMyDel1, value);
                    // CompareExchange returns the value the field held before the call. Equality
                    // with refMyDel1 means this thread's list was stored and the loop ends.
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onParentConnectionChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ParentConnectionChanged refMyDel1;
                ParentConnectionChanged refMyDel2 = this._onParentConnectionChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    // Delegate.Remove drops the last occurrence of value. It returns the list
                    // unchanged when value is absent, so removing a handler that never subscribed
                    // changes nothing.
                    var combinedDel = (ParentConnectionChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onParentConnectionChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }
        
        #endregion //OnParentConnectionChanged 

        #region GeneralElementInformation 
        
        public ElementGeneral GeneralElementInformation
        {
            get { return this._generalElementInformation; }

            set { this._generalElementInformation = value; }
        }
        
        #endregion //GeneralElementInformation 

        #region Elements 
        
        /// <summary>
        /// GeneralElementInformation_PropertyChanged reads index 0 for ld1 and index 1 for ld2, so
        /// the list needs two entries before those properties change.
        /// </summary>
        public List<Element> Elements
        {
            get { return this._elements; }

            set { this._elements = value; }
        }
        
        #endregion //Elements 

        #region Forces 
        
        public InternalForces Forces
        {
            get { return this._forces; }

            set { this._forces = value; }
        }
        
        #endregion //Forces 

        #region ConnectionGeneral 
        
        public PileCapsGeneral ConnectionGeneral
        {
            get { return this._connectionGeneral; }

            set { this._connectionGeneral = value; }
        }
        
        #endregion //ConnectionGeneral 

        #region ConnectionType 
        
        public ConnectorType ConnectionType
        {
            get { return this._connectionType; }

            set { this._connectionType = value; }
        }
        
        #endregion //ConnectionType 

        #region ConnectionGeometry 
        
        public ConnectorsGeometryCollection ConnectionGeometry
        {
            get { return this._connectionGeometry; }

            set { this._connectionGeometry = value; }
        }
        
        #endregion //ConnectionGeometry 

        #region Results 
        
        public GeneralResults Results
        {
            get { return this._results; }

            set { this._results = value; }
        }
        
        #endregion //Results 

        #region SetDefaultValues 
        
        public bool SetDefaultValues
        {
            get { return this._setDefaultValues; }

            set { this._setDefaultValues = value; }
        }
        
        #endregion //SetDefaultValues 

        #region Calculations 
        
        /// <summary>
        /// Replacing the calculation object invokes the OnCalculationsChanged handlers, which
        /// include the one Initialize subscribes. The new object therefore runs CalculateForces on
        /// this instance straight away.
        /// </summary>
        public BaseCalculations Calculations
        {
            get { return this.calculations; }

            set
            {
                this.calculations = value;

                if (this.EnableCalculationsEvent && this._chanalculationsChanged != null)
                {
                    this._chanalculationsChanged();
                }
            }
        }

        /// <summary>
        /// Protected, so only this class and derived classes can subscribe. Initialize adds the
        /// forces handler.
        /// </summary>
        protected event CalculationsChanged OnCalculationsChanged
        {
            add
            {
                CalculationsChanged refMyDel1;
                CalculationsChanged refMyDel2 = this._chanalculationsChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (CalculationsChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._chanalculationsChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                CalculationsChanged refMyDel1;
                CalculationsChanged refMyDel2 = this._chanalculationsChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (CalculationsChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._chanalculationsChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        #endregion //Calculations 

        protected delegate void CalculationsChanged();

        /// <summary>
        /// Builds fresh parts through Initialize. ConnectionGeometry stays null, and no part
        /// handlers are attached until InitializeCommonEvents runs.
        /// </summary>
        public PileCapsData()
        {
            this.Initialize();
        }

        /// <summary>
        /// Assigns the calculations field directly instead of using the Calculations setter, so
        /// construction raises no change event. The handler is also subscribed only after that
        /// assignment.
        /// </summary>
        protected virtual void Initialize()
        {
            this._results = new GeneralResults();
            this._generalElementInformation = new ElementGeneral();
            this._connectionType = new ConnectorType();
            this._elements = new List<Element>();
            this._forces = new InternalForces();
            this.calculations = new BaseCalculations();

            // Forces start with a single NV pair built with the argument 0.
            this._forces.NVForces.Add(new ForcesPair(0));
            // The handler list is not reset here, so each call adds this handler again. After two
            // calls, every Calculations assignment would run CalculateForces twice.
            this.OnCalculationsChanged += this.ConnectionData_OnCalculationsChanged;
            this._connectionGeneral = new PileCapsGeneral();
        }

        /// <summary>
        /// Reads the field, which the setter has already updated, so forces are computed by the
        /// object just assigned.
        /// </summary>
        protected virtual void ConnectionData_OnCalculationsChanged()
        {
            this.calculations.CalculateForces(this);
        }

        /// <summary>
        /// Sets defaults on every part before AttachEvents subscribes to them, so changes made
        /// while setting defaults reach none of this object's handlers and start no calculation.
        /// Calling it again re-applies the defaults and subscribes every handler a second time.
        /// </summary>
        public virtual void InitializeCommonEvents()
        {
            this._generalElementInformation.SetDefaultValues();

            foreach (var element in this.Elements)
            {
                element.SetDefaultValues();
            }

            // Throws NullReferenceException if ConnectionGeometry has not been assigned. An empty
            // collection is simply skipped.
            foreach (var connectionGeometry in this.ConnectionGeometry)
            {
                connectionGeometry.SetDefaultValues();
            }

            this._connectionType.SetDefaultValues();
            this._connectionGeneral.SetDefaultValues();

            this._forces.SetDefaultValues();
            this.AttachEvents();
        }

        /// <summary>
        /// Subscribes to the parts held at the moment of the call. The property setters move no
        /// subscriptions, so a part assigned later is not connected to these handlers, and a
        /// replaced part stays subscribed.
        /// </summary>
        public virtual void AttachEvents()
        {
            this._generalElementInformation.PropertyChanged += this.GeneralElementInformation_PropertyChanged;
            this._forces.OnKmodElementChanged += this._forces_OnKmodElementChanged;
            this._connectionType.PropertyChanged += this.ConnectionType_PropertyChanged;

            // Only entries present now get the handler. Entries added to the collection afterwards
            // are not subscribed by this loop.
            foreach (var connectionGeometry in this.ConnectionGeometry)
            {
                connectionGeometry.PropertyChanged += this.connectionElement_PropertyChanged;
            }

            this._forces.PropertyChanged += this._forces_PropertyChanged;
            this.Results.OnResultElementModified += this.Results_OnResultElementModified;
        }

        /// <summary>
        /// The ld1 and ld2 branches index Elements before calling, so a list that is too short
        /// throws ArgumentOutOfRangeException here. An entry that is not a BaseTimberElement is
        /// passed on as null.
        /// </summary>
        protected virtual void GeneralElementInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.PreEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged);

            if (e.PropertyName == CommonProperties.ld1)
            {
                this.CalculateKl(this.Elements[0] as BaseTimberElement);
            }
            else if (e.PropertyName == CommonProperties.ld2)
            {
                this.CalculateKl(this.Elements[1] as BaseTimberElement);
            }

            // Forwarding happens before PostEventAction, so outside subscribers see the change
            // before any full recalculation it triggers. The other bracketed handlers keep the
            // same order.
            if (this._onGeneralElementInformationPropertyChanged != null)
            {
                this._onGeneralElementInformationPropertyChanged(sender, e, this.ConnectionIdentifier);
            }

            this.PostEventAction(e.PropertyName, EventMethodName.GeneralElementInformation_PropertyChanged);
        }

        /// <summary>
        /// A ConnectionGeometry change recomputes geometry and then connector lengths. A
        /// PileCapsGeneral or N2 change recomputes general cap data and then N. Any other name is
        /// only forwarded, although PostEventAction may still run the full recalculation.
        /// </summary>
        protected virtual void ConnectionType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.PreEventAction(e.PropertyName, EventMethodName.ConnectionType_PropertyChanged);

            if (e.PropertyName == CommonProperties.ConnectionGeometry)
            {
                this.calculations.CalculateGeometry(this);
                this.calculations.CalculateConnectorsLength(this);
            }
            else if (e.PropertyName == CommonProperties.PileCapsGeneral || e.PropertyName == CommonProperties.N2)
            {
                this.calculations.CalculateCapsGeneral(this);
                this.calculations.CalculateN(this);
            }

            if (this._onConnectionTypePropertyChanged != null)
            {
                this._onConnectionTypePropertyChanged(sender, e, this.ConnectionIdentifier);
            }

            this.PostEventAction(e.PropertyName, EventMethodName.ConnectionType_PropertyChanged);
        }

        /// <summary>
        /// Not bracketed by PreEventAction and PostEventAction, so a result edit records no change
        /// of its own. It recomputes at most one element's results.
        /// </summary>
        protected virtual void Results_OnResultElementModified(object sender, string propertyName)
        {
            // A sender that is not ElementResults skips the recalculation but is still forwarded
            // at the end.
            var eresult = sender as ElementResults;

            if (eresult != null)
            {
                // Any exception from either element calculation is caught and discarded. The
                // notification below is raised whether or not the recalculation finished.
                try
                {
                    switch (propertyName)
                    {
                        case CommonProperties.UserDefinedAn:
                            // UserDefinedAn changes recalculate only when the area is user-defined.
                            // The An branch below handles the opposite case. Index "0" selects
                            // element 1, and any other index selects element 2.
                            if (eresult.UserDefinedAn)
                            {
                                if (eresult.Index == "0")
                                {
                                    this.calculations.CalculateEl1Results(this);
                                }
                                else
                                {
                                    this.calculations.CalculateEl2Results(this);
                                }
                            }

                            break;

                        case CommonProperties.An:
                            if (!eresult.UserDefinedAn)
                            {
                                if (eresult.Index == "0")
                                {
                                    this.calculations.CalculateEl1Results(this);
                                }
                                else
                                {
                                    this.calculations.CalculateEl2Results(this);
                                }
                            }

                            break;
                    }
                }
                catch (Exception)
                {
                }
            }

            this.NotifyOnResultElementModified(sender, this.ConnectionIdentifier);
        }

        /// <summary>
        /// Raises OnResultElementModified with the original sender. The parameter shadows the
        /// property of the same name, and the caller passes ConnectionIdentifier.
        /// </summary>
        protected void NotifyOnResultElementModified(object sender, int ConnectionIdentifier)
        {
            if (this._onResultElementModified != null)
            {
                this._onResultElementModified(sender, ConnectionIdentifier);
            }
        }

        /// <summary>
        /// A change of N recomputes geometry before the change is forwarded. Other names are only
        /// forwarded.
        /// </summary>
        protected virtual void ConnectionGeneral_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.PreEventAction(e.PropertyName, EventMethodName.ConnectionGeneral_PropertyChanged);

            if (e.PropertyName == CommonProperties.N)
            {
                this.calculations.CalculateGeometry(this);
            }

            if (this._connectionGeneralPropertyChanged != null)
            {
                this._connectionGeneralPropertyChanged(sender, e, this.ConnectionIdentifier);
            }

            this.PostEventAction(e.PropertyName, EventMethodName.ConnectionGeneral_PropertyChanged);
        }

        /// <summary>
        /// Records only the first change of a cascade. Once InvocationMethod is non-empty, handlers
        /// reached through calculations leave the record alone. Nothing is recorded before the
        /// first Recalculate or while Calculate runs, because both flags must be true.
        /// </summary>
        protected void PreEventAction(string propertyName, EventMethodName invocationMethod, string invocationModule = null)
        {
            if (this.InvocationMethod == string.Empty && this.startRecalculationMechanism && this.enableAfterChangeCalculations)
            {
                this.InvocationModule = invocationModule;
                this.InvocationMethod = propertyName;
                this.InvocationName = invocationMethod;
            }
        }

        /// <summary>
        /// Triggers RecalculateAfterChange only when the property name, handler name and module all
        /// match the record, which happens in the outermost handler. Example: ld1 changes, and the
        /// general-info handler records (ld1, GeneralElementInformation_PropertyChanged, null). A
        /// forces event with another name raised inside it matches nothing. Back in the outer
        /// handler, all three values match, so the full recalculation runs once and the record is
        /// cleared.
        /// </summary>
        protected void PostEventAction(string propertyName, EventMethodName invocationMethod, string invocationModule = null)
        {
            if (propertyName == this.InvocationMethod && this.InvocationName == invocationMethod && this.InvocationModule == invocationModule
                && this.startRecalculationMechanism && this.enableAfterChangeCalculations)
            {
                this.RecalculateAfterChange();
                // Cleared only after RecalculateAfterChange returns. Handlers raised during the
                // recalculation find the record present and cannot start a second one unless they
                // repeat the same property, handler and module.
                this.InvocationMethod = string.Empty;
            }
        }

        /// <summary>
        /// Not bracketed itself, but the geometry-conditions call inside it is. When no outer
        /// change is recorded, the full recalculation runs in that call, before the connector
        /// locations below are recomputed.
        /// </summary>
        protected void ConnectorsGeometryCollection_AValueChanged(object sender, string propertyName)
        {
            var connectorGeometry = sender as ConnectorGeometry;

            if (connectorGeometry != null)
            {
                // EnableAxEvent stays false during synchronization and the geometry-conditions
                // notification. It is set back before the locations are computed.
                connectorGeometry.EnableAxEvent = false;

                this.SynchronizeGeometryWithOtherGeometryTabs(connectorGeometry, propertyName);
                this.ConnectionGeometry_GeometryConditionsChanged(sender, propertyName);

                connectorGeometry.EnableAxEvent = true;

                // These locations are appended without clearing Locations first. The N handler, in
                // contrast, clears Locations before adding.
                var sollutionLocations = this.calculations.CalculateConnectorsLocations(this);

                // When Locations is null, the computed locations are discarded and N is left
                // unchanged. The notification below is raised in every case, including for senders
                // that are not ConnectorGeometry.
                if (this.ConnectionType.Locations != null)
                {
                    this.ConnectionType.Locations.AddCollection(sollutionLocations);
                    // N becomes the count that ActiveCount reports after the append.
                    this.ConnectionGeneral.SetNvalueWithoutNotification(this.ConnectionType.Locations.ActiveCount());
                }
            }

            if (this._onConnectorsGeometryCollectionAValueChanged != null)
            {
                this._onConnectorsGeometryCollectionAValueChanged(sender, this.ConnectionIdentifier);
            }
        }

        /// <summary>
        /// Does nothing in this class. An override is called with the changed geometry while its
        /// EnableAxEvent is false.
        /// </summary>
        protected virtual void SynchronizeGeometryWithOtherGeometryTabs(ConnectorGeometry sender, string propertyName)
        {
        }

        /// <summary>
        /// Any of the seven listed names recomputes geometry. Other names are only forwarded.
        /// </summary>
        protected virtual void _forces_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.PreEventAction(e.PropertyName, EventMethodName.forces_PropertyChanged);

            switch (e.PropertyName)
            {
                case "KlasaUzytkowaniaKonstrukcji":
                case "KlasaTrwaniaObciazenia1":
                case "KlasaTrwaniaObciazenia2":
                case "KlasaTrwaniaObciazenia3":
                case "KlasaTrwaniaObciazenia4":
                case "KlasaTrwaniaObciazenia5":
                case "KlasaTrwaniaObciazenia6":
                    {
                        this.calculations.CalculateGeometry(this);

                        break;
                    }
            }

            if (this._onForcesElementPropertyChanged != null)
            {
                this._onForcesElementPropertyChanged(sender, e, this.ConnectionIdentifier);
            }

            this.PostEventAction(e.PropertyName, EventMethodName.forces_PropertyChanged);
        }

        /// <summary>
        /// Only forwards, but the Pre/Post bracket means an outermost change to a geometry entry
        /// still triggers the full recalculation.
        /// </summary>
        protected virtual void connectionElement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.PreEventAction(e.PropertyName, EventMethodName.connectionElement_PropertyChanged);

            if (this._onConnectionElementPropertyChanged != null)
            {
                this._onConnectionElementPropertyChanged(sender, e, this.ConnectionIdentifier);
            }

            this.PostEventAction(e.PropertyName, EventMethodName.connectionElement_PropertyChanged);
        }

        public void CalculateKl(BaseTimberElement el)
        {
        }

        public void CalculateKh(object sender)
        {
        }

        #region Events

        /// <summary>
        /// Each forwarding delegate except ParentConnectionChanged and
        /// ConnectionGeometrySynchronizationDelegate carries ConnectionIdentifier as its last
        /// argument.
        /// </summary>
        public delegate void ParentConnectionChanged();

        public delegate void ConnectionGeometrySynchronizationDelegate(object sender, string propertyName);

        public delegate void ConnectionElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

        public delegate void ForcesElementPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

        public delegate void GeneralElementInformationPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

        public delegate void ConnectionTypePropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

        public delegate void ResultElementModified(object sender, int ConnectionIdentifier);

        public delegate void OnConnectionGeneralPropertyChanged(object sender, PropertyChangedEventArgs e, int ConnectionIdentifier);

        public delegate void ConnectionGeometryGeometryConditionsChanged(object sender, int ConnectionIdentifier);

        public delegate void ConnectionRecalculated(PileCapsData data, int ConnectionIdentifier);

        public delegate void ConnectorsGeometryCollectionAValueChanged(object data, int ConnectionIdentifier);

        public delegate void ConnectionGeneralNValueChanged(object data, int ConnectionIdentifier);

        public event ConnectionElementPropertyChanged OnConnectionElementPropertyChanged
        {
            add
            {
                ConnectionElementPropertyChanged refMyDel1;
                ConnectionElementPropertyChanged refMyDel2 = this._onConnectionElementPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionElementPropertyChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionElementPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ConnectionElementPropertyChanged refMyDel1;
                ConnectionElementPropertyChanged refMyDel2 = this._onConnectionElementPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionElementPropertyChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionElementPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ForcesElementPropertyChanged OnForcesElementPropertyChanged
        {
            add
            {
                ForcesElementPropertyChanged refMyDel1;
                ForcesElementPropertyChanged refMyDel2 = this._onForcesElementPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ForcesElementPropertyChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onForcesElementPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ForcesElementPropertyChanged refMyDel1;
                ForcesElementPropertyChanged refMyDel2 = this._onForcesElementPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ForcesElementPropertyChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onForcesElementPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event GeneralElementInformationPropertyChanged OnGeneralElementInformationPropertyChanged
        {
            add
            {
                GeneralElementInformationPropertyChanged refMyDel1;
                GeneralElementInformationPropertyChanged refMyDel2 = this._onGeneralElementInformationPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (GeneralElementInformationPropertyChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onGeneralElementInformationPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                GeneralElementInformationPropertyChanged refMyDel1;
                GeneralElementInformationPropertyChanged refMyDel2 = this._onGeneralElementInformationPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (GeneralElementInformationPropertyChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onGeneralElementInformationPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ConnectionTypePropertyChanged OnConnectionTypePropertyChanged
        {
            add
            {
                ConnectionTypePropertyChanged refMyDel1;
                ConnectionTypePropertyChanged refMyDel2 = this._onConnectionTypePropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionTypePropertyChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionTypePropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ConnectionTypePropertyChanged refMyDel1;
                ConnectionTypePropertyChanged refMyDel2 = this._onConnectionTypePropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionTypePropertyChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionTypePropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ResultElementModified OnResultElementModified
        {
            add
            {
                ResultElementModified refMyDel1;
                ResultElementModified refMyDel2 = this._onResultElementModified;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ResultElementModified)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onResultElementModified, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ResultElementModified refMyDel1;
                ResultElementModified refMyDel2 = this._onResultElementModified;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ResultElementModified)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onResultElementModified, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event OnConnectionGeneralPropertyChanged ConnectionGeneralPropertyChanged
        {
            add
            {
                OnConnectionGeneralPropertyChanged refMyDel1;
                OnConnectionGeneralPropertyChanged refMyDel2 = this._connectionGeneralPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (OnConnectionGeneralPropertyChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._connectionGeneralPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                OnConnectionGeneralPropertyChanged refMyDel1;
                OnConnectionGeneralPropertyChanged refMyDel2 = this._connectionGeneralPropertyChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (OnConnectionGeneralPropertyChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._connectionGeneralPropertyChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ConnectionGeometryGeometryConditionsChanged OnConnectionGeometryGeometryConditionsChanged
        {
            add
            {
                ConnectionGeometryGeometryConditionsChanged refMyDel1;
                ConnectionGeometryGeometryConditionsChanged refMyDel2 = this._onConnectionGeometryGeometryConditionsChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionGeometryGeometryConditionsChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionGeometryGeometryConditionsChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ConnectionGeometryGeometryConditionsChanged refMyDel1;
                ConnectionGeometryGeometryConditionsChanged refMyDel2 = this._onConnectionGeometryGeometryConditionsChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionGeometryGeometryConditionsChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionGeometryGeometryConditionsChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ConnectionRecalculated OnConnectionRecalculated
        {
            add
            {
                ConnectionRecalculated refMyDel1;
                ConnectionRecalculated refMyDel2 = this._onConnectionRecalculated;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionRecalculated)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionRecalculated, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ConnectionRecalculated refMyDel1;
                ConnectionRecalculated refMyDel2 = this._onConnectionRecalculated;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionRecalculated)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionRecalculated, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ConnectorsGeometryCollectionAValueChanged OnConnectorsGeometryCollectionAValueChanged
        {
            add
            {
                ConnectorsGeometryCollectionAValueChanged refMyDel1;
                ConnectorsGeometryCollectionAValueChanged refMyDel2 = this._onConnectorsGeometryCollectionAValueChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectorsGeometryCollectionAValueChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectorsGeometryCollectionAValueChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ConnectorsGeometryCollectionAValueChanged refMyDel1;
                ConnectorsGeometryCollectionAValueChanged refMyDel2 = this._onConnectorsGeometryCollectionAValueChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectorsGeometryCollectionAValueChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectorsGeometryCollectionAValueChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        public event ConnectionGeneralNValueChanged OnConnectionGeneralNValueChanged
        {
            add
            {
                ConnectionGeneralNValueChanged refMyDel1;
                ConnectionGeneralNValueChanged refMyDel2 = this._onConnectionGeneralNValueChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionGeneralNValueChanged)Delegate.Combine(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionGeneralNValueChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }

            remove
            {
                ConnectionGeneralNValueChanged refMyDel1;
                ConnectionGeneralNValueChanged refMyDel2 = this._onConnectionGeneralNValueChanged;

                do
                {
                    refMyDel1 = refMyDel2;
                    var combinedDel = (ConnectionGeneralNValueChanged)Delegate.Remove(refMyDel1, value);
                    refMyDel2 = System.Threading.Interlocked.CompareExchange(ref this._onConnectionGeneralNValueChanged, combinedDel, refMyDel1);
                }
                while (refMyDel2 != refMyDel1);
            }
        }

        /// <summary>
        /// Identifies the handler that made the record in PreEventAction. PostEventAction compares
        /// it, so the same property name raised through a different handler does not count as the
        /// outermost change.
        /// </summary>
        protected enum EventMethodName
        {
            ConnectionGeneral_PropertyChanged,
            forces_PropertyChanged,
            ConnectionType_PropertyChanged,
            GeneralElementInformation_PropertyChanged,
            connectionElement_PropertyChanged,
            element_PropertyChanged,
            ConnectionGeometry_GeometryConditionsChanged,
            connectionGeneral_NValueChanged
        }

        #region Events methods

        /// <summary>
        /// AttachEvents subscribes this, but it does nothing in this class. An override receives
        /// the two values passed by the forces part.
        /// </summary>
        protected virtual void _forces_OnKmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia)
        {
        }

        /// <summary>
        /// Besides its own callers, ConnectorsGeometryCollection_AValueChanged calls it, and there
        /// it is the bracketed step that may run the full recalculation.
        /// </summary>
        protected virtual void ConnectionGeometry_GeometryConditionsChanged(object sender, string propertyName)
        {
            this.PreEventAction(propertyName, EventMethodName.ConnectionGeometry_GeometryConditionsChanged);

            if (this._onConnectionGeometryGeometryConditionsChanged != null)
            {
                this._onConnectionGeometryGeometryConditionsChanged(sender, this.ConnectionIdentifier);
            }

            this.PostEventAction(propertyName, EventMethodName.ConnectionGeometry_GeometryConditionsChanged);
        }

        /// <summary>
        /// When EnableNNotification is false, nothing is recomputed and the change is only
        /// forwarded.
        /// </summary>
        protected virtual void _connectionGeneral_NValueChanged(object sender, string propertyName)
        {
            this.PreEventAction(propertyName, EventMethodName.connectionGeneral_NValueChanged);

            if (this.ConnectionGeneral.EnableNNotification)
            {
                this.calculations.CalculateA(this);
                // Locations must be non-null here, and the newly computed set replaces the old
                // one. If the calculation returns null, Locations stays empty and N keeps the
                // value that raised the event.
                this.ConnectionType.Locations.Clear();

                var locations = this.calculations.CalculateConnectorsLocations(this);

                if (locations != null)
                {
                    this.ConnectionType.Locations.AddCollection(locations);
                    // Writes N back from ActiveCount through SetNvalueWithoutNotification.
                    this.ConnectionGeneral.SetNvalueWithoutNotification(this.ConnectionType.Locations.ActiveCount());
                }
            }

            if (this._onConnectionGeneralNValueChanged != null)
            {
                this._onConnectionGeneralNValueChanged(sender, this.ConnectionIdentifier);
            }

            this.PostEventAction(propertyName, EventMethodName.connectionGeneral_NValueChanged);
        }

        #endregion

        /// <summary>
        /// PostEventAction calls this. The flag check is repeated here, so a direct call before the
        /// first Recalculate, or while Calculate runs, does nothing.
        /// </summary>
        public virtual void RecalculateAfterChange()
        {
            if (this.startRecalculationMechanism && this.enableAfterChangeCalculations)
            {
                this.Recalculate();
            }
        }

        /// <summary>
        /// On the first Recalculate both flags are still false, so the log is not cleared. Later
        /// calls pass the id to Logger.Clear.
        /// </summary>
        protected void ClearLog(int id)
        {
            if (this.startRecalculationMechanism && this.enableAfterChangeCalculations)
            {
                var logger = new BIMCommonUtils.Logger.Logger();
                logger.Clear(true, id);
            }
        }

        /// <summary>
        /// Clears the log using the flags from the previous state, then runs the full calculation
        /// with change tracking off. After that it starts change tracking, notifies subscribers,
        /// and validates geometry last.
        /// </summary>
        public virtual void Recalculate()
        {
            this.ClearLog(this.ConnectionIdentifier);

            // Turned off so property changes raised by Calculate neither record a change nor start
            // a nested recalculation. If Calculate throws, the flag stays false, and later changes
            // start no recalculation until a Recalculate completes.
            this.enableAfterChangeCalculations = false;
            this.calculations.Calculate(this);
            this.enableAfterChangeCalculations = true;

            // Set after the first full calculation, which enables change-driven recalculation from
            // then on.
            this.startRecalculationMechanism = true;

            // Subscribers see the recalculated data before ValidateGeometry runs. Both flags are
            // already true, so their changes can take part in change tracking.
            if (this._onConnectionRecalculated != null)
            {
                this._onConnectionRecalculated(this, this.ConnectionIdentifier);
            }

            this.calculations.ValidateGeometry(this);
        }

        #endregion

        #region Connection parameters Generic

        /// <summary>
        /// Writes the model parts under CommonProperties keys, and writes ConnectionIdentifier
        /// directly with info.AddValue. Calculations, SetDefaultValues, the recalculation flags and
        /// all handlers are not written.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.PileCapsGeneral, this.ConnectionGeneral);
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.GeneralElementInformation, this.GeneralElementInformation);
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.ConnectionType, this.ConnectionType);
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.ConnectionGeometry, this.ConnectionGeometry);
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.Results, this.Results);
            info.AddValue(CommonProperties.ConnectionIdentifier, this.ConnectionIdentifier);
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.Elements, this.Elements);
            BIMCommonUtils.Utils.Serialize(info, context, CommonProperties.Forces, this.Forces);
        }

        #endregion

        #region ConnectorLocationsInputData

        /// <summary>
        /// Builds the connector layout input from the current general data and connection type.
        /// </summary>
        public virtual ConnectorLocationsInputData GetConnectorLocationsData()
        {
            var ret = new ConnectorLocationsInputData();

            ret.PileCapsGeneral = this.ConnectionGeneral;

            // A SetType other than rectangular or staggered leaves RowCount at its default value.
            switch (ret.PileCapsGeneral.SetType)
            {
                case PileSetTypeEnum.PROSTOKATNY:
                    ret.RowCount = this.ConnectionGeneral.N2.Value;
                    break;

                case PileSetTypeEnum.PRZESTAWIONY:
                    // A staggered set uses N2 * 2 - 1 rows. For example, N2 = 3 gives 3 * 2 - 1 =
                    // 5 rows.
                    ret.RowCount = this.ConnectionGeneral.N2.Value * 2 - 1;
                    break;
            }

            // The column count comes from N1 for every set type, including those that leave
            // RowCount at its default.
            ret.ColumnCount = this.ConnectionGeneral.N1.Value;
            // The spacings the page edits place the piles: A1 between the N1 columns, A2 between
            // the rows.
            ret.DistanceBetweenColumnConnectors = this.ConnectionGeneral.A1.Value;
            ret.DistanceBetweenRowConnectors = this.ConnectionGeneral.A2.Value;
            // The layout measures its angle from pi/2: at pi/2 the piles stand on a plain grid.
            ret.RotationInRad = Math.PI / 2;

            // Passes the connection type, whose Locations the location handlers fill.
            ret.ConnectionType = this.ConnectionType;

            ret.PaddingAsPartOfFullRange = 0.1;
            return ret;
        }

        #endregion
    }
}
