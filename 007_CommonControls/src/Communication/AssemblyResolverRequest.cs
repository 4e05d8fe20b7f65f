/*
 * Holds an assembly name and an optional source location in a serializable object, whose two
 * private fields are exposed through read-write properties.
 */
using System;

namespace CommonControls.Communication
{
    // Request to get an assembly, given the name.
    [Serializable]
    public class AssemblyResolverRequest
    {
        string _assemblyName;
        string _sourceLocation;

        /// <summary>
        /// Sets only the name, with no checks on the value; the location stays null until it is
        /// assigned.
        /// </summary>
        public AssemblyResolverRequest(string _name)
        {
            _assemblyName = _name;
        }

        public string AssemblyName
        {
            get { return _assemblyName; }
            set { _assemblyName = value; }
        }

        public string AssemblyLocation
        {
            get { return _sourceLocation; }
            set { _sourceLocation = value; }
        }

    }
}
