namespace GeoSoilDatabase.Resource {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // класс с помощью такого средства, как ResGen или Visual Studio.
    // Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    [CompilerGeneratedAttribute()]
    public class Strings {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Strings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("GeoSoilDatabase.Resource.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }

        public static string AddRow {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("AddRow", resourceCulture);
            }
        }

        public static string BasicSoils {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("BasicSoils", resourceCulture)));
            }
        }

        public static string Cancel {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Cancel", resourceCulture)));
            }
        }

        public static string Close {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Close", resourceCulture)));
            }
        }

        public static string ColumnFilter {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ColumnFilter", resourceCulture)));
            }
        }

        public static string Combo_DB_Consolid1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_Consolid1", resourceCulture)));
            }
        }

        public static string Combo_DB_Consolid2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_Consolid2", resourceCulture)));
            }
        }

        public static string Combo_DB_Consolid3 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_Consolid3", resourceCulture)));
            }
        }

        public static string Combo_DB_Consolid4 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_Consolid4", resourceCulture)));
            }
        }

        public static string Combo_CalcMet1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_CalcMet1", resourceCulture)));
            }
        }

        public static string Combo_DB_SoilTable2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_SoilTable2", resourceCulture)));
            }
        }

        public static string Combo_DB_DefaultValue {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_DefaultValue", resourceCulture)));
            }
        }

        public static string Combo_DB_MoistureType1 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_MoistureType1", resourceCulture)));
            }
        }

        public static string Combo_DB_MoistureType2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_MoistureType2", resourceCulture)));
            }
        }

        public static string Combo_DB_MoistureType3 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Combo_DB_MoistureType3", resourceCulture)));
            }
        }

        public static string CopySoil {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("CopySoil", resourceCulture)));
            }
        }

        public static string DataBase {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DataBase", resourceCulture)));
            }
        }

        public static string DataBaseWindow {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DataBaseWindow", resourceCulture)));
            }
        }

        public static string DB_G_Beta_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Beta_Name", resourceCulture)));
            }
        }

        public static string DB_G_Beta_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Beta_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_C_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_C_Name", resourceCulture)));
            }
        }

        public static string DB_G_C_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_C_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_CalcMet_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_CalcMet_Name", resourceCulture);
            }
        }

        public static string DB_G_CalcMet_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CalcMet_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_CapacityQ_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CapacityQ_Name", resourceCulture)));
            }
        }

        public static string DB_G_CapacityQ_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CapacityQ_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_CapacityT_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CapacityT_Name", resourceCulture)));
            }
        }

        public static string DB_G_CapacityT_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_CapacityT_ToolTip", resourceCulture);
            }
        }

        public static string DB_G_Cc_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Cc_Name", resourceCulture)));
            }
        }

        public static string DB_G_Cc_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Cc_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Cni_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Cni_Name", resourceCulture)));
            }
        }

        public static string DB_G_Cni_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Cni_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Color_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Color_Name", resourceCulture)));
            }
        }

        public static string DB_G_Color_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Color_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_CompSoil_Name_Bottom {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CompSoil_Name_Bottom", resourceCulture)));
            }
        }

        public static string DB_G_CompSoil_Name_Top {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CompSoil_Name_Top", resourceCulture)));
            }
        }

        public static string DB_G_CompSoil_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_CompSoil_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Consolid_Name_Bottom {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Consolid_Name_Bottom", resourceCulture)));
            }
        }

        public static string DB_G_Consolid_Name_Top {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Consolid_Name_Top", resourceCulture)));
            }
        }

        public static string DB_G_Consolid_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Consolid_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Cu_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_Cu_Name", resourceCulture);
            }
        }

        public static string DB_G_Cu_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Cu_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_E_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_E_Name", resourceCulture)));
            }
        }

        public static string DB_G_E_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_E_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Eo_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Eo_Name", resourceCulture)));
            }
        }

        public static string DB_G_Eo_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_Eo_ToolTip", resourceCulture);
            }
        }

        public static string DB_G_FiU_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_FiU_Name", resourceCulture)));
            }
        }

        public static string DB_G_FiU_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_FiU_ToolTip", resourceCulture);
            }
        }

        public static string DB_G_GammaD_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_GammaD_Name", resourceCulture)));
            }
        }

        public static string DB_G_GammaD_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_GammaD_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_GammaS_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_GammaS_Name", resourceCulture);
            }
        }

        public static string DB_G_GammaS_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_GammaS_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_IDIL_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_IDIL_Name", resourceCulture)));
            }
        }

        public static string DB_G_IDIL_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_IDIL_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_IsCohesive_Name_Bottom {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_IsCohesive_Name_Bottom", resourceCulture)));
            }
        }

        public static string DB_G_IsCohesive_Name_Top {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_IsCohesive_Name_Top", resourceCulture)));
            }
        }

        public static string DB_G_IsCohesive_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_IsCohesive_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_M_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_M_Name", resourceCulture)));
            }
        }

        public static string DB_G_M_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_M_ToolTip", resourceCulture);
            }
        }

        public static string DB_G_Mi_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Mi_Name", resourceCulture)));
            }
        }

        public static string DB_G_Mi_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Mi_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Mo_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Mo_Name", resourceCulture)));
            }
        }

        public static string DB_G_Mo_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Mo_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_MoistureType_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_MoistureType_Name", resourceCulture)));
            }
        }

        public static string DB_G_MoistureType_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_MoistureType_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Name_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Name_Name", resourceCulture)));
            }
        }

        public static string DB_G_Name_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Name_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_NaturalMoisture_Name_Bottom {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_NaturalMoisture_Name_Bottom", resourceCulture)));
            }
        }

        public static string DB_G_NaturalMoisture_Name_Top {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_NaturalMoisture_Name_Top", resourceCulture);
            }
        }

        public static string DB_G_NaturalMoisture_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_NaturalMoisture_ToolTip", resourceCulture);
            }
        }

        public static string DB_G_Ni_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("DB_G_Ni_Name", resourceCulture);
            }
        }

        public static string DB_G_Ni_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Ni_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Symbol_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Symbol_Name", resourceCulture)));
            }
        }

        public static string DB_G_Symbol_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Symbol_ToolTip", resourceCulture)));
            }
        }

        public static string DB_G_Zc_Name {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Zc_Name", resourceCulture)));
            }
        }

        public static string DB_G_Zc_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("DB_G_Zc_ToolTip", resourceCulture)));
            }
        }

        public static string EditDatabase {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("EditDatabase", resourceCulture)));
            }
        }

        public static string ExportDatabase {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("ExportDatabase", resourceCulture);
            }
        }

        public static string FileFilter {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("FileFilter", resourceCulture)));
            }
        }

        public static string FileOpen {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("FileOpen", resourceCulture)));
            }
        }

        public static string FileSave {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("FileSave", resourceCulture)));
            }
        }

        public static string FilterColumns {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("FilterColumns", resourceCulture)));
            }
        }

        public static string GeoSoilProfile_LackLayeringSoil {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("GeoSoilProfile_LackLayeringSoil", resourceCulture)));
            }
        }

        public static string H {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("H", resourceCulture)));
            }
        }

        public static string H_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("H_ToolTip", resourceCulture)));
            }
        }

        public static string ImportDatabase {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ImportDatabase", resourceCulture)));
            }
        }

        public static string InterpolationLevel {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("InterpolationLevel", resourceCulture)));
            }
        }

        public static string LoadButton {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("LoadButton", resourceCulture)));
            }
        }

        public static string MessageBox_FaultFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MessageBox_FaultFile", resourceCulture)));
            }
        }

        public static string MessageBox_FileDBLanguageFault {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MessageBox_FileDBLanguageFault", resourceCulture)));
            }
        }

        public static string MessageBox_Information {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("MessageBox_Information", resourceCulture);
            }
        }

        public static string MessageBox_SaveFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MessageBox_SaveFile", resourceCulture)));
            }
        }

        public static string MethodA {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MethodA", resourceCulture)));
            }
        }

        public static string MethodB {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MethodB", resourceCulture)));
            }
        }

        public static string MethodBValidation {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MethodBValidation", resourceCulture)));
            }
        }

        public static string MethodRegion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("MethodRegion", resourceCulture)));
            }
        }

        public static string ParametersRegion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ParametersRegion", resourceCulture)));
            }
        }

        public static string ProfilesRegion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ProfilesRegion", resourceCulture)));
            }
        }

        public static string Report_Description {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Report_Description", resourceCulture)));
            }
        }

        public static string Report_ElementName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Report_ElementName", resourceCulture)));
            }
        }

        public static string Report_ProjectName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("Report_ProjectName", resourceCulture);
            }
        }

        public static string RowNumber {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("RowNumber", resourceCulture)));
            }
        }

        public static string Save {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Save", resourceCulture)));
            }
        }

        public static string SaveButton {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("SaveButton", resourceCulture);
            }
        }

        public static string SaveDatabase {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("SaveDatabase", resourceCulture)));
            }
        }

        public static string SoilsGridRegion {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("SoilsGridRegion", resourceCulture)));
            }
        }

        public static string StratumNumber {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("StratumNumber", resourceCulture)));
            }
        }

        public static string UserSoils {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("UserSoils", resourceCulture)));
            }
        }

        public static string V_IDMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("V_IDMessage", resourceCulture)));
            }
        }

        public static string V_ILMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("V_ILMessage", resourceCulture)));
            }
        }

        public static string WaterLevel {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("WaterLevel", resourceCulture)));
            }
        }

        public static string WaterLevel2 {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ResourceManager.GetString("WaterLevel2", resourceCulture);
            }
        }

        public static string WaterLevelTooLow {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("WaterLevelTooLow", resourceCulture)));
            }
        }

        public static string Z {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Z", resourceCulture)));
            }
        }

        public static string Z_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("Z_ToolTip", resourceCulture)));
            }
        }

        public static string ZTop_ToolTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(ResourceManager.GetString("ZTop_ToolTip", resourceCulture)));
            }
        }
    }
}
