/*
 * Exposes named text entries as static read-only string properties of the partial Resources class,
 * each getter passing a fixed key to ResourceManager.GetString along with the shared
 * resourceCulture value. No property stores or caches its result, so every read performs a fresh
 * lookup and returns whatever is stored under that key for the culture in effect at that moment.
 * In each getter the key literal is spelled exactly like the property name, but the two are
 * separate pieces of text that must be kept in step by hand. Properties fall into families sharing
 * a prefix, such as Geom, cr, crCom, crComDes, crSingle and report, and differ only in the key
 * they pass.
 */
namespace EC7.Properties {
    public partial class Resources {

        /// <summary>
        /// There is no setter, so callers can only read the text; every property below follows the
        /// same one-line getter pattern and differs only in its name and key literal.
        /// </summary>
        public static string ForExposedLoad {
            get {
                // The key is a plain string literal, not derived from the property name. Renaming
                // the property leaves the lookup intact, while editing the literal makes the
                // getter look for an entry under the new text instead.
                return ResourceManager.GetString("ForExposedLoad", resourceCulture);
            }
        }
        
        public static string ForLifeLoad {
            get {
                // The culture argument is resourceCulture, so every getter here resolves against
                // the same shared culture setting rather than choosing one per property.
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
        /// The literal keeps the spelling Fundationtype exactly. Changing that spelling in only the
        /// literal, or only in the stored entry, breaks the link between them, while renaming the
        /// property alone does not.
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
        
        /// <summary>
        /// Opens the Geom family, whose keys mix letter-case styles (GeomB beside Geomb1, Geomh
        /// beside GeomHFixed). Each key must be copied with its exact case, because case is part of
        /// the text being matched.
        /// </summary>
        public static string GeomB {
            get {
                return ResourceManager.GetString("GeomB", resourceCulture);
            }
        }
        
        /// <summary>
        /// Geomb1 and GeomB1_ further down are two distinct keys that differ in the case of B and a
        /// trailing underscore. Each is looked up on its own, so merging them would change what one
        /// of the two properties returns.
        /// </summary>
        public static string Geomb1 {
            get {
                return ResourceManager.GetString("Geomb1", resourceCulture);
            }
        }
        
        public static string GeomB1_ {
            get {
                return ResourceManager.GetString("GeomB1_", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same split as Geomb1 and GeomB1_: Geomb2 and GeomB2_ name separate entries, and either
        /// can change without affecting the other.
        /// </summary>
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
        /// The Fixed-suffixed keys (GeomBFixed, GeomDeFixed, GeomFixed, GeomHFixed, GeomLFixed,
        /// GeomRFixed, GeomOptimizationFixed and GeomhFixed) are resolved separately from their
        /// unsuffixed partners, so a value stored for GeomB has no effect on GeomBFixed.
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
        
        /// <summary>
        /// Geomfcd and Geomfck differ by one letter only. A typo in either literal would not fail;
        /// it would point the getter at the other existing entry and return that entry's text.
        /// </summary>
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
        
        /// <summary>
        /// GeomHFixed here and GeomhFixed further down are two properties whose keys differ only in
        /// the case of h. They return different entries only while the lookup treats key case as
        /// significant.
        /// </summary>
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
        
        /// <summary>
        /// Geoml1 and GeomL1_ are separate keys in the same way as Geomb1 and GeomB1_, differing in
        /// letter case and the trailing underscore.
        /// </summary>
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
        
        /// <summary>
        /// Geoml2 and GeomL2_ follow the same case-and-underscore split, so each keeps its own
        /// stored text.
        /// </summary>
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
        
        /// <summary>
        /// GeomLl_ and GeomLp_ differ only in their middle letter; both keep the trailing
        /// underscore, and it is part of the key.
        /// </summary>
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
        
        public static string GeomMpa {
            get {
                return ResourceManager.GetString("GeomMpa", resourceCulture);
            }
        }
        
        /// <summary>
        /// The longest Geom key; like the rest it is matched as one literal and is not built from
        /// Geom and Fixed at run time.
        /// </summary>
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
        
        public static string HowToUse {
            get {
                return ResourceManager.GetString("HowToUse", resourceCulture);
            }
        }
        
        /// <summary>
        /// HxA, HxB, Hy, HyA and HyB are standalone keys. The cr families below reuse the same
        /// letter groups inside longer keys, but no getter builds a key from parts, so each
        /// combination is its own entry.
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
        /// ImportCombinations and ImportDesignLoadsFromARSA are independent keys; sharing the
        /// Import start gives them no shared value or fallback.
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

        /// <summary>
        /// Uses a lower-case prefix with an underscore, unlike its neighbours, and its
        /// capitalisation must match the stored entry name just as strictly.
        /// </summary>
        public static string err_OutOfRange {
            get {
                return ResourceManager.GetString("err_OutOfRange", resourceCulture);
            }
        }
        /// <summary>
        /// Caption_Warning and Warning further down are separate keys, so they can hold different
        /// text even though both contain the word Warning.
        /// </summary>
        public static string Caption_Warning {
            get {
                return ResourceManager.GetString("Caption_Warning", resourceCulture);
            }
        }

        public static string DeadLoads {
            get {
                return ResourceManager.GetString("DeadLoads", resourceCulture);
            }
        }

        /// <summary>
        /// Starts the Design group of separate entries. Adding another variant needs both a new
        /// getter with its own literal key and a matching stored entry under exactly that literal.
        /// </summary>
        public static string DesignCircularPadOneColumn {
            get {
                return ResourceManager.GetString("DesignCircularPadOneColumn", resourceCulture);
            }
        }

        public static string DesignPadForTwoColumns {
            get {
                return ResourceManager.GetString("DesignPadForTwoColumns", resourceCulture);
            }
        }

        public static string DesignPadOneColumn {
            get {
                return ResourceManager.GetString("DesignPadOneColumn", resourceCulture);
            }
        }

        public static string DesignSteppedPadOneColumn {
            get {
                return ResourceManager.GetString("DesignSteppedPadOneColumn", resourceCulture);
            }
        }

        public static string DesignSteppedPadTwoColumns {
            get {
                return ResourceManager.GetString("DesignSteppedPadTwoColumns", resourceCulture);
            }
        }

        public static string DesignSteppedStrip {
            get {
                return ResourceManager.GetString("DesignSteppedStrip", resourceCulture);
            }
        }

        public static string DesignStrip {
            get {
                return ResourceManager.GetString("DesignStrip", resourceCulture);
            }
        }

        public static string DesignTrapezoidalPadOneColumn {
            get {
                return ResourceManager.GetString("DesignTrapezoidalPadOneColumn", resourceCulture);
            }
        }

        public static string DesignTrapezoidalPadTwoColumns {
            get {
                return ResourceManager.GetString("DesignTrapezoidalPadTwoColumns", resourceCulture);
            }
        }

        public static string DesignTrapezoidalStrip {
            get {
                return ResourceManager.GetString("DesignTrapezoidalStrip", resourceCulture);
            }
        }

        /// <summary>
        /// DesignType has no Design-group suffix but is still just another independent key looked
        /// up the same way.
        /// </summary>
        public static string DesignType {
            get {
                return ResourceManager.GetString("DesignType", resourceCulture);
            }
        }

        public static string Diameter {
            get {
                return ResourceManager.GetString("Diameter", resourceCulture);
            }
        }

        /// <summary>
        /// A string property that shares only its name with the System.FormatException type. It
        /// returns stored text and throws nothing itself.
        /// </summary>
        public static string FormatException {
            get {
                return ResourceManager.GetString("FormatException", resourceCulture);
            }
        }

        /// <summary>
        /// The lower-case h partner of GeomHFixed. Because C# names are case-sensitive both
        /// properties can exist, and their keys stay distinct only while the lookup respects case.
        /// </summary>
        public static string GeomhFixed {
            get {
                return ResourceManager.GetString("GeomhFixed", resourceCulture);
            }
        }

        public static string Independently {
            get {
                return ResourceManager.GetString("Independently", resourceCulture);
            }
        }

        public static string InvalidInput {
            get {
                return ResourceManager.GetString("InvalidInput", resourceCulture);
            }
        }

        /// <summary>
        /// The upper-case LABEL_ keys go through the same call as the rest; their capitalisation is
        /// part of the key and must match the stored names.
        /// </summary>
        public static string LABEL_BELOWWATERTABLEHINT {
            get {
                return ResourceManager.GetString("LABEL_BELOWWATERTABLEHINT", resourceCulture);
            }
        }

        public static string LABEL_CANTVARYINMIDDLEOFLAYERHINT {
            get {
                return ResourceManager.GetString("LABEL_CANTVARYINMIDDLEOFLAYERHINT", resourceCulture);
            }
        }

        /// <summary>
        /// LifeLoadBatiment is separate from ForLifeLoad near the top; the two keys overlap in
        /// wording only.
        /// </summary>
        public static string LifeLoadBatiment {
            get {
                return ResourceManager.GetString("LifeLoadBatiment", resourceCulture);
            }
        }

        /// <summary>
        /// The full key is a single literal, including the LoadType_ prefix, and must match the
        /// stored entry character for character.
        /// </summary>
        public static string LoadType_ExpectedCommaBeforeDecimalPoint {
            get {
                return ResourceManager.GetString("LoadType_ExpectedCommaBeforeDecimalPoint", resourceCulture);
            }
        }

        /// <summary>
        /// The literal keeps the spelling Reconized; changing it to another spelling without
        /// renaming the stored entry would make the getter look for an entry under the new
        /// spelling.
        /// </summary>
        public static string LoadType_ListReconized {
            get {
                return ResourceManager.GetString("LoadType_ListReconized", resourceCulture);
            }
        }

        /// <summary>
        /// LoadsTableFormat, PadLoadsTableFormat and StripLoadsTableFormat are three separate keys.
        /// Each read returns plain text, and nothing here parses or applies whatever layout that
        /// text describes.
        /// </summary>
        public static string LoadsTableFormat {
            get {
                return ResourceManager.GetString("LoadsTableFormat", resourceCulture);
            }
        }

        public static string NatureLoads {
            get {
                return ResourceManager.GetString("NatureLoads", resourceCulture);
            }
        }

        /// <summary>
        /// Noname is an ordinary key; the getter does no defaulting of its own and returns exactly
        /// what is stored under it.
        /// </summary>
        public static string Noname {
            get {
                return ResourceManager.GetString("Noname", resourceCulture);
            }
        }

        /// <summary>
        /// NotNecessarilySameTime and SameTime further down are separate keys, not a negated pair
        /// derived from one entry.
        /// </summary>
        public static string NotNecessarilySameTime {
            get {
                return ResourceManager.GetString("NotNecessarilySameTime", resourceCulture);
            }
        }

        public static string PadLoadsTableFormat {
            get {
                return ResourceManager.GetString("PadLoadsTableFormat", resourceCulture);
            }
        }

        /// <summary>
        /// QST1, QST2 and ST1 are independent keys; the digits are literal parts of each key, not
        /// indices into a list.
        /// </summary>
        public static string QST1 {
            get {
                return ResourceManager.GetString("QST1", resourceCulture);
            }
        }

        public static string QST2 {
            get {
                return ResourceManager.GetString("QST2", resourceCulture);
            }
        }

        /// <summary>
        /// REINFORCEMENT_PREFIX, SLS_PREFIX and ULS_PREFIX return plain text like the rest. Nothing
        /// is prepended here, so any joining with other strings is done by the code that reads
        /// them.
        /// </summary>
        public static string REINFORCEMENT_PREFIX {
            get {
                return ResourceManager.GetString("REINFORCEMENT_PREFIX", resourceCulture);
            }
        }

        public static string SLS_PREFIX {
            get {
                return ResourceManager.GetString("SLS_PREFIX", resourceCulture);
            }
        }

        public static string ST1 {
            get {
                return ResourceManager.GetString("ST1", resourceCulture);
            }
        }

        public static string SameTime {
            get {
                return ResourceManager.GetString("SameTime", resourceCulture);
            }
        }

        /// <summary>
        /// SnowLoads is distinct from ForSnowLoad and crComSnow; each is looked up under its own
        /// name.
        /// </summary>
        public static string SnowLoads {
            get {
                return ResourceManager.GetString("SnowLoads", resourceCulture);
            }
        }

        public static string StripLoadsTableFormat {
            get {
                return ResourceManager.GetString("StripLoadsTableFormat", resourceCulture);
            }
        }

        public static string ULS_PREFIX {
            get {
                return ResourceManager.GetString("ULS_PREFIX", resourceCulture);
            }
        }

        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }

        public static string UserDefined {
            get {
                return ResourceManager.GetString("UserDefined", resourceCulture);
            }
        }

        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }

        /// <summary>
        /// Starts the crCom family. crComLife1 to crComLife4 are separate numbered entries with no
        /// loop or index behind them, so a further number needs its own property and stored entry.
        /// </summary>
        public static string crComDead {
            get {
                return ResourceManager.GetString("crComDead", resourceCulture);
            }
        }

        /// <summary>
        /// The crComDes keys mirror the cr*Edit keys further down with a Des segment added.
        /// Matching names do not share values, since each key is looked up on its own.
        /// </summary>
        public static string crComDesHxAEdit {
            get {
                return ResourceManager.GetString("crComDesHxAEdit", resourceCulture);
            }
        }

        public static string crComDesHxBEdit {
            get {
                return ResourceManager.GetString("crComDesHxBEdit", resourceCulture);
            }
        }

        public static string crComDesHyAEdit {
            get {
                return ResourceManager.GetString("crComDesHyAEdit", resourceCulture);
            }
        }

        public static string crComDesHyBEdit {
            get {
                return ResourceManager.GetString("crComDesHyBEdit", resourceCulture);
            }
        }

        /// <summary>
        /// crComDesIndex and crComDesName have no Edit suffix, unlike their crComDes neighbours;
        /// the suffix is part of the key, so it must not be added or dropped.
        /// </summary>
        public static string crComDesIndex {
            get {
                return ResourceManager.GetString("crComDesIndex", resourceCulture);
            }
        }

        public static string crComDesMxAEdit {
            get {
                return ResourceManager.GetString("crComDesMxAEdit", resourceCulture);
            }
        }

        public static string crComDesMxBEdit {
            get {
                return ResourceManager.GetString("crComDesMxBEdit", resourceCulture);
            }
        }

        public static string crComDesMyAEdit {
            get {
                return ResourceManager.GetString("crComDesMyAEdit", resourceCulture);
            }
        }

        public static string crComDesMyBEdit {
            get {
                return ResourceManager.GetString("crComDesMyBEdit", resourceCulture);
            }
        }

        public static string crComDesName {
            get {
                return ResourceManager.GetString("crComDesName", resourceCulture);
            }
        }

        public static string crComDesQSurEdit {
            get {
                return ResourceManager.GetString("crComDesQSurEdit", resourceCulture);
            }
        }

        public static string crComDesVxEdit {
            get {
                return ResourceManager.GetString("crComDesVxEdit", resourceCulture);
            }
        }

        public static string crComDesVyEdit {
            get {
                return ResourceManager.GetString("crComDesVyEdit", resourceCulture);
            }
        }

        /// <summary>
        /// crComIndex and crComName pair with crComDesIndex and crComDesName above, but they
        /// resolve to different entries.
        /// </summary>
        public static string crComIndex {
            get {
                return ResourceManager.GetString("crComIndex", resourceCulture);
            }
        }

        public static string crComLife1 {
            get {
                return ResourceManager.GetString("crComLife1", resourceCulture);
            }
        }

        public static string crComLife2 {
            get {
                return ResourceManager.GetString("crComLife2", resourceCulture);
            }
        }

        public static string crComLife3 {
            get {
                return ResourceManager.GetString("crComLife3", resourceCulture);
            }
        }

        public static string crComLife4 {
            get {
                return ResourceManager.GetString("crComLife4", resourceCulture);
            }
        }

        public static string crComName {
            get {
                return ResourceManager.GetString("crComName", resourceCulture);
            }
        }

        public static string crComSnow {
            get {
                return ResourceManager.GetString("crComSnow", resourceCulture);
            }
        }

        public static string crComWind {
            get {
                return ResourceManager.GetString("crComWind", resourceCulture);
            }
        }

        /// <summary>
        /// crDACase and crSingleCase further down are separate case keys in different cr families.
        /// </summary>
        public static string crDACase {
            get {
                return ResourceManager.GetString("crDACase", resourceCulture);
            }
        }

        /// <summary>
        /// The plain cr family (crHxAEdit through crVyEdit, plus crIndex and crLoadName) uses the
        /// Edit suffix on its load-component keys, matching the crComDes pattern without the ComDes
        /// segment.
        /// </summary>
        public static string crHxAEdit {
            get {
                return ResourceManager.GetString("crHxAEdit", resourceCulture);
            }
        }

        public static string crHxBEdit {
            get {
                return ResourceManager.GetString("crHxBEdit", resourceCulture);
            }
        }

        public static string crHyAEdit {
            get {
                return ResourceManager.GetString("crHyAEdit", resourceCulture);
            }
        }

        public static string crHyBEdit {
            get {
                return ResourceManager.GetString("crHyBEdit", resourceCulture);
            }
        }

        public static string crIndex {
            get {
                return ResourceManager.GetString("crIndex", resourceCulture);
            }
        }

        /// <summary>
        /// The key is crLoadName, not crName; its stored entry must carry exactly that name.
        /// </summary>
        public static string crLoadName {
            get {
                return ResourceManager.GetString("crLoadName", resourceCulture);
            }
        }

        public static string crMxAEdit {
            get {
                return ResourceManager.GetString("crMxAEdit", resourceCulture);
            }
        }

        public static string crMxBEdit {
            get {
                return ResourceManager.GetString("crMxBEdit", resourceCulture);
            }
        }

        public static string crMyAEdit {
            get {
                return ResourceManager.GetString("crMyAEdit", resourceCulture);
            }
        }

        public static string crMyBEdit {
            get {
                return ResourceManager.GetString("crMyBEdit", resourceCulture);
            }
        }

        public static string crQSurEdit {
            get {
                return ResourceManager.GetString("crQSurEdit", resourceCulture);
            }
        }

        public static string crSingleCase {
            get {
                return ResourceManager.GetString("crSingleCase", resourceCulture);
            }
        }

        /// <summary>
        /// crSingle keys drop the Edit suffix used by the cr and crComDes families, so copying a
        /// key between families means adjusting the suffix by hand.
        /// </summary>
        public static string crSingleHxA {
            get {
                return ResourceManager.GetString("crSingleHxA", resourceCulture);
            }
        }

        public static string crSingleHxB {
            get {
                return ResourceManager.GetString("crSingleHxB", resourceCulture);
            }
        }

        public static string crSingleHyA {
            get {
                return ResourceManager.GetString("crSingleHyA", resourceCulture);
            }
        }

        public static string crSingleHyB {
            get {
                return ResourceManager.GetString("crSingleHyB", resourceCulture);
            }
        }

        public static string crSingleIndex {
            get {
                return ResourceManager.GetString("crSingleIndex", resourceCulture);
            }
        }

        public static string crSingleMxA {
            get {
                return ResourceManager.GetString("crSingleMxA", resourceCulture);
            }
        }

        public static string crSingleMxB {
            get {
                return ResourceManager.GetString("crSingleMxB", resourceCulture);
            }
        }

        public static string crSingleMyA {
            get {
                return ResourceManager.GetString("crSingleMyA", resourceCulture);
            }
        }

        public static string crSingleMyB {
            get {
                return ResourceManager.GetString("crSingleMyB", resourceCulture);
            }
        }

        public static string crSingleName {
            get {
                return ResourceManager.GetString("crSingleName", resourceCulture);
            }
        }

        public static string crSingleQSur {
            get {
                return ResourceManager.GetString("crSingleQSur", resourceCulture);
            }
        }

        public static string crSingleVx {
            get {
                return ResourceManager.GetString("crSingleVx", resourceCulture);
            }
        }

        public static string crSingleVy {
            get {
                return ResourceManager.GetString("crSingleVy", resourceCulture);
            }
        }

        public static string crVxEdit {
            get {
                return ResourceManager.GetString("crVxEdit", resourceCulture);
            }
        }

        public static string crVyEdit {
            get {
                return ResourceManager.GetString("crVyEdit", resourceCulture);
            }
        }

        /// <summary>
        /// dxf_diameter is separate from Diameter above; the lower-case dxf_ prefix belongs to the
        /// key, and dxf_mm follows the same rule.
        /// </summary>
        public static string dxf_diameter {
            get {
                return ResourceManager.GetString("dxf_diameter", resourceCulture);
            }
        }

        public static string dxf_mm {
            get {
                return ResourceManager.GetString("dxf_mm", resourceCulture);
            }
        }

        /// <summary>
        /// The literal keeps the spelling desgin. The four replacer keys (this one,
        /// loadscombinationstringreplacer, loadstringreplacer and singleloadstringreplacer) are
        /// each matched by their exact all-lower-case text.
        /// </summary>
        public static string loadscombinationdesginstringreplacer {
            get {
                return ResourceManager.GetString("loadscombinationdesginstringreplacer", resourceCulture);
            }
        }

        public static string loadscombinationstringreplacer {
            get {
                return ResourceManager.GetString("loadscombinationstringreplacer", resourceCulture);
            }
        }

        public static string loadstringreplacer {
            get {
                return ResourceManager.GetString("loadstringreplacer", resourceCulture);
            }
        }

        /// <summary>
        /// The report keys come in rectangular1, rectangular2 and strip forms for critical and
        /// natural loads. The numeric suffixes are literal parts of the key, not indices.
        /// </summary>
        public static string reportcriticalloadsrectangular1 {
            get {
                return ResourceManager.GetString("reportcriticalloadsrectangular1", resourceCulture);
            }
        }

        public static string reportcriticalloadsrectangular2 {
            get {
                return ResourceManager.GetString("reportcriticalloadsrectangular2", resourceCulture);
            }
        }

        public static string reportcriticalloadsstrip {
            get {
                return ResourceManager.GetString("reportcriticalloadsstrip", resourceCulture);
            }
        }

        public static string reportnaturalloadsrectangular1 {
            get {
                return ResourceManager.GetString("reportnaturalloadsrectangular1", resourceCulture);
            }
        }

        public static string reportnaturalloadsrectangular2 {
            get {
                return ResourceManager.GetString("reportnaturalloadsrectangular2", resourceCulture);
            }
        }

        public static string reportnaturalloadsstrip {
            get {
                return ResourceManager.GetString("reportnaturalloadsstrip", resourceCulture);
            }
        }

        public static string singleloadstringreplacer {
            get {
                return ResourceManager.GetString("singleloadstringreplacer", resourceCulture);
            }
        }

        /// <summary>
        /// MSG_NoNamesSet is fetched like the others; the getter returns stored text and checks no
        /// names itself.
        /// </summary>
        public static string MSG_NoNamesSet {
            get {
                return ResourceManager.GetString("MSG_NoNamesSet", resourceCulture);
            }
        }

        /// <summary>
        /// The _EN suffix is part of the key, yet it is still resolved against resourceCulture like
        /// every other entry, so the culture used is not fixed by the suffix.
        /// </summary>
        public static string InitValue_TIP_EN {
            get {
                return ResourceManager.GetString("InitValue_TIP_EN", resourceCulture);
            }
        }

        /// <summary>
        /// EPL_Width and EPL_Step share a prefix but are separate entries, each fetched under its
        /// own full name.
        /// </summary>
        public static string EPL_Width {
            get {
                return ResourceManager.GetString("EPL_Width", resourceCulture);
            }
        }

        public static string EPL_Step {
            get {
                return ResourceManager.GetString("EPL_Step", resourceCulture);
            }
        }

        /// <summary>
        /// Returns message text only; the getter performs no count check of its own.
        /// </summary>
        public static string PilesCountIsZeroError {
            get {
                return ResourceManager.GetString("PilesCountIsZeroError", resourceCulture);
            }
        }

        public static string FormationLevel {
            get {
                return ResourceManager.GetString("FormationLevel", resourceCulture);
            }
        }

        /// <summary>
        /// Ex1_1 and Ex1 are distinct keys; the _1 suffix selects a different entry rather than a
        /// variant of Ex1.
        /// </summary>
        public static string Ex1_1 {
            get {
                return ResourceManager.GetString("Ex1_1", resourceCulture);
            }
        }

        public static string Ex1 {
            get {
                return ResourceManager.GetString("Ex1", resourceCulture);
            }
        }

        public static string Validation_OptionalIfSingleDimensionsNotDefined {
            get {
                return ResourceManager.GetString("Validation_OptionalIfSingleDimensionsNotDefined", resourceCulture);
            }
        }

        /// <summary>
        /// EC7_GENERATED is an ordinary key whose upper-case form must match the stored entry
        /// exactly.
        /// </summary>
        public static string EC7_GENERATED {
            get {
                return ResourceManager.GetString("EC7_GENERATED", resourceCulture);
            }
        }

        /// <summary>
        /// Keeps the double F and the spelling Feezed in both the property name and the key
        /// literal; the Key ending is just part of the name and triggers no separate lookup.
        /// </summary>
        public static string FFeezedLayerGeneratorCommandKey {
            get {
                return ResourceManager.GetString("FFeezedLayerGeneratorCommandKey", resourceCulture);
            }
        }

        /// <summary>
        /// BaseElementError, BaseWytezenieError and BaseValidationError are three separate entries.
        /// Each read-only getter performs the same fresh lookup with no shared fallback between
        /// them.
        /// </summary>
        public static string BaseElementError {
            get {
                return ResourceManager.GetString("BaseElementError", resourceCulture);
            }
        }

        public static string BaseWytezenieError {
            get {
                return ResourceManager.GetString("BaseWytezenieError", resourceCulture);
            }
        }

        public static string BaseValidationError {
            get {
                return ResourceManager.GetString("BaseValidationError", resourceCulture);
            }
        }

        /// <summary>
        /// Adding an entry means copying this getter, changing both the property name and the
        /// literal, and adding a stored entry under exactly that literal.
        /// </summary>
        public static string AValueError {
            get {
                return ResourceManager.GetString("AValueError", resourceCulture);
            }
        }
    }
}
