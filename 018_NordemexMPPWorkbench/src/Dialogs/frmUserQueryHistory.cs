/*
 * Shows the saved query history in a local DataTable copy, sorted newest first. The copy is
 * refilled each time the form becomes visible, so queries run since the last showing appear.
 * Typing in the box above narrows the rows through the table view's RowFilter. OK or a double
 * click on a row closes the form, and the closing handler copies that row's statement into SQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Workbench.QryHistory;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The user's query history (Config.Cfg.QueryHistory), newest first, filtered by the text typed
    /// above it; OK (or a double click) hands the chosen statement back in SQL.
    /// </summary>
    public class frmUserQueryHistory : Form
    {
        private readonly TextBox edtFilter = new TextBox { Dock = DockStyle.Top };
        private readonly DataGridView grdHistory = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly DataTable view = new DataTable("History");

        public frmUserQueryHistory()
        {
            Panel body = new Panel();
            body.Controls.Add(grdHistory);
            body.Controls.Add(edtFilter);
            DialogLayout.Setup(this, "Query History", 760, 420, body);
            view.Columns.Add("Run On", typeof(DateTime));
            view.Columns.Add("Server", typeof(string));
            view.Columns.Add("Database", typeof(string));
            view.Columns.Add("User", typeof(string));
            view.Columns.Add("Duration", typeof(int));
            view.Columns.Add("Rows", typeof(long));
            view.Columns.Add("Statement", typeof(string));
            grdHistory.DataSource = view;
            edtFilter.TextChanged += (s, e) => ApplyFilter();
            // A double click on the header row has RowIndex -1 and is ignored. Setting
            // DialogResult on a modal form closes it and runs the closing handler.
            grdHistory.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) { DialogResult = DialogResult.OK; } };
            VisibleChanged += (s, e) => { if (Visible) Reload(); };
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    SQL = grdHistory.CurrentRow == null ? null : Convert.ToString(grdHistory.CurrentRow.Cells["Statement"].Value);
            };
        }

        /// <summary>The chosen statement.</summary>
        public string SQL { get; set; }

        /// <summary>Reads the history again (it grows while the analyzer runs queries).</summary>
        public void Reload()
        {
            view.Rows.Clear();
            QryHistoryDataSet history = Config.Cfg.QueryHistory;
            // Deleted and detached rows are skipped because reading a deleted DataRow's fields
            // throws. Missing server, database or user links become DBNull cells.
            foreach (QryHistoryDataSet.QueriesRow q in history.Queries.Rows.Cast<QryHistoryDataSet.QueriesRow>().Where(q => q.RowState != DataRowState.Deleted && q.RowState != DataRowState.Detached).OrderByDescending(q => q.RunOn))
                view.Rows.Add(q.RunOn, q.ServersRow == null ? null : q.ServersRow.Name, q.DatabasesRow == null ? null : q.DatabasesRow.Name,
                    q.UsersRow == null ? null : q.UsersRow.Name, q.Duration, q.RowsAffected, q.Statement);
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            // Escapes the text for a RowFilter LIKE pattern: quotes are doubled, and [, * and %
            // are wrapped in brackets so they match literally. [ is handled first so the brackets
            // added for the other characters are not escaped again; "50%" becomes "50[%]".
            string f = edtFilter.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            view.DefaultView.RowFilter = string.IsNullOrEmpty(f) ? string.Empty : string.Format("Statement LIKE '%{0}%' OR Database LIKE '%{0}%'", f);
        }
    }
}
