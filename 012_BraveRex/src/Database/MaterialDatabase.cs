using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows;

using BraveRex.Data;
using BraveRex.Converters;
using BraveRex.Properties;

namespace BraveRex.Database
{
    // Class for material database
    // Contains several different versions.
    public class MaterialDatabase : BaseData
    {
        // MaterialList that contains materials from other CER projects.
        private MaterialList database;

        // MaterialSelector that contains material from other CER projects.
        private MaterialSelector databaseSelector;

        // MaterialList that contains materials for currently opened project.
        private MaterialList project;

        // MaterialSelector that contains materials for currently opened project.
        private MaterialSelector projectSelector;

        // Current type of the material.
        private Material.MaterialType selectedType;

        // Contains all available databases.
        private List<DBPair> databasePaths;

        // Contains all available materials s types.
        private SortedList<Material.MaterialType, string> materialTypes;

        // Currently opened DB
        private string selectedDatabase;

        // Curren material.
        private Material selectedMaterial;

        // Is POISOONS RATIO visible.
        private bool isPoissonVisible;

        // Short name suffix of the database files.
        private static readonly string DatabaseShortName;

        // Search pattern for database files.
        private static readonly string DatabasePattern;

        public static readonly string EurocodePrefix;
        public static readonly string EnglishPrefix;
        public static readonly string PolishPrefix;
        public static readonly string FrenchPrefix;

        // Query that selects materials of one type.
        private static readonly string MaterialDatabaseQueryType;

        // Parameter of MaterialDatabaseQueryType that takes the type.
        private static readonly string TypeParameter;

        // Format of the whole type list.
        private static readonly string TypeListFormat;

        // Format of one type in the list.
        private static readonly string TypeFormat;

        // Separator between types.
        private static readonly string TypeSeparator;

        // Column names.
        public static readonly string DESCRIPTION;
        public static readonly string TYPE;
        public static readonly string NAME;
        public static readonly string E;
        public static readonly string NU;
        public static readonly string KIRCHOFF;
        public static readonly string RO;
        public static readonly string RE;
        public static readonly string RT;
        public static readonly string RESERVE;

        // MaterialDatabase comparer
        private static MaterialComparer materialComparer =
                new MaterialComparer();

        // Is editor disabled.
        private bool isEditorDisabled;

        /// <summary>
        /// Unregisters the selectors this object created or was given, so the lists stop notifying
        /// them; ProjectSelector is removed only when both the project and its selector are set.
        /// </summary>
        public void Finish()
        {
            // Remove delegate
            database.Selectors.Remove(databaseSelector);

            // Check if project has any materials
            if (project != null && projectSelector != null)
            {
                // Remove delegate
                project.Selectors.Remove(projectSelector);
            }
        }

        // Is editor disabled.
        public bool IsEditorDisabled
        {
            get { return isEditorDisabled; }
        }

        // This property is rely on projectSelector property.
        public MaterialList ProjectMaterials
        {
            get { return project; }
            set
            {
                project = value;
                OnPropertyChanged("ProjectMaterials");
            }
        }

        // This property is rely on ProjectMaterials property
        public MaterialSelector ProjectSelector
        {
            get { return projectSelector; }
            set
            {
                projectSelector = value;
                OnPropertyChanged("ProjectSelector");
            }
        }

        // This property is independent, database have is own selctors.
        public MaterialList DatabaseMaterials
        {
            get { return database; }
            set
            {
                database = value;
                OnPropertyChanged("DatabaseMaterials");
            }
        }

        // Selected index into Database list.
        public MaterialSelector DatabaseSelector
        {
            get { return databaseSelector; }
            set
            {
                databaseSelector = value;
                OnPropertyChanged("DatabaseSelector");
            }
        }

        // List that contains all available databases.
        public List<DBPair> DatabaseList
        {
            get { return databasePaths; }
        }

