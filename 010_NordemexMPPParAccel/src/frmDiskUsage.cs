/*
 * Shows per-node, per-disk storage figures for one connection in a read-only grid. The constructor
 * triggers the Refresh button's Click handler once, which calls BindSummaryGrid. That method
 * queries the server's partition, disk-map and fragmentation tables, adds two formatted size
 * columns, rebinds the grid and restores the previous sort. CheckControls runs after each bind and
 * each selection change, enabling the copy and export menu items. If the first load leaves the
 * grid without a data source, a timer closes the form; otherwise the form is registered with
 * WindowManager, and its hidden toolbar is merged into the application toolbar while the form is
 * active.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Microsoft.Win32;

namespace Nordemex.MPP.ParAccel
{
    public partial class frmDiskUsage : Form
    {
        /// <summary>
        /// Filled on first read of the Version property and then reused, so the server is asked for
        /// its version at most once per form.
        /// </summary>
        private VersionInfo version;

        private bool isLowerCaseSystem = false;

        private bool isCaseSensitiveSystem = true;

        #region Initialization

        /// <summary>
        /// Bound columns are declared in the designer, so auto-generation is switched off before
        /// any data is bound. Otherwise the query's columns would be added a second time.
        /// </summary>
        public frmDiskUsage(string connectionString, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            InitializeComponent();
            this.isLowerCaseSystem = isLowerCaseSystem;
            this.isCaseSensitiveSystem = isCaseSensitiveSystem;
            this.connectionString = connectionString;

            gvMain.AutoGenerateColumns = false;

            // The caption template "Disk Usage ({0})" gets the host parsed from the connection
            // string.
            var serverHost = DatabaseUtils.GetConnectionStringHost(connectionString);
            this.Text = String.Format(this.Text, serverHost);

            gvMain.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders
                ? DataGridViewClipboardCopyMode.EnableWithAutoHeaderText
                : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            gvMain.Font = BaseConfig.Cfg.QAGridFont;

            // The menus are set for an empty grid before the first load, so they start disabled
            // even if loading fails.
            CheckControls();
            tbtnRefresh.PerformClick();

            // BindSummaryGrid catches its own errors, so a failed first load leaves DataSource
            // null instead of throwing. Closing is deferred to a timer tick so the constructor can
            // finish first.
            if (gvMain.DataSource == null)
            {
                tmrClose.Enabled = true;
            }
            else
            {
                WindowManager.AddWindow(this);
            }
        }

        /// <summary>
        /// Merging here and reverting on Deactivate means the Refresh button appears in the main
        /// toolbar only while this form is active.
        /// </summary>
        private void frmTablesSize_Activated(object sender, EventArgs e)
        {
            ToolStripManager.Merge(this.toolStrip1, "toolStripApplicationMain");
        }

        private void frmTablesSize_Deactivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        /// <summary>
        /// The timer is switched off before closing so a second tick cannot call Close again.
        /// </summary>
        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            this.Close();
        }

        #endregion

        #region Grid help methods

        private string connectionString = string.Empty;

        /// <summary>
        /// Returns gvMain whatever tab is selected. The copy, export and status code all go through
        /// this property, so it is the one place that picks the grid.
        /// </summary>
        private DataGridView ActiveGrid
        {
            get
            {
                var idx = tabMain.SelectedIndex;

                var grid = gvMain;

                return grid;
            }
        }

        /// <summary>
        /// A bound DataTable with zero rows counts as having no data. Copy items need at least one
        /// selected row, export items need data, and each Edit menu item copies the state of its
        /// matching context-menu item.
        /// </summary>
        private void CheckControls()
        {
            var grid = ActiveGrid;

            var hasData = grid.DataSource != null;

            if (hasData && grid.DataSource is DataTable)
                hasData = (grid.DataSource as DataTable).Rows.Count > 0;

            var selectedRows = hasData ? grid.SelectedRows.Count : 0;

            pmnuGridCopy.Enabled = selectedRows > 0;
            pmnuGridWithHeaders.Enabled = selectedRows > 0;

            mnuEditCopy.Enabled = pmnuGridWithHeaders.Enabled;
            mnuEditCopyNoHeaders.Enabled = pmnuGridCopy.Enabled;

            pmnuGridExportExcel.Enabled = hasData;
            pmnuGridExportCSV.Enabled = hasData;

            mnuEditExportExcel.Enabled = pmnuGridExportExcel.Enabled;
            mnuEditExportCSV.Enabled = pmnuGridExportCSV.Enabled;
        }

        #endregion

        #region Events

        private void tbtnRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                BindSummaryGrid();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BindSummaryGrid()
        {
            lblStatus.Text = string.Empty;
            try
            {

                var dataset = new DataSet();

                using (var helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    // The inner query groups stv_partitions by node and disk. Capacity, used and
                    // tossed are summed after being multiplied by the helper's BlockSize, which is
                    // substituted for {0}. pctused is the average over a disk's partitions of
                    // (used - tossed) / capacity * 100. For example, one partition with capacity
                    // 1000, used 300 and tossed 50 gives 25.000.
                    string sql = string.Format(@"
 select dm.node,
        ip.ip,
        dm.disk,
        p.capacity as capacity,
        p.used as used,
        p.pctused,
        f.frag_pct::numeric(18, 3) as pctfragmentation
  from pg_catalog.stv_nodes n
  join pg_catalog.stv_ip ip on ip.ip = n.ip
  join pg_catalog.stv_disk_map dm on dm.node = ip.node
  join 
  (
  	select p1.owner as node,
           p1.diskno as disk,
           sum(p1.capacity::bigint * {0})::bigint as capacity,
           sum(p1.used::bigint * {0})::bigint as used,
           sum(p1.tossed::bigint * {0})::bigint as tossed,
           avg((p1.used - p1.tossed) / p1.capacity::numeric * 100)::numeric(18, 3) as pctused
      from pg_catalog.stv_partitions p1
      join (select current_setting('block_size')::bigint as value) bs on true
     group by p1.owner, p1.diskno
  ) p on p.node = ip.node and p.disk = dm.disk
  join pg_catalog.stv_fragmentation f on f.node = dm.node and f.disk = dm.disk
 order by dm.node, dm.disk",
                      (helper as ParAccelSchemaHelper).BlockSize);

                    // The dataset receives the result as its first table, which all the code below
                    // reads as Tables[0].
                    helper.DataProvider.FillDataset(sql,
                                                      CommandType.Text,
                                                      dataset, -1);
                }

                {
                    // Binding a new DataSource drops the grid's sort, so the sorted column and
                    // direction are saved here and applied again after the bind.
                    DataGridViewColumn lastColumn = null;
                    var lastDirection = SortOrder.None;

                    if (this.gvMain.SortedColumn != null)
                    {
                        lastColumn = this.gvMain.SortedColumn;
                        lastDirection = this.gvMain.SortOrder;
                    }

                    dataset.Tables[0].Columns.Add(colTotalHR.DataPropertyName);
                    dataset.Tables[0].Columns.Add(colUsedHR.DataPropertyName);

                    foreach (DataRow row in dataset.Tables[0].Rows)
                    {
                        // StrToLong falls back to 0, so a null or non-numeric byte count is shown
                        // as the human-readable form of zero.
                        row[colTotalHR.DataPropertyName] = StringUtils.GetHumanReadableSize(StringUtils.StrToLong(row[colTotal.DataPropertyName].ToString(), 0));
                        row[colUsedHR.DataPropertyName] = StringUtils.GetHumanReadableSize(StringUtils.StrToLong(row[colUsed.DataPropertyName].ToString(), 0));
                    }

                    // Marks the added values as unchanged, so the table carries no pending edits
                    // once it is bound.
                    dataset.Tables[0].AcceptChanges();

                    this.gvMain.ClearDataDescriptors();

                    this.gvMain.DataSource = dataset.Tables[0];

                    // Data bars are turned on after binding, for both percentage columns, which
                    // the grid finds by index.
                    gvMain.EnableDataBars(gvMain.Columns.IndexOf(colPctUsed));
                    gvMain.EnableDataBars(gvMain.Columns.IndexOf(colFragmentation));

                    lblStatus.Text = string.Format("{0} rows read.", dataset.Tables[0].Rows.Count);

                    // The sort is restored only if the saved column's data property still exists
                    // in the new table. The column is then looked up by name in the rebound grid.
                    if (lastDirection != SortOrder.None && dataset.Tables[0].Columns.IndexOf(lastColumn.DataPropertyName) > -1)
                    {
                        this.gvMain.Sort(this.gvMain.Columns[lastColumn.Name], lastDirection == SortOrder.Ascending
                                       ? System.ComponentModel.ListSortDirection.Ascending
                                       : System.ComponentModel.ListSortDirection.Descending);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown, but not rethrown. The grid keeps whatever it was
                // showing before, and CheckControls still runs below.
                Utilities.Log.error(ex);
                MessageBox.Show(this.MdiParent, string.Format("Unable to read the disk usage information.\r\n\r\nError: {0}", ex.Message), "Error obtaining the data", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            CheckControls();
        }

        private void gvMain_SelectionChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void pmnuGridCopy_Click(object sender, EventArgs e)
        {
            GridUtils.CopyGridData(this, ActiveGrid, false);
        }

        private void pmnuGridWithHeaders_Click(object sender, EventArgs e)
        {
            GridUtils.CopyGridData(this, ActiveGrid, true);
        }

        private void pmnuGridExportExcel_Click(object sender, EventArgs e)
        {
            // Nothing is exported if the save dialog is cancelled.
            if (dlgExportExcel.ShowDialog(this) == DialogResult.OK)
                GridUtils.ExportToExcel(ActiveGrid, dlgExportExcel.FileName, this);
        }

        private void pmnuGridExportCSV_Click(object sender, EventArgs e)
        {
            if (dlgExportCSV.ShowDialog(this) == DialogResult.OK)
                GridUtils.ExportToCsv(ActiveGrid, dlgExportCSV.FileName, this);
        }

        private void cbxDetailsLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BindSummaryGrid();
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblStatus.Text = string.Format("{0} rows read.", ActiveGrid.RowCount);
            }
            catch
            {
            }
            CheckControls();
        }
        #endregion

        /// <summary>
        /// Shows a wait cursor only for the first lookup. The finally block puts the previous
        /// cursor back even if the schema helper throws.
        /// </summary>
        private VersionInfo Version
        {
            get
            {
                if (version == null)
                {
                    var old = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        using (var helper = Utilities.CreateSchemaHelper(connectionString))
                        {
                            version = helper.ServerVersion;
                        }
                    }
                    finally
                    {
                        this.Cursor = old;
                    }
                }

                return version;
            }
        }

        /// <summary>
        /// Matches the WindowManager.AddWindow call that the constructor makes after a successful
        /// first load.
        /// </summary>
        private void frmDiskUsage_FormClosing(object sender, FormClosingEventArgs e)
        {
            WindowManager.RemoveWindow(this);
        }
    }
}
