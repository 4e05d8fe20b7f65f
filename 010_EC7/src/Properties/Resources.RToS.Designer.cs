namespace EC7.Properties {
    public partial class Resources {
        public static string RFCriticalLoadCombinations {
            get {
                return ((string)(ResourceManager.GetObject("RFCriticalLoadCombinations", resourceCulture)));
            }
        }

        public static string RFDiameter {
            get {
                return ((string)(ResourceManager.GetObject("RFDiameter", resourceCulture)));
            }
        }

        public static string RFFyd {
            get {
                return ((string)(ResourceManager.GetObject("RFFyd", resourceCulture)));
            }
        }

        public static string RFFyk {
            get {
                return ((string)(ResourceManager.GetObject("RFFyk", resourceCulture)));
            }
        }

        public static string RFMaterial {
            get {
                return ((string)(ResourceManager.GetObject("RFMaterial", resourceCulture)));
            }
        }

        public static string RFProvidedReinforcement {
            get {
                return ((string)(ResourceManager.GetObject("RFProvidedReinforcement", resourceCulture)));
            }
        }

        public static string RFReinforcementX {
            get {
                return ((string)(ResourceManager.GetObject("RFReinforcementX", resourceCulture)));
            }
        }

        public static string RFReinforcementY {
            get {
                return ((string)(ResourceManager.GetObject("RFReinforcementY", resourceCulture)));
            }
        }

        public static string RFSpacing {
            get {
                return ((string)(ResourceManager.GetObject("RFSpacing", resourceCulture)));
            }
        }

        public static string RFSteelGrade {
            get {
                return ((string)(ResourceManager.GetObject("RFSteelGrade", resourceCulture)));
            }
        }

        public static string ScaleOfCrossSections {
            get {
                return ((string)(ResourceManager.GetObject("ScaleOfCrossSections", resourceCulture)));
            }
        }

        public static string SelectionOfImportedValue {
            get {
                return ((string)(ResourceManager.GetObject("SelectionOfImportedValue", resourceCulture)));
            }
        }

        public static string ServicebilityLimitState {
            get {
                return ((string)(ResourceManager.GetObject("ServicebilityLimitState", resourceCulture)));
            }
        }

        public static string SettlementGreater {
            get {
                return ((string)(ResourceManager.GetObject("SettlementGreater", resourceCulture)));
            }
        }

        public static string SettlementSmaller {
            get {
                return ((string)(ResourceManager.GetObject("SettlementSmaller", resourceCulture)));
            }
        }

        public static string ShowTechnicalDraw {
            get {
                return ((string)(ResourceManager.GetObject("ShowTechnicalDraw", resourceCulture)));
            }
        }

        public static string SimpleLoadCases {
            get {
                return ((string)(ResourceManager.GetObject("SimpleLoadCases", resourceCulture)));
            }
        }

        public static string SLS {
            get {
                return ((string)(ResourceManager.GetObject("SLS", resourceCulture)));
            }
        }

        public static string SLSCriticalLCforDifferentialSettlementcheck {
            get {
                return ResourceManager.GetString("SLSCriticalLCforDifferentialSettlementcheck", resourceCulture);
            }
        }

        public static string SLSCriticalLCforSettlementcheck {
            get {
                return ((string)(ResourceManager.GetObject("SLSCriticalLCforSettlementcheck", resourceCulture)));
            }
        }

        public static string SLSCriticalLoadCombinations {
            get {
                return ((string)(ResourceManager.GetObject("SLSCriticalLoadCombinations", resourceCulture)));
            }
        }

        public static string SLSGeotechnicalProfile {
            get {
                return ((string)(ResourceManager.GetObject("SLSGeotechnicalProfile", resourceCulture)));
            }
        }

        public static string SLSResultsForCriticalLoadCombination {
            get {
                return ((string)(ResourceManager.GetObject("SLSResultsForCriticalLoadCombination", resourceCulture)));
            }
        }

        public static string SnowLoad {
            get {
                return ((string)(ResourceManager.GetObject("SnowLoad", resourceCulture)));
            }
        }

        public static string SnowName {
            get {
                return ((string)(ResourceManager.GetObject("SnowName", resourceCulture)));
            }
        }

        public static string SoilAllowablesettlment {
            get {
                return ((string)(ResourceManager.GetObject("SoilAllowablesettlment", resourceCulture)));
            }
        }

        public static string SoilCast {
            get {
                return ((string)(ResourceManager.GetObject("SoilCast", resourceCulture)));
            }
        }

        public static string SoilErection {
            get {
                return ((string)(ResourceManager.GetObject("SoilErection", resourceCulture)));
            }
        }

        public static string SoilErectionTime {
            get {
                return ((string)(ResourceManager.GetObject("SoilErectionTime", resourceCulture)));
            }
        }

        public static string SoilFormationlevel {
            get {
                return ((string)(ResourceManager.GetObject("SoilFormationlevel", resourceCulture)));
            }
        }

        public static string SoilFoundationtype {
            get {
                return ((string)(ResourceManager.GetObject("SoilFoundationtype", resourceCulture)));
            }
        }

        public static string SoilFundationparameters {
            get {
                return ((string)(ResourceManager.GetObject("SoilFundationparameters", resourceCulture)));
            }
        }

        public static string SoilLayerNeedDefined {
            get {
                return ((string)(ResourceManager.GetObject("SoilLayerNeedDefined", resourceCulture)));
            }
        }

        public static string SoilLessOne {
            get {
                return ((string)(ResourceManager.GetObject("SoilLessOne", resourceCulture)));
            }
        }

        public static string Soilm {
            get {
                return ((string)(ResourceManager.GetObject("Soilm", resourceCulture)));
            }
        }

        public static string SoilMoreOne {
            get {
                return ((string)(ResourceManager.GetObject("SoilMoreOne", resourceCulture)));
            }
        }

        public static string Soilparameters {
            get {
                return ((string)(ResourceManager.GetObject("Soilparameters", resourceCulture)));
            }
        }

        public static string SoilPreCast {
            get {
                return ((string)(ResourceManager.GetObject("SoilPreCast", resourceCulture)));
            }
        }

        public static string SoilSettlment {
            get {
                return ((string)(ResourceManager.GetObject("SoilSettlment", resourceCulture)));
            }
        }

        public static string SoilWatertablelevel {
            get {
                return ((string)(ResourceManager.GetObject("SoilWatertablelevel", resourceCulture)));
            }
        }

        public static string SpecialEnsuredQualityControlOfConcrete {
            get {
                return ((string)(ResourceManager.GetObject("SpecialEnsuredQualityControlOfConcrete", resourceCulture)));
            }
        }

        public static string Start {
            get {
                return ((string)(ResourceManager.GetObject("Start", resourceCulture)));
            }
        }

        public static string Steppedpadforonecolumn {
            get {
                return ((string)(ResourceManager.GetObject("Steppedpadforonecolumn", resourceCulture)));
            }
        }

        public static string Steppedpadfortwocolumns {
            get {
                return ((string)(ResourceManager.GetObject("Steppedpadfortwocolumns", resourceCulture)));
            }
        }

        public static string Steppedstripfoundation {
            get {
                return ((string)(ResourceManager.GetObject("Steppedstripfoundation", resourceCulture)));
            }
        }

        public static string StirrupDiameter {
            get {
                return ((string)(ResourceManager.GetObject("StirrupDiameter", resourceCulture)));
            }
        }

        public static string StirrupDistribution {
            get {
                return ((string)(ResourceManager.GetObject("StirrupDistribution", resourceCulture)));
            }
        }

        public static string StrengthClass {
            get {
                return ((string)(ResourceManager.GetObject("StrengthClass", resourceCulture)));
            }
        }

        public static string Stripfoundation {
            get {
                return ((string)(ResourceManager.GetObject("Stripfoundation", resourceCulture)));
            }
        }

        public static string StripFundations {
            get {
                return ((string)(ResourceManager.GetObject("StripFundations", resourceCulture)));
            }
        }

        public static string StructureClass {
            get {
                return ((string)(ResourceManager.GetObject("StructureClass", resourceCulture)));
            }
        }

        public static string SuggestedNotToProvide {
            get {
                return ((string)(ResourceManager.GetObject("SuggestedNotToProvide", resourceCulture)));
            }
        }
    }
}
