/*
 * Reads _V_QRYHIST through a data provider built from the connection string and binds the first
 * result table to a read-only grid, with the newest submissions first. This happens on load, from
 * the Refresh button and on F5. Each refresh replaces the grid's DataSource, and a failure is
 * logged and shown while the previous data stays bound.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// The query history of the server (_V_QRYHIST): the current user's queries, or everybody's
    /// when showAll is set. Refresh (F5) reads it again.
    /// </summary>
    public class frmQueryHistory : Form
    {
        private readonly string connectionString;
        private readonly bool showAll;
        private readonly DataGridView grdHistory = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        private readonly ToolStrip toolStrip = new ToolStrip();

        public frmQueryHistory(string connectionString, bool showAll)
        {
            this.connectionString = connectionString;
            this.showAll = showAll;
            Text = showAll ? "Query History (all users)" : "Query History";
            Size = new System.Drawing.Size(900, 500);
            // KeyPreview lets the form's KeyDown handler see F5 even while the grid has focus.
            KeyPreview = true;
            toolStrip.Items.Add("&Refresh", null, (s, e) => RefreshData());
            Controls.Add(grdHistory);
            Controls.Add(toolStrip);
            KeyDown += (s, e) => { if (e.KeyCode == Keys.F5) RefreshData(); };
            Load += (s, e) => RefreshData();
        }

        /// <summary>
        /// Null until a refresh has bound a table, or when the query returned no table.
        /// </summary>
        public DataTable History { get { return grdHistory.DataSource as DataTable; } }

        public void RefreshData()
        {
            try
            {
                // The provider is disposed after each read, so no connection stays open between
                // refreshes.
                using (BaseDataProvider dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                {
                    DataSet ds = new DataSet();
                    // The current_user filter is added only when showAll is false. The ordering
                    // clause follows in both cases.
                    dp.FillDataset(@"select QH_SESSIONID, QH_PLANID, QH_USER, QH_DATABASE, QH_TSUBMIT, QH_TSTART, QH_TEND, QH_PRIORITY, QH_SQL
  from _V_QRYHIST" + (showAll ? string.Empty : @"
 where QH_USER = current_user") + @"
 order by QH_TSUBMIT desc", CommandType.Text, ds, -1);
                    // With no result table, the DataSource is set to null, which clears the grid.
                    grdHistory.DataSource = ds.Tables.Count > 0 ? ds.Tables[0] : null;
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(this, ex.Message, "Unable to read the query history", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
