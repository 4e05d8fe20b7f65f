using System.Reflection;
using System.Xml.Serialization;
using BraveRex;
using BraveRex.Data;
using BraveRex.Serialize;

namespace EC7.Serialize
{
	/// <summary>
	/// <see cref="DeserializationReactor"/> used by the EC7 assemblies. Used to perform specialized deserialization actions.
	/// </summary>
	public class EC7DeserializationReactor : DeserializationReactor
	{
        #region OVERRIDES
        /// <summary>
        /// Sets the <see cref="VersionInfo.ApplicationType"/> on deserialized 
        /// project data files to <see cref="AppType.EC7FD"/>
        /// </summary>
        /// <see cref="DeserializationReactor.AfterDeserialization"/>
        public override bool AfterDeserialization(XmlSerializer serializer, CommonData baseData)
		{
            // When the base reactor reports true, return at once and leave the version info as
            // loaded.
            if (base.AfterDeserialization(serializer, baseData))
                return true;

            // Only EC7 project data is tagged; any other deserialized data passes through
            // unchanged.
            var projectData = baseData as EC7.Data.ProjectData;
            if (projectData != null)
            {
                // Overwrites whatever version info the file carried with EC7 and the running entry
                // assembly's version.
                projectData.VersionInfo = new VersionInfo()
                {
                    ApplicationType = AppType.EC7FD,
                    ApplicationVersion = (VersionInfo.Version)Assembly.GetEntryAssembly().GetName().Version
                };
                // Tagging still returns false, the same as when nothing was done.
                return false;
            }
            return false;
		}

        /// <summary>
        /// Defers to the base <see cref="DeserializationReactor"/>
        /// </summary>
        /// <see cref="DeserializationReactor"/>
        public override bool UnknownElement(XmlSerializer serializer, XmlElementEventArgs e)
        {
            if (base.UnknownElement(serializer, e))
                return true;
            return false;
        }
        #endregion OVERRIDES
    }
 }
