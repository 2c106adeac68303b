/*
 * Builds a DataSet of four tables: three name tables that share one generic table class, and a
 * Queries table whose ServerID, DatabaseID and UserID columns point at them through three named
 * relations. Each table overrides NewRowFromBuilder, so NewRow hands back its own typed row class,
 * whose properties cast the column values. New rows go in through the Add...Row methods, which
 * leave ID to the auto-increment. A query row takes its parents' IDs, so those parents must
 * already be in their tables for the foreign-key constraints to accept it.
 */
using System;
using System.Data;

namespace Nordemex.MPP.Workbench.QryHistory
{
    /// <summary>
    /// Typed data set of the query history: the tables and columns of SqliteHistoryProvider's
    /// CREATE TABLE statements. Names are kept once, upper-cased, and looked up by name.
    /// </summary>
    public class QryHistoryDataSet : DataSet
    {
        public NamedDataTable<ServersRow> Servers { get; private set; }
        public NamedDataTable<DatabasesRow> Databases { get; private set; }
        public NamedDataTable<UsersRow> Users { get; private set; }
        public QueriesDataTable Queries { get; private set; }

        public QryHistoryDataSet()
        {
            DataSetName = "QryHistoryDataSet";
            // Each name table is given the constructor of its own row class, which
            // NewRowFromBuilder calls, so the casts to ServersRow, DatabasesRow and UsersRow hold.
            Tables.Add(Servers = new NamedDataTable<ServersRow>("Servers", b => new ServersRow(b)));
            Tables.Add(Databases = new NamedDataTable<DatabasesRow>("Databases", b => new DatabasesRow(b)));
            Tables.Add(Users = new NamedDataTable<UsersRow>("Users", b => new UsersRow(b)));
            Tables.Add(Queries = new QueriesDataTable());
            // Relations.Add without a flag also creates the foreign-key constraints; the relation
            // names must stay equal to the strings QueriesRow passes to GetParentRow.
            Relations.Add("FK_Queries_refs_Servers", Servers.Columns["ID"], Queries.Columns["ServerID"]);
            Relations.Add("FK_Queries_refs_Databases", Databases.Columns["ID"], Queries.Columns["DatabaseID"]);
            Relations.Add("FK_Queries_refs_Users", Users.Columns["ID"], Queries.Columns["UserID"]);
        }

        public class NamedRow : DataRow
        {
            internal NamedRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return (int)this["ID"]; } }
            public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
        }
        public class ServersRow : NamedRow { internal ServersRow(DataRowBuilder rb) : base(rb) { } }
        public class DatabasesRow : NamedRow { internal DatabasesRow(DataRowBuilder rb) : base(rb) { } }
        public class UsersRow : NamedRow { internal UsersRow(DataRowBuilder rb) : base(rb) { } }

        /// <summary>ID (auto-numbered past the loaded ones) and Name.</summary>
        public class NamedDataTable<TRow> : DataTable where TRow : NamedRow
        {
            private readonly Func<DataRowBuilder, TRow> create;

            internal NamedDataTable(string name, Func<DataRowBuilder, TRow> create) : base(name)
            {
                this.create = create;
                DataColumn id = Columns.Add("ID", typeof(int));
                id.AutoIncrement = true; id.AutoIncrementSeed = 1;
                // With AllowDBNull off, Rows.Add refuses a row whose Name was never set.
                Columns.Add("Name", typeof(string)).AllowDBNull = false;
                PrimaryKey = new[] { id };
            }

            /// <summary>
            /// Without this override NewRow would return a plain DataRow, and the cast in AddRow
            /// would fail.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return create(builder); }
            protected override Type GetRowType() { return typeof(TRow); }

            /// <summary>The row whose name matches ignoring case, or null.</summary>
            public TRow GetByName(string name)
            {
                // A linear scan that returns the first match, so of two names equal but for case
                // the earlier row wins. Deleted rows are skipped because reading their Name
                // throws, and the comparison ignores case under the current culture.
                foreach (TRow row in Rows)
                    if (row.RowState != DataRowState.Deleted && string.Compare(row.Name, name, true) == 0)
                        return row;
                return null;
            }

            private TRow AddRow(string name)
            {
                // NewRow gives a detached row whose ID is already drawn from the auto-increment;
                // the row only joins the table at Rows.Add.
                TRow row = (TRow)NewRow();
                row.Name = name;
                Rows.Add(row);
                return row;
            }

            /// <summary>
            /// All three forward to the same AddRow, so every name table accepts any of them.
            /// </summary>
            public TRow AddServersRow(string name) { return AddRow(name); }
            public TRow AddDatabasesRow(string name) { return AddRow(name); }
            public TRow AddUsersRow(string name) { return AddRow(name); }
        }

        public class QueriesRow : DataRow
        {
            internal QueriesRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return (int)this["ID"]; } }
            public DateTime RunOn { get { return (DateTime)this["RunOn"]; } }
            public int Duration { get { return (int)this["Duration"]; } }
            public long RowsAffected { get { return (long)this["RowsAffected"]; } }
            public string Statement { get { return (string)this["Statement"]; } }
            /// <summary>
            /// GetParentRow follows the named relation from this row's foreign key and gives null
            /// when that key is DBNull.
            /// </summary>
            public ServersRow ServersRow { get { return (ServersRow)GetParentRow("FK_Queries_refs_Servers"); } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)GetParentRow("FK_Queries_refs_Databases"); } }
            public UsersRow UsersRow { get { return (UsersRow)GetParentRow("FK_Queries_refs_Users"); } }
        }

        public class QueriesDataTable : DataTable
        {
            public QueriesDataTable() : base("Queries")
            {
                DataColumn id = Columns.Add("ID", typeof(int));
                id.AutoIncrement = true; id.AutoIncrementSeed = 1;
                // The three foreign-key columns allow DBNull, so a query row may have no server,
                // database or user.
                Columns.Add("ServerID", typeof(int));
                Columns.Add("DatabaseID", typeof(int));
                Columns.Add("RunOn", typeof(DateTime));
                Columns.Add("Duration", typeof(int));
                Columns.Add("RowsAffected", typeof(long));
                Columns.Add("Statement", typeof(string));
                Columns.Add("UserID", typeof(int));
                PrimaryKey = new[] { id };
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new QueriesRow(builder); }
            protected override Type GetRowType() { return typeof(QueriesRow); }
            /// <summary>
            /// Clone and Copy build the new table through this, so copies stay QueriesDataTable.
            /// </summary>
            protected override DataTable CreateInstance() { return new QueriesDataTable(); }

            /// <summary>
            /// Rows.Count includes rows marked deleted until AcceptChanges removes them.
            /// </summary>
            public int Count { get { return Rows.Count; } }

            public QueriesRow AddQueriesRow(ServersRow server, DatabasesRow database, DateTime runOn, int duration, long rowsAffected, string statement, UsersRow user)
            {
                QueriesRow row = (QueriesRow)NewRow();
                // The array follows the column order set in the constructor, and the null first
                // element gives no value for ID, so the auto-increment one stays. server, database
                // and user must be non-null rows already in their tables, since their IDs are read
                // here.
                row.ItemArray = new object[] { null, server.ID, database.ID, runOn, duration, rowsAffected, statement, user.ID };
                Rows.Add(row);
                return row;
            }
        }
    }
}
