using System;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace BIMCommonUtils.Resources
{
    /// <summary>
    /// A resource manager that looks strings up in the culture chosen for the program
    /// (CultureInfo) instead of the thread's UI culture, so the working language of a project
    /// applies to every assembly whose managers were replaced.
    /// </summary>
    public class CultureInfoResourceManager : ResourceManager
    {
        public CultureInfoResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
        }

        /// <summary>
        /// The program's language; null: the thread's UI culture.
        /// </summary>
        public static CultureInfo CultureInfo { get; set; }

        public override string GetString(string name, CultureInfo culture)
        {
            return base.GetString(name, culture ?? CultureInfo);
        }

        public override object GetObject(string name, CultureInfo culture)
        {
            return base.GetObject(name, culture ?? CultureInfo);
        }

        /// <summary>
        /// Replaces the cached manager of every strongly typed resource class of the assembly.
        /// </summary>
        public static void ReplaceAllResourceManagers(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = Array.FindAll(e.Types, t => t != null);
            }
            foreach (var type in types)
            {
                var field = type.GetField("resourceMan", BindingFlags.Static | BindingFlags.NonPublic);
                var property = type.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field == null || property == null || field.FieldType != typeof(ResourceManager))
                    continue;
                var current = property.GetValue(null, null) as ResourceManager;
                if (current != null && !(current is CultureInfoResourceManager))
                    field.SetValue(null, new CultureInfoResourceManager(current.BaseName, type.Assembly));
            }
        }
    }
}
