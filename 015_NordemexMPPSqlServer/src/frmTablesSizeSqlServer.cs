/*
 * Lists the space used by each table of one SQL Server database and shows it as a grid, a treemap
 * and a status line. Picking a database in the tool strip runs SizesSQL through a connection
 * string that points at that database. The grid's DataTable is the shared state: the chart draws
 * from it, and the chart's requests for per-table details are answered from it. The database list
 * is filled on Load, and filling it selects an entry, which starts the first refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.SqlServer.Properties;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Charting;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.SqlServer
{
    /// <summary>
    /// Table sizes of one SQL Server database (sys.dm_db_partition_stats, SQL Server 2005 and
    /// later): rows, reserved, data and index space per table, as a grid and as a treemap.
    /// The database is picked in the tool strip; its sizes are read through a connection to it.
    /// </summary>
    public class frmTablesSizeSqlServer : Form
    {
        /// <summary>
        /// Sums the partition stats per table. Rows and Data MB count only index_id 0 or 1 (the
        /// heap or clustered index); Indexes MB counts the other indexes. Page counts become MB
        /// through * 8 / 1024.0, so 1280 reserved pages give 10.0 MB.
        /// </summary>
        internal const string SizesSQL = @"
SELECT DB_NAME() AS [DB],
       s.name AS [Owner],
       t.name AS [Table],
       t.object_id AS [Object ID],
       SUM(CASE WHEN p.index_id < 2 THEN p.row_count ELSE 0 END) AS [Rows],
       SUM(p.reserved_page_count) * 8 / 1024.0 AS [Reserved MB],
       SUM(CASE WHEN p.index_id < 2 THEN p.used_page_count ELSE 0 END) * 8 / 1024.0 AS [Data MB],
       SUM(CASE WHEN p.index_id > 1 THEN p.used_page_count ELSE 0 END) * 8 / 1024.0 AS [Indexes MB]
  FROM sys.dm_db_partition_stats p
  JOIN sys.tables t ON t.object_id = p.object_id
  JOIN sys.schemas s ON s.schema_id = t.schema_id
 GROUP BY s.name, t.name, t.object_id
 ORDER BY [Reserved MB] DESC";

        private readonly string connectionString;
        private readonly VersionInfo version;
        private readonly ToolStripComboBox cbxDatabases = new ToolStripComboBox();
        private readonly DataGridView gvMain = new DataGridView();
        private readonly ctlTreeChart ctlChart = new ctlTreeChart();
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        /// <summary>
        /// Set by GetConnectionStringDBName in PopulateDatabases. When it stays empty, RefreshData
        /// uses the original connection string unchanged, whatever database is selected.
        /// </summary>
        private string dbToken = string.Empty;

        public frmTablesSizeSqlServer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            this.connectionString = connectionString;
            this.version = version;
            Text = string.Format("Table Space ({0})", DatabaseUtils.GetConnectionStringHost(connectionString));
            Width = 900; Height = 600;

            ToolStrip tools = new ToolStrip();
            tools.Items.Add(new ToolStripButton("Refresh", Resources.Refresh, (s, e) => RefreshData()));
            tools.Items.Add(new ToolStripLabel("Database:", Resources.Database));
            cbxDatabases.DropDownStyle = ComboBoxStyle.DropDownList;
            // Setting SelectedIndex in PopulateDatabases raises this event too, so no separate
            // first refresh is needed.
            cbxDatabases.SelectedIndexChanged += (s, e) => RefreshData();
            tools.Items.Add(cbxDatabases);

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Copy", Resources.Copy, (s, e) => GridUtils.CopyGridData(this, gvMain, false));
            menu.Items.Add("Copy with Headers", Resources.Copy, (s, e) => GridUtils.CopyGridData(this, gvMain, true));
            gvMain.Dock = DockStyle.Fill;
            gvMain.ReadOnly = true;
            gvMain.AllowUserToAddRows = false;
            gvMain.ContextMenuStrip = menu;
            gvMain.Font = BaseConfig.Cfg.QAGridFont;
            ctlChart.Dock = DockStyle.Fill;
            ctlChart.TableInfoRequied += chart_TableInfoRequied;

            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add("Sizes");
            tabs.TabPages.Add("Chart");
            tabs.TabPages[0].Controls.Add(gvMain);
            tabs.TabPages[1].Controls.Add(ctlChart);
            StatusStrip status = new StatusStrip();
            status.Items.Add(lblStatus);
            Controls.Add(tabs);
            Controls.Add(tools);
            Controls.Add(status);

            // The database list is read on Load rather than in the constructor, so a failure is
            // reported once the form exists.
            Load += (s, e) => PopulateDatabases();
            FormClosing += (s, e) => WindowManager.RemoveWindow(this);
            WindowManager.AddWindow(this);
        }

        private void PopulateDatabases()
        {
            try
            {
                // Returns the database named in the connection string and, through dbToken, the
                // part of the string that RefreshData swaps for the selected name.
                string current = DatabaseUtils.GetConnectionStringDBName(connectionString, out dbToken);
                List<DatabaseInfo> dbs;
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    dbs = helper.GetDatabases(string.Empty);
                }
                // Filling the list selects nothing yet, so the refresh runs once, below.
                foreach (DatabaseInfo db in dbs)
                    cbxDatabases.Items.Add(db.Name);
                int index = cbxDatabases.Items.IndexOf(current);
                // Falls back to the first database when the connection's own one is not listed.
                // With an empty list the index is -1, SelectedItem stays null and RefreshData
                // returns without querying.
                cbxDatabases.SelectedIndex = index >= 0 ? index : (cbxDatabases.Items.Count > 0 ? 0 : -1);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowError("Error reading list of databases", ex.Message);
            }
        }

        private void RefreshData()
        {
            string db = cbxDatabases.SelectedItem as string;
            if (string.IsNullOrEmpty(db))
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                // The selected name replaces dbToken in the connection string, so SizesSQL runs in
                // that database and DB_NAME() reports it.
                string ncs = string.IsNullOrEmpty(dbToken) ? connectionString : DatabaseUtils.ReplaceConnectionStringToken(connectionString, dbToken, db);
                DataSet ds = new DataSet();
                using (BaseDataProvider provider = Utilities.CreateDataProvider(ncs, Utilities.Log))
                {
                    provider.FillDataset(SizesSQL, CommandType.Text, ds);
                }
                // When the query returns no table, both the grid and the chart get null and the
                // status reads 0 tables.
                DataTable table = ds.Tables.Count > 0 ? ds.Tables[0] : null;
                gvMain.DataSource = table;
                ctlChart.SetDiskSizesData(table, "DB", "Object ID", "Owner", "Table", "Reserved MB");
                // For example, rows of 10.5 and 2.25 Reserved MB give a status of "2 tables, 12.75
                // MB reserved".
                decimal total = 0;
                if (table != null)
                    foreach (DataRow row in table.Rows)
                        total += Convert.ToDecimal(row["Reserved MB"]);
                lblStatus.Text = string.Format("{0} tables, {1:N2} MB reserved", table == null ? 0 : table.Rows.Count, total);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowError("Error reading table sizes", ex.Message);
            }
            finally
            {
                // Runs on failure as well, so the wait cursor never stays on.
                Cursor = Cursors.Default;
            }
        }

        private void chart_TableInfoRequied(object sender, ctlTreeChart.ChartTableInfoEventArgs args)
        {
            // Cleared first, so a table missing from the grid data gets an empty text.
            args.Info = string.Empty;
            DataTable table = gvMain.DataSource as DataTable;
            if (table == null || string.IsNullOrEmpty(args.TableName))
                return;
            // Doubling the quotes keeps a name containing ' valid inside the DataTable.Select
            // expression. When more than one row matches, only the first is used.
            DataRow[] rows = table.Select(string.Format("[Table] = '{0}' and [Owner] = '{1}'", SqlUtils.DoubleStringQuotes(args.TableName), SqlUtils.DoubleStringQuotes(args.TableSchema)));
            if (rows.Length > 0)
            {
                // TableID is set only when a matching row is found.
                args.TableID = Convert.ToInt64(rows[0]["Object ID"]);
                args.Info = string.Format("\r\nRows: {0:N0}\r\nData: {1:N2} MB\r\nIndexes: {2:N2} MB", rows[0]["Rows"], rows[0]["Data MB"], rows[0]["Indexes MB"]);
            }
        }
    }
}