        // Currently opened DB
        public string SelectedDatabase
        {
            get { return selectedDatabase; }
            set
            {
                selectedDatabase = value;

                // Reload materials.
                DBConnect();

                OnPropertyChanged("SelectedDatabase");
                OnPropertyChanged("DatabaseMaterials");
            }
        }

        // List of material types.
        public SortedList<Material.MaterialType, string> TypeList
        {
            get { return materialTypes; }
        }

        // Currently selected type in TypeList
        public Material.MaterialType SelectedType
        {
            get { return selectedType; }

            set
            {
                selectedType = value;

                // Changing the type reloads from the selected database; the query filters by the
                // integer value of the enum.
                DBConnect();
                OnPropertyChanged("SelectedType");
                OnPropertyChanged("DatabaseMaterials");
            }
        }

        // Currently selected material.
        public Material SelectedMaterial
        {
            get { return selectedMaterial; }

            set
            {
                if (value != null)
                {
                    // The selection is stored as a clone so edits in the editor do not alter the
                    // database list; null is ignored and the previous selection is kept.
                    selectedMaterial = DeepCloner.XMLClone(value);
                    OnPropertyChanged("SelectedMaterial");
                }
            }
        }

        public System.Windows.Visibility PoissonVisibility
        {
            get { return isPoissonVisible ? Visibility.Visible : Visibility.Collapsed; }
        }


        public bool AddSelected(Window window=null)
        {
            int counter = 0;

            // Mark it as user defined material.
            if (selectedMaterial != null)
            {
                selectedMaterial.Database = string.Empty;
            }

            // Add a user defined material.
            bool df = InsertInProject(selectedMaterial, ref counter, window);

            return df;
        }


        // Add items to mateial ProjectMatrial.
        public bool AddItems(IList materialList, Window window = null)
        {
            int counter = 0;

            bool returnValue = false;

            if (materialList != null && materialList.Count >= 1)
            {
                returnValue = true;

                foreach (Material material in materialList)
                {
                    // One failed insert fails the whole operation.
                    if (!InsertInProject(material, ref counter, window))
                    {
                        returnValue = false;
                    }
                }
                // Focus is refreshed only after two or more dialogs, e.g. three overwrite prompts
                // give counter 3 and trigger a refresh; a single dialog does not.
                if (counter > 1)
                {
                    FocusedControl.Refresh(window, RefreshDirection.Vertical, 0.5);
                }
            }


            return returnValue;
        }

        public bool RemoveItems(IList materialList)
        {
            return RemoveItems(materialList, null);
        }
        // Remove items from ProjectMaterials, all materials from materialList must be
        // from ProjectMaterials, in other case you encounter very strange behaviour!!
        public bool RemoveItems(IList materialList, Window window)
        {
            // Returned value.
            bool returnValue = false;

            // If there is list of matrials
            if (materialList != null && materialList.Count >= 1)
            {
                List<Material> remove = new List<Material>();
                List<Material> inUse = new List<Material>();

                // Loop trough the list.
                foreach (Material item in materialList)
                {
                    // Find its index in selectors.
                    int index = GetIndexInProject(ProjectMaterials, item);

                    // Check if material is used by some selector.
                    if (index >= 0)
                    {
                        // Material is in use.
                        inUse.Add(item);
                    }
                    else
                    {
                        // This material can be removed.
                        remove.Add(item);
                    }
                }

                int counter = 0;

                // Check if there are any materials that are in use.
                if (inUse.Count > 0)
                {
                    StringBuilder inUseString = new StringBuilder();
                    string messageString;

                    // Check if multiple materials are in use!
                    if (inUse.Count == 1)
                    {
                        messageString = Resources.MaterialIsInUse;
                        inUseString.Append(inUse[0].Name);
                    }
                    else
                    {
                        messageString = Resources.MaterialsAreInUse;
                        inUseString.Append(Environment.NewLine);

                        // Go for list
                        foreach (Material material in inUse)
                        {
                            // Write description to the list.
                            inUseString.Append("-> ");
                            inUseString.Append(material.Name);
                            inUseString.Append(";");
                            inUseString.AppendLine();
                        }
                    }

                    // Show message.
                    MessageBoxResult result =
                        MessageBox.Show(
                            window,
                            string.Format(messageString, inUseString.ToString()),
                            Resources.MaterialCantBeRemoved,
                            MessageBoxButton.OK,
                            MessageBoxImage.Exclamation);

                    counter++;
                }

                // Starts true even if some materials were in use; only a failed removal of a free
                // material makes the result false.
                returnValue = true;

                // There are something list there contunie to remove it.
                for (int i = remove.Count - 1; i >= 0; i--)
                {
                    if (!FindInImport(remove[i], ref counter, window))
                    {
                        returnValue = false;
                    }
                }

                // Counter includes the in-use warning plus every removal prompt; a refresh runs
                // only when more than one dialog appeared.
                if (counter > 1)
                {
                    FocusedControl.Refresh(window, RefreshDirection.Vertical, 0.5);
                }
            }

            return returnValue;
        }

