#pragma warning disable 1591

namespace EC7.Properties {
    using System.Runtime.CompilerServices;

    public partial class Resources {
        
        public static string ImportFromARSA {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ImportFromARSA", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string ImportSelectedCase {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ImportSelectedCase", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string InColumn {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("InColumn", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string InFoundation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("InFoundation", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string Issue {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Issue", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string IssueWasNotCalculatedYet {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("IssueWasNotCalculatedYet", resourceCulture);
            }
        }
        
        public static string IsUse {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("IsUse", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string KindOfAnchorage {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("KindOfAnchorage", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string KindOfStirrupsOnDowels {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("KindOfStirrupsOnDowels", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string kN {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("kN", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string kNm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("kNm", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string kNm2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("kNm2", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_FG {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_FG", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_FQ {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_FQ", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_Psi {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_Psi", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_QE {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_QE", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_QS {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_QS", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_QW {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_QW", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string l_y {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("l_y", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string Life1Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Life1Name", resourceCulture);
            }
        }
        
        public static string Life2Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Life2Name", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string Life3Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Life3Name", resourceCulture);
            }
        }
        
        public static string Life4Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Life4Name", resourceCulture);
            }
        }
        
        public static string LifeLoad {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LifeLoad", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LifeLoadsAct1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LifeLoadsAct1", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LifeLoadsAct2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LifeLoadsAct2", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LifeLoadsAct3 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LifeLoadsAct3", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LifeLoadsAct4 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LifeLoadsAct4", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LifeName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("LifeName", resourceCulture);
            }
        }
        
        public static string LimitState {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LimitState", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LoadCases {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadCases", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LoadCasesAndAutomaticLoadCombinations {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadCasesAndAutomaticLoadCombinations", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LoadCombinations {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadCombinations", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LoadList {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadList", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string Loads {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Loads", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LoadUserDefined {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadUserDefined", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string LoadWithTheSameParametersIsAlreadyExist {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadWithTheSameParametersIsAlreadyExist", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string ManySupportCombinationImposible {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ManySupportCombinationImposible", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MaximumValue {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MaximumValue", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string min {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("min", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string mm {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("mm", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MomentGreaterX {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MomentGreaterX", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MomentGreaterY {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MomentGreaterY", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MoreThan150Cases {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MoreThan150Cases", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MoreThanOneSupport {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MoreThanOneSupport", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MustBeFourColumn {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MustBeFourColumn", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MustBeSixColumn {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MustBeSixColumn", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MustBeTwelveColumn {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MustBeTwelveColumn", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string Mx {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Mx", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MxA {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MxA", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MxB {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MxB", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MyA {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MyA", ((global::System.Globalization.CultureInfo)(resourceCulture)))));
            }
        }
        
        public static string MyB {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MyB", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
