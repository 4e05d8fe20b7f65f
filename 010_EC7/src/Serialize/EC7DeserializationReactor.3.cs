/*
 * Runs extra steps after XML deserialization and for unknown elements, asking the base reactor
 * first. If the base reports true, that result is returned. Otherwise both methods return false,
 * and for ProjectData input too.
 */
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using BraveRex;
using BraveRex.Data;
using BraveRex.Serialize;



using EC7.Data;
using EC7.Resources;
using EC7.ViewModels;
namespace EC7.Serialize
{
    /// <summary>
    /// Provides methods to be executed after deserialization of an object.
    /// </summary>
    public class EC7DeserializationReactor : DeserializationReactor
    {
        /// <summary>
        /// Executed after full deserialization
        /// </summary>
        /// <param name="serializer"></param>
        /// <param name="baseData"></param>
        /// <returns></returns>
        public override bool AfterDeserialization(XmlSerializer serializer, CommonData baseData)
        {
            Contract.Requires(baseData != null);

            // A true result from the base stops here, before any project-specific step.
            if (base.AfterDeserialization(serializer, baseData))
            {
                return true;
            }

            // Data of any other type is turned away here. ProjectData also ends in false below.
            ProjectData projectData = baseData as ProjectData;
            if (projectData == null)
            {
                return false;
            }

            return false;
        }

        public override bool UnknownElement(XmlSerializer serializer, XmlElementEventArgs e)
        {
            // Gives the base reactor the first chance to handle the element. Its true result is
            // passed through.
            if (base.UnknownElement(serializer, e))
            {
                return true;
            }

            return false;
        }
    }
}
