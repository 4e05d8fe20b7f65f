/*
 * Holds the results of a connection check split into a common part and two elements, and combines
 * them into overall statuses. The two settable statuses, GeometryControl and NosnoscLacznikow,
 * feed the read-only Result. GenerateResultsObjects must run before the parts are read; until then
 * Common, Element1 and Element2 are null. When commonResults_PropertyChanged is attached as a
 * handler, each part change recomputes WspolczynnikWytezenia from all three parts and sets
 * NosnoscLacznikow from their validity. Serialization writes only the two elements.
 */
using System.Linq;

using System.Xaml;
using System.Runtime.Serialization;
using System.Windows;
using BIMCommonUtils;
using EC7.Enums;

namespace EC7.Common.Results
{
     [System.Serializable]
    public class GeneralResults : NotifyObject, ISerializable, IWspolczynnikWytezenia
    {
        /// <summary>
        /// Exposed read-only through Common, Element1 and Element2; null until
        /// GenerateResultsObjects assigns them.
        /// </summary>
        protected CommonResults _commonResults;
         protected ElementResults _element1;
         protected ElementResults _element2;


         public CommonResults Common
         {
             get
             {
                 return this._commonResults;
             }
         }
         public ElementResults Element1
         {
             get
             {
                 return this._element1;
             }
         }
         public ElementResults Element2
         {
             get
             {
                 return this._element2;
             }
         }
         /// <summary>
         /// Starts as NOT_VERIFIED, so Result is NOT_VERIFIED until both statuses are set.
         /// </summary>
         private ConnectionResultEnum _geometryControl = ConnectionResultEnum.NOT_VERIFIED;
         public virtual ConnectionResultEnum GeometryControl
         {
             get
             {
                 return this._geometryControl;
             }
             set
             {
                 this._geometryControl = value;
                 // Every assignment raises notifications, even when the new value equals the old
                 // one.
                 NotifyPropertyChanged("GeometryControl");
                 NotifyPropertyChanged("HasChangedValue");
                 NotifyPropertyChanged("GeometryControl");
             }
         }
         private ConnectionResultEnum _nosnoscLacznikow = ConnectionResultEnum.NOT_VERIFIED;
         public virtual ConnectionResultEnum NosnoscLacznikow
         {
             get
             {
                 return _nosnoscLacznikow;
             }
             set
             {
                 this._nosnoscLacznikow = value;
                 this.NotifyPropertyChanged("NosnoscLacznikow");
                 this.NotifyPropertyChanged("HasChangedValue");
                 this.NotifyPropertyChanged("NosnoscLacznikow");
             }
         }

        
         /// <summary>
         /// Both statuses must agree: VERIFIED with VERIFIED gives VERIFIED, NA with NA gives NA,
         /// and any mix, such as VERIFIED with NA, gives NOT_VERIFIED.
         /// </summary>
         public virtual ConnectionResultEnum Result
         {
             get
             {
                 if (NosnoscLacznikow == ConnectionResultEnum.VERIFIED && GeometryControl == ConnectionResultEnum.VERIFIED)
                     return ConnectionResultEnum.VERIFIED;
                 if (NosnoscLacznikow == ConnectionResultEnum.NA && GeometryControl == ConnectionResultEnum.NA)
                     return ConnectionResultEnum.NA;
                 return ConnectionResultEnum.NOT_VERIFIED;
             }
         }

        /// <summary>
        /// Replaces any existing part objects with fresh ones, so handlers attached to the old
        /// objects stay on them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected virtual void GenerateResultsObjects()
         {
             this._commonResults = new CommonResults();
             this._element1 = new ElementResults("Element1");
             this._element2 = new ElementResults("Element2");
         }
         /// <summary>
         /// Only HasChangedValue and IsValid changes are forwarded to OnResultElementModified. Any
         /// property name still triggers the recomputation below.
         /// </summary>
         protected virtual void commonResults_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
         {
             if (e.PropertyName == "HasChangedValue" || e.PropertyName == "IsValid")
             {
                 if (OnResultElementModified != null)
                 {
                     OnResultElementModified(sender, e.PropertyName);
                 }
             }

             // The setter ignores the assigned value and only raises the notification; the getter
             // recomputes the maximum each time.
             this.WspolczynnikWytezenia = GetWspolczynnikWytezenia();

             // The non-short-circuit & calls IsValid on all three parts even after one returns
             // false.
             if (this.Common.IsValid() & Element1.IsValid() & Element2.IsValid() & IsWspolczynnikWytezeniaValid(this.WspolczynnikWytezenia))
             { this.NosnoscLacznikow = ConnectionResultEnum.VERIFIED; }
             else
             {
                 this.NosnoscLacznikow = ConnectionResultEnum.NOT_VERIFIED;
             }
         }

         /// <summary>
         /// Accepts values up to and including 1 that ComplexEq does not treat as zero: 1.0 passes,
         /// 1.01 fails, and 0 fails.
         /// </summary>
         private bool IsWspolczynnikWytezeniaValid(double value)
         {
             if (value > 1d || ValueConversionUtils.ComplexEq(value, 0d))
                 return false;
             return true;
         }
        #region IResults

         #region IReports
         public delegate void ResultElementModified(object sender, string propertyName);

         public event ResultElementModified OnResultElementModified;

         /// <summary>
         /// Common and both statuses are not written here.
         /// </summary>
         public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
         {
             Utils.Serialize(info, context, "Element1", Element1);
             Utils.Serialize(info, context, "Element2", Element2);
         }
         #endregion
        #region IWspolczynnikWytezenia

         /// <summary>
         /// Each status assignment raises its notifications. Common is not invalidated, and the
         /// ratio is not recomputed here.
         /// </summary>
         public virtual void InvalidateResults()
         {
             GeometryControl = ConnectionResultEnum.NOT_VERIFIED;
            this.NosnoscLacznikow = ConnectionResultEnum.NOT_VERIFIED;
             Element1.InvalidateResults();
             Element2.InvalidateResults();
         }
        
         public virtual double WspolczynnikWytezenia
         {
             get
             {
                 return GetWspolczynnikWytezenia();
             }
             set
             {
                 NotifyPropertyChanged("WspolczynnikWytezenia");
             }
         }

         /// <summary>
         /// Takes the largest of the three parts' values; for example 0.4, 0.85 and 0.6 give 0.85.
         /// Each part must implement IWspolczynnikWytezenia, or the cast throws.
         /// </summary>
         public virtual double GetWspolczynnikWytezenia()
         {
             double wspWytCommon,
                 wspWytElement1,
                 wspWytElement2;
             wspWytCommon = ((IWspolczynnikWytezenia)Common).GetWspolczynnikWytezenia();
             wspWytElement1 = ((IWspolczynnikWytezenia)Element1).GetWspolczynnikWytezenia();
             wspWytElement2 = ((IWspolczynnikWytezenia)Element2).GetWspolczynnikWytezenia();
             double[] Tabwsp = new double[3];
             Tabwsp[0] = wspWytCommon;
             Tabwsp[1] = wspWytElement1;
             Tabwsp[2] = wspWytElement2;
             return Tabwsp.Max();
         }
        #endregion
        #endregion
    }
}
