/*
 * Holds per-project personalization, keeps it linked to the project and its report factory, and
 * loads or stores it in application settings under the "Personalization" key. The constructor
 * creates a default instance. The Personalization and ReportFactory setters each move the link, so
 * only the current object points at this project and the current factory holds the current
 * personalization. LoadSettings and SaveSettings do nothing until ApplicationSettings is assigned.
 * Subclasses supply the issue list operations and the calculation.
 */
using System.Configuration;
using BraveRex.Reporting;
using BraveRex.Data.Personalization;

namespace BraveRex.Data
{
    /// <summary>
    /// Common base class for projects.
    /// </summary>
    public abstract class CommonData : BaseData
    {
        public abstract bool IsIssueExist(string issueName);

        public abstract bool IsIssueExistExceptCurrent(string issueName);

        public abstract string GetDefaultIssueDescription();

        /// <summary>
        /// Create new name in inner list
        /// </summary>
        public abstract bool AddIssue(string issueName);

        /// <summary>
        /// Update inner list name where requested
        /// </summary>
        public abstract bool UpdateIssue(string newName);

        public abstract bool RemoveIssue(UnitBase issue);

        /// <summary>
        /// Project maintanance must ensure CurrentIssue &lt;&gt; null
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public abstract UnitBase CurrentIssue
        {
            get;
        }

        public abstract bool Calculate(out int warnings);

        public abstract string ElementName
        {
            get;
        }

        public abstract string IssueName
        {
            get;
        }

        [System.Xml.Serialization.XmlIgnore]
        public abstract bool IsCalculated
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public ApplicationSettingsBase ApplicationSettings
        {
            get
            {
                return projectApplicationSettings;
            }
            set
            {
                projectApplicationSettings = value;
            }
        }



        ApplicationSettingsBase projectApplicationSettings = null;

        public void LoadSettings()
        {
            if (ApplicationSettings != null)
            {
                ApplicationSettings.Reload();

                PersonalizationData p;

                // If the stored value is not a PersonalizationData, the as cast yields null and
                // the current personalization stays unchanged.
                p = ApplicationSettings[PersonalizationName] as PersonalizationData;

                if (p != null)
                {
                    // The loaded object is flagged as changed. The setter below then attaches it
                    // to this project, refreshes its texts and passes it to the report factory.
                    p.IsChanged = true;

                    this.Personalization = p;
                    if (ReportFactory != null) ReportFactory.Personalization = p;
                }
            }
        }

        public void SaveSettings()
        {
            if (ApplicationSettings != null)
            {
                // Stores the object itself under the same key that LoadSettings reads, then
                // persists all settings.
                ApplicationSettings[PersonalizationName] = _Personalization;
                ApplicationSettings.Save();
            }
        }

        static readonly protected string PersonalizationName = "Personalization";
        PersonalizationData _Personalization;

        protected CommonData()
        {
            // Starts with a default personalization so the property is non-null from construction;
            // the setter ignores null, which keeps that true.
            _Personalization = new PersonalizationData { Project = this };
        }

        public PersonalizationData Personalization
        {
            get
            {
                return _Personalization;
            }
            set
            {
                if (value == null) return;

                // Detaches the outgoing object first, so only the new one references this project.
                _Personalization.Project = null;

                _Personalization = value;
                _Personalization.Project = this;
                _Personalization.RefreshTexts();

                if (_ReportFactory != null)
                {
                    _ReportFactory.Personalization = _Personalization;
                }
                this.OnPropertyChanged(PersonalizationName);
            }
        }

        ReportFactory _ReportFactory = null;

        [System.Xml.Serialization.XmlIgnore]
        public ReportFactory ReportFactory
        {
            get
            {
                return _ReportFactory;
            }
            set
            {
                // The reference comparison skips reassigning the same factory, which would
                // otherwise clear its personalization and then set it again.
                if ((object)_ReportFactory == (object)value) return;

                if (_ReportFactory != null)
                {
                    // The outgoing factory loses its personalization, so it no longer holds this
                    // project's settings.
                    _ReportFactory.Personalization = null;
                }

                _ReportFactory = value;
                if (_ReportFactory != null)
                {
                    _ReportFactory.Personalization = this.Personalization;
                }
            }
        }
    }
}
