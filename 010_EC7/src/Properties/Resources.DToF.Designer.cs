namespace EC7.Properties {
    public partial class Resources {

        public static string DPLargeeccentricity {
            get {
                return ResourceManager.GetString("DPLargeeccentricity", resourceCulture);
            }
        }
        
        public static string DPOptimization {
            get {
                return ResourceManager.GetString("DPOptimization", resourceCulture);
            }
        }
        
        public static string DPoverturningcheck {
            get {
                return ResourceManager.GetString("DPoverturningcheck", resourceCulture);
            }
        }
        
        public static string DPpassive {
            get {
                return ResourceManager.GetString("DPpassive", resourceCulture);
            }
        }
        
        public static string DPPmax {
            get {
                return ResourceManager.GetString("DPPmax", resourceCulture);
            }
        }
        
        public static string DPPmin {
            get {
                return ResourceManager.GetString("DPPmin", resourceCulture);
            }
        }
        
        public static string DPReinforcementparameters {
            get {
                return ResourceManager.GetString("DPReinforcementparameters", resourceCulture);
            }
        }
        
        public static string DPRenRatios {
            get {
                return ResourceManager.GetString("DPRenRatios", resourceCulture);
            }
        }
        
        public static string DPRestrictioninoneway {
            get {
                return ResourceManager.GetString("DPRestrictioninoneway", resourceCulture);
            }
        }
        
        public static string DPSlidingresistance {
            get {
                return ResourceManager.GetString("DPSlidingresistance", resourceCulture);
            }
        }
        
        public static string DpSoil {
            get {
                return ResourceManager.GetString("DpSoil", resourceCulture);
            }
        }
        
        public static string DPSteel {
            get {
                return ResourceManager.GetString("DPSteel", resourceCulture);
            }
        }
        
        public static string DPWmax {
            get {
                return ResourceManager.GetString("DPWmax", resourceCulture);
            }
        }
        
        public static string DpWork {
            get {
                return ResourceManager.GetString("DpWork", resourceCulture);
            }
        }
        
        public static string DPYc {
            get {
                return ResourceManager.GetString("DPYc", resourceCulture);
            }
        }
        
        public static string DPYs {
            get {
                return ResourceManager.GetString("DPYs", resourceCulture);
            }
        }
        
        public static string DrawingScale {
            get {
                return ResourceManager.GetString("DrawingScale", resourceCulture);
            }
        }
        
        public static string DrawingTitle {
            get {
                return ResourceManager.GetString("DrawingTitle", resourceCulture);
            }
        }
        
        public static string DrawParemeters {
            get {
                return ResourceManager.GetString("DrawParemeters", resourceCulture);
            }
        }
        
        public static string DSAllowableSettlment {
            get {
                return ResourceManager.GetString("DSAllowableSettlment", resourceCulture);
            }
        }
        
        public static string DSBarsDiameter {
            get {
                return ResourceManager.GetString("DSBarsDiameter", resourceCulture);
            }
        }
        
        public static string DSBarsSpacing {
            get {
                return ResourceManager.GetString("DSBarsSpacing", resourceCulture);
            }
        }
        
        public static string DSConcreteType {
            get {
                return ResourceManager.GetString("DSConcreteType", resourceCulture);
            }
        }
        
        public static string DSDefaulSettings {
            get {
                return ResourceManager.GetString("DSDefaulSettings", resourceCulture);
            }
        }
        
        public static string DSDefaulUnits {
            get {
                return ResourceManager.GetString("DSDefaulUnits", resourceCulture);
            }
        }
        
        public static string DSDimensions {
            get {
                return ResourceManager.GetString("DSDimensions", resourceCulture);
            }
        }
        
        public static string DSErectionofBuilding {
            get {
                return ResourceManager.GetString("DSErectionofBuilding", resourceCulture);
            }
        }
        
        public static string DSForce {
            get {
                return ResourceManager.GetString("DSForce", resourceCulture);
            }
        }
        
        public static string DSForces {
            get {
                return ResourceManager.GetString("DSForces", resourceCulture);
            }
        }
        
        public static string DSFoundationBase {
            get {
                return ResourceManager.GetString("DSFoundationBase", resourceCulture);
            }
        }
        
        public static string DSFoundationPropeties {
            get {
                return ResourceManager.GetString("DSFoundationPropeties", resourceCulture);
            }
        }
        
        public static string DSFoundationType {
            get {
                return ResourceManager.GetString("DSFoundationType", resourceCulture);
            }
        }
        
        public static string DSLevels {
            get {
                return ResourceManager.GetString("DSLevels", resourceCulture);
            }
        }
        
        public static string DSMoment {
            get {
                return ResourceManager.GetString("DSMoment", resourceCulture);
            }
        }
        
        public static string DSReinforcement {
            get {
                return ResourceManager.GetString("DSReinforcement", resourceCulture);
            }
        }
        
        public static string DSSettlment {
            get {
                return ResourceManager.GetString("DSSettlment", resourceCulture);
            }
        }
        
        public static string DSSteelType {
            get {
                return ResourceManager.GetString("DSSteelType", resourceCulture);
            }
        }
        
        public static string DSStress {
            get {
                return ResourceManager.GetString("DSStress", resourceCulture);
            }
        }
        
        public static string DSSurchage {
            get {
                return ResourceManager.GetString("DSSurchage", resourceCulture);
            }
        }
        
        public static string dxf_bars {
            get {
                return ResourceManager.GetString("dxf_bars", resourceCulture);
            }
        }
        
        public static string dxf_dia {
            get {
                return ResourceManager.GetString("dxf_dia", resourceCulture);
            }
        }
        
        public static string dxf_No {
            get {
                return ResourceManager.GetString("dxf_No", resourceCulture);
            }
        }
        
        public static string dxf_plan {
            get {
                return ResourceManager.GetString("dxf_plan", resourceCulture);
            }
        }
        
        public static string dxf_section {
            get {
                return ResourceManager.GetString("dxf_section", resourceCulture);
            }
        }
        
        public static string EditLoad {
            get {
                return ResourceManager.GetString("EditLoad", resourceCulture);
            }
        }
        
        public static string ElementPlateGeometry {
            get {
                return ResourceManager.GetString("ElementPlateGeometry", resourceCulture);
            }
        }
        
        public static string EnviromentClass {
            get {
                return ResourceManager.GetString("EnviromentClass", resourceCulture);
            }
        }
        
        public static string Exception_NullReference {
            get {
                return ResourceManager.GetString("Exception_NullReference", resourceCulture);
            }
        }
        
        public static string ExportToDXF {
            get {
                return ResourceManager.GetString("ExportToDXF", resourceCulture);
            }
        }
        
        public static string Fail {
            get {
                return ResourceManager.GetString("Fail", resourceCulture);
            }
        }
        
        public static string FileAlreadyInUse {
            get {
                return ResourceManager.GetString("FileAlreadyInUse", resourceCulture);
            }
        }
        
        public static string FixedCir {
            get {
                return ResourceManager.GetString("FixedCir", resourceCulture);
            }
        }
        
        public static string FixedRec {
            get {
                return ResourceManager.GetString("FixedRec", resourceCulture);
            }
        }
        
        public static string FixedStr {
            get {
                return ResourceManager.GetString("FixedStr", resourceCulture);
            }
        }
    }
}