        // Insert a copy of the material into the project.
        private bool InsertInProject(Material selectedMaterial, ref int counter, Window window)
        {
            // Returned value.
            bool returnValue = false;

            // Check parameters.
            if (selectedMaterial != null && selectedMaterial.Name.Length > 0)
            {
                // Copy of the material.
                Material material = DeepCloner.XMLClone(selectedMaterial);

                // Insert keeps the list ordered by name; on a duplicate name it returns false and
                // index points at the existing entry, which is replaced only if the user answers
                // Yes.
                if (material != null)
                {
                    // Find its index.
                    int index = -1;

                    // Insert material, false if it already exists.
                    bool inserted = ProjectMaterials.Insert(material, materialComparer, out index);

                    // Material already exist, ask for overwrite material.
                    if (!inserted)
                    {
                        // Show question.
                        MessageBoxResult result = MessageBox.Show(window,
                                string.Format(Resources.MaterialOverwrite, selectedMaterial.Name),
                                Resources.MaterialExist, MessageBoxButton.YesNo, MessageBoxImage.Question);

                        // Counts message boxes shown; callers refresh focus only when more than
                        // one dialog appeared in one operation.
                        counter++;

                        // yes was chosen
                        if (result == MessageBoxResult.Yes)
                        {
                            // Overwrite material.
                            ProjectMaterials.Items[index] = material;
                        }
                    }

                    // Refresh all selectors.
                    foreach (Selector<Material> item in ProjectMaterials.Selectors)
                    {
                        // Reassigning Index to itself makes each selector re-resolve its material
                        // after the list changed, so selectors stay in step with inserted,
                        // overwritten or shifted items.
                        item.Index = item.Index;
                    }

                    // Was inserted so return true
                    returnValue = true;
                }
            }
            return returnValue;
        }


        private bool FindInImport(Material selectedMaterial, ref int counter, Window window)
        {
            // Returned value.
            bool returnValue = false;

            // Check parameters.
            if (selectedMaterial != null)
            {
                // Defaults to removing; only the user-defined case can turn it off through the
                // prompt.
                bool remove = true;

                // Check if it is user defined material.
                if (string.IsNullOrEmpty(selectedMaterial.Database))
                {
                    MessageBoxResult result = MessageBox.Show(window,
                        string.Format(
                            Resources.UserMaterialRemove,
                            selectedMaterial.Name),
                        Resources.UserDefinedMaterial,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question);

                    counter++;

                    remove = result == MessageBoxResult.Yes;
                }

                if (remove)
                {
                    // Find its index.
                    int index = ProjectMaterials.IndexOf(selectedMaterial, materialComparer);

                    // Check if material was found.
                    if (index >= 0)
                    {
                        // Not allowed to remove last material.
                        if (ProjectMaterials.Items.Count != 1)
                        {
                            // Remove from list.
                            ProjectMaterials.Items.RemoveAt(index);

                            // Refresh all selectors.
                            foreach (Selector<Material> item in ProjectMaterials.Selectors)
                            {
                                // Same self-assignment as on insert: after RemoveAt the indices of
                                // later items shift down by one, and every selector must
                                // re-resolve its selected item.
                                item.Index = item.Index;
                            }

                            returnValue = true;
                        }
                        else
                        {
                            // Show warning message box.
                            MessageBox.Show(window,
                                string.Format(
                                    Resources.MaterialIsLast,
                                    selectedMaterial.Name),
                                Resources.MaterialCantBeRemoved,
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);

                            counter++;
                        }
                    }
                }
            }

            return returnValue;
        }

