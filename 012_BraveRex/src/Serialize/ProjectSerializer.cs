using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using BraveRex.Data;
using System.Collections.ObjectModel;
using System.Windows;
using System.IO.Packaging;
using RM = BraveRex.Properties.Resources;
using BraveRex.Reporting;
using BraveRex.Platform;
using System.Windows.Controls;
using Microsoft.Win32;


namespace BraveRex.Serialize
{
    /// <summary>
    /// The class to serialize projects in XML.
    /// </summary>
    /// <typeparam name="TProject">The Project class.</typeparam>
    /// <typeparam name="TGeneral">General Section Class.</typeparam>
    /// <typeparam name="TElement">Element Section Class.</typeparam>
    /// <typeparam name="TIssue">Issue Section Class.</typeparam>
    public class ProjectSerializer<TProject, TGeneral, TElement, TIssue>
        where TProject : ProjectBase<TProject, TGeneral, TElement, TIssue>, new()
        where TGeneral : GeneralBase<TProject, TGeneral, TElement, TIssue>, new()
        where TElement : ElementBase<TProject, TGeneral, TElement, TIssue>, new()
        where TIssue : IssueBase<TProject, TGeneral, TElement, TIssue>, new()
    {
        #region Class Fields

        private string _extension;
        private string _extensionDescription;
        /// <summary>
        /// File with description of current application versions. Used in Read and Write files.
        /// </summary>
        static private readonly string _versionFileName;
        /// <summary>
        /// File with data and structure of project. Used in Read and Write files.
        /// </summary>
        static private readonly string _projectFileName;
        /// <summary>
        /// File with information about notes of current application version. Used in Read and Write files.
        /// </summary>
        static private readonly string _reportFileName;
        private DeserializationReactor _reactor;
        private FrameworkElement _boundedElement;
        private TProject _data;
        private string _fullName;
        private EventHandler<EventArgs> _fileNameChanged;
        private string _md5Hash;
        private bool _isNewlyCreated;
        static private readonly string _sourceForMD5Calculatong;
        static private readonly string _resultForMD5Calculatong;
        static private readonly string _propertySourceForMD5Calculatong;
        static private readonly string _datablockSourceForMD5Calculatong;

        #endregion

        #region Constructors

        /// <summary>
        /// Part names of the package and the file-mask prefixes of the MD5 dumps; Read and Write
        /// use the same part names.
        /// </summary>
        static ProjectSerializer()
        {
            _versionFileName = "version.xml";
            _projectFileName = "project.xml";
            _reportFileName = "notes.xml";
            _sourceForMD5Calculatong = "source";
            _resultForMD5Calculatong = "result";
            _propertySourceForMD5Calculatong = "propertySource";
            _datablockSourceForMD5Calculatong = "datablockSource";
        }

        /// <param name="extension">Project file extension, with its leading dot.</param>
        /// <param name="extensionDescription">Description of the extension for the file dialogs.</param>
        /// <param name="reactor">Application-side hooks and versions for reading projects.</param>
        public ProjectSerializer(string extension, string extensionDescription, DeserializationReactor reactor)
        {
            _extension = extension;
            _extensionDescription = extensionDescription;
            _reactor = reactor;
            _data = new TProject();
        }

        #endregion


        #region Public Properties


        /// <summary>
        /// Gets project file extension.
        /// </summary>
        public string ProjectExtension
        {
            get { return _extension; }
        }

        /// <summary>
        /// Gets extension description.
        /// </summary>
        public string ExtensionDescription
        {
            get { return _extensionDescription; }
        }

        /// <summary>
        /// Gets current version.
        /// </summary>
        public VersionInfo CurrentVersion
        {
            get { return _reactor == null ? null : _reactor.CurrentVersion; }
        }

        /// <summary>
        /// Gets readed version.
        /// </summary>
        public VersionInfo ReadedVersion
        {
            get { return _reactor == null ? null : _reactor.ReadedVersion; }
        }

        /// <summary>
        /// Gets name of XML file in package with version data.
        /// </summary>     
        public string VersionXMLName
        {
            get { return _versionFileName; }
        }
        /// <summary>
        /// Gets name of XML file in package with project data.
        /// </summary>
        public string ProjectXMLName
        {
            get { return _projectFileName; }
        }
        /// <summary>
        /// Gets name of XML file in package with report note.
        /// </summary>
        public string ReportXMLName
        {
            get { return _reportFileName; }
        }
        /// <summary>
        /// Gets or sets project data context, bounded element.
        /// </summary>
        public FrameworkElement BoundedElement
        {
            get { return _boundedElement; }
            set
            {
                // Detaches the old element first so it no longer shows this project's data.
                if (_boundedElement != null) _boundedElement.DataContext = null;
                _boundedElement = value;
                // Read reassigns the DataContext as well, so a bound element always follows the
                // current project.
                if (_boundedElement != null) _boundedElement.DataContext = _data;
            }
        }
        /// <summary>
        /// Gets project data as ObservableObject with commands
        /// (for bounding purposes).
        /// </summary>
        public TProject Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Gets full name of project file and path.
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
        }

