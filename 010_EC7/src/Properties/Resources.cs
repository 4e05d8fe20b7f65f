namespace EC7.Properties {
    public partial class Resources {

        /// <summary>
        /// Each property here looks up its text by a key that must match the resource entry name
        /// exactly, including case; a mismatched key makes the lookup return null rather than
        /// throw, so a label would silently show empty.
        /// </summary>
        public static string ForExposedLoad {
            get {
                // The culture passed is the class-wide resourceCulture field; when it is null the
                // manager falls back to the current UI culture of the calling thread, so the text
                // follows whatever language the screen was started under.
                return ResourceManager.GetString("ForExposedLoad", resourceCulture);
            }
        }
        
        public static string ForLifeLoad {
            get {
                return ResourceManager.GetString("ForLifeLoad", resourceCulture);
            }
        }
        
        public static string ForSnowLoad {
            get {
                return ResourceManager.GetString("ForSnowLoad", resourceCulture);
            }
        }
        
        public static string ForWindLoad {
            get {
                return ResourceManager.GetString("ForWindLoad", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling "Fundationtype"; renaming the property or key on only one
        /// side breaks the lookup, so both must change together with the resource file entries in
        /// every language.
        /// </summary>
        public static string Fundationtype {
            get {
                return ResourceManager.GetString("Fundationtype", resourceCulture);
            }
        }
        
        public static string GenerateTechnicalDraw {
            get {
                return ResourceManager.GetString("GenerateTechnicalDraw", resourceCulture);
            }
        }
        
        public static string GeomB {
            get {
                return ResourceManager.GetString("GeomB", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys differing only by case, such as "Geomb1" here and "GeomB1_" below, are separate
        /// entries; the lookup is case sensitive, so they must not be merged or renamed to look
        /// alike.
        /// </summary>
        public static string Geomb1 {
            get {
                return ResourceManager.GetString("Geomb1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing underscore is part of the key name and distinguishes this entry from the
        /// lower-case one above; dropping it points the property at a different or absent resource.
        /// </summary>
        public static string GeomB1_ {
            get {
                return ResourceManager.GetString("GeomB1_", resourceCulture);
            }
        }
        
        public static string Geomb2 {
            get {
                return ResourceManager.GetString("Geomb2", resourceCulture);
            }
        }
        
        public static string GeomB2_ {
            get {
                return ResourceManager.GetString("GeomB2_", resourceCulture);
            }
        }
        
        public static string GeomBb_ {
            get {
                return ResourceManager.GetString("GeomBb_", resourceCulture);
            }
        }
        
        /// <summary>
        /// The entries ending in "Fixed" are looked up separately from the plain field labels, so
        /// each must exist in every translated resource set or that language falls back to the
        /// neutral one.
        /// </summary>
        public static string GeomBFixed {
            get {
                return ResourceManager.GetString("GeomBFixed", resourceCulture);
            }
        }
        
        public static string GeomBu_ {
            get {
                return ResourceManager.GetString("GeomBu_", resourceCulture);
            }
        }
        
        public static string GeomDe_ {
            get {
                return ResourceManager.GetString("GeomDe_", resourceCulture);
            }
        }
        
        public static string GeomDeFixed {
            get {
                return ResourceManager.GetString("GeomDeFixed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every lookup happens afresh on each property read, so a change of resourceCulture takes
        /// effect on the next access without rebuilding this class.
        /// </summary>
        public static string Geome2 {
            get {
                return ResourceManager.GetString("Geome2", resourceCulture);
            }
        }
        
        public static string Geometry {
            get {
                return ResourceManager.GetString("Geometry", resourceCulture);
            }
        }
        
        public static string Geomex1 {
            get {
                return ResourceManager.GetString("Geomex1", resourceCulture);
            }
        }
        
        public static string Geomex2 {
            get {
                return ResourceManager.GetString("Geomex2", resourceCulture);
            }
        }
        
        public static string Geomey {
            get {
                return ResourceManager.GetString("Geomey", resourceCulture);
            }
        }
        
        public static string Geomey1 {
            get {
                return ResourceManager.GetString("Geomey1", resourceCulture);
            }
        }
        
        public static string Geomfcd {
            get {
                return ResourceManager.GetString("Geomfcd", resourceCulture);
            }
        }
        
        public static string Geomfck {
            get {
                return ResourceManager.GetString("Geomfck", resourceCulture);
            }
        }
        
        public static string GeomFixed {
            get {
                return ResourceManager.GetString("GeomFixed", resourceCulture);
            }
        }
        
        public static string Geomh {
            get {
                return ResourceManager.GetString("Geomh", resourceCulture);
            }
        }
        
        public static string Geomh1 {
            get {
                return ResourceManager.GetString("Geomh1", resourceCulture);
            }
        }
        
        public static string Geomh2 {
            get {
                return ResourceManager.GetString("Geomh2", resourceCulture);
            }
        }
        
        public static string GeomHFixed {
            get {
                return ResourceManager.GetString("GeomHFixed", resourceCulture);
            }
        }
        
        public static string GeomL {
            get {
                return ResourceManager.GetString("GeomL", resourceCulture);
            }
        }
        
        public static string Geoml1 {
            get {
                return ResourceManager.GetString("Geoml1", resourceCulture);
            }
        }
        
        public static string GeomL1_ {
            get {
                return ResourceManager.GetString("GeomL1_", resourceCulture);
            }
        }
        
        public static string Geoml2 {
            get {
                return ResourceManager.GetString("Geoml2", resourceCulture);
            }
        }
        
        public static string GeomL2_ {
            get {
                return ResourceManager.GetString("GeomL2_", resourceCulture);
            }
        }
        
        public static string GeomLFixed {
            get {
                return ResourceManager.GetString("GeomLFixed", resourceCulture);
            }
        }
        
        public static string GeomLl_ {
            get {
                return ResourceManager.GetString("GeomLl_", resourceCulture);
            }
        }
        
        public static string GeomLp_ {
            get {
                return ResourceManager.GetString("GeomLp_", resourceCulture);
            }
        }
        
        public static string Geomm {
            get {
                return ResourceManager.GetString("Geomm", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key names alone fix which entry is shown; nothing here checks that the returned text
        /// matches the field it labels.
        /// </summary>
        public static string GeomMpa {
            get {
                return ResourceManager.GetString("GeomMpa", resourceCulture);
            }
        }
        
        public static string GeomOptimizationFixed {
            get {
                return ResourceManager.GetString("GeomOptimizationFixed", resourceCulture);
            }
        }
        
        public static string GeomPx {
            get {
                return ResourceManager.GetString("GeomPx", resourceCulture);
            }
        }
        
        public static string GeomPy {
            get {
                return ResourceManager.GetString("GeomPy", resourceCulture);
            }
        }
        
        public static string GeomR {
            get {
                return ResourceManager.GetString("GeomR", resourceCulture);
            }
        }
        
        public static string Geomr1 {
            get {
                return ResourceManager.GetString("Geomr1", resourceCulture);
            }
        }
        
        public static string GeomRFixed {
            get {
                return ResourceManager.GetString("GeomRFixed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same null-on-missing rule applies to longer help texts; callers displaying this
        /// should cope with a null return when a translation lacks the entry.
        /// </summary>
        public static string HowToUse {
            get {
                return ResourceManager.GetString("HowToUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys such as "HxA" and "HyA" are kept exactly as named; the distinction between the A
        /// and B variants lives only in the key string.
        /// </summary>
        public static string HxA {
            get {
                return ResourceManager.GetString("HxA", resourceCulture);
            }
        }
        
        public static string HxB {
            get {
                return ResourceManager.GetString("HxB", resourceCulture);
            }
        }
        
        public static string Hy {
            get {
                return ResourceManager.GetString("Hy", resourceCulture);
            }
        }
        
        public static string HyA {
            get {
                return ResourceManager.GetString("HyA", resourceCulture);
            }
        }
        
        public static string HyB {
            get {
                return ResourceManager.GetString("HyB", resourceCulture);
            }
        }
        
        /// <summary>
        /// Import messages are looked up the same way as labels, so adding a new message means
        /// adding a matching key to the resource file and a property like these with the identical
        /// string.
        /// </summary>
        public static string ImportCombinations {
            get {
                return ResourceManager.GetString("ImportCombinations", resourceCulture);
            }
        }
        
        public static string ImportDesignLoadsFromARSA {
            get {
                return ResourceManager.GetString("ImportDesignLoadsFromARSA", resourceCulture);
            }
        }
    }
}
