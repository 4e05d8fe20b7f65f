namespace EC7.Properties {
    public partial class Resources {
        
        public static string Nature {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(70848), resourceCulture);
            }
        }
        
        public static string NavigateMail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(70864), resourceCulture);
            }
        }
        
        public static string NavigateUrl {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(70892), resourceCulture);
            }
        }
        
        public static string NoCommunicationWithARSA {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(70918), resourceCulture);
            }
        }
        
        public static string NoSelection {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(70968), resourceCulture);
            }
        }
        
        public static string NotCalculatedModelInARSA {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(70994), resourceCulture);
            }
        }
        
        public static string NotImported {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71046), resourceCulture);
            }
        }
        
        public static string Nr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71072), resourceCulture);
            }
        }
        
        public static string NumberOfBars {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71080), resourceCulture);
            }
        }
        
        public static string NumberOfDowels {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71108), resourceCulture);
            }
        }
        
        public static string NumberOfDowelsInLeftColumn {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71140), resourceCulture);
            }
        }
        
        public static string NumberOfDowelsInRightColumn {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71196), resourceCulture);
            }
        }
        
        public static string NumberOfLoadsOfThisTypeMoreThan4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71254), resourceCulture);
            }
        }
        
        public static string OK {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71322), resourceCulture);
            }
        }
        
        public static string OnlySimpleCases {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71330), resourceCulture);
            }
        }
        
        public static string Optimization {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71364), resourceCulture);
            }
        }
        
        public static string OptimizationStopped {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71392), resourceCulture);
            }
        }
        
        public static string OverturningGreater {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71434), resourceCulture);
            }
        }
        
        public static string OverwriteAllowableBearingPressure {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71474), resourceCulture);
            }
        }
        
        public static string Padfortwocolumns {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71544), resourceCulture);
            }
        }
        
        public static string Padfoundationforonecolumn {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71580), resourceCulture);
            }
        }
        
        public static string PadFundations {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71634), resourceCulture);
            }
        }
        
        public static string PaperSize {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71664), resourceCulture);
            }
        }
        
        public static string Pass {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71686), resourceCulture);
            }
        }
        
        public static string PasteFromTableInfo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71698), resourceCulture);
            }
        }
        
        public static string Perpendicular {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71738), resourceCulture);
            }
        }
        
        public static string Personalization {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71768), resourceCulture);
            }
        }
        
        public static string PileCaps {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71802), resourceCulture);
            }
        }
        
        public static string pileRadius {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71822), resourceCulture);
            }
        }
        
        public static string PlotSettings {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71846), resourceCulture);
            }
        }
        
        public static string PreparedGround {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71874), resourceCulture);
            }
        }
        
        public static string Prewiewresults {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71906), resourceCulture);
            }
        }
        
        public static string PsiE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71938), resourceCulture);
            }
        }
        
        public static string PsiS {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71950), resourceCulture);
            }
        }
        
        public static string PsiW {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71962), resourceCulture);
            }
        }
        
        public static string Qsur {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71974), resourceCulture);
            }
        }
        
        public static string ReactionClass {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(71986), resourceCulture);
            }
        }
        
        public static string Register {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72016), resourceCulture);
            }
        }
        
        public static string ReinforcementCalculationStop {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72036), resourceCulture);
            }
        }
        
        public static string ReinforcementParameters {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72096), resourceCulture);
            }
        }
        
        public static string Reinforcment {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72146), resourceCulture);
            }
        }
        
        public static string RemLoad {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72174), resourceCulture);
            }
        }
        
        public static string RemoveLoad {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72192), resourceCulture);
            }
        }
        
        public static string RemoveLoadCase {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72216), resourceCulture);
            }
        }
        
        public static string ResetLoad {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72248), resourceCulture);
            }
        }
        
        public static string ResistanceGreater {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72270), resourceCulture);
            }
        }
        
        public static string ResistanceSmaller {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72308), resourceCulture);
            }
        }
        
        public static string Results {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72346), resourceCulture);
            }
        }
        
        public static string RFAprov {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72364), resourceCulture);
            }
        }
        
        public static string RFCriticalLCforBendinginX {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72382), resourceCulture);
            }
        }
        
        public static string RFCriticalLCforBendinginY {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72436), resourceCulture);
            }
        }
        
        public static string RFCriticalLCfornegativeBendinginX {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72490), resourceCulture);
            }
        }
        
        public static string RFCriticalLCforPunchingShear {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString(ProtectedStrings.Table.Get(72560), resourceCulture);
            }
        }
    }
}