        /// <summary>
        /// Gets only name of project file.
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileNameWithoutExtension(_fullName); }
        }

        /// <summary>
        /// Occurs when file is renamed.
        /// </summary>
        public event EventHandler<EventArgs> FileNameChanged
        {
            add { _fileNameChanged += value; }
            remove { _fileNameChanged -= value; }
        }

        /// <summary>
        /// Sets full name of project file and raises FileNameChanged.
        /// </summary>
        /// <param name="fullName">Full name of project file.</param>
        private void SetFullName(string fullName)
        {
            _fullName = fullName;
            // Listeners are told after every successful open, save or create, even when the name
            // is unchanged.
            if (_fileNameChanged != null)
                _fileNameChanged(this, new EventArgs());
        }
        
        /// <summary>
        /// Gets md5 hash of last saved or opened state.
        /// </summary>
        public string LastMD5Hash
        {
            get { return _md5Hash; }
        }

        /// <summary>
        /// Gets md5 cummulative hash from all data.
        /// </summary>
        public string GetMD5Hash(string action)
        {
            if (_data == null)
                return string.Empty;
            // The result concatenates two hashes: one over the project data and one over the
            // report note names; a missing report factory hashes an empty list so the shape stays
            // the same.
            StringBuilder sb = new StringBuilder(MD5Calculator.CalculateMD5Hash(_data, null, action), 64);
            ObservableCollection<string> noteNamesList;
            if (_data.ReportFactory != null)
                noteNamesList = _data.ReportFactory.GetBlocksNameList();
            else
                noteNamesList = new ObservableCollection<string>();
            sb.Append(MD5Calculator.CalculateMD5Hash(noteNamesList, null, action));
            return sb.ToString();
        }

        /// <summary>
        /// Gets is newly created project.
        /// </summary>
        public bool IsNewlyCreated
        {
            get { return _isNewlyCreated; }
        }

        /// <summary>
        /// Gets or sets is modified. If set to true sets md5 hash to empty string,
        /// if set to false -- computes md5 as from saved values.
        /// </summary>
        public bool IsModified
        {
            get
            {
                FocusedControl.UpdateBindingSource();
                // Pushes pending edits from the focused control into the data first, so text still
                // being typed counts as a change. Any difference from the last saved or opened
                // hash counts as modified.
                return LastMD5Hash != GetMD5Hash(_sourceForMD5Calculatong);
            }
            // Setting true stores an empty hash, which never equals a computed one except when
            // _data is null, so the project reads as modified until the next save or read.
            set { _md5Hash = value ? string.Empty : GetMD5Hash(_resultForMD5Calculatong); }
        }

        #endregion


        #region Main File Actions

        /// <summary>
        /// Returns true if was question about save changes and user selected "Cancel".
        /// </summary>
        public Boolean AbortClosing()
        {
            // Yes saves and continues only if the save succeeds; a failed or cancelled save,
            // Cancel or closing the box aborts.
            if (IsModified)
            {
                StringBuilder sb = new StringBuilder(RM.WantToSaveChanges);
                sb.Append("\n\n→ ");
                sb.Append(Path.GetFileName(_fullName));
                sb.Append("\n\n");
                MessageBoxResult result = MessageBox.Show(sb.ToString(), RM.ProjectWasModified, MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                
                switch (result)
                {
                    case MessageBoxResult.Yes:
                        return !Save();
                    case MessageBoxResult.No:
                        return false;
                    default:
                        return true;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Asks about saving current data, 
        /// resets data to empty model data,
        /// sets is normal mode. 
        /// </summary>
        /// <param name="projectType">The type of project showed to user.</param>
        /// <returns>null if canceled by user, true or false is ok.</returns>
        public bool? CreateNew(string projectType)
        {
            if (AbortClosing()) return null;
            // The template file is named after the project type with the project extension and
            // looked up in the localized projects folder.
            string fileName = Path.ChangeExtension(projectType, _extension);
            string path = Culture.GetLocalizedFileName(Workspace.GetDataFolder(Workspace.SubFolderType.Projects),
                                                       fileName, CultureType.UICulture);
            if (!File.Exists(path))
                return false;
            bool ok = Read(path);
            if (ok)
            {
                // Marks the project as new so the first Save goes through SaveAs instead of
                // overwriting the template, and the name is reduced to the bare file name.
                _isNewlyCreated = true;
                SetFullName(Path.GetFileName(path));
                _data.LoadSettings();
                // Taken after LoadSettings so the applied settings count as the unmodified
                // baseline.
                IsModified = false;
            }
            return ok;
        }

        /// <summary>
        /// Asks about saving current data, 
        /// shows open file dialog,
        /// resets data to data readed from file,
        /// sets is normal mode. 
        /// </summary>
        /// <returns>true or false, null if canceled by user.</returns>
        public bool? Open()
        {
            if (AbortClosing()) return null;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = FilterName;
            dlg.FileName = _fullName;
            bool? result = dlg.ShowDialog();
            if ((result != null) && (result.Value))
            {
                result = Read(dlg.FileName);
                if (result.Value)
                {
                    _isNewlyCreated = false;
                    SetFullName(dlg.FileName);
                }
            }
            // A cancelled dialog and a failed read both give false; null is only returned when the
            // save question is cancelled.
            return result != null && result.Value;
        }
       
        /// <summary>
        /// Asks about saving current data, 
        /// <param name="fileName">FileName or path of file to be opened.</param>
        /// resets data to data readed from file,
        /// sets is normal mode. 
        /// </summary>
        /// <returns>true or false, null if canceled by user.</returns>
        public bool? Open(string fileName)
        {
            if (AbortClosing()) return null;
            bool result = Read(fileName);
            if (result)
            {
                _isNewlyCreated = false;
                SetFullName(fileName);
            }
            return result;
        }

        /// <summary>
        /// Asks about saving current data, 
        /// <param name="_element">Platform element to be opened.</param>
        /// resets data to data readed from file,
        /// sets is normal mode. 
        /// </summary>
        /// <returns>true or false, null if canceled by user.</returns>
        public bool? OpenPlatform(PlatformElement _element)
        {
            if (AbortClosing()) return null;
            if (_element == null) return false;
            bool? result;
            result = Read(_element.ContentStream, _element.Name);
            // The name is set only after a successful read, so a failed read keeps the previous
            // name for later saves.
            if (result.Value)
            {
                _isNewlyCreated = false;
                SetFullName(_element.Name);
            }
            return result != null && result.Value;
        }

        /// <summary>
        /// Save current data to a project file.
        /// </summary>
        /// <returns>true or false.</returns>
        public bool Save()
        {
            // A newly created project has no real file yet, so saving always asks for a location.
            return _isNewlyCreated ? SaveAs() : Write(_fullName);
        }

        /// <summary>
        /// Shows save file dialog and
        /// save current data to a project file.
        /// </summary>
        /// <returns>true or false, false if canceled by user.</returns>
        public bool SaveAs()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = FilterName;
            dlg.FileName = _fullName;
            bool? result = dlg.ShowDialog();
            bool ok = false;
            if (result != null && result.Value)
            {
                result = Write(dlg.FileName);
                ok = result.Value;
                if (ok)
                {
                    _isNewlyCreated = false;
                    SetFullName(dlg.FileName);
                }
            }
            return ok;
        }

        /// <summary>
        /// Writes current data to a platform element and
        /// saves it to the platform.
        /// </summary>
        /// <returns>true or false.</returns>
        public bool SaveAsPlatform(string calcUnitId)
        {
            PlatformElement _element = new PlatformElement();
            // The platform element takes the current file name without its extension.
            _element.Name = this.FileName;
            _element.CalculationUnitId = calcUnitId;

            if (_element.Metadata == null)
                _element.InitMetadata(new BraveRex.Platform.Metadata());

            bool? result;
            result = Write(_element.ContentStream, RM.PlatformContentName);
            if (result != null && result.Value)
            {
                // The element is only sent to the platform when it was written in full, and the
                // name changes only after the platform save succeeds.
                result = PlatformEntry.SaveToPlatform(_element);
                if (result != null && result.Value)
                {
                    _isNewlyCreated = false;
                    SetFullName(_element.Name);
                }
            }
            return result != null && result.Value;
        }

        /// <summary>
        /// Opens Browse Platform Dialog window.
        /// </summary>
        /// <returns>Always true.</returns>
        public bool BrowsePlatform()
        {
            PlatformElement element = PlatformEntry.BrowsePlatform();
            return true;
        }

        #endregion


        #region File Actions

        /// <summary>
        /// Reads data from indicated file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Reading result.</returns>
        protected bool Read(string fileName)
        {
            try
            {
                using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read))
                    return Read(stream, Path.GetFileName(fileName));
            }
            catch (Exception ex)
            {
                ShowReadError(ex, fileName);
                return false;
            }

        }

        /// <summary>
        /// Reads data from indicated stream.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="comment">Stream description.</param>
        /// <returns>Reading result.</returns>
        protected bool Read(Stream stream, string comment)
        {
            FocusedControl.UpdateBindingSource();
            XmlSerializer serializerVersion = new XmlSerializer(typeof(VersionInfo));
            XmlSerializer serializerProject = new XmlSerializer(typeof(TProject));

            VersionInfo baseVersion = _reactor.ReadedVersion;
            string md5 = string.Empty;
            bool ok = true;
            TProject d = null;

            // The read is staged: the parsed project only replaces _data after every check and
            // deserialization step has passed, so a failure before that leaves the current project
            // untouched. baseVersion keeps the prior read version so it can be restored on
            // failure.
            try
            {
                using (Package package = Package.Open(stream))
                {
                    // Version block
                    Uri partUri = PackUriHelper.CreatePartUri(new Uri(@"/" + _versionFileName, UriKind.Relative));
                    PackagePart part = null;
                    try { part = package.GetPart(partUri); }
                    catch (Exception ex) { ex.GetBaseException();  part = null; }
                    
                    // A package without a version part is read as a default VersionInfo, and an
                    // unreadable version part also falls back to a default, so the application
                    // type and future version checks below still run against some value.
                    if (part == null)
                        _reactor.ReadedVersion = new VersionInfo();
                    else
                    {
                        using (Stream s = part.GetStream())
                        {
                            VersionInfo v = new VersionInfo();
                            try { v = (VersionInfo)serializerVersion.Deserialize(s); }
                            catch { }
                            _reactor.ReadedVersion = v;
                        }
                    }

                    // Files from another application type are rejected before any project data is
                    // touched.
                    if (!_reactor.IsSameApplicationType)
                        throw new Exception(string.Format(RM.CantLoadAnotherApp, _reactor.CurrentVersion.ApplicationType.ToString(), _reactor.ReadedVersion.ApplicationType.ToString()));

                    // Files written by a newer version are refused rather than partially loaded.
                    if (_reactor.IsFutureVersion)
                        throw new Exception(RM.CantLoadFutureVersion);

                    // The reactor may adjust the serializer before the project part is read, so
                    // this call must come after the version is known and before Deserialize.
                    _reactor.BeforeDeserialization(serializerProject);

                    // Project block
                    partUri = PackUriHelper.CreatePartUri(new Uri(@"/" + _projectFileName, UriKind.Relative));
                    PackagePart part2 = package.GetPart(partUri);
                    using (Stream s = part2.GetStream())
                    {
                        serializerProject.UnknownNode += new XmlNodeEventHandler(UnknownNode);
                        serializerProject.UnknownElement += new XmlElementEventHandler(UnknownElement);
                        serializerProject.UnknownAttribute += new XmlAttributeEventHandler(UnknownAttribute);
                        serializerProject.UnreferencedObject += new UnreferencedObjectEventHandler(UnreferencedObject);
                        d = (TProject)serializerProject.Deserialize(s);
                        serializerProject.UnknownNode -= new XmlNodeEventHandler(UnknownNode);
                        serializerProject.UnknownElement -= new XmlElementEventHandler(UnknownElement);
                        serializerProject.UnknownAttribute -= new XmlAttributeEventHandler(UnknownAttribute);
                        serializerProject.UnreferencedObject -= new UnreferencedObjectEventHandler(UnreferencedObject);
                        // компьют хеш общих данных
                        md5 = MD5Calculator.CalculateMD5Hash(s);

                        // Application settings and the report factory are not taken from the file;
                        // they carry over from the current project, so _data must be non-null
                        // here.
                        d.ApplicationSettings = _data.ApplicationSettings;
                        d.ReportFactory = _data.ReportFactory;
                        d.Personalization.IsChanged = true;
                        BraveRex.Data.ElementBase<TProject, TGeneral, TElement, TIssue> element = d.Element;
                        element.ClearUserNames(d.Element.Name);
                        // Runs after the carried-over values are set, so the reactor sees a fully
                        // assembled project before it becomes current.
                        _reactor.AfterDeserialization(serializerProject, d);
                    }

                    // Report note block
                    partUri = PackUriHelper.CreatePartUri(new Uri(@"/" + _reportFileName, UriKind.Relative));
                    PackagePart part3 = package.GetPart(partUri);
                    using (Stream s = part3.GetStream())
                    {
                        ObservableCollection<StringReplacer> replacerList = new ObservableCollection<StringReplacer>();
                        foreach (TIssue issue in d.Issues)
                        {
                            StringReplacer replacer = issue.CreateReplacer();
                            replacerList.Add(replacer);
                        }
                        // Each issue supplies a replacer used while loading the notes; the
                        // replacers come from the newly read issues.
                        d.ReportFactory.LoadNotes(s, replacerList);

                        ObservableCollection<string> noteNamesList = d.ReportFactory.GetBlocksNameList();
                        // The stored hash is the project hash followed by the note-name hash, the
                        // same two-part shape that GetMD5Hash builds for comparison.
                        md5 += MD5Calculator.CalculateMD5Hash(noteNamesList, null, _propertySourceForMD5Calculatong);
                    }
                }
                _data = d;
                if (_boundedElement != null)
                    _boundedElement.DataContext = _data;
                baseVersion = _reactor.ReadedVersion;
                // The hash is only recorded once all three parts loaded; on failure the previous
                // hash stays.
                _md5Hash = md5;
            }
            catch (Exception ex)
            {
                // Unsubscribing again here keeps handlers from piling up if deserialization threw
                // before the normal removal ran; removing a handler that is not attached is
                // harmless.
                serializerProject.UnknownNode -= new XmlNodeEventHandler(UnknownNode);
                serializerProject.UnknownElement -= new XmlElementEventHandler(UnknownElement);
                serializerProject.UnknownAttribute -= new XmlAttributeEventHandler(UnknownAttribute);
                serializerProject.UnreferencedObject -= new UnreferencedObjectEventHandler(UnreferencedObject);
                ok = false;
                
                ShowReadError(ex, comment);
                
                // Restores the read version to the one in effect before this attempt, so version
                // checks stay consistent with the data actually held.
                _reactor.ReadedVersion = baseVersion;

            }
            return ok;
        }

        /// <summary>
        /// Shows message about project reading error.
        /// </summary>
        /// <param name="ex">The error.</param>
        /// <param name="comment">Stream description.</param>
        protected void ShowReadError(Exception ex, string comment)
        {
            StringBuilder sb = new StringBuilder(RM.CantReadFrom);
            sb.Append("\n\n");
            sb.Append(comment);
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append(ex.Message);
            MessageBox.Show(sb.ToString(), RM.ProjectOpening, MessageBoxButton.OK, MessageBoxImage.Error);            
        }

        /// <summary>
        /// Writes data to indicated file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Writing result.</returns>
        protected bool Write(string fileName)
        {
            try
            {
                // FileMode.Create truncates an existing file, so a failed write can leave it
                // damaged.
                using (FileStream stream = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite))
                    return Write(stream, Path.GetFileName(fileName));
            }
            catch (Exception ex)
            {
                ShowWriteError(ex, fileName);
                return false;
            }
        }

        /// <summary>
        /// Writes data to indicated stream.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="comment">Stream description.</param>
        /// <returns>Writing result.</returns>
        protected bool Write(Stream stream, string comment)
        {
            FocusedControl.UpdateBindingSource();
            XmlSerializer serializerVersion = new XmlSerializer(typeof(VersionInfo));
            XmlSerializer serializerProject = new XmlSerializer(typeof(TProject));
            bool ok = true;
            string md5 = string.Empty;
            try
            {
                using (Package package = Package.Open(stream, FileMode.Create))
                {
                    // Version block
                    string uri = @"/" + _versionFileName;
                    Uri partUri = PackUriHelper.CreatePartUri(new Uri(uri, UriKind.Relative));
                    // The package is opened with FileMode.Create, so parts are normally absent;
                    // the delete keeps CreatePart from throwing if one exists.
                    if (package.PartExists(partUri))
                        package.DeletePart(partUri);
                    PackagePart part = package.CreatePart(partUri, "text/plain", CompressionOption.Maximum);
                    using (Stream s = part.GetStream())
                        serializerVersion.Serialize(s, _reactor.CurrentVersion);

                    // Project block
                    uri = @"/" + _projectFileName;
                    partUri = PackUriHelper.CreatePartUri(new Uri(uri, UriKind.Relative));
                    if (package.PartExists(partUri))
                        package.DeletePart(partUri);
                    PackagePart part2 = package.CreatePart(partUri, "text/xml", CompressionOption.Maximum);
                    using (Stream s = part2.GetStream())
                    {
                        serializerProject.Serialize(s, _data);
                        // компьют хеш общих данных
                        md5 = MD5Calculator.CalculateMD5Hash(s);
                    }

                    // Report note block
                    uri = @"/" + _reportFileName;
                    partUri = PackUriHelper.CreatePartUri(new Uri(uri, UriKind.Relative));
                    if (package.PartExists(partUri))
                        package.DeletePart(partUri);
                    // The report part is stored uncompressed while the version and project parts
                    // use maximum compression.
                    PackagePart part3 = package.CreatePart(partUri, "text/plain", CompressionOption.NotCompressed);
                    using (Stream s = part3.GetStream())
                    {
                        _data.ReportFactory.SaveNotes(s);
                        ObservableCollection<string> noteNamesList = _data.ReportFactory.GetBlocksNameList();
                        md5 += MD5Calculator.CalculateMD5Hash(noteNamesList, null, _datablockSourceForMD5Calculatong);
                    }
                }
                // Only a complete write updates the saved-state hash, so a failed save still reads
                // as modified.
                _md5Hash = md5;
            }
            catch (Exception ex)
            {
                ok = false;               
                ShowWriteError(ex, comment);
            }
            return ok;
        }

        /// <summary>
        /// Shows message about project writing error.
        /// </summary>
        /// <param name="ex">The error.</param>
        /// <param name="comment">Stream description.</param>
        protected void ShowWriteError(Exception ex, string comment)
        {            
            StringBuilder sb = new StringBuilder(RM.CantWriteTo);
            sb.Append("\n\n");
            sb.Append(comment);
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            sb.Append(ex.Message);
            MessageBox.Show(sb.ToString(), RM.ProjectSaving, MessageBoxButton.OK, MessageBoxImage.Error);   
        }

        #endregion

        #region Events

        /// <summary>
        /// Passes unknown attribute to the deserialization reactor.
        /// </summary>
        /// <param name="sender">The serializer.</param>
        /// <param name="e">Event data.</param>
        protected void UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            if (sender is XmlSerializer)
                _reactor.UnknownAttribute(sender as XmlSerializer, e);
        }

        /// <summary>
        /// Passes unknown element to the deserialization reactor.
        /// </summary>
        /// <param name="sender">The serializer.</param>
        /// <param name="e">Event data.</param>
        protected void UnknownElement(object sender, XmlElementEventArgs e)
        {
            if (sender is XmlSerializer)
                _reactor.UnknownElement(sender as XmlSerializer, e);
        }

        /// <summary>
        /// Passes unknown node to the deserialization reactor.
        /// </summary>
        /// <param name="sender">The serializer.</param>
        /// <param name="e">Event data.</param>
        protected void UnknownNode(object sender, XmlNodeEventArgs e)
        {
            if (sender is XmlSerializer)
                _reactor.UnknownNode(sender as XmlSerializer, e);
        }

        /// <summary>
        /// Passes unreferenced object to the deserialization reactor.
        /// </summary>
        /// <param name="sender">The serializer.</param>
        /// <param name="e">Event data.</param>
        protected void UnreferencedObject(object sender, UnreferencedObjectEventArgs e)
        {
            if (sender is XmlSerializer)
                _reactor.UnreferencedObject(sender as XmlSerializer, e);
        }

        #endregion

        #region Filtering

        /// <summary>
        /// Gets the file type filter used in open or save file dialog.
        /// </summary>
        public string FilterName
        {
            get
            {
                // Builds a dialog filter of the form "description|*ext|all files|*.*", so
                // _extension is expected to include its leading dot.
                StringBuilder sb = new StringBuilder(_extensionDescription);
                sb.Append("|*");
                sb.Append(_extension);
                sb.Append("|");
                sb.Append(RM.AllFilesTypeName);
                sb.Append("|*.*");
                return sb.ToString();
            }
        }

        #endregion
    }
}
