using System;
using System.Globalization;
using System.Reflection.Emit;
using System.Runtime;
using System.Security.Cryptography;
using System.Runtime.Serialization;

using Microsoft.Win32;

using BIMCommonUtils.Resources;

namespace GeoCommonUtils
{
    using GeoCommonUtils.Enum;

    /// <summary>
    /// Defines the current ProjectProperties class.
    /// </summary>
    [Serializable()]
    public partial class ProjectProperties : ISerializable
    {
        #region Constructor...

        /// <summary>
        /// Holds the shared instance returned by GetThis. Static fields are not serialized, so this
        /// attribute has no effect on it.
        /// </summary>
        [OptionalField()]
        private static ProjectProperties thisBIMClash = null;

        #endregion

        #region Property MemberVariables...

        /// <summary>
        /// OptionalField on these fields has no effect while the class serializes itself through
        /// ISerializable, because only the values added in GetObjectData are stored.
        /// </summary>
        [OptionalField()]
        private string projectName = string.Empty;
        [OptionalField()]
		private bool isTrial;
        [OptionalField()]
        private string elementName = string.Empty;
        [OptionalField()]
        private string description = string.Empty;
        [OptionalField()]
        private string workingLanguage = ProjectProperties.LanguageEnglish;
        [OptionalField()]
        private string printoutLanguage = ProjectProperties.LanguageEnglish;
        /// <summary>
        /// Regional settings start from the same language constant as the working and printout
        /// languages.
        /// </summary>
        [OptionalField()]
        private string regionalSettings = ProjectProperties.LanguageEnglish;
        [OptionalField()]
        private bool isMetricAsDefault;
        [OptionalField()]
        private bool isMetricStructureDimension;
        [OptionalField()]
        private string fileNameWithPath = string.Empty;
        [OptionalField()]
        private ContextApplicationEnum contextApplication;

        #endregion

        #region Singleton implementation...

        /// <summary>
        /// get reference to the singleton.
        /// </summary>
        public static ProjectProperties GetThis
        {
            get
            {
                // Lazy creation with no lock, so two threads entering at once can each build an
                // instance and one result is lost. A deserialized instance never replaces the
                // value held here.
                if (thisBIMClash == null)
                    thisBIMClash = new ProjectProperties();
                return thisBIMClash;
            }
        }

        #endregion

        #region CopySelected...

        /// <summary>
        /// copy the selected members
        /// </summary>
        /// <param name="projectProperties"></param>
        public void CopySelected(ProjectProperties projectProperties)
        {
            // Writes into the singleton field, not into this instance, so the field must already
            // be set, for example by reading GetThis first, or this throws NullReferenceException.
            // The argument must also be non-null.
            thisBIMClash.ProjectName = projectProperties.ProjectName;
            thisBIMClash.ElementName = projectProperties.ElementName;
            thisBIMClash.Description = projectProperties.Description;
            thisBIMClash.WorkingLanguage = projectProperties.WorkingLanguage;
            thisBIMClash.PrintoutLanguage = projectProperties.PrintoutLanguage;
            thisBIMClash.RegionalSettings = projectProperties.RegionalSettings;
            thisBIMClash.IsMetricAsDefault = projectProperties.IsMetricAsDefault;
            thisBIMClash.IsMetricStructureDimension = projectProperties.IsMetricStructureDimension;
            // IsTrial and ContextApplication are not copied and keep their current values on the
            // singleton.
            thisBIMClash.FileNameWithPath = projectProperties.FileNameWithPath;
        }

        #endregion

        #region Public properties...

        /// <summary>
        /// gets and sets the projectName
        /// </summary>
        public string ProjectName { get { return this.projectName; } set { this.projectName = value; } }
        /// <summary>
        /// gets and sets the isTrial
        /// </summary>
        public bool IsTrial { get { return this.isTrial; } set { this.isTrial = value; } }
        /// <summary>
        /// gets and sets the elementName
        /// </summary>
        public string ElementName { get { return this.elementName; } set { this.elementName = value; } }
        /// <summary>
        /// gets and sets the description
        /// </summary>
        public string Description { get { return this.description; } set { this.description = value; } }
        /// <summary>
        /// gets and sets the workingLanguage
        /// </summary>
        public string WorkingLanguage { get { return this.workingLanguage; } set { this.workingLanguage = value; } }
        /// <summary>
        /// gets and sets the printoutLanguage
        /// </summary>
        public string PrintoutLanguage { get { return this.printoutLanguage; } set { this.printoutLanguage = value; } }
        /// <summary>
        /// gets and sets the regionalSettings
        /// </summary>
        public string RegionalSettings { get { return this.regionalSettings; } set { this.regionalSettings = value; } }
        /// <summary>
        /// gets and sets the IsMetricAsDefault
        /// </summary>
        public bool IsMetricAsDefault { get { return this.isMetricAsDefault; } set { this.isMetricAsDefault = value; } }
        /// <summary>
        /// gets and sets whether structure dimensions are metric (true if metric else false if imperial).
        /// </summary>
        public bool IsMetricStructureDimension { get { return this.isMetricStructureDimension; } set { this.isMetricStructureDimension = value; } }
        /// <summary>
        /// gets and sets the fileNameWithPath
        /// </summary>
        public string FileNameWithPath { get { return this.fileNameWithPath; } set { this.fileNameWithPath = value; } }
        /// <summary>
        /// gets and sets the contextApplication
        /// </summary>
        public ContextApplicationEnum ContextApplication { get { return this.contextApplication; } set { this.contextApplication = value; } }

        #endregion

        #region Public methods and constructors for ISerializable implementation...

        /// <summary>
        /// public method to implement ISerializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the working language, printout language and structure dimension flag are
            // written. Every other field, including project name, file path and context
            // application, comes back as its type default after a round trip, not even the
            // initializer value.
            info.AddValue("workingLanguage", this.workingLanguage);
            info.AddValue("isMetricStructureDimension", this.isMetricStructureDimension);
            info.AddValue("printoutLanguage", this.printoutLanguage);
        }

        /// <summary>
        /// private constructor used for deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        private ProjectProperties(SerializationInfo info, StreamingContext ctxt)
        {
            // The keys read here must match the names written in GetObjectData exactly. GetValue
            // throws if a key is absent, so data lacking any of the three keys cannot be
            // deserialized.
            this.workingLanguage = (string)info.GetValue("workingLanguage", typeof(string));
            this.isMetricStructureDimension = (bool)info.GetValue("isMetricStructureDimension", typeof(bool));
            this.printoutLanguage = (string)info.GetValue("printoutLanguage", typeof(string));

            // Applies the stored working language to the resource manager as soon as an instance
            // is deserialized. The CultureInfo constructor throws if the name is null or not a
            // known culture, and the exception then fails the whole deserialization.
            CultureInfoResourceManager.CultureInfo = new CultureInfo(this.workingLanguage);
        }

        /// <summary>
        /// constructor for the singleton GetThis
        /// </summary>
        private ProjectProperties()
        {
        }

        #endregion
    }
}
