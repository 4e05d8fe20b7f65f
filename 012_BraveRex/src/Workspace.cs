/*
 * Resolves application-specific folders, names and file-type registrations from the identity of
 * the running entry assembly. The static constructor reads a year from the entry assembly's title
 * and appends it to each base assembly name, building a map from application type to subfolder
 * name. GetDataFolder nests the shared data root, the company subfolder, that per-application name
 * and an optional leaf folder. The application type itself comes from matching the entry
 * assembly's name against AppType names. Register writes Windows file associations under
 * HKEY_CLASSES_ROOT and swallows any failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection; 
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace BraveRex
{
    public static class Workspace
    {
        #region Public Identity Members

        public static readonly String CompanySubfolder;

        public static readonly String CommonAssemblyName;
        public static readonly String EC2AssemblyName;
        public static readonly String EC3SEAssemblyName;
        public static readonly String EC3AssemblyName;
        public static readonly String EC7AssemblyName;

        public static readonly String HelpExtension;

        /// <summary>
        /// Selects which folder GetDataFolder builds; each name except Common, AppDataRoot and Help
        /// also becomes the leaf folder name through ToString.
        /// </summary>
        public enum SubFolderType
        {
            Common,
            AppDataRoot,
            Projects,
            Templates,
            Materials,
            Profiles,
            BoltsAnchors,
            Help
        }

        public static readonly String WhiteSpace;
        public static readonly String Underscore;
        public static readonly String Dot;
        public static readonly String Comma;

        #endregion

        #region Private Identity Members

        /// <summary>
        /// Maps each known application type to its year-suffixed subfolder name;
        /// GetApplicationSubfolder reads it and falls back to the assembly name for types not in
        /// it.
        /// </summary>
        static readonly Dictionary<AppType, String> ApplicationPrograms;

        #endregion

        #region Private Fields

        static readonly String ICON_KEY;
        static readonly String ICON_FORMAT;
        static readonly String OPEN_COMMAND_KEY;
        static readonly String OPEN_COMMAND_FORMAT;

        #endregion

        /// <summary>
        /// Runs before any member is first used and calls GetApplicationYear, so a missing entry
        /// assembly, a missing title attribute or a title under four characters makes every member
        /// of this class fail with a type initialization error.
        /// </summary>
        static Workspace()
        {
            CompanySubfolder = @"Example Engineering"; 
            CommonAssemblyName = String.Empty; 
            EC2AssemblyName = @"ECadCalcE"; 
            EC3SEAssemblyName = @"EC3SE"; 
            EC3AssemblyName = @"EC3"; 
            EC7AssemblyName = @"EC7"; 
            HelpExtension = @".chm"; 
            WhiteSpace = @" "; 
            Underscore = @"_"; 
            Dot = @"."; 
            Comma = @","; 
            ApplicationPrograms = null;

            IsEC2DemoMode = false;
            IsEC3DemoMode = false;
            IsEC7DemoMode = false;

            ICON_KEY = String.Empty;
            ICON_FORMAT = String.Empty;
            OPEN_COMMAND_KEY = String.Empty;
            OPEN_COMMAND_FORMAT = String.Empty;

            // The year must be known before the map is filled, because every map value is a base
            // name followed by it.
            String yearSuffix = String.Empty + GetApplicationYear();
            CommonAssemblyName = String.Empty + yearSuffix;

            // For example, with year 2021, EC3SC maps to EC32021 and EC7FD maps to EC72021.
            var programs = new Dictionary<AppType, String>();
            programs.Add(AppType.EC2RC, EC2AssemblyName + yearSuffix);
            programs.Add(AppType.EC3SC, EC3AssemblyName + yearSuffix);
            programs.Add(AppType.EC3SE, EC3SEAssemblyName + yearSuffix);
            programs.Add(AppType.EC7FD, EC7AssemblyName + yearSuffix);
            ApplicationPrograms = programs;
        }

#region Directories

        /// <summary>
        /// Builds the path as root, company, application and leaf folder joined in that order. For
        /// example, for an EC3SC build from 2021, Projects gives the common application data
        /// folder, then the company subfolder, then EC32021\Projects. AppDataRoot stops at the
        /// application level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetDataFolder(SubFolderType subFolderType)
        {
            String root = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            String applicationSubfolder = String.Empty;
            String subfolder = String.Empty;
            String companySubfolder = CompanySubfolder;

            switch (subFolderType)
            {
                case SubFolderType.Common:
                    applicationSubfolder = CommonAssemblyName;
                    break;
                case SubFolderType.Projects:
                    applicationSubfolder = GetApplicationSubfolder();
                    subfolder = subFolderType.ToString();
                    break;
                case SubFolderType.Templates:
                    applicationSubfolder = GetApplicationSubfolder();
                    subfolder = subFolderType.ToString();
                    break;
                case SubFolderType.AppDataRoot:
                    applicationSubfolder = GetApplicationSubfolder();
                    break;
                case SubFolderType.Materials:
                    applicationSubfolder = GetApplicationSubfolder();
                    subfolder = subFolderType.ToString();
                    break;
                case SubFolderType.Profiles:
                    applicationSubfolder = GetApplicationSubfolder();
                    subfolder = subFolderType.ToString();
                    break;
                case SubFolderType.BoltsAnchors:
                    applicationSubfolder = GetApplicationSubfolder();
                    subfolder = subFolderType.ToString();
                    break;
                // Help is the only case rooted at the executable's directory rather than shared
                // data, and it drops the company level, so the help folder sits beside the
                // program.
                case SubFolderType.Help:
                    root = GetAppPath();
                    companySubfolder = String.Empty;
                    subfolder = subFolderType.ToString();
                    break;
                // Only reached for numeric values cast into the enum outside its declared members.
                default:
                    throw new ArgumentOutOfRangeException("subFolderType");
            }

            return Path.Combine(Path.Combine(Path.Combine(root, companySubfolder), applicationSubfolder), subfolder);
        }

#endregion

#region Applications

    
        /// <summary>
        /// Returns the entry assembly's simple name, or an empty string when there is no entry
        /// assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetApplicationName()
        {
            var assembly = Assembly.GetEntryAssembly();

            string title = String.Empty;
            if (assembly != null)
            {
                var aName = assembly.GetName();
                title = aName.Name;
            }

            return title;
        }

        /// <summary>
        /// Takes the last four characters of the entry assembly's title, so a title such as "Calc
        /// 2021" yields "2021". It indexes the first title attribute directly, so an assembly
        /// without one throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetApplicationYear()
        {
            string yearStr = (Assembly.GetEntryAssembly()
                .GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0] as AssemblyTitleAttribute).Title;
            return yearStr.Trim().Substring(yearStr.Length - 4);
        }

        /// <summary>
        /// Compares each AppType name exactly, case included, with the entry assembly's name; the
        /// first match wins and no match gives Unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AppType GetApplicationType()
        {
            String applicationName = GetApplicationName();
            var keys = Enum.GetValues(typeof(AppType));

            AppType returnAppType;
            foreach (var item in keys)
            {
                if (item.ToString() == applicationName)
                {
                    returnAppType = (AppType)item;
                    return returnAppType;
                }
            }

            return AppType.Unknown;
        }

        /// <summary>
        /// Any type missing from the map, such as Unknown, raises a lookup exception that is caught
        /// here, and the plain assembly name is used instead, without a year suffix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetApplicationSubfolder()
        {
            var appType = GetApplicationType();

            try
            {
                return ApplicationPrograms[appType];
            }
            catch
            {
                return GetApplicationName();
            }
        }

        /// <summary>
        /// Returns the folder holding the entry assembly's file; with no entry assembly this
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetAppPath()
        {
            var fullPath = Assembly.GetEntryAssembly().Location;
            return Path.GetDirectoryName(fullPath);
        }

#endregion

#region Help Files

        /// <summary>
        /// Names the help file after the application type, so EC3SC looks for EC3SC.chm in the help
        /// folder, and the culture helper chooses the file for the current UI culture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetHelpFullName()
        {
            String fileName = Path.ChangeExtension(GetApplicationType().ToString(), HelpExtension);

            return Culture.GetLocalizedFileName(GetDataFolder(SubFolderType.Help), fileName, CultureType.UICulture);
        }

#endregion

        /// <summary>
        /// Public and writable; the static constructor starts all three as false.
        /// </summary>
        public static Boolean IsEC2DemoMode;
        public static Boolean IsEC3DemoMode;
        public static Boolean IsEC7DemoMode;

#region Registry

        /// <summary>
        /// Does nothing for a null or empty extension. A dot is added when missing, so "dat" and
        /// ".dat" register the same key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Register(
            String extension, 
            String progId, 
            String description,
            String executeable, 
            String iconFile, 
            Int32 iconIdx
            )
        {  
            if (String.IsNullOrEmpty(extension))
            {
                return;
            }

            if (!extension.StartsWith(Dot))
            {   
                extension = Dot + extension;
            }

            try
            {
                // create extension key with program id entry
                using (var ext = Registry.ClassesRoot.OpenSubKey(extension))
                {
                    // An existing extension key is left untouched, so an association already owned
                    // by another program id is not overwritten.
                    if (ext == null)
                    {
                        using (var extKey = Registry.ClassesRoot.CreateSubKey(extension))
                        {
                            extKey.SetValue(String.Empty, progId);
                        }
                    }
                }

                // create program id key
                using (var ext = Registry.ClassesRoot.OpenSubKey(progId))
                using (var key = Registry.ClassesRoot.CreateSubKey(progId))
                {
                    key.SetValue(String.Empty, description);
                    // The icon value is formatted from the icon file and index, and the open
                    // command from the executable path.
                    using (var icon = key.CreateSubKey(ICON_KEY))
                        icon.SetValue(String.Empty, String.Format(ICON_FORMAT, iconFile, iconIdx));
                    using (var shell = key.CreateSubKey(OPEN_COMMAND_KEY))
                        shell.SetValue(String.Empty, String.Format(OPEN_COMMAND_FORMAT, executeable));
                }
            }
            catch (Exception)
            {
                // failure could mean either an invalid argument or the key
                // doesn't exist. Although the error may be applicable for the 
                // application (it might not work), we'll silently ignore any 
                // exceptions
            }
        }



#endregion
    }
} 
