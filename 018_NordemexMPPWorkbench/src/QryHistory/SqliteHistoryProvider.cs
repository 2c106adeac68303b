/*
 * Keeps a query history in a SQLite file under the user's application-data folder and exposes it
 * as a typed DataSet. The constructor opens the file; on first use it creates the folder, the file
 * and four tables. History loads all tables lazily on first access. SaveChanges writes pending row
 * changes back through adapters built on the first save. It orders the writes so that parent rows
 * in Servers, Databases and Users are written before the query rows that reference them. Dispose
 * vacuums the file before it releases the connection, adapters and builders.
 */
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.QryHistory {
    public class SqliteHistoryProvider : IHistoryProvider, System.IDisposable {
        private SqliteDataProvider provider;
        /// <summary>
        /// Both names embed BaseConfig.TargetDBSystem, so each target system gets its own history.
        /// For a value "X" the file is "NordemexXWorkbench.history" inside folder
        /// "Nordemex.XWorkbench".
        /// </summary>
        private string HistoryFolder = string.Format("Nordemex.{0}Workbench", BaseConfig.TargetDBSystem);
        private string DBFileName = string.Format("Nordemex{0}Workbench.history", BaseConfig.TargetDBSystem);

        /// <summary>
        /// The result of OpenDatabase is ignored. If it fails, Provider retries the connection on
        /// its next access, and History returns null while none can be made.
        /// </summary>
        public SqliteHistoryProvider() {
            OpenDatabase();
        }

        /// <summary>
        /// Null until History is first read, and it stays null while Provider is null.
        /// </summary>
        private QryHistoryDataSet history;

        /// <summary>
        /// These are created on the first SaveChanges and reused afterwards. Each builder derives
        /// insert, update and delete commands from its adapter's select.
        /// </summary>
        private System.Data.Common.DbDataAdapter serverAdapter;
        private System.Data.Common.DbDataAdapter dbAdapter;
        private System.Data.Common.DbDataAdapter userAdapter;
        private System.Data.Common.DbDataAdapter queryAdapter;

        private System.Data.Common.DbCommandBuilder serverBuilder;
        private System.Data.Common.DbCommandBuilder dbBuilder;
        private System.Data.Common.DbCommandBuilder userBuilder;
        private System.Data.Common.DbCommandBuilder queryBuilder;

        string FullDBPath {
            get {
                string appDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                return System.IO.Path.Combine(appDataPath, HistoryFolder);
            }
        }

        string FullDBFileName {
            get {
                return System.IO.Path.Combine(FullDBPath, DBFileName);
            }
        }

        SqliteDataProvider Provider {
            get {
                if (provider == null) {
                    try {
                        // Reading Connection inside the try means any exception it raises also
                        // ends in a null provider. The next access to Provider then tries again.
                        provider = new SqliteDataProvider(string.Format("Data Source={0}", FullDBFileName), Utilities.Log);
                        System.Data.IDbConnection connection = provider.Connection;
                        Utilities.Log.trace("Created a history data provider, connection {0}", connection);
                    } catch (System.Exception ex) {
                        // Callers treat null as "no database" rather than catching the exception
                        // themselves.
                        provider = null;
                        Utilities.Log.error(ex);
                    }
                }
                return provider;
            }
        }

        bool CreateDatabase() {
            // Becomes true once the file exists on disk. If a later step fails, the catch deletes
            // the half-built file. Otherwise OpenDatabase would find the file next time and never
            // create the missing tables.
            bool result = false;
            try {
                if (!System.IO.Directory.Exists(FullDBPath)) {
                    System.IO.Directory.CreateDirectory(FullDBPath);
                }

                SQLiteWrapper.CreateFile(FullDBFileName);
                result = true;

                Provider.ExecuteNonQuery(@"
CREATE TABLE [Servers] (
    [ID] integer PRIMARY KEY NOT NULL,
    [Name] varchar(250) NOT NULL
);", System.Data.CommandType.Text, null);

                Provider.ExecuteNonQuery(@"
CREATE TABLE [Databases] (
    [ID] integer PRIMARY KEY NOT NULL,
    [Name] varchar(250) NOT NULL
);", System.Data.CommandType.Text, null);

                Provider.ExecuteNonQuery(@"
CREATE TABLE [Users] (
    [ID] integer PRIMARY KEY NOT NULL,
    [Name] varchar(250) NOT NULL
);", System.Data.CommandType.Text, null);

                // Each query row points by ID into the three name tables, so a statement is stored
                // once with its server, database and user.
                Provider.ExecuteNonQuery(@"
CREATE TABLE [Queries] (
    [ID] integer PRIMARY KEY NOT NULL,
    [ServerID] integer NOT NULL,
		[DatabaseID] integer NOT NULL,
    [RunOn] datetime NOT NULL,
    [Duration] integer NOT NULL,
    [RowsAffected] bigint NOT NULL,
    [Statement] ntext NOT NULL,
    [UserID] integer NOT NULL,
    CONSTRAINT [FK_Queries_refs_Servers] FOREIGN KEY ([ServerID]) REFERENCES [Servers] ([ID]),
    CONSTRAINT [FK_Queries_refs_Databases] FOREIGN KEY ([DatabaseID]) REFERENCES [Databases] ([ID]),
    CONSTRAINT [FK_Queries_refs_Users] FOREIGN KEY ([UserID]) REFERENCES [Users] ([ID])
);", System.Data.CommandType.Text, null);

                return true;
            } catch (System.Exception ex) {
                // The file is deleted only when this call created it. A failure while creating the
                // directory leaves the disk untouched.
                if (result) {
                    try {
                        System.IO.File.Delete(FullDBFileName);
                    } catch {
                        // ignore errors
                    }
                }
                Utilities.Log.error(ex);
                return false;
            }
        }

        /// <summary>
        /// creates a new DB if it does not exist
        /// returns true if DB exists and already opened
        /// </summary>
        bool OpenDatabase() {
            // The file's presence is the only test of whether the schema exists. A file without
            // tables is opened as-is.
            try {
                if (System.IO.File.Exists(FullDBFileName)) {
                    return (Provider != null);
                } else {
                    return CreateDatabase() && (Provider != null);
                }
            } catch (System.Exception ex) {
                Utilities.Log.error(ex);
                return false;
            }
        }

        void ReadHistory() {
            // Without a database (SQLite not there) History stays null and the caller keeps the history in memory
            if (Provider == null) return;
            history = new QryHistoryDataSet();

            // BeginInit and EndInit bracket all four loads. Rows loaded from a reader arrive
            // Unchanged, so SaveChanges sees only edits made after loading.
            history.BeginInit();

            using (System.Data.IDataReader reader = Provider.ExecuteReader("select ID, Name from [Servers] order by Name", System.Data.CommandType.Text, null)) {
                history.Servers.Load(reader);
            }

            using (System.Data.IDataReader reader = Provider.ExecuteReader("select ID, Name from [Databases] order by Name", System.Data.CommandType.Text, null)) {
                history.Databases.Load(reader);
            }

            using (System.Data.IDataReader reader = Provider.ExecuteReader("select ID, Name from [Users] order by Name", System.Data.CommandType.Text, null)) {
                history.Users.Load(reader);
            }

            // Ordering by RunOn keeps the queries in the order they were run.
            using (System.Data.IDataReader reader = Provider.ExecuteReader("select ID, ServerID, DatabaseID, RunOn, Duration, RowsAffected, Statement, UserID from [Queries] order by RunOn", System.Data.CommandType.Text, null)) {
                history.Queries.Load(reader);
            }

            history.EndInit();
        }

        #region IHistoryProvider Members

        public QryHistoryDataSet History {
            get {
                // While no provider can be made, every access calls ReadHistory again, and each
                // call retries the connection.
                if (history == null) {
                    ReadHistory();
                }

                return history;
            }
        }

        public void SaveChanges() {
            if (Provider != null) {
                if (History != null) {
                    if (serverAdapter == null) {
                        // "where 1 = 0" returns no rows but gives the command builder the table
                        // schema it needs to generate commands.
                        serverAdapter = SQLiteWrapper.CreateDataAdapter("select * from [Servers] where 1 = 0", Provider.Connection);
                        serverBuilder = SQLiteWrapper.CreateCommandBuilder(serverAdapter);
                    }

                    if (dbAdapter == null) {
                        dbAdapter = SQLiteWrapper.CreateDataAdapter("select * from [Databases] where 1 = 0", Provider.Connection);
                        dbBuilder = SQLiteWrapper.CreateCommandBuilder(dbAdapter);
                    }

                    if (userAdapter == null) {
                        userAdapter = SQLiteWrapper.CreateDataAdapter("select * from [Users] where 1 = 0", Provider.Connection);
                        userBuilder = SQLiteWrapper.CreateCommandBuilder(userAdapter);
                    }

                    if (queryAdapter == null) {
                        queryAdapter = SQLiteWrapper.CreateDataAdapter("select * from Queries where 1 = 0", Provider.Connection);
                        queryBuilder = SQLiteWrapper.CreateCommandBuilder(queryAdapter);
                    }

                    // Both copies are taken before any Update, so they hold the pending changes as
                    // they stood when the save began.
                    QryHistoryDataSet.QueriesDataTable deletedQueries = (QryHistoryDataSet.QueriesDataTable)History.Queries.GetChanges(System.Data.DataRowState.Deleted);
                    QryHistoryDataSet.QueriesDataTable addedQueries = (QryHistoryDataSet.QueriesDataTable)History.Queries.GetChanges(System.Data.DataRowState.Added);

                    try {
                        // Query deletions go first, so rows are removed from Queries before any of
                        // their parent rows change.
                        if (deletedQueries != null && deletedQueries.Count > 0) {
                            queryAdapter.Update(deletedQueries);
                            // The adapter updated a copy, so the originals in History are still
                            // marked Deleted. Accepting them here detaches them. If a later Update
                            // fails, the next save will not send these deletes again.
                            foreach (System.Data.DataRow row in History.Queries.Select(null, null, System.Data.DataViewRowState.Deleted)) {
                                row.AcceptChanges();
                            }
                        }

                        // These tables are updated in place. The adapter accepts each row as it
                        // succeeds, so a failure partway leaves only the unsent rows pending.
                        serverAdapter.Update(History.Servers);
                        dbAdapter.Update(History.Databases);
                        userAdapter.Update(History.Users);

                        // Query inserts go last, so every server, database and user they reference
                        // has already been written.
                        if (addedQueries != null && addedQueries.Count > 0) {
                            queryAdapter.Update(addedQueries);
                        }

                        // AcceptChanges runs only when every Update succeeded. On failure the rows
                        // not yet saved keep their pending state and the next SaveChanges sends them again.
                        History.AcceptChanges();
                    } catch (System.Exception ex) {
                        Utilities.Log.error(ex);
                    } finally {
                        // GetChanges returns copies of the changed rows. They are disposed here
                        // whether or not the save worked; History itself is not touched here.
                        if (deletedQueries != null) deletedQueries.Dispose();
                        if (addedQueries != null) addedQueries.Dispose();
                    }

                }
            }
        }

        /// <summary>
        /// VACUUM rebuilds the file and reclaims space freed by deleted rows. Any error is logged
        /// and swallowed, including one from an unavailable provider, so Dispose always goes on to
        /// release its resources.
        /// </summary>
        public void Vacuum() {
            try {
                Provider.ExecuteNonQuery("VACUUM", System.Data.CommandType.Text, null);
            } catch (System.Exception ex) {
                Utilities.Log.error(ex);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose() {
            // The field is used, not the Provider property, so Dispose never opens a connection
            // just to close it. Vacuum must run here, before the provider that holds the
            // connection is disposed.
            if (provider != null) {
                Vacuum();

                // Each field is cleared before its object is disposed. A second Dispose call
                // therefore skips it, even if the first call's Dispose threw.
                System.IDisposable tmp = provider;
                provider = null;
                tmp.Dispose();
            }

            if (serverAdapter != null) {
                System.IDisposable tmp = serverAdapter;
                serverAdapter = null;
                tmp.Dispose();
            }

            if (dbAdapter != null) {
                System.IDisposable tmp = dbAdapter;
                dbAdapter = null;
                tmp.Dispose();
            }

            if (userAdapter != null) {
                System.IDisposable tmp = userAdapter;
                userAdapter = null;
                tmp.Dispose();
            }

            if (queryAdapter != null) {
                System.IDisposable tmp = queryAdapter;
                queryAdapter = null;
                tmp.Dispose();
            }

            if (serverBuilder != null) {
                System.IDisposable tmp = serverBuilder;
                serverBuilder = null;
                tmp.Dispose();
            }

            if (dbBuilder != null) {
                System.IDisposable tmp = dbBuilder;
                dbBuilder = null;
                tmp.Dispose();
            }

            if (userBuilder != null) {
                System.IDisposable tmp = userBuilder;
                userBuilder = null;
                tmp.Dispose();
            }

            if (queryBuilder != null) {
                System.IDisposable tmp = queryBuilder;
                queryBuilder = null;
                tmp.Dispose();
            }
        }

        #endregion
    }
}
