/*
 * Fills a DataTable with one row per table of the schema data set and binds it to an editable
 * grid. A hidden column on each grid row keeps the source DataRow. The database list comes from
 * the target server and always includes the connection's own database. OK reads the checked rows
 * back into ObjectEntry objects. It validates every target name and shows all problems in one
 * message. Only when nothing fails does it set Entries and the ConnectionString re-pointed at the
 * chosen database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// Lists the foreign tables read by the DDL wizard for transfer into the target database: each
    /// checked row becomes an entry with its target table name (the source name with the wizard's
    /// identifier options applied) and whether its primary and unique keys go along.
    /// </summary>
    public class frmTransferTables : Form
    {
        /// <summary>
        /// How one object is transferred.
        /// </summary>
        public class TransferOptions
        {
            public string TargetTable = string.Empty;
            public bool TransferPK;
            public bool TransferUKs;
        }

        /// <summary>
        /// One object to transfer: its display name, its row in the foreign schema data set and its options.
        /// </summary>
        public class ObjectEntry
        {
            public string Name;
            public DataRow Row;
            public TransferOptions Options = new TransferOptions();
        }

        private readonly string targetConnectionString;
        private readonly ComboBox cbxDB = new ComboBox { Name = "cbxDB", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DataGridView grdObjects = new DataGridView { Name = "grdObjects", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly DataTable objects = new DataTable("Objects");

        public frmTransferTables(string targetConnectionString, DBSchemaDataSet ds, bool generateUpper, bool generateLower, bool replaceWhitespaces, bool pascalToUnderscores)
        {
            this.targetConnectionString = targetConnectionString;
            Text = "Transfer Tables";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(640, 420);

            // Column names double as the keys that btnOK_Click reads back, so renaming a column
            // here means changing those lookups too.
            objects.Columns.Add("Transfer", typeof(bool));
            // Source is read-only because it becomes the entry's Name and only identifies the
            // object; the editable name is Target Table.
            objects.Columns.Add("Source", typeof(string)).ReadOnly = true;
            objects.Columns.Add("Target Table", typeof(string));
            objects.Columns.Add("Primary Key", typeof(bool));
            objects.Columns.Add("Unique Keys", typeof(bool));
            // Holds the source DataRow object itself, so OK can hand it back without searching the
            // data set again.
            objects.Columns.Add("Row", typeof(DataRow));
            foreach (DBSchemaDataSet.TablesRow row in ds._Tables)
            {
                // Convert.ToString turns DBNull into an empty string. A table without a schema
                // then shows its bare name, while schema "dbo" and name "Orders" show as
                // "dbo.Orders". The target name is built from the name alone, so the schema is
                // dropped there.
                string schema = Convert.ToString(row["Schema"]), name = Convert.ToString(row["Name"]);
                objects.Rows.Add(true, string.IsNullOrEmpty(schema) ? name : schema + "." + name,
                    SqlUtils.ApplyOptionsToIdentifier(name, replaceWhitespaces, pascalToUnderscores, generateUpper, generateLower), true, true, row);
            }
            grdObjects.DataSource = objects;
            // The grid generates its columns only when binding completes, so the Row column can be
            // hidden only after that.
            grdObjects.DataBindingComplete += (s, e) => grdObjects.Columns["Row"].Visible = false;

            var top = new Panel { Dock = DockStyle.Top, Height = 34 };
            top.Controls.Add(new Label { Text = "Target &database:", Left = 8, Top = 9, Width = 110 });
            cbxDB.SetBounds(120, 6, 250, 21);
            top.Controls.Add(cbxDB);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            var ok = new Button { Name = "btnOK", Text = "OK" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += btnOK_Click;
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(grdObjects);
            Controls.Add(top);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            // The connection's current database is added if the server list lacks it or
            // GetDatabases returns null. This keeps the preselection below able to succeed.
            string dbName = DatabaseUtils.GetConnectionStringDBName(targetConnectionString);
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(targetConnectionString))
            {
                List<DatabaseInfo> databases = helper.GetDatabases(string.Empty);
                if (databases != null)
                    foreach (DatabaseInfo db in databases)
                        cbxDB.Items.Add(db.Name);
            }
            if (!cbxDB.Items.Contains(dbName))
                cbxDB.Items.Add(dbName);
            cbxDB.SelectedItem = dbName;
        }

        /// <summary>
        /// The target connection, on the database chosen.
        /// </summary>
        public string ConnectionString { get; private set; }

        /// <summary>
        /// The checked objects, in list order.
        /// </summary>
        public List<ObjectEntry> Entries { get; private set; }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so a checkbox just clicked or a name still being
            // typed is included in the read below.
            grdObjects.EndEdit();
            var entries = new List<ObjectEntry>();
            var errors = new List<string>();
            foreach (DataRow row in objects.Rows)
            {
                // The type test also skips a DBNull cell, treating it as unchecked.
                if (!(row["Transfer"] is bool) || !(bool)row["Transfer"])
                    continue;
                var entry = new ObjectEntry { Name = (string)row["Source"], Row = (DataRow)row["Row"] };
                entry.Options.TargetTable = Convert.ToString(row["Target Table"]).Trim();
                // The same type test applies to the key flags: anything other than a true bool
                // means the key is not transferred.
                entry.Options.TransferPK = row["Primary Key"] is bool && (bool)row["Primary Key"];
                entry.Options.TransferUKs = row["Unique Keys"] is bool && (bool)row["Unique Keys"];
                // Each checked row is validated and still added, so every bad name is collected
                // into one message instead of stopping at the first.
                if (!SqlUtils.IsValidIdentifier(entry.Options.TargetTable))
                    errors.Add(string.Format("Table name `{0}` is not a valid SQL identifier.", entry.Options.TargetTable));
                entries.Add(entry);
            }
            if (entries.Count == 0)
                errors.Add("Please select at least one table to transfer.");
            if (errors.Count > 0)
            {
                MessageBox.Show(this, string.Join(Environment.NewLine, errors.ToArray()), "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Entries and ConnectionString stay null unless this point is reached, so callers
            // should read them only after an OK result.
            Entries = entries;
            // The drop-down list style makes Text equal the selected database name.
            ConnectionString = DatabaseUtils.ReplaceConnectionStringDB(targetConnectionString, cbxDB.Text);
            DialogResult = DialogResult.OK;
        }
    }
}
