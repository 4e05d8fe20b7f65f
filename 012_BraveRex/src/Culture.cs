/*
 * Manages three independent culture settings (UI, report and national annex), each persisted per
 * user as a string value under one registry key. Reading a setting always checks the registry
 * first, then falls back to a snapshot of the thread's UI culture captured on first use. Changing
 * a setting records it in memory, raises CultureChanging so subscribers can veto persistence
 * through SkipChanges, and then writes it to the registry. The same culture name drives lookup of
 * localized files on disk and of application resources, trying full culture, then language only,
 * then the unlocalized name. Helpers also normalize decimal separators when converting objects to
 * doubles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO;
using System.Text;

namespace BraveRex
{
    public static class Culture
    {
        public const string en_US = "en-US";
        public const string fr_FR = "fr-FR";
        public const string pl_PL = "pl-PL";
        public const string ru_RU = "ru-RU";

        public const string nl_BE = "nl-BE";
        public const string bg_BG = "bg-BG";
        public const string da_DK = "da-DK";
        public const string fi_FI = "fi-FI";
        public const string es_ES = "es-ES";
        public const string de_DE = "de-DE";
        public const string pt_PT = "pt-PT";
        public const string ro_RO = "ro-RO";
        public const string en_GB = "en-GB";
        public const string it_IT = "it-IT";
        public const string se_SE = "se-SE";
        
        /// <summary>
        /// Splits a culture name such as "fr-FR" so its first part, the language, can be tried as a
        /// fallback suffix.
        /// </summary>
        public static readonly char[] CultureSeparator = new char[]{ '-' };

        /// <summary>
        /// Registry value names under CultureRegKey; GetCultureRegKey picks one per CultureType.
        /// </summary>
        public static readonly string UICultureRegValue = StringTable.Get(10134);
        public static readonly string ReportCultureRegValue = StringTable.Get(10152);
        public static readonly string NationalAnnexRegValue = StringTable.Get(10182);
        /// <summary>
        /// Pieces joined by CultureRegKey to form the per-user subkey path.
        /// </summary>
        static readonly string CultureRegKeyBase = StringTable.Get(10212);
        static readonly string CultureRegKeyProduct = StringTable.Get(10232);

        /// <summary>
        /// Snapshots taken the first time a culture type is read or set, before any change; they
        /// are not updated by later sets.
        /// </summary>
        static CultureInfo _UICulture;
        static CultureInfo _ReportCulture;
        static CultureInfo _NationalAnnex;

        /// <summary>
        /// Last culture passed to SetCurrentCulture per type; GetNextCulture prefers these over the
        /// current value.
        /// </summary>
        static CultureInfo _DefaultCulture;
        static CultureInfo _DefaultReportCulture;
        static CultureInfo _DefaultNationalAnnex;

        /// <summary>
        /// Built lazily by GetSupportedCulture on first use; membership is an exact, case-sensitive
        /// name match.
        /// </summary>
        static HashSet<string> _SupportedCultureNames;

        /// <summary>
        /// Backing delegate for CultureChanging; read directly when raising so a null check can
        /// skip work when nobody subscribes.
        /// </summary>
        static EventHandler<CultureChangingEventArgs> CultureChangingEvent;
        public static event EventHandler<CultureChangingEventArgs> CultureChanging
        {
            add
            {
                // Lock-free add: combine with the snapshot and swap it in only if no other thread
                // changed the field meanwhile, else retry with the newer value.
                var eventHandler = CultureChangingEvent;
                while (true)
                {
                    var comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref CultureChangingEvent, (EventHandler<CultureChangingEventArgs>)Delegate.Combine(comparand, value), comparand);
                    if ((object)eventHandler == (object)comparand)
                    {
                        break;
                    }
                }
            }
            remove
            {
                // Same compare-exchange retry as add, using Delegate.Remove.
                var eventHandler = CultureChangingEvent;
                while (true)
                {
                    var comparand = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref CultureChangingEvent, (EventHandler<CultureChangingEventArgs>)Delegate.Remove(comparand, value), comparand);
                    if ((object)eventHandler == (object)comparand)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each get reads the registry again, so an external change to the stored value is seen
        /// immediately.
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get { return GetCurrentCulture(CultureType.UICulture); }
            set { SetCurrentCulture(value, CultureType.UICulture); }
        }

        public static CultureInfo CurrentReportCulture
        {
            get { return GetCurrentCulture(CultureType.ReportCulture); }
            set { SetCurrentCulture(value, CultureType.ReportCulture); }
        }

        public static CultureInfo CurrentNationalAnnex
        {
            get { return GetCurrentCulture(CultureType.NationalAnnex); }
            set { SetCurrentCulture(value, CultureType.NationalAnnex); }
        }

        /// <summary>
        /// Resolution order is the registry value for this type, then the first-use snapshot, then
        /// a fixed string-table culture. Unknown enum values go straight to a fixed culture.
        /// </summary>
        public static CultureInfo GetCurrentCulture(CultureType cultureType)
        {
            CultureInfo returnValue;

            switch (cultureType)
            {
                case CultureType.UICulture:
                    // The snapshot is taken before the registry lookup, so it captures the
                    // thread's UI culture as it was on first access.
                    if (_UICulture == null)
                    {
                        _UICulture = CultureInfo.CurrentUICulture;
                    }
                    returnValue = ReadCultureFromRegistry(cultureType) ?? _UICulture ?? CultureInfo.GetCultureInfo(StringTable.Get(9842));
                    break;

                case CultureType.ReportCulture:
                    if (_ReportCulture == null)
                    {
                        _ReportCulture = CultureInfo.CurrentUICulture;
                    }
                    returnValue = ReadCultureFromRegistry(cultureType) ?? _ReportCulture ?? CultureInfo.GetCultureInfo(StringTable.Get(9856));
                    break;

                case CultureType.NationalAnnex:
                    if (_NationalAnnex == null)
                    {
                        // National annex snapshot is narrowed to the supported list, so an
                        // unsupported system culture becomes the fallback culture.
                        _NationalAnnex = GetSupportedCulture(CultureInfo.CurrentUICulture);
                    }
                    returnValue = ReadCultureFromRegistry(cultureType) ?? _NationalAnnex ?? CultureInfo.GetCultureInfo(StringTable.Get(9870));
                    break;

                default:
                    returnValue = CultureInfo.GetCultureInfo(StringTable.Get(9884));
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Prefers the culture most recently passed to SetCurrentCulture in this process; until a
        /// set happens it returns GetCurrentCulture's result. The overload of
        /// GetLocalizedResourcesSet taking a CultureType resolves through here.
        /// </summary>
        public static CultureInfo GetNextCulture(CultureType cultureType)
        {
            CultureInfo nextCulture = GetCurrentCulture(cultureType);

            switch (cultureType)
            {
                case CultureType.UICulture:
                    if (_DefaultCulture != null)
                    {
                        nextCulture = _DefaultCulture;
                    }
                    break;

                case CultureType.ReportCulture:
                    if (_DefaultReportCulture != null)
                    {
                        nextCulture = _DefaultReportCulture;
                    }
                    break;

                case CultureType.NationalAnnex:
                    if (_DefaultNationalAnnex != null)
                    {
                        nextCulture = _DefaultNationalAnnex;
                    }
                    break;
            }

            return nextCulture;
        }

        /// <summary>
        /// Order matters: snapshot and in-memory default first, then the event, then the registry
        /// write. Because the registry is still unchanged when the event fires, GetCurrentCulture
        /// supplies the previous stored culture as the event's old value.
        /// </summary>
        public static void SetCurrentCulture(CultureInfo culture, CultureType cultureType)
        {
            switch (cultureType)
            {
                case CultureType.UICulture:
                    if (_UICulture == null)
                    {
                        _UICulture = CultureInfo.CurrentUICulture;
                    }
                    _DefaultCulture = culture;
                    // Only the UI type changes the calling thread's UI culture; report and annex
                    // settings stay in this class and the registry.
                    System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
                    break;

                case CultureType.ReportCulture:
                    if (_ReportCulture == null)
                    {
                        _ReportCulture = CultureInfo.CurrentUICulture;
                    }
                    _DefaultReportCulture = culture;
                    break;

                case CultureType.NationalAnnex:
                    if (_NationalAnnex == null)
                    {
                        _NationalAnnex = GetSupportedCulture(CultureInfo.CurrentUICulture);
                    }
                    _DefaultNationalAnnex = culture;
                    break;
            }

            // With no subscribers the culture is always persisted.
            bool saveCulture = true;
            if (CultureChangingEvent != null)
            {
                CultureInfo cultureInfo = GetCurrentCulture(cultureType);
                CultureChangingEventArgs ccea = new CultureChangingEventArgs(cultureInfo, culture, cultureType);
                CultureChangingEvent(null, ccea);
                // A subscriber setting SkipChanges stops only the registry write; the in-memory
                // default and thread culture are already changed.
                saveCulture = !ccea.SkipChanges;
            }

            if (saveCulture)
            {
                WriteCultureToRegistry(culture, cultureType);
            }
        }

        /// <summary>
        /// Returns the first-use snapshot when one exists, so after SetCurrentCulture this can
        /// differ from CurrentCulture.
        /// </summary>
        public static CultureInfo CurrentUICulture
        {
            get
            {
                return _UICulture ?? CurrentCulture;
            }
        }

        public static string CurrentCultureName
        {
            get { return GetCurrentCultureName(CultureType.UICulture); }
        }

        public static string CurrentReportCultureName
        {
            get { return GetCurrentCultureName(CultureType.ReportCulture); }
        }

        public static string CurrentNationalAnnexName
        {
            get { return GetCurrentCultureName(CultureType.NationalAnnex); }
        }

        /// <summary>
        /// Returns an empty string rather than null when no culture or an empty name resolves,
        /// letting callers test with IsNullOrEmpty.
        /// </summary>
        public static string GetCurrentCultureName(CultureType cultureType)
        {
            string returnValue;
            CultureInfo cultureInfo = GetCurrentCulture(cultureType);

            if (cultureInfo != null && !string.IsNullOrEmpty(cultureInfo.Name))
            {
                returnValue = cultureInfo.Name;
            }
            else
            {
                returnValue = string.Empty;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the best existing file path, or an empty string if the folder is null or missing
        /// or no candidate exists. Example: folder "docs", file "help.pdf", culture "fr-FR" tries
        /// "docs/help.fr-FR.pdf", then "docs/help.fr.pdf", then "docs/help.pdf".
        /// </summary>
        public static string GetLocalizedFileName(string folderName, string fileName, CultureType cultureType)
        {
            string returnValue = string.Empty;

            if (folderName != null && Directory.Exists(folderName))
            {
                string filePath = Path.Combine(folderName, fileName);
                string cultureName = GetCurrentCultureName(cultureType);

                if (string.IsNullOrEmpty(cultureName))
                {
                    returnValue = File.Exists(filePath) ? filePath : string.Empty;
                }
                else
                {
                    string name = Path.GetFileNameWithoutExtension(fileName);
                    string extension = Path.GetExtension(fileName);

                    // ChangeExtension adds the leading dot, so "help" with "fr-FR.pdf" becomes
                    // "help.fr-FR.pdf".
                    filePath = Path.Combine(folderName, Path.ChangeExtension(name, string.Concat(cultureName, extension)));
                    if (File.Exists(filePath))
                    {
                        returnValue = filePath;
                    }
                    else
                    {
                        string[] cultureParts = cultureName.Split(CultureSeparator);
                        // Uses only the language part, e.g. "fr" from "fr-FR", for the second
                        // candidate.
                        string languagePath = cultureParts.Length > 0 ? Path.Combine(folderName, Path.ChangeExtension(name, string.Concat(cultureParts[0], extension))) : null;

                        if (languagePath != null && File.Exists(languagePath))
                        {
                            returnValue = languagePath;
                        }
                        else
                        {
                            // Last resort is the unlocalized name, checked for existence like the
                            // others.
                            filePath = Path.Combine(folderName, fileName);
                            returnValue = File.Exists(filePath) ? filePath : string.Empty;
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Same three-step fallback as GetLocalizedFileName, but checks application resources via
        /// ResourceExists instead of the file system. Example: "Help/intro.xaml" with "pl-PL" tries
        /// "Help/intro.pl-PL.xaml", "Help/intro.pl.xaml", then "Help/intro.xaml"; none found gives
        /// an empty string.
        /// </summary>
        public static string GetLocalizedResourceName(string resourceName, CultureType cultureType)
        {
            string returnValue;
            string cultureName = GetCurrentCultureName(cultureType);

            if (string.IsNullOrEmpty(cultureName))
            {
                returnValue = ResourceExists(resourceName) ? resourceName : string.Empty;
            }
            else
            {
                // Path.Combine with a directory taken from the resource name rebuilds a relative
                // path around the localized file name.
                string folderName = Path.GetDirectoryName(resourceName);
                string name = Path.GetFileNameWithoutExtension(resourceName);
                string extension = Path.GetExtension(resourceName);
                string localizedName = Path.Combine(folderName, Path.ChangeExtension(name, string.Concat(cultureName, extension)));

                if (ResourceExists(localizedName))
                {
                    returnValue = localizedName;
                }
                else
                {
                    string[] cultureParts = cultureName.Split(CultureSeparator);
                    string languageName = cultureParts.Length > 0 ? Path.Combine(folderName, Path.ChangeExtension(name, string.Concat(cultureParts[0], extension))) : null;

                    if (languageName != null && ResourceExists(languageName))
                    {
                        returnValue = languageName;
                    }
                    else
                    {
                        returnValue = ResourceExists(resourceName) ? resourceName : string.Empty;
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the culture unchanged when its name is in the supported set, otherwise a fixed
        /// fallback culture; a null culture gets another fixed culture.
        /// </summary>
        private static CultureInfo GetSupportedCulture(CultureInfo culture)
        {
            CultureInfo returnValue;

            if (culture == null)
            {
                returnValue = CultureInfo.GetCultureInfo(StringTable.Get(9898));
            }
            else
            {
                string cultureName = culture.Name;

                // The set is created once and reused by later calls.
                if (_SupportedCultureNames == null)
                {
                    _SupportedCultureNames = new HashSet<string>
                    {
                        StringTable.Get(9912),
                        StringTable.Get(9926),
                        StringTable.Get(9940),
                        StringTable.Get(9954),
                        StringTable.Get(9968),
                        StringTable.Get(9982),
                        StringTable.Get(9996),
                        StringTable.Get(10010),
                        StringTable.Get(10024),
                        StringTable.Get(10038),
                        StringTable.Get(10052),
                        StringTable.Get(10066),
                        StringTable.Get(10080),
                        StringTable.Get(10094)
                    };
                }

                if (cultureName != null && _SupportedCultureNames.Contains(cultureName))
                {
                    returnValue = culture;
                }
                else
                {
                    returnValue = CultureInfo.GetCultureInfo(StringTable.Get(10108));
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Treats a resource as existing when Application.GetResourceStream returns without
        /// throwing; argument and IO exceptions map to false, other exceptions propagate.
        /// </summary>
        private static bool ResourceExists(string resourceName)
        {
            // The name is always taken as a relative URI, resolved against the application's
            // resources.
            Uri uri = new Uri(resourceName, UriKind.Relative);
            try
            {
                StreamResourceInfo resourceInfo = Application.GetResourceStream(uri);
                return true;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null on any failure, including a missing key, a missing value, a non-string
        /// value or an unknown culture name, so callers fall back through their ?? chain.
        /// </summary>
        private static CultureInfo ReadCultureFromRegistry(CultureType cultureType)
        {
            CultureInfo returnValue = null;

            try
            {
                using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(CultureRegKey))
                {
                    if (registryKey != null)
                    {
                        string text = GetCultureRegKey(cultureType);
                        // GetValueKind throws when the value does not exist; that lands in the
                        // catch and yields null.
                        RegistryValueKind registryValueKind = registryKey.GetValueKind(text);
                        if (registryValueKind == RegistryValueKind.String)
                        {
                            text = registryKey.GetValue(text, null) as string;
                            if (!string.IsNullOrEmpty(text))
                            {
                                // CreateSpecificCulture turns a neutral name such as "fr" into a
                                // specific culture; an unknown name throws and is caught below.
                                returnValue = CultureInfo.CreateSpecificCulture(text);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                returnValue = null;
            }

            return returnValue;
        }

        /// <summary>
        /// Stores culture.Name as a string value; returns true on success and false when the key
        /// cannot be opened or created or any exception occurs.
        /// </summary>
        private static bool WriteCultureToRegistry(CultureInfo culture, CultureType cultureType)
        {
            bool returnValue;

            try
            {
                // Opened writable; OpenSubKey returns null when the key path does not exist yet.
                using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(CultureRegKey, true))
                {
                    string valueName = GetCultureRegKey(cultureType);

                    if (registryKey == null)
                    {
                        // CreateSubKey creates every missing level of the path before the value is
                        // set.
                        using (RegistryKey newKey = Registry.CurrentUser.CreateSubKey(CultureRegKey))
                        {
                            if (newKey == null || newKey == Registry.CurrentUser)
                            {
                                return false;
                            }
                            newKey.SetValue(valueName, culture.Name, RegistryValueKind.String);
                        }
                    }
                    else
                    {
                        registryKey.SetValue(valueName, culture.Name, RegistryValueKind.String);
                    }

                    returnValue = true;
                }
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Maps each culture type to its registry value name; an unknown type yields an empty name.
        /// </summary>
        private static string GetCultureRegKey(CultureType cultureType)
        {
            string text;

            switch (cultureType)
            {
                case CultureType.UICulture:
                    text = UICultureRegValue;
                    break;
                case CultureType.ReportCulture:
                    text = ReportCultureRegValue;
                    break;
                case CultureType.NationalAnnex:
                    text = NationalAnnexRegValue;
                    break;
                default:
                    text = string.Empty;
                    break;
            }

            return text;
        }

        /// <summary>
        /// Rebuilt on every access by concatenating the base, the product piece, the company
        /// subfolder, the product piece again, and the application subfolder.
        /// </summary>
        public static string CultureRegKey
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder(CultureRegKeyBase);
                stringBuilder.Append(CultureRegKeyProduct);
                stringBuilder.Append(Workspace.CompanySubfolder);
                stringBuilder.Append(CultureRegKeyProduct);
                stringBuilder.Append(Workspace.GetApplicationSubfolder());
                return stringBuilder.ToString();
            }
        }

        public static System.Resources.ResourceSet GetLocalizedResourcesSet(System.Resources.ResourceManager resourceManager, CultureType cultureType)
        {
            return GetLocalizedResourcesSet(resourceManager, GetNextCulture(cultureType));
        }

        /// <summary>
        /// Asks the manager for the set of the given culture, creating and falling back through
        /// parent cultures; if that still gives null, uses the invariant-culture set.
        /// </summary>
        public static System.Resources.ResourceSet GetLocalizedResourcesSet(System.Resources.ResourceManager resourceManager, CultureInfo cultureInfo)
        {
            System.Resources.ResourceSet rs = resourceManager.GetResourceSet(cultureInfo, true, true);

            if (null == rs)
            {
                rs = resourceManager.GetResourceSet(new CultureInfo(""), true, true);
            }

            return rs;
        }

        /// <summary>
        /// Raises CultureChanging with the same culture as old and new value, letting subscribers
        /// reapply it; nothing is written and SkipChanges is ignored.
        /// </summary>
        public static void RefreshCulture(CultureType cultureType)
        {
            CultureInfo currentCulture = GetCurrentCulture(cultureType);
            CultureChangingEventArgs relArgs = new CultureChangingEventArgs(currentCulture, currentCulture, cultureType);

            if (CultureChangingEvent != null)
            {
                CultureChangingEvent(null, relArgs);
            }
        }

        /// <summary>
        /// Normalizes a number to the given format by parsing it with StringObjectToDouble and
        /// formatting it back, e.g. "3,5" with a "." separator gives "3.5".
        /// </summary>
        public static string DoubleObjectToString(object toConvert, System.Globalization.NumberFormatInfo outputFormat)
        {
            double outputDouble = StringObjectToDouble(toConvert, outputFormat);

            return outputDouble.ToString(outputFormat);
        }

        /// <summary>
        /// Treats both ',' and '.' as the decimal mark. Example: separator "." turns "2,75" into
        /// "2.75", which parses as 2.75. A null object throws on ToString.
        /// </summary>
        public static double StringObjectToDouble(object toConvert, System.Globalization.NumberFormatInfo outputFormat)
        {
            double returnValue;

            string strToConvert = toConvert.ToString();

            strToConvert = strToConvert.Replace(",", outputFormat.NumberDecimalSeparator);

            // A string with both marks, e.g. "1,234.5", becomes "1.234.5", which double.Parse
            // rejects with a FormatException.
            strToConvert = strToConvert.Replace(".", outputFormat.NumberDecimalSeparator);

            // NumberStyles.Any also accepts signs, currency symbols, exponents and surrounding
            // whitespace under the given format.
            returnValue = double.Parse(strToConvert, NumberStyles.Any, outputFormat);

            return returnValue;
        }
    }
}