        // Find the index of the selector that uses the material.
        private int GetIndexInProject(MaterialList project, Material selected)
        {
            int returnValue = -1;

            // Check for the material.
            if (selected != null)
            {
                // Find its index in ProjectMaterials.
                returnValue = GetIndexInProject(project, selected.Name);
            }

            return returnValue;
        }

        private int GetIndexInProject(MaterialList project, string name)
        {
            // Returned value.
            int returnValue = -1;

            // Check for the material.
            if (name != null && project != null && name.Length > 0)
            {

                // Find index for material.
                int i = project.Selectors.Count - 1;

                // Check if selected item is in the list.
                while (i >= 0)
                {
                    Selector<Material> item = project.Selectors[i];

                    // Check item.
                    if (item != null && item != projectSelector)
                    {
                        // Select material.
                        Material material = item.Selected;

                        // Check if name is the same.
                        if (material != null && string.Equals(material.Name, name))
                        {
                            // Store index.
                            returnValue = i;
                            break;
                        }
                    }

                    i--;
                }
            }

            return returnValue;
        }

        // Translate material type to string.
        private string TranslateType(Material.MaterialType[] typeList)
        {
            // String that is going to be returned.
            StringBuilder returnValue = new StringBuilder(TypeFormat.Length);

            // Loop to get all types in the list.
            for (int i = 0; i < typeList.Length; i++)
            {
                // Store description for type.
                returnValue.AppendFormat(TypeFormat, (int)typeList[i]);

                // Separate if it is not last entry in the list
                if (i < typeList.Length - 1)
                {
                    // The separator is used as a format string with no arguments, so braces in it
                    // must be escaped.
                    returnValue.AppendFormat(TypeSeparator, new object[0]);
                }
            }

            // Return the list.
            return string.Format(TypeListFormat, returnValue.ToString());
        }



