/*
 * Creates and caches one license wrapper per product name and version, and uses it to activate,
 * deactivate and check licenses. The static methods read the product mapping and expand each
 * application's products into concrete versions: CMS at majors 1 to 3, MWF across a minor range
 * derived from years stored in the registry, and any other application at 1.0. Each version goes
 * through GetInstance, which reuses or fills the shared dicQLM cache. An instance loads settings,
 * system info, local keys and license state lazily on first access and sends server calls through
 * its QlmLicense object. Static activation first decodes the key with any cached wrapper, then
 * finds or builds the wrapper for the decoded product and version, and widens the stored MWF year
 * range when an MWF activation succeeds. The static constructor also registers an assembly
 * resolver that loads QlmLicenseLib from an architecture subfolder.
 */
using Microsoft.Win32;
using QlmLicenseLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DalvoVex.QLM
{
    public partial class QLMWrapper
    {
        #region Fields

        /// <summary>
        /// Loaded through SettingsReader on the first read and kept afterwards; the setter lets a
        /// value be injected, while the private getter limits reads to this class.
        /// </summary>
        internal Settings Settings
        {
            private get
            {
                if (settings == null)
                {
                    settings = SettingsReader.ReadSettings();
                }
                return settings;
            }
            set { settings = value; }
        }

        /// <summary>
        /// Compared with Application.ApplicationName to decide how a product's versions are
        /// expanded.
        /// </summary>
        private const string MWF = "MWF";
        private const string CMS = "CMS";
        /// <summary>
        /// HKCU subkey holding the first and last year of MWF licenses; LoadMWFIntervalFromRegistry
        /// reads it and UpdateMWFInterval writes it.
        /// </summary>
        private const string registryPath = @"Software\Welvidex\License Manager";
        private const string minYearKeyName = "minYearMWFLicense";
        private const string maxYearKeyName = "maxYearMWFLicense";
        /// <summary>
        /// MWF minors map to years: the start year owns minors 33 and 34, and each later year adds
        /// two, so the year two past the start owns 33 + 2 * 2 = 37 and 38.
        /// </summary>
        private const int MWFStartYear = 2020;
        private const int MWFStartMinVersion = 33;
        private const int MWFVersionsPerYear = 2;

        /// <summary>
        /// Shared cache of wrappers keyed by FormatKey, as in "name v2.40"; GetInstance fills it,
        /// and reactivation and deactivation replace entries in it.
        /// </summary>
        private static Dictionary<string, QLMWrapper> dicQLM;
        /// <summary>
        /// Configured in the constructor; every license query, activation and key store call in
        /// this class goes through this object.
        /// </summary>
        private QlmLicense qlm;

        private ProductInfo product;
        private Settings settings;
        private SystemInfo systemInfo;
        private LocalKeys keys;
        /// <summary>
        /// Cached license state; null means the next State read rebuilds it, and ClearState and
        /// Invalidate reset it to null.
        /// </summary>
        private LicenseState state;

        #endregion

        #region Properties

        /// <summary>
        /// Read once through SystemInfoReader and then reused for the life of the instance.
        /// </summary>
        public virtual SystemInfo SystemInfo
        {
            get
            {
                if (systemInfo == null)
                {
                    systemInfo = SystemInfoReader.ReadSystemInfo();
                }
                return systemInfo;
            }
        }

        /// <summary>
        /// When null, ReadLocalKeys loads both keys from qlm and stores them through SetKeys, so
        /// the result is never null after this getter.
        /// </summary>
        public LocalKeys Keys
        {
            get
            {
                if (keys == null)
                {
                    ReadLocalKeys();
                }
                return keys;
            }
        }

        public LicenseState State
        {
            get
            {
                // The state is built from qlm and then passed to UpdateState, and it stays cached
                // until ClearState or Invalidate drops it.
                if (state == null)
                {
                    state = FormatState(qlm);
                    UpdateState();
                }
                return state;
            }
            private set
            {
                state = value;
            }
        }

        /// <summary>
        /// These product-based properties return an empty string or 0 when no product has been set.
        /// </summary>
        public string ProductName => product?.QlmName ?? string.Empty;

        public string ProductGuid => product?.ProductGuid ?? string.Empty;

        public string PublicKey => product?.QlmPublicKey ?? string.Empty;

        public int ProductId => product?.ProductId ?? 0;

        public int MajorVersion => product?.Major ?? 0;

        public int MinorVersion => product?.Minor ?? 0;

        /// <summary>
        /// False when State returns null.
        /// </summary>
        public bool IsActive => State?.IsActive ?? false;

        /// <returns>Date of expiration for current license key</returns>
        public DateTime ExpirationDate
        {
            get
            {
                // Without a license object there is no expiry to read, so DateTime.MinValue is
                // returned.
                if(qlm == null) return DateTime.MinValue;

                string activationKeyRef = "";
                // GetExpiryDate needs the ref argument, but the value it returns in it is not used
                // here.
                return qlm.GetExpiryDate(string.Empty, Keys.ActivationKey, Keys.ComputerKey, ref activationKeyRef);
            }
        }

        /// <summary>
        /// Year 1 is the year of DateTime.MinValue, so this is also true when qlm is null, because
        /// ExpirationDate then returns MinValue.
        /// </summary>
        public bool IsPermanent => ExpirationDate.Year == 1;

        /// <summary>
        /// True only when qlm exists and reports the ltEvaluation license type.
        /// </summary>
        public bool IsEvaluation => !(qlm == null || qlm?.GetLicenseType() != ELicenseType.ltEvaluation);

        public int GetRemainingActivations
        {
            get
            {
                // The license server is queried on every read; with no activation key the answer
                // is 0, and a negative count from the server is clamped to 0.
                var maxQuantity = 0;
                if (!string.IsNullOrEmpty(Keys.ActivationKey))
                {
                    var serverQuery = new LicenseServerQuery(Settings, new MessageLog(qlm.GetProductName()));
                    maxQuantity = serverQuery.GetRemainingActivations(Keys.ActivationKey);
                    if (maxQuantity < 0) maxQuantity = 0;
                }
                return maxQuantity;
            }
        }

        public DateTime MaintenancePlanRenewalDate
        {
            get
            {
                // Only the date part of the maintenance expiry for the stored activation key is
                // kept.
                var dateTime = qlm.GetMaintenancePlanExpiryDate(string.Empty, Keys.ActivationKey) ;
                return dateTime.Date;
            }
        }

        public bool IsMaintenancePlanEnabled { get {
                    // Enabled only when the renewal date is neither DateTime extreme and is not
                    // earlier than the current time; each comparison reads the property again.
                    return MaintenancePlanRenewalDate != DateTime.MinValue &&
                           MaintenancePlanRenewalDate != DateTime.MaxValue &&
                           MaintenancePlanRenewalDate >= DateTime.Now;
                }        
        } 

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so wrappers are made only inside this class; the library object is bound to the
        /// product's identity and public key, keys are stored in HKLM, and AppVersion is set to
        /// "Major.Minor".
        /// </summary>
        private QLMWrapper(ProductInfo qlmProduct)
        {
            qlm = new QlmLicenseLib.QlmLicense();
            qlm.QueryProduct(qlmProduct.QlmGuid, qlmProduct.QlmName, qlmProduct.Major, qlmProduct.Minor, "", qlmProduct.QlmCustomId);

            qlm.SetPublicKey(qlmProduct.QlmPublicKey);
            qlm.StoreKeysTo = QlmLicenseLib.EStoreKeysTo.stHKLM;
            qlm.ProductId = qlmProduct.ProductId;
            qlm.AppVersion = $"{qlmProduct.Major}.{qlmProduct.Minor}";

            // Must be assigned before the reactivation check, because CheckForReactivation reads
            // MajorVersion, MinorVersion and product.
            product = qlmProduct;
            if (ShouldCheckForReactivation())
            {
                CheckForReactivation();
            }

        }

        #endregion

        #region Static

        /// <summary>
        /// Runs once, before the first static member is used, so the cache exists and the resolver
        /// is registered a single time.
        /// </summary>
        static QLMWrapper()
        {
            dicQLM = new Dictionary<string, QLMWrapper>();

            AddResolver();
        }

        /// <summary>
        /// Returns null when either argument is empty; otherwise returns one wrapper per product of
        /// the application at the parsed version, or an empty list.
        /// </summary>
        public static List<QLMWrapper> GetQlm(string applicationName, string applicationVersion)
        {
            if (string.IsNullOrEmpty(applicationName) || string.IsNullOrEmpty(applicationVersion)) return null;

            var products = GetProducts(applicationName, applicationVersion);

            // Null wrappers are dropped, and a null product map gives an empty list.
            var tmp = products?.Values.Select(product => GetInstance(product))?.Where(wrapper => wrapper != null)?.ToList();
            return tmp ?? new List<QLMWrapper>();
        }

        /// <summary>
        /// Every version of the application is expanded, and only valid wrappers are kept whose
        /// version equals the parsed one; DTS products are kept at any version.
        /// </summary>
        public static List<QLMWrapper> GetValidQlm(string applicationName, string applicationVersion)
        {
            int major, minor;

            if (string.IsNullOrEmpty(applicationName) || string.IsNullOrEmpty(applicationVersion) || !GetMajorAndMinorVersions(applicationName, applicationVersion, out major, out minor))
            {
                return new List<QLMWrapper>();
            }

            var list = GetAllQlm(applicationName);
            // Lookup goes by QlmApplicationName, while GetAllQlm picks the expansion rule by
            // ApplicationName.
            return list?.Where(x => x != null && x.IsValid() && (x.MajorVersion == major && x.MinorVersion == minor || x.IsDTSProduct()))?.ToList() ?? new List<QLMWrapper>();
        }

        /// <summary>
        /// Walks every mapped application; any exception ends the scan, and the wrappers gathered
        /// up to that point are returned.
        /// </summary>
        public static List<QLMWrapper> GetAllQlm()
        {
            var list = new List<QLMWrapper>();
            try
            {

                var content = QLMProductMapping.Read();

                if (content?.Applications == null)
                {
                    return list;
                }

                foreach (Application app in content.Applications)
                {
                    var appName = app.ApplicationName;
                    var dicAppProducts = new Dictionary<string, Product>();

                    // When several products share a Code, only the first is kept.
                    foreach (var product in app.Products)
                    {
                        if (!dicAppProducts.ContainsKey(product.Code))
                        {
                            dicAppProducts.Add(product.Code, product);
                        }
                    }

                    if (dicAppProducts.Count == 0) continue;

                    // The CMS and MWF expansions are lazy iterators, so AddRange is what actually
                    // creates their wrappers.
                    if (appName == CMS)
                    {
                        list.AddRange(GetQlmCMSProducts(dicAppProducts));
                    }
                    else if (appName == MWF)
                    {
                        list.AddRange(GetQlmMWFProducts(dicAppProducts));
                    }
                    else
                    {
                        list.AddRange(GetQlmProductsWithSpecificVersion(dicAppProducts, 1, 0));
                    }
                }

            }
            catch
            {
            }
            return list;
        }

        /// <summary>
        /// Like GetAllQlm(), but limited to the one application whose QlmApplicationName matches;
        /// with no match, or with no products, an empty list is returned.
        /// </summary>
        public static List<QLMWrapper> GetAllQlm(string applicationName)
        {
            var list = new List<QLMWrapper>();
            try
            {
                var content = QLMProductMapping.Read();

                Application app = content?.Applications?.FirstOrDefault(a => a?.QlmApplicationName == applicationName);
                if (app?.Products == null)
                {
                    return list;
                }

                var appName = app.ApplicationName;
                var dicAppProducts = new Dictionary<string, Product>();

                foreach (var product in app.Products)
                {
                    if (!dicAppProducts.ContainsKey(product.Code))
                    {
                        dicAppProducts.Add(product.Code, product);
                    }
                }

                if (dicAppProducts.Count == 0) return list;

                if (appName == CMS)
                {
                    list.AddRange(GetQlmCMSProducts(dicAppProducts));
                }
                else if (appName == MWF)
                {
                    list.AddRange(GetQlmMWFProducts(dicAppProducts));
                }
                else
                {
                    list.AddRange(GetQlmProductsWithSpecificVersion(dicAppProducts, 1, 0));
                }
            }
            catch
            {
            }
            return list;
        }


        /// <summary>
        /// Lazy iterator: the registry range is read separately for each product while the caller
        /// enumerates, and each MWF product yields major 2 at every minor in that range.
        /// </summary>
        private static IEnumerable<QLMWrapper> GetQlmMWFProducts(Dictionary<string, Product> products)
        {
            const int major = 2;

            foreach (var product in products.Values)
            {
                if (product.Code == "" || product.Code == "")
                {
                    // Codes that take this branch get a single wrapper at version 1.0 instead of
                    // the registry range.
                    ProductInfo qlmProduct = ProductInfo.Create(product.ProductId, 1, 0, product.QlmId, product.PublicKey, product.Code, ProductFeatureSet.Empty, false);
                    QLMWrapper result = GetInstance(qlmProduct);
                    yield return result;
                    continue;
                }

                // With the defaults and a current year three past the start, min is 33 + 2 * 2 =
                // 37 and max is 33 + 3 * 2 + 1 = 40, giving minors 37 to 40; if min exceeds max,
                // nothing is yielded.
                var (minMinor, maxMinor) = LoadMWFIntervalFromRegistry();
                for (int MWFVersion = minMinor; MWFVersion <= maxMinor; MWFVersion++)
                {
                    ProductInfo qlmProduct = ProductInfo.Create(product.ProductId,
                    major, MWFVersion, product.QlmId,
                    product.PublicKey,
                    product.Code, ProductFeatureSet.Empty, false);

                    yield return GetInstance(qlmProduct);
                }
            }
        }

        /// <summary>
        /// Despite the tuple element names, the first item is the lowest MWF minor and the second
        /// the highest; when the registry holds no values, the previous and current years are used.
        /// </summary>
        private static (int major, int minor) LoadMWFIntervalFromRegistry()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath);
            string minYear = (DateTime.Now.Year - 1).ToString();
            int maxVersionResult;
            string maxYear = DateTime.Now.Year.ToString();

            if (key != null)
            {
                object minYearKey = key.GetValue(minYearKeyName);
                object maxYearKey = key.GetValue(maxYearKeyName);

                // A registry value replaces its default only when it parses as an integer;
                // maxVersionResult only receives the parsed value and is not read afterwards.
                minYear = minYearKey != null && int.TryParse(minYearKey.ToString(), out maxVersionResult) ? minYearKey.ToString() : minYear;
                maxYear = maxYearKey != null && int.TryParse(maxYearKey.ToString(), out maxVersionResult) ? maxYearKey.ToString() : maxYear;
            }

            return (GetMWFVersionByYear(minYear,false), GetMWFVersionByYear(maxYear,true));
        }

        /// <summary>
        /// Maps a year to the first of its two minors, or to the second when getMax is set;
        /// unparsable years and years before MWFStartYear give 0.
        /// </summary>
        private static int GetMWFVersionByYear(string year, bool getMax)
        {
            if (int.TryParse(year, out int yearNumeric) && yearNumeric >= MWFStartYear)
            {
                var yearDif = yearNumeric - MWFStartYear;
                var minVer = MWFStartMinVersion + yearDif * MWFVersionsPerYear;
                return !getMax ? minVer : minVer + 1;
            }
            return 0;
        }

        /// <summary>
        /// The outer loop runs over majors, so every product is yielded at 1.0 first, then at 2.0,
        /// then at 3.0.
        /// </summary>
        private static IEnumerable<QLMWrapper> GetQlmCMSProducts(Dictionary<string, Product> products)
        {
            for (int major = 1; major <= 3; major++)
            {
                foreach (var version in products.Values)
                {
                    ProductInfo qlmProduct = ProductInfo.Create(version.ProductId, major, 0, version.QlmId, version.PublicKey, version.Code, ProductFeatureSet.Empty, false);
                    QLMWrapper result = GetInstance(qlmProduct);
                    yield return result;
                }
            }
        }

        /// <summary>
        /// Builds the list eagerly, one wrapper per product, all at the given major and minor.
        /// </summary>
        private static List<QLMWrapper> GetQlmProductsWithSpecificVersion(Dictionary<string, Product> products, int major, int minor)
        {
            var list = new List<QLMWrapper>();

            foreach(var product in products.Values)
            {
                var productInfo = ProductInfo.Create(product.ProductId, major, minor, product.QlmId, product.PublicKey, product.Code, ProductFeatureSet.Empty, false);
                var wrapper = GetInstance(productInfo);
                list.Add(wrapper);
            }
            return list;
        }

        /// <summary>
        /// Valid wrappers from all applications; a null list becomes an empty one.
        /// </summary>
        public static List<QLMWrapper> GetAllValidQlm()
        {
            var list = GetAllQlm();
            return list?.Where(qlm => qlm != null && qlm.IsValid())?.ToList() ?? new List<QLMWrapper>();
        }

        /// <summary>
        /// Returns null for a null product; otherwise reuses the cached wrapper or creates and
        /// caches a new one, calling RefreshProduct on both paths.
        /// </summary>
        private static QLMWrapper GetInstance(ProductInfo qlmProduct)
        {
            if (qlmProduct == null) return null;

            var key = FormatKey(qlmProduct);
            QLMWrapper wrapper = null;

            if (dicQLM.TryGetValue(key, out wrapper) && wrapper != null)
            {
                wrapper.RefreshProduct();
                return wrapper;
            }
            wrapper = CreateFromProduct(qlmProduct);
            dicQLM.Add(key, wrapper);
            wrapper.RefreshProduct();

            return wrapper;

        }

        /// <summary>
        /// Runs from the constructor when ShouldCheckForReactivation allows it, and acts only when
        /// the license is invalid, both local keys exist and the validator's answer for the
        /// activation key matches.
        /// </summary>
        private void CheckForReactivation()
        {
            LicenseValidator licenseValidator = new LicenseValidator(qlm);

            if (!IsValid() && !string.IsNullOrEmpty(Keys.ComputerKey) && !string.IsNullOrEmpty(Keys.ActivationKey) &&
                licenseValidator.ValidateActivation(Keys.ActivationKey) == string.Format("", MajorVersion, MinorVersion))
            {
                // User data for the reactivation request comes from SettingsReader.
                bool isReactivationSuccessful = TryReactivateFromAnotherMachine(Keys.ActivationKey, SettingsReader.CreateUserData());
                if (isReactivationSuccessful)
                {
                    // The cache key is built from what qlm now reports, so the fresh wrapper
                    // replaces or adds the entry for that name and version.
                    string refreshedKey = FormatKey(qlm.GetProductName(), qlm.GetMajorVersion(), qlm.GetMinorVersion());
                    if (dicQLM.ContainsKey(refreshedKey))
                    {
                        dicQLM[refreshedKey] = CreateFromProduct(product);
                    }
                    else
                    {
                        dicQLM.Add(refreshedKey, CreateFromProduct(product));
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the cache only and never creates a wrapper; returns null when the key is
        /// absent.
        /// </summary>
        public static QLMWrapper TryGetInstance(string qlmProductName, int major, int minor)
        {
            string key = FormatKey(qlmProductName, major, minor);
            if(!dicQLM.TryGetValue(key, out QLMWrapper qlmWrapper))
                return null;

            return qlmWrapper;
        }

        /// <summary>
        /// Searches the cached wrappers for a valid one whose ProductId, compared as a string, and
        /// stored activation key both match.
        /// </summary>
        public static QLMWrapper TryGetInstance(string qlmProductId, string activationKey)
        {
            return dicQLM?.Values?.FirstOrDefault(qlm => qlm != null && qlm.IsValid() && qlm.Keys?.ActivationKey == activationKey && qlm.ProductId.ToString() == qlmProductId);
        }

        /// <summary>
        /// Cache key format, for example "CMS v2.0"; the overloads end in the string version so
        /// that decoded version strings produce the same keys.
        /// </summary>
        private static string FormatKey(ProductInfo qlmProduct)
        {
            return FormatKey(qlmProduct.QlmName, qlmProduct.Major, qlmProduct.Minor);
        }

        private static string FormatKey(string productName, int major, int minor)
        {
            return FormatKey(productName, major.ToString(), minor.ToString());
        }

        private static string FormatKey(string productName, string major, string minor)
        {
            return string.Concat(productName, " v", major, ".", minor);
        }

        /// <summary>
        /// Parses "major.minor"; the minor stays 0 when it is missing or unparsable, and false is
        /// returned only for empty input or a non-numeric major.
        /// </summary>
        private static bool GetMajorAndMinorVersions(string applicationName, string applicationVersion, out int major, out int minor)
        {
            major = minor = 0;

            if (string.IsNullOrEmpty(applicationName) || string.IsNullOrEmpty(applicationVersion))
            {
                return false;
            }

            var ver = applicationVersion.Split('.');
            if (ver == null || ver.Length == 0)
            {
                return false;
            }

            if (!int.TryParse(ver[0], out major))
            {
                return false;
            }

            if (ver.Length > 1)
            {
                int.TryParse(ver[1], out minor);
            }


            // Integer division picks majors 2000 to 2999; for MWF, version 2023.1 becomes 2 and 41
            // - 2 * (2024 - 2023) + 1 = 40, and for A&D 2024.0 becomes major 2.
            if (major / 1000 == 2)
            {
                int mj = major, mn = minor;

                if (applicationName == "MWF")
                {
                    major = 2;
                    minor = 41 - 2 * (2024 - mj) + mn;
                }
                else if (applicationName == "A&D")
                {
                    major = mj - 2022;
                }
                else
                {
                    major = 1;
                }

            }


            return true;
        }

        /// <summary>
        /// Maps each product Code of the application to a ProductInfo at the parsed version; on a
        /// parse failure or an unknown application the map is empty.
        /// </summary>
        private static Dictionary<string, ProductInfo> GetProducts(string applicationName, string applicationVersion)
        {
            Dictionary<string, ProductInfo> dicProduct = new Dictionary<string, ProductInfo>();

            int majorVersion, minorVersion;

            if (!GetMajorAndMinorVersions(applicationName, applicationVersion, out majorVersion, out minorVersion))
            {
                return dicProduct;
            }

            var productMappings = QLMProductMapping.Read();
            Application app = productMappings?.Applications?.FirstOrDefault(a=> a?.QlmApplicationName == applicationName);

            if (app?.Products == null)
            {
                return dicProduct;
            }

            foreach (Product product in app.Products)
            {
                if (!dicProduct.ContainsKey(product.Code))
                {
                    // A&D and CMS are forced to major 1 but keep the parsed minor, while DTS codes
                    // become 1.0; with MWF 2.40, CMS becomes 1.40 and ASD becomes 1.0.
                    dicProduct.Add(product.Code, ProductInfo.Create(product.ProductId, IsNonMWFSuiteProduct(product.Code) || IsDTSProduct(product.Code) ? 1 : majorVersion, IsDTSProduct(product.Code) ? 0 : minorVersion, product.QlmId, product.PublicKey, product.Code, ProductFeatureSet.Empty, false));
                }
            }

            return dicProduct;
        }

        private static bool IsDTSProduct(string productName)
        {
            return productName == "ASD" || productName == "CSD" || productName == "CPD";
        }

        private static bool IsNonMWFSuiteProduct(string productName)
        {
            return productName == "A&D" || productName == "CMS";
        }

        /// <summary>
        /// The handler answers only requests for QlmLicenseLib and returns null for any other name,
        /// so other resolution proceeds as normal.
        /// </summary>
        private static void AddResolver()
        {

            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                if (args == null || args.Name == null)
                    return null;

                string assemblyName = null;
                try
                {
                    // A malformed name throws here and leaves assemblyName null, so the name test
                    // below returns null.
                    assemblyName = new AssemblyName(args.Name).Name;
                }
                catch
                { // ignored
                }

                if (assemblyName != "QlmLicenseLib")
                    return null;

                // The DLL is searched for next to the requesting assembly, or under the
                // application base directory when there is no requester.
                string assemblyLocation = args?.RequestingAssembly?.Location ?? AppDomain.CurrentDomain.BaseDirectory;

                if (assemblyLocation == null)
                    return null;

                string dir = Path.GetDirectoryName(assemblyLocation);

                if (dir == null)
                    return null;

                try
                {
                    var path = Environment.CurrentDirectory;
                    // When the current directory path contains \x64, the x86 subfolder is probed;
                    // otherwise the x64 subfolder is probed.
                    var is64BitProcess = path != null && path.Contains(@"\x64");

                    var assemblyPath = Path.Combine(dir, $"{(is64BitProcess ? @"x86\" : @"x64\")}{assemblyName}.dll");
                    if (string.IsNullOrEmpty(assemblyPath) || !File.Exists(assemblyPath))
                    {
                        return null;
                    }
                    
                    return Assembly.LoadFile(assemblyPath);
                }
                catch
                {
                    // Ignored
                }

                return null;
            };
        }

        #endregion

        #region Public

        /// <summary>
        /// True when the mapping file, read again on every call, lists an application with this
        /// QlmApplicationName.
        /// </summary>
        public static bool SupportsQLM(string applicationName)
        {
            if (string.IsNullOrEmpty(applicationName))
            {
                return false;
            }


            var productMappings = QLMProductMapping.Read();

            Application app = productMappings?.Applications?.FirstOrDefault(a => a?.QlmApplicationName == applicationName);

            return app != null;
        }

        /// <summary>
        /// Needs at least one cached wrapper to decode the key, so it returns false while the cache
        /// is empty; it activates only a wrapper that is not valid yet.
        /// </summary>
        public static bool Activate(string activationKey, UserData userInfo, out QLMWrapper qlmWrapper)
        {
            string key = null;
            qlmWrapper = null;

            if (userInfo == null)
            {
                // When no user data is passed, the defaults from settings are used.
                userInfo = SettingsReader.CreateUserData();
            }

            var qlmWrapper1 = dicQLM.Values.FirstOrDefault(x => x != null);

            if (qlmWrapper1 != null)
            {
                string qlmProductName;
                string majorVersion;
                string minorVersion;

                if (qlmWrapper1.GetLicenseInfoByKey(activationKey, out qlmProductName, out majorVersion, out minorVersion))
                {
                    key = FormatKey(qlmProductName, majorVersion, minorVersion);

                    if (!string.IsNullOrEmpty(key))
                    {
                        QLMWrapper candidate;
                        if (!dicQLM.TryGetValue(key, out candidate))
                        {
                            // CreateProductInfo gives null when no cached wrapper has this product
                            // name, and GetInstance then returns null, so activation fails.
                            candidate = GetInstance(CreateProductInfo(qlmProductName, majorVersion, minorVersion));
                        }

                        if (candidate != null && !candidate.IsValid() && candidate.Activate(activationKey, userInfo))
                        {
                            if (candidate.ProductName == MWF)
                            {
                                // After a successful MWF activation, the registry year range is
                                // widened so later MWF expansions include this minor.
                                UpdateMWFInterval(minorVersion);
                            }

                            qlmWrapper = candidate;
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The registry is left alone when the minor is unparsable or already inside the range;
        /// otherwise the range grows toward it, so range 37 to 40 plus minor 42 stores the years
        /// start + 2 and start + 4.
        /// </summary>
        private static void UpdateMWFInterval(string minorVersion)
        {
            if (!int.TryParse(minorVersion, out int minorValue)) return;

            var (currentMin, currentMax) = LoadMWFIntervalFromRegistry();

            if (minorValue >= currentMin && minorValue <= currentMax)
                return;

            var key = Registry.CurrentUser.OpenSubKey(registryPath, true)
                      ?? Registry.CurrentUser.CreateSubKey(registryPath);

            if (key == null) return;

            key.SetValue("minYearMWFLicense", GetMWFYearByVersion(Math.Min(currentMin, minorValue)));
            key.SetValue("maxYearMWFLicense", GetMWFYearByVersion(Math.Max(currentMax, minorValue)));
        }

        /// <summary>
        /// Inverse of GetMWFVersionByYear using integer division, so both minors of a year map to
        /// it: 37 and 38 both give MWFStartYear + 2.
        /// </summary>
        private static string GetMWFYearByVersion(int version)
        {
            if (version < MWFStartMinVersion) return "";
            var yearDif = (version - MWFStartMinVersion) / MWFVersionsPerYear;
            var year = MWFStartYear + yearDif;
            return year.ToString();
        }

        /// <summary>
        /// Copies ProductId, ProductGuid and PublicKey from the first cached wrapper with the same
        /// product name, adding the parsed versions; returns null when no such wrapper exists or a
        /// version is not numeric.
        /// </summary>
        private static ProductInfo CreateProductInfo(string productName, string majorVersion, string minorVersion)
        {
            if (string.IsNullOrEmpty(productName) || string.IsNullOrEmpty(majorVersion) || string.IsNullOrEmpty(minorVersion))
            {
                return null;
            }

            var qlm = dicQLM.Values.FirstOrDefault(p => p?.ProductName == productName);

            int major, minor;

            if (qlm != null && int.TryParse(majorVersion, out major) && int.TryParse(minorVersion, out minor))
            {
                return ProductInfo.Create(qlm.ProductId, major, minor, qlm.ProductGuid, qlm.PublicKey, productName, ProductFeatureSet.Empty, false);
            }

            return null;
        }

        /// <summary>
        /// Activate a license based on an activation key.
        /// </summary>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="userInfo">User information.</param>
        /// <param name="qlmProductName">QLM product name.</param>
        /// <param name="majorVersion">Major version.</param>
        /// <param name="minorVersion">Minor version.</param>
        /// <returns>True for success; otherwise false.</returns>
        public static bool Activate(string activationKey, UserData userInfo, out string qlmProductName, out int majorVersion, out int minorVersion)
        {
            // The outputs stay empty and 0 whenever activation fails.
            qlmProductName = string.Empty;
            majorVersion = minorVersion = 0;

            QLMWrapper qlmWrapper;
            if (!Activate(activationKey, userInfo, out qlmWrapper) || qlmWrapper == null)
            {
                return false;
            }

            qlmProductName = qlmWrapper.ProductName;
            majorVersion = qlmWrapper.MajorVersion;
            minorVersion = qlmWrapper.MinorVersion;

            return true;
        }

        /// <summary>
        /// Initiates the license activation process.
        /// </summary>
        /// <param name="activationKey">The activation key.</param>
        /// <param name="userInfo">User information object.</param>
        /// <returns>True for success; otherwise false.</returns>
        private bool Activate(string activationKey, UserData userInfo)
        {
            // Input and server reachability are checked first, so no activation request is sent
            // offline or with incomplete user data.
            if (!VerifyActivationInfo(activationKey, userInfo) || !IsServerAvailable())
            {
                return false;
            }

            bool result = false;
            string returnInfo;

            qlm.ActivateProduct(string.Empty, activationKey, SystemInfo.ApplicationID, SystemInfo.Country, Settings.ApplicationID, userInfo.FormatForActivation(), out returnInfo);

            ILicenseInfo licenseInfo = new LicenseInfo();
            string errorText = string.Empty;

            if (QlmLicenseHelper.ValidateResponse(qlm, returnInfo, out licenseInfo, out errorText))
            {
                // A new computer key is checked with ValidateWithProductName before it is saved;
                // when the returned key equals the stored one, activation counts as successful
                // with nothing stored.
                if (Keys.ComputerKey != licenseInfo.ComputerKey)
                {
                    result = ValidateWithProductName(licenseInfo.ComputerKey, SystemInfo.ApplicationID);

                    if (result)
                    {
                        // The state is cleared so the next State read rebuilds it from the newly
                        // activated license.
                        ClearState();
                        UpdateLocalKeys(activationKey, licenseInfo.ComputerKey);
                    }
                }
                else
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Deactivates the license on the License Server and removes the local information.
        /// </summary>
        /// <returns>True if successful; otherwise false.</returns>
        public bool Deactivate()
        {
            return DeactivateInternal();
        }

        /// <summary>
        /// Evaluation licenses and an unreachable server make this return false without contacting
        /// the server.
        /// </summary>
        private bool DeactivateInternal()
        {
            if (Keys.IsEvaluation || qlm == null)
            {
                return false;
            }

            if (!IsServerAvailable())
            {
                return false;
            }

            string returnedString;
            qlm.DeactivateProduct(string.Empty, Keys.ActivationKey, SystemInfo.ApplicationID, out returnedString);

            ILicenseInfo licenseInfo = new LicenseInfo();
            string error = string.Empty;

            if (QlmLicenseHelper.ValidateResponse(qlm, returnedString, out licenseInfo, out error))
            {
                if (licenseInfo.DeactivateStatus == QlmLicenseLib.ReturnStatus.rsOK)
                {
                    // Keys are removed from both registry hives and the state is dropped before
                    // the cache entry is replaced with a fresh wrapper built from the same
                    // product.
                    ClearAll();

                    var key = FormatKey(qlm.GetProductName(), qlm.GetMajorVersion(), qlm.GetMinorVersion());
                    if (dicQLM.ContainsKey(key))
                    {
                        dicQLM[key] = CreateFromProduct(product);
                    }

                    // Reloads this instance's cached keys, which ClearAll does not reset, so Keys
                    // reflects the cleared store.
                    ReadLocalKeys();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires a non-empty key, non-null user data and user data that passes IsValidUserInfo.
        /// </summary>
        private static bool VerifyActivationInfo(string activationKey, UserData userInfo)
        {
            if (string.IsNullOrEmpty(activationKey))
            {
                return false;
            }

            if (userInfo == null)
            {
                return false;
            }

            if (!IsValidUserInfo(userInfo))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The server counts as reachable only when a public key is set and QueryServer returns
        /// true; the returned text and time are ignored.
        /// </summary>
        private bool IsServerAvailable()
        {
            if (string.IsNullOrEmpty(qlm?.GetPublicKey()))
            {
                return false;
            }

            string queryString;
            DateTime dateTime;

            var result = qlm.QueryServer(string.Empty, out queryString, out dateTime);

            return result;
        }

        private bool ValidateLocalComputerKey(string computerKey, string computerId)
        {
            if (qlm != null && !string.IsNullOrEmpty(computerKey) && !string.IsNullOrEmpty(computerId))
            {
                // State is rebuilt from qlm right after LocalValidate, so it reflects this local
                // check.
                qlm.LocalValidate(computerKey, computerId);
                State = FormatState(qlm);
                if (State.IsLocalValidationSuccess)
                {
                    return true;
                }
            }

            return false;
        }

        private bool ValidateLocalKey()
        {
            return ValidateWithProductName(Keys.ComputerKey, SystemInfo.ApplicationID);
        }

        /// <summary>
        /// An unreachable server returns true, so offline use is not blocked; only commercial
        /// licenses go on to server checks.
        /// </summary>
        private bool ValidateOnServer()
        {
            if (!IsServerAvailable())
            {
                return true;
            }

            var licenseType = qlm.GetLicenseType();

            if (!Keys.IsEvaluation)
            {
                // Loads the stored key into qlm so GetLicenseType reports the type of that key
                // instead of the initial one.
                qlm.GetProductActivationKey(Keys.ActivationKey);
                licenseType = qlm.GetLicenseType();
            }

            if (licenseType != ELicenseType.ltCommercial)
            {
                return true;
            }

            string errorMessage = string.Empty;

            // An invalid or blacklisted key removes all local keys and state and returns false.
            if (!qlm.ValidateProductActivationKey(string.Empty, Keys.ActivationKey, SystemInfo.ApplicationID, out errorMessage))
            {
                ClearAll();
                return false;
            }
            else
            {
                bool isKeyBlacklisted = qlm.ActivationKeyIsBlacklisted(string.Empty, Keys.ActivationKey);
                if (isKeyBlacklisted)
                {
                    ClearAll();
                    return false;
                }
                string returnedString;
                bool result = qlm.ValidateKeys(string.Empty, Keys.ActivationKey, Keys.ComputerKey, SystemInfo.ApplicationID, SystemInfo.Country, Settings.ApplicationID, out returnedString);

                if (result)
                {
                    string error = string.Empty;
                    ILicenseInfo info = new LicenseInfo();
                    QlmLicenseHelper.ValidateResponse(qlm, returnedString, out info, out error);
                    ClearAll();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Drops both caches, so the next Keys or State read reloads them from qlm.
        /// </summary>
        private void Invalidate()
        {
            keys = null;
            state = null;
        }

        /// <summary>
        /// Clears the keys from HKCU and then from HKLM, and the finally block restores the
        /// original storage target and resets the state even when clearing throws.
        /// </summary>
        private void ClearAll()
        {
            if (qlm == null)
            {
                return;
            }

            var storeKeysToOriginal = qlm.StoreKeysTo;

            try
            {
                qlm.StoreKeysTo = EStoreKeysTo.stHKCU;
                qlm.ClearKeys();

                qlm.StoreKeysTo = EStoreKeysTo.stHKLM;
                qlm.ClearKeys();
            }
            catch
            {
                // Ignored
            }
            finally
            {
                qlm.StoreKeysTo = storeKeysToOriginal;

                ClearState();
            }
        }

        /// <summary>
        /// Decodes product name and version strings from the key using this instance's qlm, which
        /// is why static Activate can use any cached wrapper.
        /// </summary>
        private bool GetLicenseInfoByKey(string activationKey, out string productName, out string major, out string minor)
        {
            LicenseValidator licenseValidator = new LicenseValidator(qlm);
            return licenseValidator.GetInfoFromActivationKey(activationKey, out productName, out major, out minor);
        }

        private void ClearState()
        {
            state = null;
        }

        /// <summary>
        /// Both keys stay empty strings when there is no license object.
        /// </summary>
        private void ReadLocalKeys()
        {
            string activationKey = string.Empty;
            string computerKey = string.Empty;

            if (qlm != null)
            {
                qlm.GetLocalKeys(ref activationKey, ref computerKey);
            }

            SetKeys(LocalKeys.Create(activationKey, computerKey));
        }

        /// <summary>
        /// Reads the keys back after writing them, so the cached Keys match what qlm stored.
        /// </summary>
        private void StoreLocalKeys(string activationKey, string computerKey)
        {
            if (qlm != null)
            {
                qlm.StoreLocalKeys(activationKey, computerKey);
            }

            ReadLocalKeys();
        }

        /// <summary>
        /// Sets the cached instance of LocalKeys.
        /// </summary>
        /// <param name="keys">An instance of LocalKeys.</param>
        private void SetKeys(LocalKeys keys)
        {
            this.keys = keys;
        }
        #endregion
    }
}
