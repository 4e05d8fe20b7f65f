namespace EC7.Properties {
    using System;
    
    
    public partial class Resources {
        
        public static string SurchargeLoad {
            get {
                return ResourceManager.GetString("SurchargeLoad", resourceCulture);
            }
        }
        
        public static string TheProjectedLife {
            get {
                return ResourceManager.GetString("TheProjectedLife", resourceCulture);
            }
        }
        
        public static string TheProjectedLifeOf100Years {
            get {
                return ResourceManager.GetString("TheProjectedLifeOf100Years", resourceCulture);
            }
        }
        
        public static string TheProjectedLifeOf25Years {
            get {
                return ResourceManager.GetString("TheProjectedLifeOf25Years", resourceCulture);
            }
        }
        
        public static string TheProjectedLifeOf50Years {
            get {
                return ResourceManager.GetString("TheProjectedLifeOf50Years", resourceCulture);
            }
        }
        
        public static string TooBigAreaNegativePressure {
            get {
                return ResourceManager.GetString("TooBigAreaNegativePressure", resourceCulture);
            }
        }
        
        public static string TooManySeparators {
            get {
                return ResourceManager.GetString("TooManySeparators", resourceCulture);
            }
        }
        
        public static string TopPartNotBigEnoughToAccomodateColumns {
            get {
                return ResourceManager.GetString("TopPartNotBigEnoughToAccomodateColumns", resourceCulture);
            }
        }
        
        public static string TopPartOutsideTheFoundation {
            get {
                return ResourceManager.GetString("TopPartOutsideTheFoundation", resourceCulture);
            }
        }
        
        public static string TopReinforcement {
            get {
                return ResourceManager.GetString("TopReinforcement", resourceCulture);
            }
        }
        
        public static string Trapezoidalpadforonecolumn {
            get {
                return ResourceManager.GetString("Trapezoidalpadforonecolumn", resourceCulture);
            }
        }
        
        public static string Trapezoidalpadfortwocolumns {
            get {
                return ResourceManager.GetString("Trapezoidalpadfortwocolumns", resourceCulture);
            }
        }
        
        public static string Trapezoidalstripfoundation {
            get {
                return ResourceManager.GetString("Trapezoidalstripfoundation", resourceCulture);
            }
        }
        
        public static string ULS {
            get {
                return ResourceManager.GetString("ULS", resourceCulture);
            }
        }
        
        public static string ULSCriticalLCforBearingcheck {
            get {
                return ResourceManager.GetString("ULSCriticalLCforBearingcheck", resourceCulture);
            }
        }
        
        public static string ULSCriticalLCforOverturningcheck {
            get {
                return ResourceManager.GetString("ULSCriticalLCforOverturningcheck", resourceCulture);
            }
        }
        
        public static string ULSCriticalLCforSlidingcheck {
            get {
                return ResourceManager.GetString("ULSCriticalLCforSlidingcheck", resourceCulture);
            }
        }
        
        public static string ULSCriticalLCforUpliftcheck {
            get {
                return ResourceManager.GetString("ULSCriticalLCforUpliftcheck", resourceCulture);
            }
        }
        
        public static string ULSCriticalLoadCombinations {
            get {
                return ResourceManager.GetString("ULSCriticalLoadCombinations", resourceCulture);
            }
        }
        
        public static string ULSEccentricityBiggerLoadCase {
            get {
                return ResourceManager.GetString("ULSEccentricityBiggerLoadCase", resourceCulture);
            }
        }
        
        public static string ULSShowResultsFor {
            get {
                return ResourceManager.GetString("ULSShowResultsFor", resourceCulture);
            }
        }
        
        public static string UltimateLimitState {
            get {
                return ResourceManager.GetString("UltimateLimitState", resourceCulture);
            }
        }
        
        public static string UnevenSurfaces {
            get {
                return ResourceManager.GetString("UnevenSurfaces", resourceCulture);
            }
        }
        
        public static string UpdateDimensions {
            get {
                return ResourceManager.GetString("UpdateDimensions", resourceCulture);
            }
        }
        
        public static string UpdateOptimizedDimensionsOnGemoetryTab {
            get {
                return ResourceManager.GetString("UpdateOptimizedDimensionsOnGemoetryTab", resourceCulture);
            }
        }
        
        public static string UpliftGreater {
            get {
                return ResourceManager.GetString("UpliftGreater", resourceCulture);
            }
        }
        
        public static string UpliftSmaller {
            get {
                return ResourceManager.GetString("UpliftSmaller", resourceCulture);
            }
        }
        
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        public static string V {
            get {
                return ResourceManager.GetString("V", resourceCulture);
            }
        }
        
        public static string VA {
            get {
                return ResourceManager.GetString("VA", resourceCulture);
            }
        }
        
        public static string Validation_AreaOutsideFoundation {
            get {
                return ResourceManager.GetString("Validation_AreaOutsideFoundation", resourceCulture);
            }
        }
        
        public static string Validation_IsNotaNumber0 {
            get {
                return ResourceManager.GetString("Validation_IsNotaNumber0", resourceCulture);
            }
        }
        
        public static string Validation_MaximumOverride0 {
            get {
                return ResourceManager.GetString("Validation_MaximumOverride0", resourceCulture);
            }
        }
        
        public static string Validation_MaximumOverride1 {
            get {
                return ResourceManager.GetString("Validation_MaximumOverride1", resourceCulture);
            }
        }
        
        public static string Validation_MinimumOverride0 {
            get {
                return ResourceManager.GetString("Validation_MinimumOverride0", resourceCulture);
            }
        }
        
        public static string Validation_MinimumOverride1 {
            get {
                return ResourceManager.GetString("Validation_MinimumOverride1", resourceCulture);
            }
        }
        
        public static string Validation_TopNotBig {
            get {
                return ResourceManager.GetString("Validation_TopNotBig", resourceCulture);
            }
        }
        
        public static string Validation_TopOutsideFoundation {
            get {
                return ResourceManager.GetString("Validation_TopOutsideFoundation", resourceCulture);
            }
        }
        
        public static string Validation1 {
            get {
                return ResourceManager.GetString("Validation1", resourceCulture);
            }
        }
        
        public static string Validation2 {
            get {
                return ResourceManager.GetString("Validation2", resourceCulture);
            }
        }
        
        public static string Validation3 {
            get {
                return ResourceManager.GetString("Validation3", resourceCulture);
            }
        }
        
        public static string VB {
            get {
                return ResourceManager.GetString("VB", resourceCulture);
            }
        }
        
        public static string VendorAddress {
            get {
                return ResourceManager.GetString("VendorAddress", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string WeakerSoilAtLevel {
            get {
                return ResourceManager.GetString("WeakerSoilAtLevel", resourceCulture);
            }
        }
        
        public static string WeakerSoilBelowLewel {
            get {
                return ResourceManager.GetString("WeakerSoilBelowLewel", resourceCulture);
            }
        }
        
        public static string WindLoad {
            get {
                return ResourceManager.GetString("WindLoad", resourceCulture);
            }
        }
        
        public static string WindName {
            get {
                return ResourceManager.GetString("WindName", resourceCulture);
            }
        }
        
        public static string WouldYouLikeToKeepDefinedLoadsForColumnA {
            get {
                return ResourceManager.GetString("WouldYouLikeToKeepDefinedLoadsForColumnA", resourceCulture);
            }
        }
        
        public static string WrongFormatForLoad {
            get {
                return ResourceManager.GetString("WrongFormatForLoad", resourceCulture);
            }
        }
        
        public static string X0 {
            get {
                return ResourceManager.GetString("X0", resourceCulture);
            }
        }
        
        public static string X0Material {
            get {
                return ResourceManager.GetString("X0Material", resourceCulture);
            }
        }
    }
}
