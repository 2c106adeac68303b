/*
 * Lists the tables of the connected database as quoted owner.table names and lets the user check
 * some. On Groom it asks frmGroomOptions for the mode and backup set option, then runs one GROOM
 * TABLE per checked table. LoadTables fills the list on Load and on Refresh; Groom reads the
 * checked items at call time and writes each outcome to the log box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza.Grooming
{
    /// <summary>
    /// Grooms the checked tables of the current database one after another (GROOM TABLE with the
    /// options of frmGroomOptions) and logs each statement's outcome.
    /// </summary>
    public class frmGrooming : Form
    {
        private readonly string connectionString;
        /// <summary>
        /// Both flags are passed to SqlUtils.GetQuotedIdentifier when list items are built.
        /// </summary>
        private readonly bool isLowerCaseServer;
        private readonly bool isCaseSensitiveServer;
        private readonly CheckedListBox lstTables = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly TextBox edtLog = new TextBox { Dock = DockStyle.Bottom, Height = 150, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        private readonly ToolStrip toolStrip = new ToolStrip();

        public frmGrooming(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            this.connectionString = connectionString;
            this.isLowerCaseServer = isLowerCaseServer;
            this.isCaseSensitiveServer = isCaseSensitiveServer;
            Text = "Groom Tables";
            Size = new System.Drawing.Size(600, 500);
            toolStrip.Items.Add("&Refresh", null, (s, e) => LoadTables());
            toolStrip.Items.Add("&Groom...", null, (s, e) => GroomChecked());
            Controls.Add(lstTables);
            Controls.Add(edtLog);
            Controls.Add(toolStrip);
            // Tables are loaded just before the form is first shown, not in the constructor.
            Load += (s, e) => LoadTables();
        }

        /// <summary>
        /// Exposed so callers can check tables before calling Groom directly.
        /// </summary>
        public CheckedListBox Tables { get { return lstTables; } }

        public void LoadTables()
        {
            lstTables.Items.Clear();
            // A new provider is opened per refresh; rows come from _v_table with OBJTYPE 'TABLE',
            // ordered by owner then table name.
            using (BaseDataProvider dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
            using (IDataReader reader = dp.ExecuteReader("select OWNER, TABLENAME from _v_table where OBJTYPE = 'TABLE' order by OWNER, TABLENAME"))
                while (reader.Read())
                    lstTables.Items.Add(SqlUtils.GetQuotedIdentifier(reader.GetString(0), false, isLowerCaseServer, isCaseSensitiveServer) + "." +
                        SqlUtils.GetQuotedIdentifier(reader.GetString(1), false, isLowerCaseServer, isCaseSensitiveServer));
        }

        private void GroomChecked()
        {
            // Nothing checked means no dialog and no statements.
            if (lstTables.CheckedItems.Count == 0)
                return;
            // Empty mode and option make the dialog start at RECORDS ALL and DEFAULT, with
            // VERSIONS offered.
            using (frmGroomOptions options = new frmGroomOptions(true, string.Empty, string.Empty))
            {
                if (options.ShowDialog(this) != DialogResult.OK)
                    return;
                // Mode and BackupSetOption are read here, before the using block disposes the
                // dialog.
                Groom(options.Mode, options.BackupSetOption);
            }
        }

        /// <summary>Runs GROOM TABLE on each checked table; a failure is logged and the next table follows.</summary>
        public void Groom(string mode, string backupSetOption)
        {
            using (BaseDataProvider dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
            {
                foreach (object item in lstTables.CheckedItems)
                {
                    // Each item's text is inserted as is: an item OWNER.T with RECORDS ALL and
                    // DEFAULT gives GROOM TABLE OWNER.T RECORDS ALL RECLAIM BACKUPSET DEFAULT.
                    string sql = string.Format("GROOM TABLE {0} {1} RECLAIM BACKUPSET {2}", item, mode, backupSetOption);
                    try
                    {
                        dp.ExecuteNonQuery(sql);
                        edtLog.AppendText(sql + ": done" + Environment.NewLine);
                    }
                    catch (Exception ex)
                    {
                        // The full exception goes to Utilities.Log, and only its message goes to
                        // the log box.
                        Utilities.Log.error(ex);
                        edtLog.AppendText(sql + ": " + ex.Message + Environment.NewLine);
                    }
                }
            }
        }
    }
}
