/*
 * Holds one shared, string-keyed table of assemblies for the whole process; Add requires an unused
 * key, and GetAssembly reads back what Add stored.
 */
using System.Collections;
using System.Reflection;

namespace CommonControls.ScriptEngine
{
    public class AssemblyCache
    {
        private static System.Collections.Hashtable Table;

        static AssemblyCache()
        {
            Table = new Hashtable();
        }

        private AssemblyCache()
        {
        }

        public static bool ContainsKey(string key)
        {
            return Table.ContainsKey(key);
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException if the key is already present.
        /// </summary>
        public static void Add(Assembly ass, string key)
        {
            Table.Add(key, ass);
        }

        /// <summary>
        /// The Hashtable indexer gives null for an unknown key, so this returns null rather than
        /// throwing.
        /// </summary>
        public static Assembly GetAssembly(string key)
        {
            return (Assembly)Table[key];
        }
    }
}
