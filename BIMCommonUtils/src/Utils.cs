using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace BIMCommonUtils
{
    /// <summary>
    /// Serialization and resource helpers shared by the add-ins.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Stores a part of an object under name; a list is stored as an array of its items.
        /// </summary>
        public static void Serialize(SerializationInfo info, StreamingContext context, string name, object value)
        {
            var list = value as IList;
            info.AddValue(name, list != null && !(value is Array) ? list.Cast<object>().ToArray() : value);
        }

        /// <summary>
        /// Fills items with the list stored under name by Serialize.
        /// </summary>
        public static void Deserialize<T>(SerializationInfo info, StreamingContext context, string name, List<T> items)
        {
            var stored = info.GetValue(name, typeof(object)) as IEnumerable;
            items.Clear();
            if (stored != null)
                items.AddRange(stored.Cast<T>());
        }

        /// <summary>
        /// The bytes of the assembly's embedded resource whose name ends with name, or null.
        /// </summary>
        public static byte[] GetResourceFile(Assembly assembly, string name)
        {
            var resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n == name || n.EndsWith("." + name, StringComparison.Ordinal));
            if (resource == null)
                return null;
            using (var stream = assembly.GetManifestResourceStream(resource))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }

    /// <summary>
    /// Utils.Serialize and Utils.Deserialize called on the SerializationInfo.
    /// </summary>
    public static class SerializationInfoExtensions
    {
        public static void Serialize(this SerializationInfo info, StreamingContext context, string name, object value)
        {
            Utils.Serialize(info, context, name, value);
        }

        public static void Deserialize<T>(this SerializationInfo info, StreamingContext context, string name, List<T> items)
        {
            Utils.Deserialize(info, context, name, items);
        }
    }
}
