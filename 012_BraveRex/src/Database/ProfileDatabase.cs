/*
 * Loads section profiles from SQLite database files found in the profiles data folder, and manages
 * which of them are copied into a project's own section list. LoadDatabases scans the folder into
 * a sorted list of DBPair entries and picks a starting database. Setting SelectedDatabase runs
 * FillTypeList, which reads the available types and the units row, then passes the first type to
 * SelectedType, which runs FillDatabaseProfiles to read, scale and list that type's sections. The
 * unit factors from FillTypeList are shared state that FillDatabaseProfiles depends on, so a
 * database must be selected before a type. AddItems and RemoveItems copy sections into or out of
 * the project list and use message boxes for overwrites and for sections still in use; Finish
 * detaches the selectors that LoadDatabases attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows;
using BraveRex.Converters;
using BraveRex.Data;

namespace BraveRex.Database
{
    /// <summary>
    /// Holds both section lists with their selectors, the list of database files, and the unit
    /// scale factors of the database that is currently open.
    /// </summary>
    public class ProfileDatabase : BaseData
    {
        /// <summary>
        /// Sections of the selected type read from the selected database; the list is cleared and
        /// refilled on every type change.
        /// </summary>
        private SectionList databaseProfiles;
        private ProfileSelector databaseSelector;

        /// <summary>
        /// The project's own sections. This may be null, and then every project-side step in this
        /// class is skipped.
        /// </summary>
        private SectionList projectProfiles;
        private ProfileSelector projectSelector;

        /// <summary>
        /// One entry per non-empty database file, sorted after loading. An entry's FullPath is the
        /// value that SelectedDatabase takes.
        /// </summary>
        private List<DBPair> databaseList = new List<DBPair>(5);
        private ObservableCollection<string> typeList = new ObservableCollection<string>();
        private string selectedType;
        private string selectedDatabase;

        /// <summary>
        /// Optional filters for the types query. A null or empty array adds no condition for its
        /// group.
        /// </summary>
        private int[] sectionTypeFilter;
        private string[] sectionNameFilter;

        /// <summary>
        /// Unit names read from the units row of the open database and copied onto every section
        /// read afterwards.
        /// </summary>
        private string sectionUnits;
        private string lengthUnits;
        private string weightUnits;

        /// <summary>
        /// Factors from database units to the program's units. sectionScale2 to sectionScale6 are
        /// powers of sectionScale, and FillTypeList sets them together so they always match it.
        /// </summary>
        private double sectionScale;
        private double sectionScale2;
        private double sectionScale3;
        private double sectionScale4;
        private double sectionScale6;
        private double lengthScale;
        private double massScale;
        private double angleScale;

        /// <summary>
        /// Fixed pieces of the file mask and the SQL text. BuildTypesQuery joins the filter pieces
        /// in a fixed order.
        /// </summary>
        private static readonly string FileExtension = "";
        private static readonly string FileNamePattern = "";
        private static readonly string UnitsQuery = "";
        private static readonly string SectionsQueryFormat = "";
        private static readonly string TypesQueryStart = "";
        private static readonly string[] FilterDelimiters = { "", "" };
        private static readonly string TypeConditionFormat = "";
        private static readonly string NameConditionFormat = "";
        private static readonly string ConditionSeparator = "";
        private static readonly string[] GroupDelimiters = { "", "", "" };
        private static readonly string TypesQueryEnd = "";

        /// <summary>
        /// Unit names that GetUnitFactor compares with exact, case-sensitive equality. Each Alt
        /// name gives the same factor as its partner.
        /// </summary>
        private static readonly string CentimeterUnit = "";
        private static readonly string MillimeterUnit = "";
        private static readonly string InchUnit = "";
        private static readonly string InchUnitAlt = "";
        private static readonly string FootUnit = "";
        private static readonly string FootUnitAlt = "";
        private static readonly string KiloUnit = "";
        private static readonly string KiloUnitAlt = "";
        private static readonly string PoundUnit = "";

        /// <summary>
        /// Orders and matches sections by FullName. It keeps no state, so one static instance
        /// serves every call.
        /// </summary>
        private static SectionNameComparer sectionComparer = new SectionNameComparer();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LoadDatabases()
        {
            // Read once and passed to every DBPair created in the loop below.
            var currentCulture = Culture.CurrentCultureName;

            // Requires databaseProfiles and databaseSelector to be set beforehand. Finish removes
            // this selector again.
            databaseProfiles.Selectors.Add(databaseSelector);

            if (projectProfiles != null)
            {
                // A new selector is created on each load and replaces any ProjectSelector assigned
                // earlier.
                projectSelector = new ProfileSelector();
                projectProfiles.Selectors.Add(projectSelector);
            }

            try
            {
                var profilesPath =
                         Workspace.GetDataFolder(Workspace.SubFolderType.Profiles);

                var fileList = String.Format(
                    DBPair.FileMaskFormat, FileExtension, FileNamePattern);

                var profileFiles = Directory.GetFiles(profilesPath, fileList);

                // Built once from the filters and shared by every database file found.
                var typesQuery = BuildTypesQuery(sectionTypeFilter, sectionNameFilter);

                foreach (var profilesFile in profileFiles)
                {
                    var profile = new DBPair(profilesFile, currentCulture,
                        FileExtension, typesQuery);

                    // Files that DBPair reports as empty are left out, so none of them can be
                    // selected.
                    if (!profile.IsEmpty)
                        databaseList.Add(profile);
                }

                // With no usable database nothing is selected, and both the type list and the
                // profile list stay as they were.
                if (databaseList.Count <= 0)
                    return;

                // Sorted with DBPair's own ordering, so databaseList[0] below is the first entry
                // in that order.
                databaseList.Sort();

                if (projectProfiles != null)
                {
                    // The outer loop walks the project sections in order, and the first one whose
                    // Database names a known file decides the selection. For example, if the
                    // project holds sections from databases X then Y, X is opened.
                    for (int i = 0; i < projectProfiles.Items.Count; i++)
                    {
                        var section = projectProfiles.Items[i];

                        // The search runs from the end, so if two files share a short name, the
                        // later entry in sorted order is chosen.
                        for (int profileIndex = databaseList.Count - 1; profileIndex >= 0; profileIndex--)
                        {
                            var fullPath = databaseList[profileIndex].FullPath;

                            if (DBPair.GetShortName(fullPath, FileExtension) == section.Database)
                            {
                                SelectedDatabase = databaseList[profileIndex].FullPath;
                                break;
                            }
                        }

                        // Stop at the first project section that found a matching database file.
                        if (SelectedDatabase.Length > 0)
                            break;
                    }
                }

                // Falls back to the first database in sorted order when no project section
                // matched.
                if (SelectedDatabase.Length == 0)
                    SelectedDatabase = databaseList[0].FullPath;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Undoes the selector registration made in LoadDatabases; projectSelector is removed only
        /// when both it and the project list exist.
        /// </summary>
        public void Finish()
        {
            databaseProfiles.Selectors.Remove(databaseSelector);

            if (projectProfiles != null)
                if (projectSelector != null)
                    projectProfiles.Selectors.Remove(projectSelector);
        }

        public SectionList ProjectProfiles
        {
            get { return this.projectProfiles; }
            set
            {
                this.projectProfiles = value;
                this.OnPropertyChanged("ProjectProfiles");
            }
        }

        public ProfileSelector ProjectSelector
        {
            get { return this.projectSelector; }
            set
            {
                this.projectSelector = value;
                this.OnPropertyChanged("ProjectSelector");
            }
        }

        public SectionList DatabaseProfiles
        {
            get { return this.databaseProfiles; }
            set
            {
                this.databaseProfiles = value;
                this.OnPropertyChanged("DatabaseProfiles");
            }
        }

        public ProfileSelector DatabaseSelector
        {
            get { return this.databaseSelector; }
            set
            {
                this.databaseSelector = value;
                this.OnPropertyChanged("DatabaseSelector");
            }
        }

        public List<DBPair> DatabaseList
        {
            get { return this.databaseList; }
        }

        /// <summary>
        /// Setting this reloads the type list and the unit factors, and then selects the first
        /// type, which reloads the database profiles.
        /// </summary>
        public string SelectedDatabase
        {
            get { return selectedDatabase; }
            set
            {
                selectedDatabase = value;

                FillTypeList();

                // When no types were read, SelectedType is left unchanged and the profile list
                // keeps its previous contents.
                if (typeList.Count > 0)
                    SelectedType = typeList[0];

                OnPropertyChanged("SelectedDatabase");
            }
        }

        public ObservableCollection<string> TypeList
        {
            get { return this.typeList; }
        }

        /// <summary>
        /// Setting this refills databaseProfiles using the unit factors of the currently selected
        /// database.
        /// </summary>
        public string SelectedType
        {
            get { return selectedType; }
            set
            {
                selectedType = value;

                FillDatabaseProfiles();

                // After the refill, the project selector is moved back to the first project
                // section.
                if (projectProfiles != null && projectProfiles.Items.Count > 0)
                    projectSelector.Index = 0;

                OnPropertyChanged("SelectedType");
            }
        }

        /// <summary>
        /// Adds copies of the given sections to the project profiles.
        /// </summary>
        /// <param name="profileList">
        /// List with selected Sections </param>
        /// <returns>
        /// True if every section has been added.
        /// </returns>
        public bool AddItems(IList profileList)
        {
            return AddItems(profileList, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddItems(IList profileList, Window window)
        {
            if (profileList == null || profileList.Count < 1)
                return false;

            int addedCounter = 0;
            bool result = true;

            // Each element is cast to Section, so a list holding anything else throws
            // InvalidCastException.
            foreach (Section section in profileList)
                if (!this.AddSection(section, ref addedCounter, window))
                    result = false;

            // addedCounter counts the overwrite prompts shown, and the refresh runs only when more
            // than one prompt appeared.
            if (addedCounter > 1)
                FocusedControl.Refresh(window, RefreshDirection.Vertical, 0.5);

            return result;
        }

        /// <summary>
        /// Removes the given sections from the project profiles, except those in use.
        /// </summary>
        /// <param name="profileList">
        /// List with selected Sections </param>
        /// <returns>
        /// True if every removable section has been removed.
        /// </returns>
        public bool RemoveItems(IList profileList)
        {
            return RemoveItems(profileList, null);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveItems(IList profileList, Window window)
        {
            // Null or empty input returns false without showing a dialog.
            if (profileList == null || profileList.Count < 1)
                return false;

            var profilesToRemove = new List<Section>();
            var profilesNotRemoved = new List<Section>();

            // A section counts as in use when a selector other than the project selector currently
            // shows a section with the same full name.
            foreach (Section profile in profileList)
            {
                //don't remove profile which used
                if (this.IndexOf(this.ProjectProfiles, profile) >= 0)
                    profilesNotRemoved.Add(profile);
                else
                    profilesToRemove.Add(profile);
            }

            var removedCounter = 0;

            // All in-use sections are reported in one dialog: a single name is shown inline, and
            // several names are shown one per line after a line break.
            if (profilesNotRemoved.Count > 0)
            {
                var message = string.Empty;
                var errorMsg = new StringBuilder();

                if (profilesNotRemoved.Count == 1)
                {
                    message = Properties.Resources.ProfileIsInUse;
                    errorMsg.Append(profilesNotRemoved[0].FullName);
                }
                else
                {
                    message = Properties.Resources.ProfilesAreInUse;
                    errorMsg.Append(Environment.NewLine);

                    foreach (Section profile in profilesNotRemoved)
                    {
                        errorMsg.Append("");
                        errorMsg.Append(profile.FullName);
                        errorMsg.Append("");
                        errorMsg.AppendLine();
                    }
                }

                MessageBox.Show(window, String.Format(message,
                                errorMsg.ToString()), Properties.Resources.ProfileCantBeRemoved,
                            MessageBoxButton.OK, MessageBoxImage.Exclamation);

                // The combined dialog counts once toward the refresh threshold used below.
                removedCounter++;
            }

            var result = true;

            // Removal runs from the last chosen section to the first. A single failure makes the
            // result false but does not stop the loop.
            for (int i = profilesToRemove.Count - 1; i >= 0; i--)
                if (!this.RemoveSection(profilesToRemove[i], ref removedCounter, window))
                    result = false;

            // The refresh runs only after more than one dialog, counting both the in-use dialog
            // and each last-profile dialog.
            if (removedCounter > 1)
                FocusedControl.Refresh(window, RefreshDirection.Vertical, 0.5);

            return result;
        }

        /// <summary>
        /// Adds a copy of the section to the project profiles.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="addedCounter"></param>
        /// <param name="window"></param>
        /// <returns>
        /// True if the section has been processed.
        /// </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool AddSection(Section section, ref int addedCounter, Window window)
        {
            // Null sections and sections with an empty full name are rejected before any cloning.
            if (section == null)
                return false;

            if (section.FullName.Length <= 0)
                return false;

            // The object stored is the one returned by XMLClone, not the caller's section. A null
            // result counts as a failure.
            Section newSection = DeepCloner.XMLClone<Section>(section);

            if (newSection == null)
                return false;

            int index = -1;

            // When Insert returns false, its index is taken as the slot of the entry that already
            // has this name. That entry is replaced only if the user answers Yes.
            if (!this.ProjectProfiles.Insert(newSection, sectionComparer, out index))
            {
                var answer = MessageBox.Show(window, String.Format(Properties.Resources.ProfileOverwrite,
                                section.FullName), Properties.Resources.ProfileExist,
                                MessageBoxButton.YesNo, MessageBoxImage.Question);

                // Counts the prompt whatever the answer is. The method still returns true when the
                // user declines the overwrite.
                addedCounter++;

                if (answer == MessageBoxResult.Yes)
                    this.ProjectProfiles.Items[index] = newSection;
            }

            // Reassigns each selector's index to itself so that its setter runs again after the
            // list has changed.
            foreach (Selector<Section> selector in this.ProjectProfiles.Selectors)
            {
                selector.Index = selector.Index;
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RemoveSection(Section section, ref int removedCounter, Window window)
        {
            if (section == null)
                return false;

            // The entry is found by full name through the comparer, so a different object with the
            // same name is removed.
            var index = this.ProjectProfiles.IndexOf(section, sectionComparer);

            if (index < 0)
                return false;

            // The last remaining project section is never removed. The refusal dialog counts
            // toward the refresh threshold and returns false.
            if (this.ProjectProfiles.Items.Count == 1)
            {
                MessageBox.Show(window, String.Format(Properties.Resources.ProfileIsLast,
                                 section.FullName), Properties.Resources.ProfileCantBeRemoved,
                                MessageBoxButton.OK, MessageBoxImage.Asterisk);

                removedCounter++;
                return false;
            }

            this.ProjectProfiles.Items.RemoveAt(index);

            // As in AddSection, each selector's setter is run again so that it reflects the
            // shortened list.
            foreach (Selector<Section> selector in this.ProjectProfiles.Selectors)
            {
                selector.Index = selector.Index;
            }

            return true;
        }

        /// <summary>
        /// Matches by FullName only. A null section gives -1.
        /// </summary>
        private int IndexOf(SectionList col, Section sec)
        {
            var index = -1;
            if (sec != null)
                index = this.IndexOf(col, sec.FullName);
            return index;
        }

        /// <summary>
        /// Returns the position of a selector, not of an item. The value is the highest index among
        /// the selectors, other than projectSelector, whose current selection has this full name.
        /// For example, with selectors [project, A, B] and only A showing the name, the result is
        /// 1.
        /// </summary>
        private int IndexOf(SectionList col, string profile)
        {
            if (profile == null || col == null)
                return -1;

            if (profile.Length <= 0)
                return -1;

            for (int i = col.Selectors.Count - 1; i >= 0; i--)
            {
                var selector = col.Selectors[i];
                if (selector != null && !ReferenceEquals(selector, projectSelector))
                {
                    var selected = selector.Selected;
                    if (selected != null && selected.FullName == profile)
                        return i;
                }
            }
            return -1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool FillTypeList()
        {
            // Cleared first, so any failure below leaves an empty type list.
            typeList.Clear();

            // The connection string is DBPair.DataSourcePrefix followed by the selected file path.
            StringBuilder sb = new StringBuilder(DBPair.DataSourcePrefix);

            try
            {
                sb.Append(selectedDatabase);
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                using (SQLiteConnection SQLConInst = new SQLiteConnection())
                {
                    SQLConInst.ConnectionString = sb.ToString();
                    SQLConInst.Open();

                    // Rebuilt from the current filters on each call rather than reused from
                    // LoadDatabases.
                    string typesQuery = BuildTypesQuery(sectionTypeFilter, sectionNameFilter);

                    using (SQLiteCommand commandSQLiteTab = new SQLiteCommand(typesQuery, SQLConInst))
                    {
                        commandSQLiteTab.CommandType = CommandType.Text;

                        using (SQLiteDataReader reader = commandSQLiteTab.ExecuteReader())
                            while (reader.Read())
                            {
                                // Each row's name column becomes one entry, and rows are added in
                                // the order the reader returns them.
                                var type = reader[DBPair.AttrSectionName].ToString();
                                typeList.Add(type);
                            }
                    }

                    using (SQLiteCommand commandSQLiteTab = new SQLiteCommand(UnitsQuery, SQLConInst))
                    {
                        commandSQLiteTab.CommandType = CommandType.Text;

                        using (SQLiteDataReader reader = commandSQLiteTab.ExecuteReader())
                            if (reader.Read())
                            {
                                sectionUnits = reader[DBPair.AttrSectionUnits].ToString();
                                lengthUnits = reader[DBPair.AttrLengthUnits].ToString();
                                weightUnits = reader[DBPair.AttrWeightUnits].ToString();

                                // Example: a section factor of 0.01 gives sectionScale2 = 1e-4,
                                // sectionScale3 = 1e-6, sectionScale4 = 1e-8 and sectionScale6 =
                                // 1e-12.
                                sectionScale = GetUnitFactor(sectionUnits);
                                sectionScale2 = sectionScale * sectionScale;
                                sectionScale3 = sectionScale * sectionScale2;
                                sectionScale4 = sectionScale2 * sectionScale2;
                                sectionScale6 = sectionScale3 * sectionScale3;
                                lengthScale = GetUnitFactor(lengthUnits);
                                // The mass value is divided by the length factor; for example, a
                                // weight factor of 1 with a length factor of 0.001 gives massScale
                                // = 1000.
                                massScale = GetUnitFactor(weightUnits) / lengthScale;
                            }
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including one while reading units, leaves the type list empty and
                // returns false.
                typeList.Clear();
                return false;
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool FillDatabaseProfiles()
        {
            // Cleared first so that a failed read leaves no partial profiles.
            databaseProfiles.Items.Clear();

            StringBuilder sb = new StringBuilder(DBPair.DataSourcePrefix);

            try
            {
                sb.Append(selectedDatabase);
            }
            catch (Exception)
            {
                return false;
            }

            // The short name is stored on each section; LoadDatabases later matches project
            // sections against database files by this name.
            string databaseName = DBPair.GetShortName(selectedDatabase, FileExtension);

            try
            {
                using (SQLiteConnection SQLConInst = new SQLiteConnection())
                {
                    SQLConInst.ConnectionString = sb.ToString();
                    SQLConInst.Open();

                    // Single quotes are doubled so that the type name stays inside a quoted SQL
                    // literal after String.Format.
                    string type = selectedType == null ? null : selectedType.Replace("'", "''");

                    using (SQLiteCommand commandSQLiteTab = new SQLiteCommand(String.Format(SectionsQueryFormat, type), SQLConInst))
                    {
                        commandSQLiteTab.CommandType = CommandType.Text;

                        using (SQLiteDataReader reader = commandSQLiteTab.ExecuteReader())
                            while (reader.Read())
                            {
                                Section section = new Section();
                                section.Database = databaseName;
                                section.Name = reader[DBPair.AttrSectionName].ToString();
                                // Each value is converted field by field. A single bad row throws,
                                // and the catch below then empties the whole list.
                                section.Type = Convert.ToInt32(reader[DBPair.AttrSectionType]);
                                section.Dim1 = Convert.ToDouble(reader[DBPair.AttrSectionDim1].ToString());
                                section.Dim2 = Convert.ToDouble(reader[DBPair.AttrSectionDim2].ToString());
                                section.Dim3 = Convert.ToDouble(reader[DBPair.AttrSectionDim3].ToString());
                                // Each section keeps the database's unit names alongside its
                                // values, which are converted below.
                                section.SectionDBUnits = sectionUnits;
                                section.LengthDBUnits = lengthUnits;
                                section.WeightDBUnits = weightUnits;
                                section.H = (DataCell)Convert.ToDouble(reader[DBPair.AttrH].ToString());
                                section.B = (DataCell)Convert.ToDouble(reader[DBPair.AttrB].ToString());
                                section.EA = (DataCell)Convert.ToDouble(reader[DBPair.AttrEA].ToString());
                                section.ES = (DataCell)Convert.ToDouble(reader[DBPair.AttrES].ToString());
                                section.B_2 = (DataCell)Convert.ToDouble(reader[DBPair.AttrB_].ToString());
                                section.ES_2 = (DataCell)Convert.ToDouble(reader[DBPair.AttrES_].ToString());
                                section.RA = (DataCell)Convert.ToDouble(reader[DBPair.AttrRA].ToString());
                                section.RS = (DataCell)Convert.ToDouble(reader[DBPair.AttrRS].ToString());
                                section.GAP = (DataCell)Convert.ToDouble(reader[DBPair.AttrGAP].ToString());
                                section.VY = (DataCell)Convert.ToDouble(reader[DBPair.AttrVY].ToString());
                                section.VPY = (DataCell)Convert.ToDouble(reader[DBPair.AttrVPY].ToString());
                                section.VZ = (DataCell)Convert.ToDouble(reader[DBPair.AttrVZ].ToString());
                                section.VPZ = (DataCell)Convert.ToDouble(reader[DBPair.AttrVPZ].ToString());
                                section.GAMMA = (DataCell)Convert.ToDouble(reader[DBPair.AttrGAMMA].ToString());
                                section.P1_L = (DataCell)Convert.ToDouble(reader[DBPair.AttrP1_L].ToString());
                                section.P1_T = (DataCell)Convert.ToDouble(reader[DBPair.AttrP1_T].ToString());
                                section.P2_L = (DataCell)Convert.ToDouble(reader[DBPair.AttrP2_L].ToString());
                                section.P2_T = (DataCell)Convert.ToDouble(reader[DBPair.AttrP2_T].ToString());
                                section.P3_L = (DataCell)Convert.ToDouble(reader[DBPair.AttrP3_L].ToString());
                                section.P3_T = (DataCell)Convert.ToDouble(reader[DBPair.AttrP3_T].ToString());
                                section.P4_L = (DataCell)Convert.ToDouble(reader[DBPair.AttrP4_L].ToString());
                                section.P4_T = (DataCell)Convert.ToDouble(reader[DBPair.AttrP4_T].ToString());
                                section.A_1 = (DataCell)Convert.ToDouble(reader[DBPair.AttrA_1].ToString());
                                section.A_2 = (DataCell)Convert.ToDouble(reader[DBPair.AttrA_2].ToString());
                                section.SURF = (DataCell)Convert.ToDouble(reader[DBPair.AttrSURFACE].ToString());
                                section.SX = (DataCell)Convert.ToDouble(reader[DBPair.AttrSX].ToString());
                                section.IX = (DataCell)Convert.ToDouble(reader[DBPair.AttrIX].ToString());
                                section.IY = (DataCell)Convert.ToDouble(reader[DBPair.AttrIY].ToString());
                                section.IZ = (DataCell)Convert.ToDouble(reader[DBPair.AttrIZ].ToString());
                                section.TORS = (DataCell)Convert.ToDouble(reader[DBPair.AttrTORS].ToString());
                                section.SY = (DataCell)Convert.ToDouble(reader[DBPair.AttrSY].ToString());
                                section.SZ = (DataCell)Convert.ToDouble(reader[DBPair.AttrSZ].ToString());
                                section.MSY = (DataCell)Convert.ToDouble(reader[DBPair.AttrMSY].ToString());
                                section.MSZ = (DataCell)Convert.ToDouble(reader[DBPair.AttrMSZ].ToString());
                                section.SHEAR_QY = (DataCell)Convert.ToDouble(reader[DBPair.AttrSHEAR_QY].ToString());
                                section.SHEAR_QZ = (DataCell)Convert.ToDouble(reader[DBPair.AttrSHEAR_QZ].ToString());
                                section.MASS = (DataCell)Convert.ToDouble(reader[DBPair.AttrMASS].ToString());
                                section.IOMEGA = (DataCell)Convert.ToDouble(reader[DBPair.AttrIOMEGA].ToString());
                                section.IS_THIN = Convert.ToBoolean(reader[DBPair.AttrIS_THIN]);

                                // Lengths are multiplied by sectionScale, and SX, SY, SZ and the
                                // shear values by its square. TORS, MSY and MSZ use the cube, IX
                                // to IZ the fourth power and IOMEGA the sixth. SURF uses
                                // lengthScale and MASS uses massScale. Dim1 to Dim3 are not
                                // scaled. For example, with sectionScale 0.001, an IY of 1e6
                                // becomes 1e-6.
                                section.H = (DataCell)((double)section.H * sectionScale);
                                section.B = (DataCell)((double)section.B * sectionScale);
                                section.EA = (DataCell)((double)section.EA * sectionScale);
                                section.ES = (DataCell)((double)section.ES * sectionScale);
                                section.B_2 = (DataCell)((double)section.B_2 * sectionScale);
                                section.ES_2 = (DataCell)((double)section.ES_2 * sectionScale);
                                section.RA = (DataCell)((double)section.RA * sectionScale);
                                section.RS = (DataCell)((double)section.RS * sectionScale);
                                section.GAP = (DataCell)((double)section.GAP * sectionScale);
                                section.VY = (DataCell)((double)section.VY * sectionScale);
                                section.VPY = (DataCell)((double)section.VPY * sectionScale);
                                section.VZ = (DataCell)((double)section.VZ * sectionScale);
                                section.VPZ = (DataCell)((double)section.VPZ * sectionScale);
                                section.GAMMA = (DataCell)((double)section.GAMMA * angleScale);
                                section.P1_L = (DataCell)((double)section.P1_L * sectionScale);
                                section.P1_T = (DataCell)((double)section.P1_T * sectionScale);
                                section.P2_L = (DataCell)((double)section.P2_L * sectionScale);
                                section.P2_T = (DataCell)((double)section.P2_T * sectionScale);
                                section.P3_L = (DataCell)((double)section.P3_L * sectionScale);
                                section.P3_T = (DataCell)((double)section.P3_T * sectionScale);
                                section.P4_L = (DataCell)((double)section.P4_L * sectionScale);
                                section.P4_T = (DataCell)((double)section.P4_T * sectionScale);
                                section.A_1 = (DataCell)((double)section.A_1 * angleScale);
                                section.A_2 = (DataCell)((double)section.A_2 * angleScale);
                                section.SURF = (DataCell)((double)section.SURF * lengthScale);
                                section.SX = (DataCell)((double)section.SX * sectionScale2);
                                section.IX = (DataCell)((double)section.IX * sectionScale4);
                                section.IY = (DataCell)((double)section.IY * sectionScale4);
                                section.IZ = (DataCell)((double)section.IZ * sectionScale4);
                                section.TORS = (DataCell)((double)section.TORS * sectionScale3);
                                section.SY = (DataCell)((double)section.SY * sectionScale2);
                                section.SZ = (DataCell)((double)section.SZ * sectionScale2);
                                section.MSY = (DataCell)((double)section.MSY * sectionScale3);
                                section.MSZ = (DataCell)((double)section.MSZ * sectionScale3);
                                section.SHEAR_QY = (DataCell)((double)section.SHEAR_QY * sectionScale2);
                                section.SHEAR_QZ = (DataCell)((double)section.SHEAR_QZ * sectionScale2);
                                section.MASS = (DataCell)((double)section.MASS * massScale);
                                section.IOMEGA = (DataCell)((double)section.IOMEGA * sectionScale6);

                                databaseProfiles.Items.Add(section);
                            }
                    }
                }
            }
            catch (Exception)
            {
                // Leaves the list empty rather than holding the rows read before the error.
                databaseProfiles.Items.Clear();
                return false;
            }

            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string BuildTypesQuery(int[] types, string[] names)
        {
            // Assembles the query as start, then optional filter, then end. The filter is wrapped
            // in FilterDelimiters, and when both types and names are given each group is also
            // wrapped in GroupDelimiters.
            var query = new StringBuilder(TypesQueryStart);

            bool hasTypes = types != null && types.Length > 0;
            bool hasNames = names != null && names.Length > 0;

            if (hasTypes || hasNames)
            {
                // Example: types {1, 2} and names {n} give start, filter open, group open, type 1,
                // separator, type 2, group mid, name n, group close, filter close, end.
                query.Append(FilterDelimiters[0]);

                // Group delimiters are added only when both kinds of filter are present. A single
                // kind of filter is written without them.
                if (hasTypes && hasNames)
                    query.Append(GroupDelimiters[0]);

                if (hasTypes)
                {
                    for (int i = 0; i < types.Length; i++)
                    {
                        query.AppendFormat(TypeConditionFormat, types[i]);
                        // The separator is placed between conditions, never after the last one.
                        if (i < types.Length - 1)
                            query.Append(ConditionSeparator);
                    }
                }

                if (hasTypes && hasNames)
                    query.Append(GroupDelimiters[1]);

                if (hasNames)
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        query.AppendFormat(NameConditionFormat, names[i]);
                        if (i < names.Length - 1)
                            query.Append(ConditionSeparator);
                    }
                }

                if (hasTypes && hasNames)
                    query.Append(GroupDelimiters[2]);

                query.Append(FilterDelimiters[1]);
            }

            // The end text is always appended, with or without a filter.
            query.Append(TypesQueryEnd);

            return query.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double GetUnitFactor(string unitName)
        {
            // A missing unit name means no scaling.
            if (string.IsNullOrEmpty(unitName))
                return 1d;

            // Each match returns the conversion of one unit, so the result is a factor that
            // multiplies stored values.
            if (unitName == CentimeterUnit)
                return Units.CentiToValue(1d);
            if (unitName == MillimeterUnit)
                return Units.MilliToValue(1d);
            if (unitName == InchUnit || unitName == InchUnitAlt)
                return Units.InchToMeter(1d);
            if (unitName == FootUnit || unitName == FootUnitAlt)
                return Units.FootToMeter(1d);
            if (unitName == KiloUnit || unitName == KiloUnitAlt)
                return Units.ValueToKilo(1d);
            if (unitName == PoundUnit)
                return Units.PoundToKilogramm(1d);

            // Unrecognised unit names also give 1, so those values pass through unscaled.
            return 1d;
        }

        /// <summary>
        /// Compares with string.CompareTo on FullName, which is culture-sensitive. A null section
        /// or a null FullName throws.
        /// </summary>
        private class SectionNameComparer : IComparer<Section>
        {
            public int Compare(Section x, Section y)
            {
                return x.FullName.CompareTo(y.FullName);
            }
        }
    }
}
