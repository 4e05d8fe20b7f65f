/*
 * Gives typed access to an Entity Framework object context over a soil database: each entity set
 * has a lazily created ObjectSet property and an AddTo method that queues a new entity for
 * insertion. Each property caches its set in a private field on first read, so all later reads on
 * the same context share one ObjectSet. The AddTo methods and the property getters both refer to a
 * set by the same literal name. New objects go into the context's state manager as Added and reach
 * the database only when SaveChanges, inherited from ObjectContext, is called.
 */
using System.Data.Objects;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace GeoSoilDatabase.DB
{
    public partial class GeoDBEntities : ObjectContext
    {
        /// <summary>
        /// Partial method hook with no body here; if no other part of this partial class implements
        /// it, the compiler removes the declaration and every call to it.
        /// </summary>
        partial void OnContextCreated();

        /// <summary>
        /// Cache fields, one per entity set, each null until its property is first read and then
        /// kept for the lifetime of this context instance.
        /// </summary>
        private ObjectSet<CharactCohesive> _charactCohesive;
        private ObjectSet<CharactNonCohesive> _charactNonCohesive;
        private ObjectSet<CohesiveProperty> _cohesiveProperty;
        private ObjectSet<CohesiveSoil> _cohesiveSoil;
        private ObjectSet<ConstParam> _constParam;
        private ObjectSet<DBInfo> _dbInfo;
        private ObjectSet<DataBaseParam> _dataBaseParam;
        private ObjectSet<GlobalSoilID> _globalSoilID;
        private ObjectSet<Grunty> _grunty;
        private ObjectSet<MoistureType> _moistureType;
        private ObjectSet<NonCohesiveProperty> _nonCohesiveProperty;
        private ObjectSet<NonCohesiveSoil> _nonCohesiveSoil;
        private ObjectSet<SoilState> _soilState;
        private ObjectSet<SpecialSoil> _specialSoil;
        private ObjectSet<Unit> _unit;
        private ObjectSet<UserCohesiveSoil> _userCohesiveSoil;
        private ObjectSet<UserNonCohesiveSoil> _userNonCohesiveSoil;
        private ObjectSet<UserSoil> _userSoil;
        /// <summary>
        /// UserSoil033 and UserSoil044 are separate entity types with their own sets; they do not
        /// share the UserSoil cache or name.
        /// </summary>
        private ObjectSet<UserSoil033> _userSoil033;
        private ObjectSet<UserSoil044> _userSoil044;

        /// <summary>
        /// Lazily created set; reading CharactCohesive twice returns the same ObjectSet, so queries
        /// built from either read are tracked by this one context.
        /// </summary>
        public ObjectSet<CharactCohesive> CharactCohesive
        {
            // NoInlining keeps the JIT from inlining this getter into callers; it does not change
            // what the getter returns.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only the first read reaches CreateObjectSet; later reads skip this branch and
                // return the cached set.
                if (_charactCohesive == null)
                {
                	// The string must name an entity set of element type CharactCohesive in the
                	// model's container, or CreateObjectSet throws and the field stays null, so
                	// the next read tries again.
                	_charactCohesive = base.CreateObjectSet<CharactCohesive>(@"CharactCohesive");
                }
                return _charactCohesive;
            }
        }
        public ObjectSet<CharactNonCohesive> CharactNonCohesive
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_charactNonCohesive == null)
                {
                	// The name passed here matches the one used by AddToCharactNonCohesive;
                	// renaming the set in the model means changing both literals.
                	_charactNonCohesive = base.CreateObjectSet<CharactNonCohesive>(@"CharactNonCohesive");
                }
                return _charactNonCohesive;
            }
        }
        public ObjectSet<CohesiveProperty> CohesiveProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_cohesiveProperty == null)
                {
                	_cohesiveProperty = base.CreateObjectSet<CohesiveProperty>(@"CohesiveProperty");
                }
                return _cohesiveProperty;
            }
        }
        public ObjectSet<CohesiveSoil> CohesiveSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_cohesiveSoil == null)
                {
                	// Same first-read creation as the other sets; the set is bound to this
                	// context, so it must not be used after the context is disposed.
                	_cohesiveSoil = base.CreateObjectSet<CohesiveSoil>(@"CohesiveSoil");
                }
                return _cohesiveSoil;
            }
        }
        public ObjectSet<ConstParam> ConstParam
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_constParam == null)
                {
                	_constParam = base.CreateObjectSet<ConstParam>(@"ConstParam");
                }
                return _constParam;
            }
        }
        /// <summary>
        /// The property shares its name with its entity type DBInfo; inside this class the bare
        /// name DBInfo resolves to this property, not the type.
        /// </summary>
        public ObjectSet<DBInfo> DBInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_dbInfo == null)
                {
                	// The cache field is spelled _dbInfo while the AddTo parameter is dBInfo; only
                	// the string literal "DBInfo" has to match the model.
                	_dbInfo = base.CreateObjectSet<DBInfo>(@"DBInfo");
                }
                return _dbInfo;
            }
        }
        public ObjectSet<DataBaseParam> DataBaseParam
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_dataBaseParam == null)
                {
                	_dataBaseParam = base.CreateObjectSet<DataBaseParam>(@"DataBaseParam");
                }
                return _dataBaseParam;
            }
        }
        public ObjectSet<GlobalSoilID> GlobalSoilID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_globalSoilID == null)
                {
                	_globalSoilID = base.CreateObjectSet<GlobalSoilID>(@"GlobalSoilID");
                }
                return _globalSoilID;
            }
        }
        public ObjectSet<Grunty> Grunty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_grunty == null)
                {
                	// Grunty follows the same pattern: the literal here and in AddToGrunty must
                	// both be the model's set name.
                	_grunty = base.CreateObjectSet<Grunty>(@"Grunty");
                }
                return _grunty;
            }
        }
        public ObjectSet<MoistureType> MoistureType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_moistureType == null)
                {
                	_moistureType = base.CreateObjectSet<MoistureType>(@"MoistureType");
                }
                return _moistureType;
            }
        }
        public ObjectSet<NonCohesiveProperty> NonCohesiveProperty
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_nonCohesiveProperty == null)
                {
                	_nonCohesiveProperty = base.CreateObjectSet<NonCohesiveProperty>(@"NonCohesiveProperty");
                }
                return _nonCohesiveProperty;
            }
        }
        public ObjectSet<NonCohesiveSoil> NonCohesiveSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_nonCohesiveSoil == null)
                {
                	_nonCohesiveSoil = base.CreateObjectSet<NonCohesiveSoil>(@"NonCohesiveSoil");
                }
                return _nonCohesiveSoil;
            }
        }
        public ObjectSet<SoilState> SoilState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_soilState == null)
                {
                	_soilState = base.CreateObjectSet<SoilState>(@"SoilState");
                }
                return _soilState;
            }
        }
        public ObjectSet<SpecialSoil> SpecialSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_specialSoil == null)
                {
                	_specialSoil = base.CreateObjectSet<SpecialSoil>(@"SpecialSoil");
                }
                return _specialSoil;
            }
        }
        public ObjectSet<Unit> Unit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_unit == null)
                {
                	// Unit here is an entity type and set name, not System.Void or any
                	// unit-of-work object; the set is created like the others.
                	_unit = base.CreateObjectSet<Unit>(@"Unit");
                }
                return _unit;
            }
        }
        public ObjectSet<UserCohesiveSoil> UserCohesiveSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_userCohesiveSoil == null)
                {
                	_userCohesiveSoil = base.CreateObjectSet<UserCohesiveSoil>(@"UserCohesiveSoil");
                }
                return _userCohesiveSoil;
            }
        }
        public ObjectSet<UserNonCohesiveSoil> UserNonCohesiveSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_userNonCohesiveSoil == null)
                {
                	_userNonCohesiveSoil = base.CreateObjectSet<UserNonCohesiveSoil>(@"UserNonCohesiveSoil");
                }
                return _userNonCohesiveSoil;
            }
        }
        public ObjectSet<UserSoil> UserSoil
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_userSoil == null)
                {
                	// UserSoil is a distinct set from UserCohesiveSoil and UserNonCohesiveSoil;
                	// each has its own cache field and literal.
                	_userSoil = base.CreateObjectSet<UserSoil>(@"UserSoil");
                }
                return _userSoil;
            }
        }

        public ObjectSet<UserSoil033> UserSoil033
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_userSoil033 == null)
                {
                    // Created on first read like the older sets; its literal "UserSoil033" must
                    // match both the model and AddToUserSoil033.
                    _userSoil033 = base.CreateObjectSet<UserSoil033>(@"UserSoil033");
                }
                return _userSoil033;
            }
        }

        public ObjectSet<UserSoil044> UserSoil044
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_userSoil044 == null)
                {
                    // Same rule for UserSoil044: the model, this literal and AddToUserSoil044 must
                    // agree on the name.
                    _userSoil044 = base.CreateObjectSet<UserSoil044>(@"UserSoil044");
                }
                return _userSoil044;
            }
        }
        /// <summary>
        /// Each AddTo method calls AddObject with the set name and the entity; the entity is
        /// attached in the Added state and inserted on the next SaveChanges, and does not need the
        /// matching property to have been read first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToCharactCohesive(CharactCohesive charactCohesive)
        {
        	// AddObject resolves the set by this name string rather than through the cached
        	// _charactCohesive field, so the two paths stay consistent only while the literals
        	// match.
        	base.AddObject(@"CharactCohesive", charactCohesive);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToCharactNonCohesive(CharactNonCohesive charactNonCohesive)
        {
        	base.AddObject(@"CharactNonCohesive", charactNonCohesive);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToCohesiveProperty(CohesiveProperty cohesiveProperty)
        {
        	base.AddObject(@"CohesiveProperty", cohesiveProperty);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToCohesiveSoil(CohesiveSoil cohesiveSoil)
        {
        	base.AddObject(@"CohesiveSoil", cohesiveSoil);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToConstParam(ConstParam constParam)
        {
        	base.AddObject(@"ConstParam", constParam);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToDBInfo(DBInfo dBInfo)
        {
        	// A DBInfo object added here appears in the DBInfo set's local tracking but is not
        	// returned by database queries until SaveChanges has run.
        	base.AddObject(@"DBInfo", dBInfo);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToDataBaseParam(DataBaseParam dataBaseParam)
        {
        	base.AddObject(@"DataBaseParam", dataBaseParam);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToGlobalSoilID(GlobalSoilID globalSoilID)
        {
        	base.AddObject(@"GlobalSoilID", globalSoilID);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToGrunty(Grunty grunty)
        {
            // Adding the same Grunty instance to a second context, or a Grunty already attached
            // elsewhere, is refused by the object state manager rather than copied.
            base.AddObject(@"Grunty", grunty);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToMoistureType(MoistureType moistureType)
        {
        	base.AddObject(@"MoistureType", moistureType);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToNonCohesiveProperty(NonCohesiveProperty nonCohesiveProperty)
        {
        	base.AddObject(@"NonCohesiveProperty", nonCohesiveProperty);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToNonCohesiveSoil(NonCohesiveSoil nonCohesiveSoil)
        {
        	base.AddObject(@"NonCohesiveSoil", nonCohesiveSoil);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToSoilState(SoilState soilState)
        {
        	base.AddObject(@"SoilState", soilState);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToSpecialSoil(SpecialSoil specialSoil)
        {
        	base.AddObject(@"SpecialSoil", specialSoil);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToUnit(Unit unit)
        {
        	// The entity must be of a type mapped to the "Unit" set; the name string and the
        	// parameter type together choose where it is stored.
        	base.AddObject(@"Unit", unit);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToUserCohesiveSoil(UserCohesiveSoil userCohesiveSoil)
        {
        	base.AddObject(@"UserCohesiveSoil", userCohesiveSoil);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToUserNonCohesiveSoil(UserNonCohesiveSoil userNonCohesiveSoil)
        {
        	base.AddObject(@"UserNonCohesiveSoil", userNonCohesiveSoil);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToUserSoil(UserSoil userSoil)
        {
        	// Until SaveChanges runs, an added UserSoil can be removed again by detaching it from
        	// the context, and nothing reaches the database.
        	base.AddObject(@"UserSoil", userSoil);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToUserSoil033(UserSoil033 userSoil033)
        {
            // Added in the Added state under the "UserSoil033" set; any database-generated key is
            // filled in only after SaveChanges succeeds.
            base.AddObject(@"UserSoil033", userSoil033);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddToUserSoil044(UserSoil044 userSoil044)
        {
            // Last AddTo method; like the others it only changes tracking state, and a failure
            // during SaveChanges leaves the object still marked as Added.
            base.AddObject(@"UserSoil044", userSoil044);
        }
    }
}
