/*
 * Holds the running program's version and a version read from stored data, compares the two, and
 * offers overridable hooks for XmlSerializer events that each return a bool. Of the hooks, only
 * UnknownElement returns true in this base class.
 */
using System.Reflection;
using System.Xml.Serialization;
using BraveRex.Data;

namespace BraveRex.Serialize
{
    public class DeserializationReactor
    {
        public VersionInfo CurrentVersion { get; private set; }
        public VersionInfo ReadedVersion { get; set; }

        /// <summary>
        /// The running program's version: the workspace's application type and the entry
        /// assembly's version.
        /// </summary>
        public DeserializationReactor() : this(new VersionInfo())
        {
            // GetEntryAssembly can return null, and then ApplicationVersion keeps whatever the new
            // VersionInfo starts with.
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
                CurrentVersion.ApplicationVersion = (VersionInfo.Version)entry.GetName().Version;
        }

        public DeserializationReactor(VersionInfo currentVersion)
        {
            // Until a caller sets ReadedVersion, both IsSameApplicationType and IsFutureVersion
            // report false.
            ReadedVersion = null;
            CurrentVersion = currentVersion;
        }

        public bool IsSameApplicationType
        {
            get
            {
                if (CurrentVersion != null && ReadedVersion != null)
                    return CurrentVersion.ApplicationType == ReadedVersion.ApplicationType;
                return false;
            }
        }

        public bool IsFutureVersion
        {
            get 
            {
                // A missing current version is treated as future, so any read data counts as
                // newer.
                if (CurrentVersion == null)
                {
                    return true;
                }
                if (ReadedVersion == null)
                {
                    return false;
                }
                // Either part being newer is enough; for example, a newer file version with an
                // older application version still counts as future.
                if ((ReadedVersion.FileVersion > CurrentVersion.FileVersion) || (ReadedVersion.ApplicationVersion > CurrentVersion.ApplicationVersion))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The base versions of these hooks return false; subclasses override them per event.
        /// </summary>
        public virtual bool BeforeDeserialization(XmlSerializer serializer) { return false; }
        public virtual bool AfterDeserialization(XmlSerializer serializer, CommonData baseData) { return false; }
        public virtual bool UnknownAttribute(XmlSerializer serializer, System.Xml.Serialization.XmlAttributeEventArgs e) { return false; }
        public virtual bool UnknownElement(XmlSerializer serializer, XmlElementEventArgs e)
        {
            bool notHandled;
            // Exact type equality, so objects of types derived from DataCell take the else branch.
            if ((e.ObjectBeingDeserialized.GetType() == typeof(DataCell)))
            {
                DataCell dataCell = ((DataCell)(e.ObjectBeingDeserialized));
                // A read version of 0 gives true here (the element is reported handled); 1 or more
                // gives false.
                notHandled = dataCell._DataCellVersion._ReadedVersion >= 1;
            }
            else
            {
                notHandled = true;
            }
            if (notHandled)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public virtual bool UnknownNode(XmlSerializer serializer, XmlNodeEventArgs e) { return false; }
        public virtual bool UnreferencedObject(XmlSerializer serializer, UnreferencedObjectEventArgs e) { return false; }
    }
}
