/*
 * Holds the forces of one section together with a kmod modification factor, which it derives from
 * a static table of timber and plate definitions. FilterKValues narrows the table to a material,
 * plate type and highest class. SelectKmodFactors then sets KmodFactor1 from the matching plate
 * row and KmodFactor2 from the matching Wood row. Unless UserDefinedKmod is set, each assignment
 * of those two recomputes KmodFactor as their geometric mean. Setters raise change notifications,
 * class changes also raise OnKmodElementChanged, and the serialization constructor and
 * SetDefaultValues write some fields directly to skip these side effects.
 */
namespace EC7.Common.Forces
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.Serialization;
	using EC7.Enums;
	using System.Xml.Linq;

  /// <summary>
  /// The class represents internal forces in a section.
  /// </summary>
  [Serializable]
  public class InternalForces : NotifyObject, IInternalForces, ISerializable
  {
      #region KMOD events
      /// <summary>
      /// Represent KMOD changed event
      /// </summary>
      public delegate void KmodElementChanged(int KlasaUzytkowaniaKonstrukcji, LoadClassEnum KlasaTrwaniaObciazenia);
      /// <summary>
      /// Fire when instance chanes KMOD definition
      /// </summary>
      public event KmodElementChanged OnKmodElementChanged;
      #endregion KMOD events
            //----------------------------------------------------------------------
            #region INTERNAL FORCES
            public ForcesPairCollection _nvforces;
            /// <summary>
            /// Section internal forces
            /// </summary>
            public ForcesPairCollection NVForces
            {
                // Returns the collection that InitializeForces installed from either constructor,
                // or the last one assigned through the setter.
                get { return this._nvforces; }
                // Only InitializeForces subscribes OnForcesPairChanged. A collection assigned here
                // replaces the field without that subscription and without a change notification,
                // so edits to its pairs are not forwarded as property changes of this object.
                set { this._nvforces= value; }
            }
            /// <summary>
            /// przekroju
            /// </summary>
            [Obsolete]
            public double NForce
            {
              // Reads the first pair of the collection, so the collection must hold an element at
              // index 0 before this property is read or written.
              get { return this.NVForces[0].NForce; }
              set 
              { 
                  // Writes straight into the first pair and notifies with the plain name, the same
                  // unsuffixed form OnForcesPairChanged uses for changes at index 0.
                  this.NVForces[0].NForce = value; 
                  NotifyPropertyChanged("NForce");
              }
            }

            [Obsolete]
            public double VzForce
            {
                // Like NForce, this is backed by the first pair in NVForces and not by a field of
                // this class.
                get { return this.NVForces[0].VzForce; }
                set 
                { 
                    this.NVForces[0].VzForce = value; 
                    NotifyPropertyChanged("VzForce");
                }
            }
            /// <summary>
            /// Kept in this class, not in NVForces, and serialized under the key M0Mt, which the
            /// deserialization constructor reads back.
            /// </summary>
            private double _mxad = 0;
            /// <summary>
            /// Mxad
            /// </summary>
            public double Mxad
            {
                get { return this._mxad; }
                // The setters in this class raise their notification on every assignment without
                // comparing the old and new values.
                set 
                { 
                    this._mxad = value; 
                    NotifyPropertyChanged("Mxad");
                }
            }
            /// <summary>
            /// Serialized under the key Mirosto. SetDefaultValues writes 5000 here directly, so
            /// that reset raises no MxForce notification.
            /// </summary>
            private double _mxf = 0;
            public double MxForce
            {
                get { return this._mxf; }
                set 
                { 
                    this._mxf = value; 
                    NotifyPropertyChanged("MxForce");
                }
            }
            #endregion INTERNAL FORCES

      #region KMOD FACTORS
      /// <summary>
      /// Compared against the int class column of the kmod table, which holds only the classes 1, 2
      /// and 3. Any other value finds no row, which leaves the factors at NaN in
      /// SelectKmodFactors(material, type).
      /// </summary>
      private int _klasaUzytkowaniaKonstrukcji;
      /// <summary>
      /// Service Class
      /// </summary>
      public virtual int KlasaUzytkowaniaKonstrukcji
      {
          get
          {
              return this._klasaUzytkowaniaKonstrukcji;
          }
          set
          {
              // There is no equality check, so every assignment, even of the same value, raises
              // the notification and the event.
              _klasaUzytkowaniaKonstrukcji = value;
              NotifyPropertyChanged("KlasaUzytkowaniaKonstrukcji");
              // The event reads both classes after the store, so handlers see the new
              // KlasaUzytkowaniaKonstrukcji paired with the current KlasaTrwaniaObciazenia.
              if (this.OnKmodElementChanged != null)
              {
                  this.OnKmodElementChanged(this.KlasaUzytkowaniaKonstrukcji, this.KlasaTrwaniaObciazenia);
              }
          }
      }

      /// <summary>
      /// Holds the enum's default value until SetDefaultValues or deserialization writes it;
      /// SetDefaultValues uses SREDNIOTRWALE.
      /// </summary>
      private LoadClassEnum _klasaTrwaniaObciazenia;
      public virtual LoadClassEnum KlasaTrwaniaObciazenia
      {
          get
          {
              return this._klasaTrwaniaObciazenia;
          }
          set
          {
              // Assigning the load class does not recompute the kmod factors here; they change
              // only when SelectKmodFactors runs again.
              this._klasaTrwaniaObciazenia = value;
              NotifyPropertyChanged("KlasaTrwaniaObciazenia");
              if (this.OnKmodElementChanged != null)
              {
                  // Same event as the class setter, carrying the new load class and the current
                  // KlasaUzytkowaniaKonstrukcji.
                  this.OnKmodElementChanged(this.KlasaUzytkowaniaKonstrukcji, this.KlasaTrwaniaObciazenia);
              }
          }
      }

      /// <summary>
      /// The plate factor. It starts at 1.0, and each SelectKmodFactors(material, type) call sets
      /// it to NaN until a matching row replaces it.
      /// </summary>
      private double _kmod1 = 1.0;
      public virtual double KmodFactor1
      {
          get
          {
              return (this._kmod1);
          }
          set
          {
              this._kmod1 = value;
              NotifyPropertyChanged("KmodFactor1");
              // With UserDefinedKmod false, each assignment recomputes KmodFactor, so the NaN
              // reset in SelectKmodFactors pushes KmodFactor to NaN until both factors hold
              // numbers.
              if (!UserDefinedKmod)
              {
                  UpdateKmodFactor();
              }
          }
      }

      /// <summary>
      /// The wood factor, always taken from the Wood rows of the full table whatever material was
      /// filtered.
      /// </summary>
      private double _kmod2 = 1.0;
      public virtual double KmodFactor2
      {
          get
          {
              return (this._kmod2);
          }
          set
          {
              this._kmod2 = value;
              NotifyPropertyChanged("KmodFactor2");
              // Same recompute as KmodFactor1. Setting the two factors one after the other
              // recomputes twice, and only the second result reflects both new values.
              if (!UserDefinedKmod)
              {
                  UpdateKmodFactor();
              }
          }
      }

      /// <summary>
      /// Starts at 0.8 and is not derived from the two 1.0 starting factors. It follows them only
      /// once one of their setters runs with UserDefinedKmod false.
      /// </summary>
      private double _Kmod = 0.8;
      /// <summary>
      /// Combined KMOD factor
      /// </summary>
      public virtual double KmodFactor
      {
          get
          {
              return (this._Kmod);
          }
          set
          {
              // Stores the value as given and derives nothing from it. While UserDefinedKmod is
              // true, this value stays until it is assigned again.
              this._Kmod = value;
              NotifyPropertyChanged("KmodFactor");
          }
      }

      /// <summary>
      /// False by default, so factor assignments recompute KmodFactor until this is set to true.
      /// </summary>
      private bool _userDefinedKmod = false;
      public virtual bool UserDefinedKmod
      {
          get
          {
              return (this._userDefinedKmod);
          }
          set
          {
              // Setting true freezes KmodFactor at its current value. Setting false does not
              // recompute it; that happens on the next KmodFactor1 or KmodFactor2 assignment.
              this._userDefinedKmod = value;
              NotifyPropertyChanged("UserDefinedKmod");
              // Raises OnKmodElementChanged even though neither class changed, passing the current
              // class values.
              if (this.OnKmodElementChanged != null)
              {
                  this.OnKmodElementChanged(this.KlasaUzytkowaniaKonstrukcji, this.KlasaTrwaniaObciazenia);
              }
          }
      }
      #endregion KMOD FACTORS
      public override void SetDefaultValues()
      {
          base.SetDefaultValues();
          // Written to the field, so the reset raises no MxForce notification.
          this._mxf = 5000; 
          // Resets every pair. This needs NVForces to be non-null, which both constructors ensure
          // through InitializeForces.
          foreach (ForcesPair forces in this.NVForces){forces.SetDefaultValues();}  
          // Goes through the setter, so OnKmodElementChanged fires here with the class values that
          // have not been reset yet.
          this.UserDefinedKmod=false;
          // Restores 0.8 directly without touching KmodFactor1 or KmodFactor2, so afterwards the
          // combined value need not equal the geometric mean of the stored factors.
          this._Kmod= 0.8;
          // Stored before the class setter below so that the setter's single event reports
          // SREDNIOTRWALE together with class 2. No separate KlasaTrwaniaObciazenia notification
          // is raised.
          this._klasaTrwaniaObciazenia = LoadClassEnum.SREDNIOTRWALE;
          this.KlasaUzytkowaniaKonstrukcji = 2;
      }

      /// <summary>
      /// Handles item changes from the NVForces collection; the index decides which property name
      /// is raised.
      /// </summary>
      private void OnForcesPairChanged(ForcesPair forces, string propertyName, int index)
      {
          // Pairs after the first get their index appended. If propertyName is NForce and index is
          // 2, the name raised is NForce2, while index 0 raises plain NForce to match the
          // properties that wrap the first pair.
          if (index != 0)
          {
              NotifyPropertyChanged(propertyName + index);
              return;
          }
          NotifyPropertyChanged(propertyName);
      }

      /// <summary>
      /// Prepare values to report 
      /// </summary>
      /// <param name="parser">IParserParameters interface of parser</param>
      /// <param name="paramer">parametr name</param>
      public virtual void PrepareReportParameters(BIMCommonUtils.ReportingServices.IParserParameters parser, String paramer)
      {
      }
      public InternalForces()
      {
          // A fresh collection goes through the same wiring as a deserialized one, and the static
          // table is built on first construction.
          this.InitializeForces(new ForcesPairCollection());
      }

      /// <summary>
      /// Deserialization, under the keys GetObjectData writes.
      /// </summary>
      public InternalForces(SerializationInfo info, StreamingContext context)
      {
          // Each key here must match the one GetObjectData writes; SerializationInfo throws
          // SerializationException for a missing key.
          this.InitializeForces((ForcesPairCollection)info.GetValue("NVForces", typeof(ForcesPairCollection)));
          // Fields are written directly, so no notifications, events or KmodFactor recompute run
          // during deserialization, and KmodFactor comes back exactly as stored.
          this._mxad = info.GetDouble("M0Mt");
          this._klasaUzytkowaniaKonstrukcji = info.GetInt32("KlasaUzytkowaniaKonstrukcji");
          this._klasaTrwaniaObciazenia = (LoadClassEnum)info.GetValue("KlasaTrwaniaObciazenia", typeof(LoadClassEnum));
          this._kmod1 = info.GetDouble("Kmod1");
          this._kmod2 = info.GetDouble("Kmod2");
          this._Kmod = info.GetDouble("Kmod");
          this._userDefinedKmod = info.GetBoolean("UserDefinedKmod");
          // MxForce is read from the key Mirosto, which GetObjectData writes last.
          this._mxf = info.GetDouble("Mirosto");
      }

      /// <summary>
      /// Shared by both constructors: it builds the static kmod table once and wires the forces
      /// collection.
      /// </summary>
      private void InitializeForces(ForcesPairCollection forces)
      {
          // The table is static, so the first instance constructed fills it and every later
          // instance reuses the same list.
          if (_availableKmodDefinitions == null)
          {
              _availableKmodDefinitions = this.GenerateAvailableKmodsList();
          }
          this._nvforces = forces;
          // This subscription is what forwards item changes from the pairs as property
          // notifications of this object.
          this._nvforces.OnCollectionItemChanged += this.OnForcesPairChanged;
      }

      //----------------------------------------------------------------------
      #region Serialize/Deserialize
      /// <summary>
      /// Serialization
      /// </summary>
      public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
      {
          // Mxad is stored under M0Mt and MxForce under Mirosto; these keys must stay aligned with
          // the deserialization constructor.
          info.AddValue("M0Mt", this.Mxad);
          // NVForces is written through BIMCommonUtils.Utils.Serialize under the key NVForces,
          // which the deserialization constructor reads back with info.GetValue as a
          // ForcesPairCollection.
          BIMCommonUtils.Utils.Serialize(info, context, "NVForces", this.NVForces);
          info.AddValue("KlasaUzytkowaniaKonstrukcji", this.KlasaUzytkowaniaKonstrukcji);
          info.AddValue("KlasaTrwaniaObciazenia", this.KlasaTrwaniaObciazenia);
          info.AddValue("Kmod1", this.KmodFactor1);
          info.AddValue("Kmod2", this.KmodFactor2);
          // KmodFactor is saved separately from its two inputs, so a user-defined value survives a
          // round trip.
          info.AddValue("Kmod", this.KmodFactor);
          info.AddValue("UserDefinedKmod", this.UserDefinedKmod);
          info.AddValue("Mirosto", this.MxForce);
      }       
      #endregion Serialize/Deserialize
      //----------------------------------------------------------------------

      #region AvailableKlasaTrwaniaObciazenia

      /// <summary>
      /// All kmod definitions
      /// </summary>
      private static List<PlateKmodDefinition> _availableKmodDefinitions;

      /// <summary>
      /// Kmod definitions filtered for the current material
      /// </summary>
      private IEnumerable<PlateKmodDefinition> _filteredKmods;

      /// <summary>
      /// Initialize material definitios table
      /// </summary>
      /// <returns></returns>
      List<PlateKmodDefinition> GenerateAvailableKmodsList()
      {
          // Each row holds a material, a plate type, a class, a load class and a factor. Rows come
          // in blocks of five, one per load class in the order STALE, DLUGOTRWALE, SREDNIOTRWALE,
          // KROTKOTRWALE, CHWILOWE. Lookups take the first matching row, so the row order decides
          // which row wins when several rows match.
          List<PlateKmodDefinition> kmodList = new List<PlateKmodDefinition>();
          // Wood rows carry the EN_14374 type, but the wood lookups in SelectKmodFactors filter
          // only on material, class and load class.
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.STALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.STALE,0.6));          
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.STALE,0.5));        
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.DLUGOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.KROTKOTRWALE, 0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.Wood,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.CHWILOWE,0.9));


          // LVL appears under EN_14374 and under EN_14279 with the same values. FilterKValues
          // ignores the type for LVL, so both sets pass the filter and the EN_14374 rows, listed
          // first, are the ones picked.
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.STALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL, TimberPlatesTypesEnum.EN_14374,1, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.STALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,2, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.STALE,0.5));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.DLUGOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.KROTKOTRWALE, 0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14374,3, LoadClassEnum.CHWILOWE,0.9));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,1, LoadClassEnum.STALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,1, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,1, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,1, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,1, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,2, LoadClassEnum.STALE,0.6));  
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,2, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,2, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,2, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,2, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,3, LoadClassEnum.STALE,0.5));   
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,3, LoadClassEnum.DLUGOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,3, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,3, LoadClassEnum.KROTKOTRWALE, 0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.LVL,TimberPlatesTypesEnum.EN_14279,3, LoadClassEnum.CHWILOWE,0.9));

          // Plywood lookups do not filter by type either, so class 1 takes the P1 row first. For
          // example, DLUGOTRWALE yields 0.7 from P1 although the P2 row lists 0.6.
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1,1, LoadClassEnum.STALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1,1, LoadClassEnum.DLUGOTRWALE, 0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1,1, LoadClassEnum.SREDNIOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1,1, LoadClassEnum.KROTKOTRWALE, 0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P1,1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,1, LoadClassEnum.STALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,1, LoadClassEnum.DLUGOTRWALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,1, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,1, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,1, LoadClassEnum.STALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,1, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,1, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,1, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,1, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,2, LoadClassEnum.STALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,2, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,2, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,2, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P2,2, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,2, LoadClassEnum.STALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,2, LoadClassEnum.DLUGOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,2, LoadClassEnum.SREDNIOTRWALE,0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,2, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,2, LoadClassEnum.CHWILOWE,1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,3, LoadClassEnum.STALE,0.5));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,3, LoadClassEnum.DLUGOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,3, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,3, LoadClassEnum.KROTKOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.plywood, TimberPlatesTypesEnum.P3,3, LoadClassEnum.CHWILOWE,0.9));

          // OSB and particleboard are the only materials whose filter and lookup also match the
          // plate type, so every type block of theirs can be selected.
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2,1, LoadClassEnum.STALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2,1, LoadClassEnum.DLUGOTRWALE,0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2,1, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2,1, LoadClassEnum.KROTKOTRWALE,0.85));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_2,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,1, LoadClassEnum.STALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,1, LoadClassEnum.DLUGOTRWALE,0.5));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,1, LoadClassEnum.SREDNIOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,1, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,1, LoadClassEnum.STALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,1, LoadClassEnum.DLUGOTRWALE,0.5));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,1, LoadClassEnum.SREDNIOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,1, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,2, LoadClassEnum.STALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,2, LoadClassEnum.DLUGOTRWALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,2, LoadClassEnum.SREDNIOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,2, LoadClassEnum.KROTKOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_3,2, LoadClassEnum.CHWILOWE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,2, LoadClassEnum.STALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,2, LoadClassEnum.DLUGOTRWALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,2, LoadClassEnum.SREDNIOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,2, LoadClassEnum.KROTKOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.OSB, TimberPlatesTypesEnum.OSB_4,2, LoadClassEnum.CHWILOWE,0.9));


          // For P7 and P5 the class 1 rows come before the class 2 rows, and this order decides
          // the class that Last() picks in AvailableKlasaUzytkowaniaKonstrukcji.
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4,1, LoadClassEnum.STALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4,1, LoadClassEnum.DLUGOTRWALE,0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4,1, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4,1, LoadClassEnum.KROTKOTRWALE,0.85));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P4,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,1, LoadClassEnum.STALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,1, LoadClassEnum.DLUGOTRWALE,0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,1, LoadClassEnum.SREDNIOTRWALE,0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,1, LoadClassEnum.KROTKOTRWALE,0.85));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6,1, LoadClassEnum.STALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6,1, LoadClassEnum.DLUGOTRWALE,0.5));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6,1, LoadClassEnum.SREDNIOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6,1, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P6,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,1, LoadClassEnum.STALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,1, LoadClassEnum.DLUGOTRWALE,0.5));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,1, LoadClassEnum.SREDNIOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,1, LoadClassEnum.KROTKOTRWALE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,1, LoadClassEnum.CHWILOWE,1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,2, LoadClassEnum.STALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,2, LoadClassEnum.DLUGOTRWALE,0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,2, LoadClassEnum.SREDNIOTRWALE,0.55));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,2, LoadClassEnum.KROTKOTRWALE,0.7));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P7,2, LoadClassEnum.CHWILOWE,0.9));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,2, LoadClassEnum.STALE,0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,2, LoadClassEnum.DLUGOTRWALE,0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,2, LoadClassEnum.SREDNIOTRWALE,0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,2, LoadClassEnum.KROTKOTRWALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.particleboard, TimberPlatesTypesEnum.P5,2, LoadClassEnum.CHWILOWE,0.8));

          // HB, MBH and MDF have several types with class 1 rows. With no type filter, the first
          // type listed for a material answers each of its lookups.
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.STALE, 0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.DLUGOTRWALE, 0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.SREDNIOTRWALE, 0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.KROTKOTRWALE, 0.85));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_LA, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.STALE, 0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.DLUGOTRWALE, 0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.SREDNIOTRWALE, 0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.KROTKOTRWALE, 0.85));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.STALE, 0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.DLUGOTRWALE, 0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.65));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.KROTKOTRWALE, 0.85));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.DLUGOTRWALE, 0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.SREDNIOTRWALE, 0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.KROTKOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_1, 2, LoadClassEnum.CHWILOWE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.DLUGOTRWALE, 0.3));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.SREDNIOTRWALE, 0.45));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.KROTKOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.HB, TimberPlatesTypesEnum.HB_HLA_2, 2, LoadClassEnum.CHWILOWE, 0.8));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.DLUGOTRWALE, 0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.SREDNIOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.KROTKOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_1, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.DLUGOTRWALE, 0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.KROTKOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_LA_2, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.DLUGOTRWALE, 0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.SREDNIOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.KROTKOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_1, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.DLUGOTRWALE, 0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.SREDNIOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.KROTKOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MBH, TimberPlatesTypesEnum.MBH_HLS_2, 1, LoadClassEnum.CHWILOWE, 1.1));

          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.DLUGOTRWALE, 0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.SREDNIOTRWALE, 0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.KROTKOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_LA, 1, LoadClassEnum.CHWILOWE, 1.1));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.STALE, 0.2));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum. MDF, TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.DLUGOTRWALE, 0.4));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF,TimberPlatesTypesEnum.MDF_HLS, 1, LoadClassEnum.SREDNIOTRWALE,0.6));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF, TimberPlatesTypesEnum.MDF_HLS, 1,LoadClassEnum.KROTKOTRWALE, 0.8));
          kmodList.Add(new PlateKmodDefinition(TimberMaterialEnum.MDF,TimberPlatesTypesEnum.MDF_HLS,1,LoadClassEnum.CHWILOWE, 1.1));
          return kmodList;
      }
      /// <summary>
      /// Enumerator with available load class
      /// </summary>
      public IEnumerable<LoadClassEnum> AvailableKlasaTrwaniaObciazenia
      {
          // FilterKValues must run first, because _filteredKmods is assigned only there.
          get
          {
              // Distinct keeps the first-seen order, so for a full block of five the result lists
              // STALE, DLUGOTRWALE, SREDNIOTRWALE, KROTKOTRWALE, CHWILOWE.
              var grouped = from a in this._filteredKmods
                            select a.KlasaTrwaniaObciazenia;
              return grouped.Distinct();
          }
          // Assigned values are discarded; the list always comes from the filtered rows.
          set { }
      }

      /// <summary>
      /// List with available  clases
      /// </summary>
      public IEnumerable<int> AvailableKlasaUzytkowaniaKonstrukcji
      {
          // Also valid only after FilterKValues, and reading it can change
          // KlasaUzytkowaniaKonstrukcji.
          get
          {
              var grouped = from a in this._filteredKmods
                            select a.KlasaUzytkowaniaKonstrukcji;

              // When the current class is not among the filtered rows, it is replaced by the class
              // of the last row through the setter, so a notification and OnKmodElementChanged
              // follow. Example: OSB with OSB_3 and maxClass 2 yields class 1 rows then class 2
              // rows, so a current class of 3 becomes 2. With no filtered rows, Last() throws
              // InvalidOperationException.
              if (!grouped.Contains(this.KlasaUzytkowaniaKonstrukcji))
              {
                  this.KlasaUzytkowaniaKonstrukcji = grouped.Last();
              }
              // Distinct is applied only after the check, so Last() above works on the raw row
              // order and not on sorted classes.
              return grouped.Distinct();
          }
         
      }

      /// <summary>
      /// Filter kmod X timber service classes
      /// </summary>
      /// <param name="materialCategory"></param>
      /// <param name="maxClass"></param>
      /// <param name="type"></param>
    public void FilterKValues(TimberMaterialEnum materialCategory, long maxClass, TimberPlatesTypesEnum type)
    {
        // Only OSB and particleboard are narrowed by plate type; every other material keeps all
        // its types up to maxClass.
        if (materialCategory == TimberMaterialEnum.OSB ||
            materialCategory == TimberMaterialEnum.particleboard)
        {
            // ToArray copies the table now, but the query stays deferred and is evaluated each
            // time _filteredKmods is enumerated, which happens twice per Count and First pair in
            // SelectKmodFactors.
            this._filteredKmods = 
                    from def in _availableKmodDefinitions.ToArray() 
                    where def.Material == materialCategory
                        && def.Typ == type
                        && def.KlasaUzytkowaniaKonstrukcji <= maxClass
                    select def;
        }
        else
        {
            this._filteredKmods = 
                    from def in _availableKmodDefinitions.ToArray() 
                    where def.Material == materialCategory
                        && def.KlasaUzytkowaniaKonstrukcji <= maxClass
                    select def;
        }

        // The available lists and selected classes are announced before the factor selection
        // below. Reading AvailableKlasaUzytkowaniaKonstrukcji in response can move the class into
        // the filtered range.
        NotifyPropertyChanged("AvailableKlasaTrwaniaObciazenia");
        NotifyPropertyChanged("AvailableKlasaUzytkowaniaKonstrukcji");
        NotifyPropertyChanged("KlasaTrwaniaObciazenia");
        NotifyPropertyChanged("KlasaUzytkowaniaKonstrukcji");

        // The factors are chosen last, from whatever classes are current by this point.
        this.SelectKmodFactors(materialCategory, type);
    }

    /// <summary>
      /// Choice kmod from KMOD list 
      /// </summary>
      internal void SelectKmodFactors()
      {
          // select values for materials
          var kmods =
                  from kmod in _availableKmodDefinitions
                  where kmod.KlasaUzytkowaniaKonstrukcji == this.KlasaUzytkowaniaKonstrukcji
                  && kmod.KlasaTrwaniaObciazenia == this.KlasaTrwaniaObciazenia  
                  && kmod.Material == TimberMaterialEnum.Wood
                  select kmod;

          // Both factors come from the same Wood row, so KmodFactor ends as sqrt(k·k) = k. For
          // example, class 2 with SREDNIOTRWALE gives 0.8 for each factor and 0.8 combined. With
          // no matching row, all three factors keep their previous values.
          if (kmods.Count() > 0)
          {
              var filtrResult = kmods.First();
              this.KmodFactor1 = filtrResult.KmodFactor;
              this.KmodFactor2 = filtrResult.KmodFactor;
          }
      }
    
      /// <summary>
      /// Choice kmod from KMOD list 
      /// </summary>
      /// <param name="materialCategory"></param>
      /// <param name="type"></param>
      internal void SelectKmodFactors(TimberMaterialEnum materialCategory, TimberPlatesTypesEnum type)
      {
          // Both factors are set to NaN first, so a lookup that finds no row leaves NaN and not an
          // old value. With UserDefinedKmod false, each of these assignments also pushes
          // KmodFactor to NaN.
          this.KmodFactor1 = Double.NaN;
          this.KmodFactor2 = Double.NaN;

          // select values for plates 
          IEnumerable<PlateKmodDefinition> kmodefs;
          // Uses the same material split as FilterKValues and repeats its conditions on the
          // filtered rows. _filteredKmods must already have been set by FilterKValues.
          if (materialCategory == TimberMaterialEnum.OSB ||
              materialCategory == TimberMaterialEnum.particleboard)
          {
              kmodefs = from kmod in _filteredKmods
                        where kmod.KlasaTrwaniaObciazenia == this.KlasaTrwaniaObciazenia &&
                        kmod.KlasaUzytkowaniaKonstrukcji == this.KlasaUzytkowaniaKonstrukcji &&
                        kmod.Material == materialCategory &&
                        kmod.Typ == type
                        select kmod;
          }
          else
          {
              kmodefs = from kmod in _filteredKmods
                        where kmod.KlasaTrwaniaObciazenia == this.KlasaTrwaniaObciazenia &&
                        kmod.KlasaUzytkowaniaKonstrukcji == this.KlasaUzytkowaniaKonstrukcji &&
                        kmod.Material == materialCategory
                        select kmod;
          }

          // The first matching filtered row supplies the plate factor. If the current class
          // exceeds maxClass or no row matches, KmodFactor1 stays NaN.
          if (kmodefs.Count() > 0)
          {
              var kmod = kmodefs.First();
              this.KmodFactor1 = kmod.KmodFactor;
          }

          // select values for wood
          var kmods = from kmod in _availableKmodDefinitions
                      where kmod.KlasaTrwaniaObciazenia == this.KlasaTrwaniaObciazenia &&
                      kmod.KlasaUzytkowaniaKonstrukcji == this.KlasaUzytkowaniaKonstrukcji &&
                      kmod.Material == TimberMaterialEnum.Wood
                      select kmod;

          // The wood factor comes from the full table, not the filtered one, so maxClass does not
          // limit it. Example: OSB_3 with class 1 and SREDNIOTRWALE gives KmodFactor1 0.7 and
          // KmodFactor2 0.8, so KmodFactor becomes sqrt(0.56) ≈ 0.748.
          if (kmods.Count() > 0)
          {
              var kmod = kmods.First();
              this.KmodFactor2 = kmod.KmodFactor;
          }
      }

      /// <summary>
      /// Update KmodFactor 
      /// </summary>
      private void UpdateKmodFactor()
      {
          // Geometric mean of the two factors, where NaN in either gives NaN. Only the two factor
          // setters call this, and only while UserDefinedKmod is false.
          this.KmodFactor = Math.Sqrt(this.KmodFactor1 * this.KmodFactor2);
      }

      #endregion AvailableKlasaTrwaniaObciazenia
  }
}
