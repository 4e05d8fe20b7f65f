/*
 * Holds one soil record's parameters as an object that can be serialized and bound to a view. Each
 * property is backed by a private field, apart from g_IDIL, which is protected, and G_ID, which is
 * an auto-property. Most setters raise PropertyChanged through NotifyPropertyChanged, but only
 * when the value actually changes. Two ways of copying exist. Clone creates a new instance and
 * copies the fields directly, with no events. CopyParameters pushes every property into an
 * existing instance through its setters, so that instance's listeners are notified, and it fills
 * an empty cohesion value from G_Cu.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Binary serialization writes every instance field, including the protected g_IDIL and the
    /// compiler-generated backing field of G_ID. The subscribers to PropertyChanged are left out
    /// because of the attribute on the event.
    /// </summary>
    [Serializable()]
    public class GeoSoilEntity :INotifyPropertyChanged
    {
        /// <summary>
        /// Unlike the other backing fields, this one is protected. Derived classes can therefore
        /// write it directly, which bypasses the G_IDIL and G_IDIL_Dependent notifications that the
        /// property setter raises.
        /// </summary>
        protected double g_IDIL;
        

        /// <summary>
        /// This setter only assigns the value and raises no PropertyChanged. The same holds for
        /// G_E, G_CompSoil, G_GammaMin, G_GammaMax, G_F, G_Type, G_FrictionAngle2, G_Mi, G_Beta,
        /// G_qMax, G_Group, G_DatabaseInfo and G_DatabaseName, so listeners are never told when any
        /// of these change.
        /// </summary>
        public bool G_IsVisible
        {
            get { return g_IsVisible; }
            set
            {
                if (g_IsVisible != value)
                {
                    g_IsVisible = value;                    
                }
            }
        }

        #region Properties
        /// <summary>
        /// The notifying setters all follow one pattern: compare with the stored value, and only if
        /// it differs assign it and raise PropertyChanged under the property's name, so assigning
        /// an equal value is silent. For doubles the comparison is exact, so 2.0 followed by
        /// 2.0000001 counts as a change. NaN never equals itself, so assigning NaN raises the event
        /// every time.
        /// </summary>
        public double G_GammaS
        {
            get { return g_GammaS; }
            set
            {
                if (g_GammaS != value)
                {
                    g_GammaS = value;
                    NotifyPropertyChanged("G_GammaS");
                }
            }
        }
        public double G_NaturalMoisture
        {
            get { return g_NaturalMoisture; }
            set
            {
                if (g_NaturalMoisture != value)
                {
                    g_NaturalMoisture = value;
                    NotifyPropertyChanged("G_NaturalMoisture");
                }
            }
        }
        public double G_M
        {
            get { return g_M; }
            set
            {
                if (g_M != value)
                {
                    g_M = value;
                    NotifyPropertyChanged("G_M");
                }
            }
        }

        public double G_Mo
        {
            get { return g_Mo; }
            set
            {
                if (g_Mo != value)
                {
                    g_Mo = value;
                    NotifyPropertyChanged("G_Mo");
                }
            }
        }

        public double G_E
        {
            get { return g_E; }
            set
            {
                if (g_E != value)
                {
                    g_E = value;
                }
            }
        }

        public double G_FiU
        {
            get { return g_FiU; }
            set
            {
                if (g_FiU != value)
                {
                    g_FiU = value;
                    NotifyPropertyChanged("G_FiU");
                }
            }
        }
        
        /// <summary>
        /// String != compares contents rather than references, so assigning an equal string built
        /// elsewhere raises nothing, while going from null to "" or from "" to null counts as a
        /// change and notifies.
        /// </summary>
        public string G_Symbol
        {
            get { return g_Symbol; }
            set
            {
                if (g_Symbol != value)
                {
                    g_Symbol = value;
                    NotifyPropertyChanged("G_Symbol");
                }
            }
        }

        public double G_CapacityQ
        {
            get { return g_CapacityQ; }
            set
            {
                if (g_CapacityQ != value)
                {
                    g_CapacityQ = value;
                    NotifyPropertyChanged("G_CapacityQ");
                }
            }
        }

        public double G_CapacityT
        {
            get { return g_CapacityT; }
            set
            {
                if (g_CapacityT != value)
                {
                    g_CapacityT = value;
                    NotifyPropertyChanged("G_CapacityT");
                }
            }
        }

        public string G_CompSoil
        {
            get { return g_CompSoil; }
            set
            {
                if (g_CompSoil != value)
                {
                    g_CompSoil = value;
                }
            }
        }

        public double G_GammaMin
        {
            get { return g_GammaMin; }
            set
            {
                if (g_GammaMin != value)
                {
                    g_GammaMin = value;
                }
            }
        }

        public double G_GammaMax
        {
            get { return g_GammaMax; }
            set
            {
                if (g_GammaMax != value)
                {
                    g_GammaMax = value;
                }
            }
        }

        public string G_CalcMet
        {
            get { return g_CalcMet; }
            set
            {
                if (g_CalcMet != value)
                {
                    g_CalcMet = value;
                    NotifyPropertyChanged("G_CalcMet");
                }
            }
        }

        public double G_F
        {
            get { return g_F; }
            set
            {
                if (g_F != value)
                {
                    g_F = value;
                }
            }
        }


        public string G_Type
        {
            get { return g_Type; }
            set
            {
                if (g_Type != value)
                {
                    g_Type = value;
                }
            }
        }

        public string G_Name
        {
            get { return g_Name; }
            set
            {
                if (g_Name != value)
                {
                    g_Name = value;
                    NotifyPropertyChanged("G_Name");
                }
            }
        }

        public string G_Consolid
        {
            get { return g_Consolid; }
            set
            {
                if (g_Consolid != value)
                {
                    g_Consolid = value;
                    NotifyPropertyChanged("G_Consolid");
                }
            }
        }

        public string G_MoistureType
        {
            get { return g_MoistureType; }
            set
            {
                if (g_MoistureType != value)
                {
                    g_MoistureType = value;
                    NotifyPropertyChanged("G_MoistureType");
                }
            }
        }
        
        /// <summary>
        /// A change raises two notifications, first under G_IDIL and then under G_IDIL_Dependent.
        /// Listeners keyed to either name re-read after g_IDIL already holds the new value.
        /// </summary>
        public double G_IDIL
        {
            get { return g_IDIL; }
            set
            {
                if (g_IDIL != value)
                {
                    g_IDIL = value;
                    NotifyPropertyChanged("G_IDIL");
                    NotifyPropertyChanged("G_IDIL_Dependent");
                }
            }
        }

        /// <summary>
        /// The notification named G_Color_Dependent is raised before the one for G_Color. Both come
        /// after g_Color has been updated, so either handler reads the new colour.
        /// </summary>
        public long G_Color
        {
            get { return g_Color; }
            set
            {
                if (g_Color != value)
                {
                    g_Color = value;
                    NotifyPropertyChanged("G_Color_Dependent");
                    NotifyPropertyChanged("G_Color");
                }
            }
        }
        
        public double G_GammaD
        {
            get { return g_GammaD; }
            set
            {
                if (g_GammaD != value)
                {
                    g_GammaD = value;
                    NotifyPropertyChanged("G_GammaD");
                }
            }
        }
        
        public double G_FrictionAngle2
        {
            get { return g_FrictionAngle2; }
            set
            {
                if (g_FrictionAngle2 != value)
                {
                    g_FrictionAngle2 = value;
                }
            }
        }
        /// <summary>
        /// CopyParameters treats G_C and G_Cu as linked: when the source's G_C is exactly 0, the
        /// target's G_C receives G_Cu instead.
        /// </summary>
        public double G_C
        {
            get { return g_C; }
            set
            {
                if (g_C != value)
                {
                    g_C = value;
                    NotifyPropertyChanged("G_C");
                }
            }
        }
        public double G_Cu
        {
            get { return g_Cu; }
            set
            {
                if (g_Cu != value)
                {
                    g_Cu = value;
                    NotifyPropertyChanged("G_Cu");
                }
            }
        }

        public double G_Mi
        {
            get { return g_Mi; }
            set
            {
                if (g_Mi != value)
                {
                    g_Mi = value;
                }
            }
        }

        public double G_Ni
        {
            get { return g_Ni; }
            set
            {
                if (g_Ni != value)
                {
                    g_Ni = value;
                    NotifyPropertyChanged("G_Ni");
                }
            }
        }

        public double G_Eo
        {
            get { return g_Eo; }
            set
            {
                if (g_Eo != value)
                {
                    g_Eo = value;
                    NotifyPropertyChanged("G_Eo");
                }
            }
        }

        public double G_Beta
        {
            get { return g_Beta; }
            set
            {
                if (g_Beta != value)
                {
                    g_Beta = value;
                }
            }
        }

        public double G_qMax
        {
            get { return g_qMax; }
            set
            {
                if (g_qMax != value)
                {
                    g_qMax = value;
                }
            }
        }

        public bool G_IsCohesive
        {
            get { return g_IsCohesive; }
            set
            {
                if (g_IsCohesive != value)
                {
                    g_IsCohesive = value;
                    NotifyPropertyChanged("G_IsCohesive");
                }
            }
        }

        public string G_Group
        {
            get { return g_Group; }
            set
            {
                if (g_Group != value)
                {
                    g_Group = value;
                }
            }
        }
        public double G_Zc
        {
            get { return g_Zc; }
            set
            {
                if (g_Zc != value)
                {
                    g_Zc = value;
                    NotifyPropertyChanged("G_Zc");
                }
            }
        }

        public string G_DatabaseInfo
        {
            get { return g_DatabaseInfo; }
            set
            {
                if (g_DatabaseInfo != value)
                {
                    g_DatabaseInfo = value;
                }
            }
        }
        public string G_DatabaseName
        {
            get { return g_DatabaseName; }
            set
            {
                if (g_DatabaseName != value)
                {
                    g_DatabaseName = value;
                }
            }
        }

        /// <summary>
        /// Id of the norm soil row the record was built from (set by NormCohesiveStore).
        /// </summary>
        public int G_ID { get; set; }

        #endregion //Properties

        /// <summary>
        /// Because the event's field is marked NonSerialized, subscribers are not written with the
        /// entity. After deserialization PropertyChanged is null until something subscribes again,
        /// and until then setters raise nothing.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;

        //variables
        private bool g_IsVisible;
        /// <summary>
        /// Clone and CopyParameters name each field or property one by one. A field added here is
        /// carried over by neither method until it is added to both of them.
        /// </summary>
        private double g_GammaS;
        private double g_NaturalMoisture;
        private double g_M;
        private double g_Mo;
        private double g_E;
        private double g_FiU;
        private string g_Symbol;
        private double g_CapacityQ;
        private double g_CapacityT;
        private string g_CompSoil;
        private double g_GammaMin;
        private double g_GammaMax;
        private string g_CalcMet;
        private double g_F;
        private string g_Type;
        private string g_Name;
        private string g_Consolid;
        private string g_MoistureType;
        private long g_Color;
        private double g_GammaD;
        private double g_FrictionAngle2;
        private double g_C;
        private double g_Cu;
        private double g_Mi;
        private double g_Ni;
        private double g_Eo;
        private double g_Beta;
        private double g_qMax;
        private bool g_IsCohesive;
        private string g_Group;
        private double g_Zc;
        private string g_DatabaseInfo;
        private string g_DatabaseName;

        #region INotifyPropertyChanged Members    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyPropertyChanged(String info)
        {
            // With no subscribers the event field is null and invoking it would throw
            // NullReferenceException, so the call is skipped. Setters can therefore run safely on
            // an instance nobody listens to.
            if(PropertyChanged != null)
            {
                // The sender is this entity. The name string is passed on unchecked, so any name,
                // including ones such as G_IDIL_Dependent that no property here carries, reaches
                // listeners exactly as given.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        
        

        #endregion

        /// <summary>
        /// A new instance is built and every backing field is assigned directly, bypassing the
        /// setters. No event fires on either object, and the clone starts with no subscribers. The
        /// copy is shallow, with string fields pointing at the same string objects. G_ID is not in
        /// the list, so the clone's G_ID keeps its default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoSoilEntity Clone()
        {
            GeoSoilEntity clone = new GeoSoilEntity();
            clone.g_IsVisible = this.g_IsVisible;
            clone.g_GammaS = this.g_GammaS;
            clone.g_NaturalMoisture = this.g_NaturalMoisture;
            clone.g_M = this.g_M;
            clone.g_Mo = this.g_Mo;
            clone.g_E = this.g_E;
            clone.g_FiU = this.g_FiU;
            clone.g_Symbol = this.g_Symbol;
            clone.g_CapacityQ = this.g_CapacityQ;
            clone.g_CapacityT = this.g_CapacityT;
            clone.g_CompSoil = this.g_CompSoil;
            clone.g_GammaMin = this.g_GammaMin;
            clone.g_GammaMax = this.g_GammaMax;
            clone.g_CalcMet = this.g_CalcMet;
            clone.g_F = this.g_F;
            clone.g_Type = this.g_Type;
            clone.g_Name = this.g_Name;
            clone.g_Consolid = this.g_Consolid;
            clone.g_MoistureType = this.g_MoistureType;
            clone.g_Color = this.g_Color;
            clone.g_GammaD = this.g_GammaD;
            clone.g_FrictionAngle2 = this.g_FrictionAngle2;
            clone.g_C = this.g_C;
            clone.g_Cu = this.g_Cu;
            clone.g_Mi = this.g_Mi;
            clone.g_Ni = this.g_Ni;
            clone.g_Eo = this.g_Eo;
            clone.g_Beta = this.g_Beta;
            clone.g_qMax = this.g_qMax;
            clone.g_IsCohesive = this.g_IsCohesive;
            clone.g_Group = this.g_Group;
            clone.g_Zc = this.g_Zc;
            clone.g_DatabaseInfo = this.g_DatabaseInfo;
            clone.g_DatabaseName = this.g_DatabaseName;
            // g_IDIL is copied last, through the protected field like the others, so
            // G_IDIL_Dependent is not raised here either.
            clone.g_IDIL = this.g_IDIL;
            
            return clone;
        }

        /// <summary>
        /// Values are written into an existing object through its public setters. objCopy keeps its
        /// own subscribers and raises PropertyChanged for each notifying property whose value
        /// differs, in the order of these assignments. A null objCopy throws NullReferenceException
        /// at the first assignment, before anything has been written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyParameters(ref GeoSoilEntity objCopy)
        {
            objCopy.G_IsVisible = this.G_IsVisible;
            objCopy.G_GammaS = this.G_GammaS;
            objCopy.G_NaturalMoisture = this.G_NaturalMoisture;
            objCopy.G_M = this.G_M;
            objCopy.G_Mo = this.G_Mo;
            objCopy.G_E = this.G_E;
            objCopy.G_FiU = this.G_FiU;
            objCopy.G_Symbol = this.G_Symbol;
            objCopy.G_CapacityQ = this.G_CapacityQ;
            objCopy.G_CapacityT = this.G_CapacityT;
            objCopy.G_CompSoil = this.G_CompSoil;
            objCopy.G_GammaMin = this.G_GammaMin;
            objCopy.G_GammaMax = this.G_GammaMax;
            objCopy.G_CalcMet = this.G_CalcMet;
            objCopy.G_F = this.G_F;
            objCopy.G_Type = this.G_Type;
            objCopy.G_Name = this.G_Name;
            objCopy.G_Consolid = this.G_Consolid;
            // Unlike in Clone, G_IDIL is set through its property here. Listeners on objCopy
            // therefore receive G_IDIL and then G_IDIL_Dependent when the value differs, between
            // the G_Consolid and colour events.
            objCopy.G_IDIL = this.G_IDIL;
            objCopy.G_Color = this.G_Color;
            objCopy.G_GammaD = this.G_GammaD;
            objCopy.G_FrictionAngle2 = this.G_FrictionAngle2;
            // Here is how the fallback plays out. With source G_C = 0 and G_Cu = 25, the else
            // branch runs and objCopy.G_C becomes 25. With G_C = 12 and G_Cu = 25, objCopy.G_C
            // becomes 12. The test is exact, so 0.0 and -0.0 both take the fallback, while NaN is
            // not equal to 0 and is copied as it is.
            if (this.G_C != 0)
            {
                objCopy.G_C = this.G_C;
            }
            else
            {
                objCopy.G_C = this.G_Cu;
            }
            // G_Cu is copied unchanged whichever branch ran. In the 0/25 case the target ends with
            // G_C = 25 and G_Cu = 25, while the source's own G_C stays 0.
            objCopy.G_Cu = this.G_Cu;
            objCopy.G_Mi = this.G_Mi;
            objCopy.G_Ni = this.G_Ni;
            objCopy.G_Eo = this.G_Eo;
            objCopy.G_Beta = this.G_Beta;
            objCopy.G_qMax = this.G_qMax;
            objCopy.G_IsCohesive = this.G_IsCohesive;
            objCopy.G_Group = this.G_Group;
            objCopy.G_Zc = this.G_Zc;
            // G_MoistureType is assigned near the end rather than beside G_Consolid, so its
            // notification reaches objCopy's listeners after the one for G_Zc.
            objCopy.G_MoistureType = this.G_MoistureType;
            objCopy.G_DatabaseInfo = this.G_DatabaseInfo;
            objCopy.G_DatabaseName = this.G_DatabaseName;            
        }        
        
    }

       
}
