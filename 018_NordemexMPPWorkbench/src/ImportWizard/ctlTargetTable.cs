/*
 * A wizard page where the user chooses the target database and a new table name, plus a
 * distribution column on servers that support DistributeOn. The constructor fills the database
 * list from a schema helper and selects either the requested database or the one named in the
 * connection string. The dropdown can refresh that list through the shared ObjectCache. IsValid
 * sets four flags that ShowValidationError later reads, so IsValid must run first. AcceptChanges
 * writes the choices back into the shared Options. Each time the page becomes visible, the
 * distribution list is rebuilt from Options.PhysicalColumns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Data;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    #region TargetTable

    public partial class ctlTargetTable : UserControl, IImportWizardControl
    {
        /// <summary>
        /// This sentinel is always the first distribution item, and the Distribution property maps
        /// it to an empty string.
        /// </summary>
        private const string RandomDistribution = "<none, use random distribution>";

        #region Data members

        /// <summary>
        /// Becomes true only after the dropdown has loaded a list from the server. If that load
        /// fails, it stays false so the next dropdown retries.
        /// </summary>
        private bool databasesRead = false;
        /// <summary>
        /// This flag and the three after it hold the result of the last IsValid read and are
        /// consumed by ShowValidationError.
        /// </summary>
        private bool dbDoesNotExist;
        private bool tableHasDB;
        private bool tableInvalid;
        private bool tableExists;
        /// <summary>
        /// This flag and schemaIsDB are read once in the constructor from the server's features and
        /// are used later by IsValid and ShowValidationError.
        /// </summary>
        private bool supportsSynonyms = false;
        private bool schemaIsDB = false;
        private string connectionString = string.Empty;

        #endregion Data members

        #region Constructors

        public ctlTargetTable(ImportOptions options, string connectionString)
        {
            InitializeComponent();
            this.connectionString = connectionString;

            string dbName = options.TargetDB;

            if (string.IsNullOrEmpty(dbName))
            {
                // An empty TargetDB falls back to the database named in the connection string.
                dbName = DatabaseUtils.GetConnectionStringDBName(connectionString);
            }

            edtTable.Text = options.TargetTable;

            // The helper is disposed once the databases have been listed. A second helper is
            // created further down just for the distribution feature check.
            using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(connectionString))
            {
                supportsSynonyms = ServerFeatureEvaluator.SupportsFeature(schemaHelper, ServerFeatures.Synonym);
                schemaIsDB = ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SchemaIsDB);
                // A null list leaves the combo empty. The chosen name is then added on its own by
                // the code below.
                List<DatabaseInfo> databases = schemaHelper.GetDatabases(string.Empty);

                if (databases != null)
                {
                    foreach (DatabaseInfo dbInfo in databases)
                    {
                        cbxDB.Items.Add(dbInfo.Name);
                    }
                }
            }

            // FindStringExact matches the whole name case-insensitively. When nothing matches, the name is
            // added so the selection always holds it. The list is sorted, so the added item's
            // position is found again rather than assumed.
            int index = cbxDB.FindStringExact(dbName);
            if (index < 0)
            {
                cbxDB.Items.Add(dbName);
                index = cbxDB.FindStringExact(dbName);
            }
            cbxDB.SelectedIndex = index;

            chkOutputIgnoreEmpty.Checked = options.OutputIgnoreEmptyLines;
            // This same options object is updated by AcceptChanges and read by the VisibleChanged
            // handler for its columns.
            Options = options;

            using (var schemaHelper = Utilities.CreateSchemaHelper(connectionString))
            {
                // The label and the combo are shown or hidden together, depending on the server
                // feature.
                lblDistribution.Visible = cbxDistribution.Visible = (ServerFeatureEvaluator.SupportsFeature(schemaHelper, ServerFeatures.DistributeOn));
            }
        }

        #endregion Constructors

        #region Properties

        public ImportOptions Options { get; private set; }

        private string Distribution
        {
            get
            {
                if (cbxDistribution.Text == RandomDistribution)
                {
                    return string.Empty;
                }

                return cbxDistribution.Text;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Does work only while databasesRead is false and the cache holds no databases. When the
        /// cache is already filled, the list built in the constructor is kept unchanged.
        /// </summary>
        private void cbxDB_DropDown(object sender, EventArgs e)
        {
            if (!databasesRead)
            {
                try
                {
                    // Every GetObjectCache here is paired with the Release in the finally block
                    // below.
                    ObjectCache cache = ObjectCacheManager.GetObjectCache(connectionString);

                    try
                    {
                        List<DatabaseInfo> databases = cache.Databases;

                        if (databases == null || databases.Count == 0)
                        {
                            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                            {
                                Cursor = Cursors.WaitCursor;

                                try
                                {
                                    databases = helper.GetDatabases(string.Empty);
                                }
                                finally
                                {
                                    Cursor = Cursors.Default;
                                }
                            }

                            if (databases == null || databases.Count == 0)
                            {
                                // The exception is caught below and shown to the user, and
                                // databasesRead stays false.
                                throw new ApplicationException("Unable to retrieve a list of databases.");
                            }

                            databasesRead = true;

                            // The current text is saved before Clear so the selection can be
                            // restored from the rebuilt list.
                            string dbName = cbxDB.Text;
                            cbxDB.Items.Clear();

                            foreach (DatabaseInfo dbInfo in databases)
                            {
                                cache.AddDatabase(dbInfo, false);

                                cbxDB.Items.Add(dbInfo.Name);

                                if (string.Compare(dbName, dbInfo.Name, false) == 0)
                                {
                                    dbName = dbInfo.Name;
                                }
                            }

                            // The earlier choice is selected again by name.
                            cbxDB.SelectedItem = dbName;
                        }
                    }
                    finally
                    {
                        cache.Release();
                    }
                }
                catch (Exception x)
                {
                    Utilities.Log.error(x);
                    Utilities.ShowErrorDefault(x.Message);
                }
            }
        }

        /// <summary>
        /// Always returns true. The table name is trimmed, and a "none" distribution is stored as
        /// an empty string.
        /// </summary>
        public bool AcceptChanges()
        {
            Options.TargetDB = cbxDB.Text;
            Options.TargetTable = edtTable.Text.Trim();
            Options.TargetTableDistribution = Distribution;
            Options.OutputIgnoreEmptyLines = chkOutputIgnoreEmpty.Checked;
            return true;
        }

        /// <summary>
        /// Each read resets all four flags and may query the server. It fills an empty cache with
        /// databases and reloads the table and view lists, plus synonyms where supported. The
        /// checks run in order: an empty name, a missing database, a name that includes a database
        /// part, invalid name parts, and finally an existing object.
        /// </summary>
        public bool IsValid
        {
            get
            {
                dbDoesNotExist = false;
                tableHasDB = false;
                tableInvalid = false;
                tableExists = false;

                tableInvalid = string.IsNullOrEmpty(edtTable.Text.Trim());

                if (!tableInvalid)
                {
                    ObjectCache cache = ObjectCacheManager.GetObjectCache(connectionString);

                    List<DatabaseInfo> databases = null;

                    if (cache.Databases == null || cache.Databases.Count == 0)
                    {
                        using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                        {
                            Cursor = Cursors.WaitCursor;

                            try
                            {
                                databases = helper.GetDatabases(string.Empty);
                            }
                            finally
                            {
                                Cursor = Cursors.Default;
                            }
                        }

                        if (databases != null)
                        {
                            foreach (DatabaseInfo dbInfo in databases)
                            {
                                cache.AddDatabase(dbInfo, false);
                            }
                        }
                    }

                    // The lookup uses the combo text. A null result marks the database as missing
                    // and skips every later check.
                    DatabaseInfo dbInfo2 = cache.GetDatabase(cbxDB.Text, false);
                    dbDoesNotExist = (dbInfo2 == null);

                    if (!dbDoesNotExist)
                    {
                        string dbName = string.Empty;
                        string schemaName = string.Empty;
                        string tableName = string.Empty;

                        SqlUtils.SplitIdentifier(edtTable.Text.Trim(), out dbName, out schemaName, out tableName);

                        // On servers where a schema is a database, the parsed schema part is moved
                        // into dbName. A name with a schema part is then rejected through
                        // tableHasDB.
                        if (schemaIsDB)
                        {
                            dbName = schemaName;
                            schemaName = string.Empty;
                        }

                        if (!string.IsNullOrEmpty(dbName))
                        {
                            tableHasDB = true;
                        }
                        else
                        {
                            tableInvalid = ((!string.IsNullOrEmpty(schemaName) && !SqlUtils.IsValidIdentifier(schemaName))
                                || (!SqlUtils.IsValidIdentifier(tableName)));

                            if (!tableInvalid)
                            {
                                // Tables and views (plus synonyms where supported) are loaded into
                                // the cache anew first, so FindDBObject can also see objects created
                                // since the cache was last filled.
                                cache.Remove(dbInfo2.ID, NodeKind.Tables);
                                cache.Remove(dbInfo2.ID, NodeKind.Views);
                                cache.GetDBObjects(dbInfo2.ID, NodeKind.Tables, NodeKind.Table, connectionString, false, null);
                                cache.GetDBObjects(dbInfo2.ID, NodeKind.Views, NodeKind.View, connectionString, false, null);

                                if (supportsSynonyms)
                                {
                                    cache.GetSynonyms(dbInfo2.ID, NodeKind.Synonym, connectionString, false, null);
                                }

                                // Only the table name is passed, so the parsed schema name plays
                                // no part in this lookup.
                                DBObjectInfo dbObject = cache.FindDBObject(dbInfo2.ID, string.Empty, string.Empty, tableName);
                                tableExists = (dbObject != null);
                            }
                        }
                    }

                    cache.Release();
                }

                // The page is valid only when all four flags are false.
                return !dbDoesNotExist && !tableHasDB && !tableInvalid && !tableExists;
            }
        }

        /// <summary>
        /// Reports only the first set flag, in the order tableInvalid, dbDoesNotExist, tableHasDB,
        /// tableExists. The throw routes each message through the one catch that logs and displays
        /// it. When no flag is set, nothing is shown.
        /// </summary>
        public void ShowValidationError()
        {
            try
            {
                if (tableInvalid)
                {
                    throw new ApplicationException(string.Format("`{0}` is not a valid SQL object name.", edtTable.Text.Trim()));
                }
                else if (dbDoesNotExist)
                {
                    throw new ApplicationException("Specified database does not exist or its existance could not be verified.");
                }
                else if (tableHasDB)
                {
                    throw new ApplicationException(string.Format("A mutlipart identifier `{0}` contains a database name.", edtTable.Text.Trim()));
                }
                else if (tableExists)
                {
                    // Placeholder {1} inserts ", synonym" when the server supports synonyms.
                    throw new ApplicationException(string.Format("Table{1} or another kind of a `{0}` object already exists in target database.", edtTable.Text.Trim(), supportsSynonyms ? ", synonym" : string.Empty));
                }
            }
            catch (Exception x)
            {
                Utilities.Log.error(x);
                Utilities.ShowErrorDefault(x.Message);
            }
        }

        public string Caption
        {
            get
            {
                return "Specify the target database database and table name";
            }
        }
		
		#endregion Methods

        /// <summary>
        /// Runs every time the page becomes visible, so column changes made on earlier pages are
        /// picked up. If the previously chosen column is gone, the random-distribution entry at
        /// index 0 is selected.
        /// </summary>
        private void ctlTargetTable_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true && cbxDistribution.Visible == true)
            {
                string columns = cbxDistribution.Text;
                cbxDistribution.Items.Clear();
                cbxDistribution.Items.Add(RandomDistribution);

                foreach (ColumnsDataSet.ColumnsRow row in Options.PhysicalColumns.Columns)
                {
                    cbxDistribution.Items.Add(row.Name);
                }

                cbxDistribution.SelectedItem = columns;

                if (cbxDistribution.SelectedIndex < 0)
                {
                    cbxDistribution.SelectedIndex = 0;
                }
            }
        }
    }

    #endregion TargetTable
}
