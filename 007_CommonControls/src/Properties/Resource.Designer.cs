#pragma warning disable 1591

namespace CommonControls.Properties {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.1.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        public static object InternalSyncObject {
            get {
                if ((_internalSyncObject == null)) {
                    object InternalSyncObject_New = new object();
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, InternalSyncObject_New, null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                global::System.Resources.ResourceManager LocalReferenceResourceManager = _resourceManager;
                if (ReferenceEquals(LocalReferenceResourceManager, null)) {
                    lock (InternalSyncObject) {
                        if (ReferenceEquals(_resourceManager, null)) {
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("CommonControls.Properties.Resource", typeof(CommonControls.Properties.Resource).Assembly));
                        }
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                    return _resourceCulture;
            }
            set {
                    _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Апрель.
        /// </summary>
        public static string Apr {
            get {
                string localized = ResourceManager.GetString("Apr", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Август.
        /// </summary>
        public static string Aug {
            get {
                string localized = ResourceManager.GetString("Aug", _resourceCulture);
                return localized;
            }
        }
        
        public static string CondensationsEx1 {
            get {
                string localized = ResourceManager.GetString("CondensationsEx1", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание: тест показывает только первые 1,000,000 сравнений. Все полученные таким образом регрессии будут считаться значимыми..
        /// </summary>
        public static string CondensationsEx2 {
            get {
                string localized = ResourceManager.GetString("CondensationsEx2", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сравнения между текущим проектом и проектом NR.
        /// </summary>
        public static string CondensationsEx3 {
            get {
                string localized = ResourceManager.GetString("CondensationsEx3", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Декабрь.
        /// </summary>
        public static string Dec {
            get {
                string localized = ResourceManager.GetString("Dec", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Исключение.
        /// </summary>
        public static string Exception {
            get {
                string localized = ResourceManager.GetString("Exception", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Error: {0}.
        /// </summary>
        public static string Exception1 {
            get {
                string localized = ResourceManager.GetString("Exception1", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        public static string Exception2 {
            get {
                string localized = ResourceManager.GetString("Exception2", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Февраль.
        /// </summary>
        public static string Feb {
            get {
                string localized = ResourceManager.GetString("Feb", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Январь.
        /// </summary>
        public static string Jan {
            get {
                string localized = ResourceManager.GetString("Jan", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объединенный слой.
        /// </summary>
        public static string JointLayer {
            get {
                return ResourceManager.GetString("JointLayer", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Июль.
        /// </summary>
        public static string Jul {
            get {
                string localized = ResourceManager.GetString("Jul", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Июнь.
        /// </summary>
        public static string Jun {
            get {
                string localized = ResourceManager.GetString("Jun", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Март.
        /// </summary>
        public static string Mar {
            get {
                string localized = ResourceManager.GetString("Mar", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Май.
        /// </summary>
        public static string May {
            get {
                string localized = ResourceManager.GetString("May", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ноябрь.
        /// </summary>
        public static string Nov {
            get {
                string localized = ResourceManager.GetString("Nov", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Октябрь.
        /// </summary>
        public static string Oct {
            get {
                string localized = ResourceManager.GetString("Oct", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сентябрь.
        /// </summary>
        public static string Sep {
            get {
                string localized = ResourceManager.GetString("Sep", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть.
        /// </summary>
        public static string UIAddEditDBClose {
            get {
                string localized = ResourceManager.GetString("UIAddEditDBClose", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ок.
        /// </summary>
        public static string UIAddEditDBOk {
            get {
                string localized = ResourceManager.GetString("UIAddEditDBOk", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Влияние объекта карты.
        /// </summary>
        public static string UIResultGridLayerExternal {
            get {
                string localized = ResourceManager.GetString("UIResultGridLayerExternal", _resourceCulture);
                return localized;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Влияние области.
        /// </summary>
        public static string UIResultGridLayerInternal {
            get {
                string localized = ResourceManager.GetString("UIResultGridLayerInternal", _resourceCulture);
                return localized;
            }
        }
        
        public static string AprFormat() {
            return ((string)(Apr));
        }
        
        public static string AugFormat() {
            return ((string)(Aug));
        }
        
        public static string CondensationsEx1Format() {
            return ((string)(CondensationsEx1));
        }
        
        public static string CondensationsEx2Format() {
            return ((string)(CondensationsEx2));
        }
        
        public static string CondensationsEx3Format() {
            return ((string)(CondensationsEx3));
        }
        
        public static string DecFormat() {
            return ((string)(Dec));
        }
        
        public static string ExceptionFormat() {
            return ((string)(Exception));
        }
        
        public static string Exception1Format(object arg0) {
            return string.Format(_resourceCulture, ((string)(Exception1)), arg0);
        }
        
        public static string Exception2Format() {
            return ((string)(Exception2));
        }
        
        public static string FebFormat() {
            return ((string)(Feb));
        }
        
        public static string JanFormat() {
            return ((string)(Jan));
        }
        
        public static string JointLayerFormat() {
            return ((string)(JointLayer));
        }
        
        public static string JulFormat() {
            return ((string)(Jul));
        }
        
        public static string JunFormat() {
            return ((string)(Jun));
        }
        
        public static string MarFormat() {
            return ((string)(Mar));
        }
        
        public static string MayFormat() {
            return ((string)(May));
        }
        
        public static string NovFormat() {
            return ((string)(Nov));
        }
        
        public static string OctFormat() {
            return ((string)(Oct));
        }
        
        public static string SepFormat() {
            return ((string)(Sep));
        }
        
        public static string UIAddEditDBCloseFormat() {
            return ((string)(UIAddEditDBClose));
        }
        
        public static string UIAddEditDBOkFormat() {
            return ((string)(UIAddEditDBOk));
        }
        
        public static string UIResultGridLayerExternalFormat() {
            return ((string)(UIResultGridLayerExternal));
        }
        
        public static string UIResultGridLayerInternalFormat() {
            return ((string)(UIResultGridLayerInternal));
        }
    }
}

#pragma warning restore 1591
