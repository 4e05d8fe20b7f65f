/*
 * Exposes the soil database's tables as typed Entity Framework entity sets and lets callers stage
 * new rows for insertion. Each of the three constructors opens the same "GeoDBEntities" container
 * and turns on lazy loading, so related records are loaded on first access while the context is
 * alive. Each set property builds its ObjectSet on first read and reuses it for the life of the
 * context. The AddTo methods mark objects as Added in the matching set, and the rows are written
 * only when SaveChanges is later called on this context.
 */
namespace GeoSoilDatabase.DB
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    /// <summary>
    /// One instance tracks every entity read or added through it, so changes made through any set
    /// here are saved together by a single SaveChanges call on that instance.
    /// </summary>
    public class GeoDBEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named GeoDBEntities from the application configuration; if
        /// that entry is absent, construction fails. The second argument makes GeoDBEntities the
        /// default container, so the bare set names used below resolve inside it.
        /// </summary>
        public GeoDBEntities()
            : base("name=GeoDBEntities", "GeoDBEntities")
        {
            // Each constructor sets this separately, so all three build contexts that behave the
            // same; navigation properties are then fetched on first access, which needs the
            // context not yet disposed.
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// The string may be a full entity connection string (metadata, provider and store
        /// connection) or the "name=..." form; a plain database connection string without metadata
        /// cannot build the model.
        /// </summary>
        public GeoDBEntities(string connectionString)
            : base(connectionString, "GeoDBEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// The caller supplies an already configured EntityConnection, which lets several pieces of
        /// code share one connection's metadata and store settings.
        /// </summary>
        public GeoDBEntities(EntityConnection connection)
            : base(connection, "GeoDBEntities")
        {
            ContextOptions.LazyLoadingEnabled = true;
        }
        /// <summary>
        /// Backing cache for the property below; null until the first read, and each set property
        /// uses the same pattern with its own field.
        /// </summary>
        private ObjectSet<CharactCohesive> _CharactCohesive;
        public ObjectSet<CharactCohesive> CharactCohesive
        {
            get
            {
                // The set is built on first use only; a second read of CharactCohesive on the same
                // context returns the same ObjectSet instance, while a new context builds its own.
                if ((_CharactCohesive == null))
                {
                    // The string must equal an entity set name in the container, or creation fails
                    // at this point. The ObjectSet caches no rows: each query over it still goes
                    // to the database.
                    _CharactCohesive = CreateObjectSet<CharactCohesive>("CharactCohesive");
                }
                return _CharactCohesive;
            }
        }
        private ObjectSet<CharactNonCohesive> _CharactNonCohesive;
        public ObjectSet<CharactNonCohesive> CharactNonCohesive
        {
            get
            {
                if ((_CharactNonCohesive == null))
                {
                    _CharactNonCohesive = CreateObjectSet<CharactNonCohesive>("CharactNonCohesive");
                }
                return _CharactNonCohesive;
            }
        }
        private ObjectSet<CohesiveProperty> _CohesiveProperty;
        public ObjectSet<CohesiveProperty> CohesiveProperty
        {
            get
            {
                if ((_CohesiveProperty == null))
                {
                    _CohesiveProperty = CreateObjectSet<CohesiveProperty>("CohesiveProperty");
                }
                return _CohesiveProperty;
            }
        }
        private ObjectSet<CohesiveSoil> _CohesiveSoil;
        public ObjectSet<CohesiveSoil> CohesiveSoil
        {
            get
            {
                if ((_CohesiveSoil == null))
                {
                    _CohesiveSoil = CreateObjectSet<CohesiveSoil>("CohesiveSoil");
                }
                return _CohesiveSoil;
            }
        }
        private ObjectSet<ConstParam> _ConstParam;
        public ObjectSet<ConstParam> ConstParam
        {
            get
            {
                if ((_ConstParam == null))
                {
                    _ConstParam = CreateObjectSet<ConstParam>("ConstParam");
                }
                return _ConstParam;
            }
        }
        private ObjectSet<DBInfo> _DBInfo;
        /// <summary>
        /// DBInfo is reached the same way as every other set, so reading it costs nothing until a
        /// query over it is enumerated.
        /// </summary>
        public ObjectSet<DBInfo> DBInfo
        {
            get
            {
                if ((_DBInfo == null))
                {
                    _DBInfo = CreateObjectSet<DBInfo>("DBInfo");
                }
                return _DBInfo;
            }
        }
        private ObjectSet<DataBaseParam> _DataBaseParam;
        public ObjectSet<DataBaseParam> DataBaseParam
        {
            get
            {
                if ((_DataBaseParam == null))
                {
                    _DataBaseParam = CreateObjectSet<DataBaseParam>("DataBaseParam");
                }
                return _DataBaseParam;
            }
        }
        private ObjectSet<GlobalSoilID> _GlobalSoilID;
        public ObjectSet<GlobalSoilID> GlobalSoilID
        {
            get
            {
                if ((_GlobalSoilID == null))
                {
                    _GlobalSoilID = CreateObjectSet<GlobalSoilID>("GlobalSoilID");
                }
                return _GlobalSoilID;
            }
        }
        /// <summary>
        /// Grunty keeps its name as a set and as a type; the property name, the type and the
        /// set-name string all have to change together if it is renamed.
        /// </summary>
        private ObjectSet<Grunty> _Grunty;
        public ObjectSet<Grunty> Grunty
        {
            get
            {
                if ((_Grunty == null))
                {
                    _Grunty = CreateObjectSet<Grunty>("Grunty");
                }
                return _Grunty;
            }
        }
        private ObjectSet<MoistureType> _MoistureType;
        public ObjectSet<MoistureType> MoistureType
        {
            get
            {
                if ((_MoistureType == null))
                {
                    _MoistureType = CreateObjectSet<MoistureType>("MoistureType");
                }
                return _MoistureType;
            }
        }
        private ObjectSet<NonCohesiveProperty> _NonCohesiveProperty;
        public ObjectSet<NonCohesiveProperty> NonCohesiveProperty
        {
            get
            {
                if ((_NonCohesiveProperty == null))
                {
                    _NonCohesiveProperty = CreateObjectSet<NonCohesiveProperty>("NonCohesiveProperty");
                }
                return _NonCohesiveProperty;
            }
        }
        private ObjectSet<NonCohesiveSoil> _NonCohesiveSoil;
        public ObjectSet<NonCohesiveSoil> NonCohesiveSoil
        {
            get
            {
                if ((_NonCohesiveSoil == null))
                {
                    _NonCohesiveSoil = CreateObjectSet<NonCohesiveSoil>("NonCohesiveSoil");
                }
                return _NonCohesiveSoil;
            }
        }
        private ObjectSet<SoilState> _SoilState;
        public ObjectSet<SoilState> SoilState
        {
            get
            {
                if ((_SoilState == null))
                {
                    _SoilState = CreateObjectSet<SoilState>("SoilState");
                }
                return _SoilState;
            }
        }
        private ObjectSet<SpecialSoil> _SpecialSoil;
        public ObjectSet<SpecialSoil> SpecialSoil
        {
            get
            {
                if ((_SpecialSoil == null))
                {
                    _SpecialSoil = CreateObjectSet<SpecialSoil>("SpecialSoil");
                }
                return _SpecialSoil;
            }
        }
        private ObjectSet<Unit> _Unit;
        /// <summary>
        /// Queries through Unit return only rows stored in the database; a Unit passed to AddToUnit
        /// but not yet saved does not appear in such query results.
        /// </summary>
        public ObjectSet<Unit> Unit
        {
            get
            {
                if ((_Unit == null))
                {
                    _Unit = CreateObjectSet<Unit>("Unit");
                }
                return _Unit;
            }
        }
        private ObjectSet<UserCohesiveSoil> _UserCohesiveSoil;
        public ObjectSet<UserCohesiveSoil> UserCohesiveSoil
        {
            get
            {
                if ((_UserCohesiveSoil == null))
                {
                    _UserCohesiveSoil = CreateObjectSet<UserCohesiveSoil>("UserCohesiveSoil");
                }
                return _UserCohesiveSoil;
            }
        }
        private ObjectSet<UserNonCohesiveSoil> _UserNonCohesiveSoil;
        public ObjectSet<UserNonCohesiveSoil> UserNonCohesiveSoil
        {
            get
            {
                if ((_UserNonCohesiveSoil == null))
                {
                    _UserNonCohesiveSoil = CreateObjectSet<UserNonCohesiveSoil>("UserNonCohesiveSoil");
                }
                return _UserNonCohesiveSoil;
            }
        }
        private ObjectSet<UserSoil> _UserSoil;
        public ObjectSet<UserSoil> UserSoil
        {
            get
            {
                if ((_UserSoil == null))
                {
                    _UserSoil = CreateObjectSet<UserSoil>("UserSoil");
                }
                return _UserSoil;
            }
        }
        /// <summary>
        /// UserSoil033 and UserSoil044 follow the same lazy pattern; their set names are literal
        /// strings matched against the model at run time, not at compile time.
        /// </summary>
        private ObjectSet<UserSoil033> _UserSoil033;
        public ObjectSet<UserSoil033> UserSoil033
        {
            get
            {
                if ((_UserSoil033 == null))
                {
                    _UserSoil033 = CreateObjectSet<UserSoil033>("UserSoil033");
                }
                return _UserSoil033;
            }
        }
        private ObjectSet<UserSoil044> _UserSoil044;
        public ObjectSet<UserSoil044> UserSoil044
        {
            get
            {
                if ((_UserSoil044 == null))
                {
                    _UserSoil044 = CreateObjectSet<UserSoil044>("UserSoil044");
                }
                return _UserSoil044;
            }
        }

        /// <summary>
        /// Every AddTo method forwards to AddObject with a hard-coded set name that must match the
        /// property above. For example, AddToCharactCohesive(c) leaves c in the Added state; a
        /// following SaveChanges inserts it as a new CharactCohesive row.
        /// </summary>
        public void AddToCharactCohesive(CharactCohesive charactCohesive)
        {
            // The object joins this context's tracking, so it should not already be tracked by
            // another context; otherwise AddObject fails instead of moving it.
            base.AddObject("CharactCohesive", charactCohesive);
        }
    
        public void AddToCharactNonCohesive(CharactNonCohesive charactNonCohesive)
        {
            base.AddObject("CharactNonCohesive", charactNonCohesive);
        }
    
        public void AddToCohesiveProperty(CohesiveProperty cohesiveProperty)
        {
            base.AddObject("CohesiveProperty", cohesiveProperty);
        }
    
        public void AddToCohesiveSoil(CohesiveSoil cohesiveSoil)
        {
            base.AddObject("CohesiveSoil", cohesiveSoil);
        }
    
        public void AddToConstParam(ConstParam constParam)
        {
            base.AddObject("ConstParam", constParam);
        }
    
        public void AddToDBInfo(DBInfo dBInfo)
        {
            base.AddObject("DBInfo", dBInfo);
        }
    
        public void AddToDataBaseParam(DataBaseParam dataBaseParam)
        {
            base.AddObject("DataBaseParam", dataBaseParam);
        }
    
        public void AddToGlobalSoilID(GlobalSoilID globalSoilID)
        {
            base.AddObject("GlobalSoilID", globalSoilID);
        }
    
        /// <summary>
        /// Adding a Grunty here has the same effect as Grunty.AddObject(grunty) on the property
        /// above; both go through the same context.
        /// </summary>
        public void AddToGrunty(Grunty grunty)
        {
            base.AddObject("Grunty", grunty);
        }
    
        public void AddToMoistureType(MoistureType moistureType)
        {
            base.AddObject("MoistureType", moistureType);
        }
    
        public void AddToNonCohesiveProperty(NonCohesiveProperty nonCohesiveProperty)
        {
            base.AddObject("NonCohesiveProperty", nonCohesiveProperty);
        }
    
        public void AddToNonCohesiveSoil(NonCohesiveSoil nonCohesiveSoil)
        {
            base.AddObject("NonCohesiveSoil", nonCohesiveSoil);
        }
    
        public void AddToSoilState(SoilState soilState)
        {
            base.AddObject("SoilState", soilState);
        }
    
        public void AddToSpecialSoil(SpecialSoil specialSoil)
        {
            base.AddObject("SpecialSoil", specialSoil);
        }
    
        public void AddToUnit(Unit unit)
        {
            // A Unit staged here and then never saved is dropped when the context is disposed;
            // nothing reaches the database without SaveChanges.
            base.AddObject("Unit", unit);
        }
    
        public void AddToUserCohesiveSoil(UserCohesiveSoil userCohesiveSoil)
        {
            base.AddObject("UserCohesiveSoil", userCohesiveSoil);
        }
    
        public void AddToUserNonCohesiveSoil(UserNonCohesiveSoil userNonCohesiveSoil)
        {
            base.AddObject("UserNonCohesiveSoil", userNonCohesiveSoil);
        }
    
        /// <summary>
        /// The set name given here decides where the row goes, so it must stay equal to the string
        /// used by the UserSoil property.
        /// </summary>
        public void AddToUserSoil(UserSoil userSoil)
        {
            base.AddObject("UserSoil", userSoil);
        }
    
        public void AddToUserSoil033(UserSoil033 userSoil033)
        {
            base.AddObject("UserSoil033", userSoil033);
        }
    
        /// <summary>
        /// Last of the staging helpers; as with the others, the insert runs in the next SaveChanges
        /// together with all other pending changes in this context.
        /// </summary>
        public void AddToUserSoil044(UserSoil044 userSoil044)
        {
            base.AddObject("UserSoil044", userSoil044);
        }
    }
}