        // Connect to the database.
        private bool DBConnect()
        {
            // Returned value.
            bool returnValue = false;

            // Remove old materials.
            database.Items.Clear();

            // string Database path.
            StringBuilder dataSource = new StringBuilder(DBPair.DataSourcePrefix);

            // Any error while building the data source leaves the list empty (it was cleared
            // above) and returns false.
            try
            {

                dataSource.Append(selectedDatabase);
            }
            catch (Exception ex)
            {
                ex = ex.GetBaseException();
                return returnValue;
            }

            // Short name of the database.
            string databaseName = DBPair.GetShortName(selectedDatabase, DatabaseShortName);

            // Create DB connection
            try
            {
                // The connection and command are disposed per load; every change of database or
                // type reopens the file and rereads only the rows of the selected type.
                using (SQLiteConnection myDatabase = new SQLiteConnection())
                {
                    myDatabase.ConnectionString = dataSource.ToString();
                    myDatabase.Open();

                    using (SQLiteCommand myCommand =
                        new SQLiteCommand(string.Format(MaterialDatabaseQueryType, (int)SelectedType), myDatabase))
                    {
                        // command type.
                        myCommand.CommandType = CommandType.Text;
                        myCommand.Parameters.AddWithValue(TypeParameter, (int)SelectedType);

                        // Items database tabels.
                        SQLiteDataReader myItem = myCommand.ExecuteReader();

                        // Read till the end.
                        while (myItem.Read())
                        {
                            // Create new item.
                            Material myNewItem = new Material();

                            // Store name of database.
                            myNewItem.Database = databaseName;

                            // Name of material.
                            myNewItem.Name = myItem[NAME].ToString();

                            // Description of material.
                            myNewItem.Description = myItem[DESCRIPTION].ToString();

                            // Type of material.
                            myNewItem.Type =
                                (Material.MaterialType)Convert.ToInt32(
                                    myItem[TYPE]);

                            // Material properties.
                            myNewItem.Young = (DataCell)Convert.ToDouble(myItem[E].ToString());
                            myNewItem.Poissons = (DataCell)Convert.ToDouble(myItem[NU].ToString());
                            myNewItem.Kirchoffs = (DataCell)Convert.ToDouble(myItem[KIRCHOFF].ToString());
                            myNewItem.SelfWeight = (DataCell)Convert.ToDouble(myItem[RO].ToString());
                            myNewItem.Resistance = (DataCell)Convert.ToDouble(myItem[RE].ToString());
                            myNewItem.Maximum = (DataCell)Convert.ToDouble(myItem[RT].ToString());

                            // Read few very important parameters.
                            double value = Convert.ToDouble(myItem[RESERVE].ToString());

                            // Convert units if needed.
                            if (!(value > -0.01 && value < 0.01))
                            {
                                // A RESERVE value outside (-0.01, 0.01) marks the row as stored in
                                // kip-based units; every stress-like value is converted to pascals
                                // so project materials share one unit system. Poissons is a ratio
                                // and is left as read.
                                myNewItem.Young = (DataCell)Units.KipOnSquareInchToPascal((double)myNewItem.Young);
                                myNewItem.Kirchoffs = (DataCell)Units.KipOnSquareInchToPascal((double)myNewItem.Kirchoffs);
                                myNewItem.SelfWeight = (DataCell)Units.KipOnCubicInchToNewtonOnCubicMeter((double)myNewItem.SelfWeight);
                                myNewItem.Resistance = (DataCell)Units.KipOnSquareInchToPascal((double)myNewItem.Resistance);
                                myNewItem.Maximum = (DataCell)Units.KipOnSquareInchToPascal((double)myNewItem.Maximum);
                            }

                            // Insert item.
                            database.Items.Add(myNewItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading discards the rows already added, so the database list
                // is either complete for the selected type or empty, never partial.
                database.Items.Clear();
                ex = ex.GetBaseException();
                returnValue = false;
                return returnValue;
            }

            returnValue = true;
            return returnValue;
        }

        public MaterialDatabase()
        {
            // Get base folder path for .cer project.
            string CerDatabaseFolderPath = Workspace.GetDataFolder(Workspace.SubFolderType.Materials);

            // Get names of the current language.
            string englishDatabasePath = Culture.CurrentNationalAnnexName;
            string langugageDatabasePath = Culture.CurrentCultureName;

            // Check if it is not the same and english is not null.
            if (!string.Equals(langugageDatabasePath, englishDatabasePath) && englishDatabasePath.Length > 0)
            {
                // Update path.
                langugageDatabasePath = Path.Combine(CerDatabaseFolderPath, langugageDatabasePath);
            }
            else
            {
                // For standards that are the same as English.
                langugageDatabasePath = null;
            }

            // Update box.
            englishDatabasePath = Path.Combine(CerDatabaseFolderPath, englishDatabasePath);

            // An annex without a folder of its own, the invariant one (empty name) included, reads
            // the en-US tables (once).
            if (Culture.CurrentNationalAnnexName.Length == 0 || !Directory.Exists(englishDatabasePath))
            {
                englishDatabasePath = Path.Combine(CerDatabaseFolderPath, Culture.en_US);
                if (string.Equals(langugageDatabasePath, englishDatabasePath)) langugageDatabasePath = null;
            }

            // Add list of the collection base on folder with different database.
            databasePaths = new List<DBPair>();

            // Get all databases.
            string[] paths = Directory.GetFiles(
                englishDatabasePath, DatabasePattern);

            // Directory.GetFiles throws if the folder is missing, which aborts construction.
            for (int i = 0; i < paths.Length; i++)
            {
                // Everything was OK.
                databasePaths.Add(new DBPair(paths[i],
                                             DBPair.GetShortName(paths[i], DatabaseShortName)));
            }

            // Update collection; a language without tables of its own adds none.
            if (langugageDatabasePath != null && Directory.Exists(langugageDatabasePath))
            {
                // Update path for later language.
                paths = Directory.GetFiles(langugageDatabasePath, DatabasePattern);

                // Go trought all files in the folder.
                for (int i = 0; i < paths.Length; i++)
                {
                    // Everything was OK.
                    databasePaths.Add(
                        new DBPair(paths[i], DBPair.GetShortName(paths[i], DatabaseShortName)));
                }
            }

            // Order by name
            databasePaths.Sort();

            // Check if there is any paths in the list.
            if (databasePaths.Count > 0)
            {
                // Select default database.
                selectedDatabase = databasePaths[0].FullPath;
            }

            // Create material list.
            database = new MaterialList();
            // The selector registers with the list; Finish removes it again, so Finish should be
            // called when this object is no longer used.
            databaseSelector = database.CreateSelector();

            // Create list and default values fo current type.
            materialTypes = new SortedList<Material.MaterialType, String>();

            // Create lits.
            materialTypes.Add(Material.MaterialType.Wood, BraveRex.Properties.Resources.Wood);
            materialTypes.Add(Material.MaterialType.Aluminium, BraveRex.Properties.Resources.Aluminium);

            materialTypes.Add(Material.MaterialType.Others, BraveRex.Properties.Resources.Others);
            materialTypes.Add(Material.MaterialType.Reinforcement, BraveRex.Properties.Resources.Reinforcement);

            // Select default value.
            selectedType = Material.MaterialType.Wood;

            // Create new list
            DBConnect();
        }

        /// <summary>
        /// The dialog's data for the project's materials, offering only the given types (all the
        /// default types when none are given).
        /// </summary>
        public MaterialDatabase(MaterialList projectMaterials, Material.MaterialType[] filter)
            : this()
        {
            project = projectMaterials;
            if (project != null)
                projectSelector = project.CreateSelector();

            if (filter != null && filter.Length > 0)
            {
                SortedList<Material.MaterialType, string> allTypes = materialTypes;
                materialTypes = new SortedList<Material.MaterialType, string>();
                foreach (Material.MaterialType type in filter)
                {
                    string name;
                    // The default list leaves out steel and concrete.
                    if (!allTypes.TryGetValue(type, out name))
                        name = type == Material.MaterialType.Concrete ? Resources.Concrete : Resources.Steel;
                    materialTypes[type] = name;
                }
                selectedType = filter[0];
                DBConnect();
            }
        }

        static MaterialDatabase()
        {
            // The shipped material files: Materials_<name>.db3, one table Materials, one column
            // per field below (MaterialDatabase.sql).
            DatabaseShortName = "Materials_";
            DatabasePattern = "Materials_*.db3";
            TypeParameter = "@type";
            MaterialDatabaseQueryType = "SELECT * FROM Materials WHERE TYPE = @type ORDER BY NAME";
            DESCRIPTION = "DESCRIPTION";
            TYPE = "TYPE";
            NAME = "NAME";
            E = "E";
            NU = "NU";
            KIRCHOFF = "KIRCHOFF";
            RO = "RO";
            RE = "RE";
            RT = "RT";
            RESERVE = "RESERVE";
        }

        // Compare materials by name.
        private class MaterialComparer : IComparer<Material>
        {
            public int Compare(Material x, Material y)
            {
                // Ordinal-by-culture name comparison; a null Name in either material throws.
                return x.Name.CompareTo(y.Name);
            }
        };

    }
}
