/*
 * Shows Netezza disk usage in two tabs: a summary grid of total, used and percent-used megabytes
 * per SPU hardware ID (or per data slice), and a details grid listing the tables taking the most
 * space on a chosen hardware ID and data slice. Refresh loads the data slice map once into
 * dataSlices, and BindSummaryGrid builds the summary table from it and fills the hardware ID
 * combo. The combos and the summary double-click drive BindDetailsGrid, which runs the query from
 * DetailsSQL only while the details tab is showing. The ignoreComboChange flag is shared across
 * handlers so that changing combos in code runs the details query at most once per user action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Net;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Netezza
{
    public partial class frmDiskUsage : Form
    {
        #region Private members

        /// <summary>
        /// Database name parsed from the connection string in the constructor; Show Distribution
        /// swaps it for the selected row's database name.
        /// </summary>
        private string dbToken = string.Empty;
        private string connectionString = string.Empty;
        /// <summary>
        /// Data slice information keyed by SPU hardware ID, set by each Refresh; null means nothing
        /// was read, and BindSummaryGrid then clears both grids.
        /// </summary>
        private Dictionary<int, HWComponents.DataSlicesInfo> dataSlices;
        /// <summary>
        /// Server version, read lazily and cached by the Version property.
        /// </summary>
        private VersionInfo version;
        /// <summary>
        /// Passed with isCaseSensitiveSystem to SqlUtils.GetQualifiedName when building the table
        /// name for Show Distribution.
        /// </summary>
        private bool isLowerCaseSystem;
        private bool isCaseSensitiveSystem = true;
        private ToolStripMenuItem menuShowDistribution;
        /// <summary>
        /// While true, the hardware ID, data slice and top-N combo handlers skip their reloads; set
        /// around code that changes combo selections itself.
        /// </summary>
        private bool ignoreComboChange;

        #endregion

        public frmDiskUsage(string connectionString, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The details grid context menu gets an extra Show Distribution item after a
            // separator; the summary grid keeps only the default menu.
            InitializeComponent();
            gvMain.SetDefaultContextMenu();
            ContextMenuStrip cm = gvDetails.SetDefaultContextMenu();
            menuShowDistribution = new ToolStripMenuItem()
            {
                Name = "pmnuGridShowDistribution",
                Size = new System.Drawing.Size(192, 22),
                Text = "Show &Distribution"
            };
            menuShowDistribution.Click += this.pmnuGridShowDistribution_Click;
            cm.Items.AddRange(
                new ToolStripItem[]
                {
                    new ToolStripSeparator(), 
                    menuShowDistribution }
            );

            // Setting cbxTopN below would otherwise run its handler before the connection string
            // is stored. Setting cbxDetailsLevel is not guarded and runs BindSummaryGrid, which
            // only clears the grids because dataSlices is still null.
            ignoreComboChange = true;
            this.isLowerCaseSystem = isLowerCaseSystem;
            this.isCaseSensitiveSystem = isCaseSensitiveSystem;
            cbxDetailsLevel.SelectedIndex = 0;
            cbxTopN.SelectedIndex = 0;
            this.ignoreComboChange = false;
            this.connectionString = connectionString;
            DatabaseUtils.GetConnectionStringDBName(connectionString, out dbToken);
            string host = DatabaseUtils.GetConnectionStringHost(connectionString);

            // The designer title "Disk Usage ({0})" gets the host name filled into its
            // placeholder.
            this.Text = string.Format(this.Text, host);
            gvMain.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders
                ? DataGridViewClipboardCopyMode.EnableWithAutoHeaderText
                : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            gvMain.Font = BaseConfig.Cfg.QAGridFont;
            gvDetails.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders
                ? DataGridViewClipboardCopyMode.EnableWithAutoHeaderText
                : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            gvDetails.Font = BaseConfig.Cfg.QAGridFont;
            this.CheckControls();
            // Runs the Refresh handler to do the first load. The form cannot close from inside its
            // own constructor, so a failed or empty load starts tmrClose, which closes the form on
            // its first tick. Only a loaded form is registered with WindowManager, and FormClosing
            // unregisters it.
            this.tbtnRefresh.PerformClick();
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
        /// toolStrip1 is hidden in the designer; its Refresh button and details level combo appear
        /// only while merged into the application's main tool strip during activation, and the
        /// merge is undone on deactivation.
        /// </summary>
        private void frmTablesSize_Activated(object sender, EventArgs e)
        {
            ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
        }

        private void frmTablesSize_Deactivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick cannot fire a second Close.
            tmrClose.Enabled = false;
            Close();
        }

        /// <summary>
        /// Tab index 1 is the details tab; every other index maps to the summary grid, so the
        /// result is never null.
        /// </summary>
        private MyGrid ActiveGrid
        {
            get
            {
                int selectedTabIndex = tabMain.SelectedIndex;
                if (selectedTabIndex == 1)
                {
                    return gvDetails;
                }
                return gvMain;
            }
        }

        /// <summary>
        /// Updates the Edit menu and toolbar to match the visible grid: copy needs at least one
        /// selected row, export needs a non-empty table, and the data slice combo with its label
        /// and separator shows only at the "by Data Slice" level (index 1).
        /// </summary>
        private void CheckControls()
        {
            DataGridView activeGrid = ActiveGrid;
            bool hasData = activeGrid.DataSource != null;
            if (hasData && activeGrid.DataSource is DataTable)
            {
                hasData = (activeGrid.DataSource as DataTable).Rows.Count > 0;
            }
            int nCurrent = hasData ? activeGrid.SelectedRows.Count : 0;
            mnuEditCopy.Enabled = nCurrent > 0;
            mnuEditCopyNoHeaders.Enabled = nCurrent > 0;
            mnuEditExportExcel.Enabled = hasData;
            mnuEditExportCSV.Enabled = hasData;

            cbxDSID.Visible = cbxDetailsLevel.SelectedIndex == 1;
            lblDSID.Visible = cbxDSID.Visible;
            sepDSID.Visible = cbxDSID.Visible;
            // Show Distribution reads the current details row, so it is off on the summary tab or
            // when no row is current.
            this.menuShowDistribution.Enabled = (activeGrid == gvDetails) && (activeGrid.CurrentRow != null);
        }

        /// <summary>
        /// Exceptions from connecting or reading slices are not caught here; the finally block only
        /// restores the cursor.
        /// </summary>
        private void tbtnRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (BaseDataProvider conn = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                {
                    conn.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
                    // The Version getter may open its own connection on first use to read the
                    // server version.
                    dataSlices = NetezzaServerInfo.GetDataSlices(conn, this.Version);
                    this.BindSummaryGrid();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the summary table from dataSlices for the current details level. Its column
        /// names match the DataPropertyName values of the summary grid columns, which is how the
        /// grid binds to them.
        /// </summary>
        private void BindSummaryGrid()
        {
            this.lblStatus.Text = string.Empty;
            if (dataSlices != null)
            {
                try
                {
                    DataSet ds = new DataSet();
                    DataTable dt = ds.Tables.Add();
                    dt.Columns.Add("Hardware ID", typeof(int));
                    // The Data Slice ID column exists only at the "by Data Slice" level, so rows
                    // added below must match that column count.
                    if (cbxDetailsLevel.SelectedIndex > 0)
                    {
                        dt.Columns.Add("Data Slice ID", typeof(int));
                    }
                    // colDSID stays in the grid and is only hidden at the SPU level; if it has
                    // been removed from the grid, it is inserted again as the first column when
                    // needed.
                    DataGridViewColumn col = gvMain.Columns[this.colDSID.Name];
                    if (col != null)
                    {
                        gvMain.Columns[this.colDSID.Name].Visible = cbxDetailsLevel.SelectedIndex > 0;
                        gvMain.Columns[this.colDSID.Name].Width = 150;
                    }
                    else
                    {
                        if (cbxDetailsLevel.SelectedIndex > 0)
                        {
                            gvMain.Columns.Insert(0,this.colDSID);
                        }
                    }
                    dt.Columns.Add("Total MB", typeof(long));
                    dt.Columns.Add("Used MB", typeof(long));
                    dt.Columns.Add("Used %", typeof(double));
                    // Setting DataSource resets the grid's sort, so the current sort column and
                    // direction are saved here and reapplied after binding.
                    DataGridViewColumn sortedColumn = null;
                    SortOrder sortOrder = SortOrder.None;
                    if (gvMain.SortedColumn != null)
                    {
                        sortedColumn = gvMain.SortedColumn;
                        sortOrder = gvMain.SortOrder;
                    }
                    foreach (int port in dataSlices.Keys)
                    {
                        // Adds each hardware ID to the combo once; the items are boxed ints, which
                        // SelectedHWID depends on.
                        if (cbxHWID.Items.IndexOf(port) < 0)
                        {
                            cbxHWID.Items.Add(port);
                        }
                        HWComponents.DataSlicesInfo info = dataSlices[port];
                        if (cbxDetailsLevel.SelectedIndex == 0)
                        {
                            // Percent used is 100 * used / size, e.g. 500 used of 2000 MB gives
                            // 25.0; a zero size gives 0 instead of dividing by zero.
                            dt.Rows.Add(
                                    port,
                                    info.DiskSizeMB,
                                    info.DiskUsedMB,
                                    info.DiskSizeMB > 0 ? ((100.0 * info.DiskUsedMB) / info.DiskSizeMB) : 0);
                        }
                        else
                        {
                            foreach (HWComponents.DataSliceInfo dsi in info)
                            {
                                dt.Rows.Add(
                                    port,
                                    dsi.DSID,
                                    dsi.DiskSizeMB,
                                    dsi.DiskUsedMB,
                                    dsi.DiskSizeMB > 0 ? ((100.0 * dsi.DiskUsedMB) / dsi.DiskSizeMB) : 0);
                            }
                        }
                    }
                    gvMain.DataSource = ds.Tables[0];
                    this.lblStatus.Text = string.Format("{0} rows read.", ds.Tables[0].Rows.Count);
                    // The saved sort is reapplied only if its column still exists; after sorting
                    // by Data Slice ID and switching to "by SPU" that column is gone, and the grid
                    // falls back to Disk Usage % descending.
                    if (sortOrder != SortOrder.None && ds.Tables[0].Columns.IndexOf(sortedColumn.DataPropertyName) > -1)
                    {
                        gvMain.Sort(gvMain.Columns[sortedColumn.Name], sortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                    }
                    else
                    {
                        gvMain.Sort(gvMain.Columns[this.DISKUSAGE.Name], ListSortDirection.Descending);
                    }
                    // Selecting the first hardware ID raises cbxHWID_SelectedIndexChanged only if
                    // the index actually changes, so the explicit BindDetailsGrid below still
                    // refreshes the details tab when it was already 0.
                    if (cbxHWID.Items.Count > 0)
                    {
                        cbxHWID.SelectedIndex = 0;
                    }
                    if (tabMain.SelectedIndex == 1 && cbxHWID.Items.Count > 0)
                    {
                        this.BindDetailsGrid();
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                    MessageBox.Show(MdiParent, string.Format("Unable to read the disk usage information.\r\n\r\nError: {0}", ex.Message),
                        "Error obtaining the data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // No slice data: the grids and both combos are cleared, which makes CheckControls
                // disable copy and export.
                gvMain.DataSource = null;
                cbxDSID.Items.Clear();
                cbxHWID.Items.Clear();
                gvDetails.DataSource = null;
            }
            this.CheckControls();
        }

        /// <summary>
        /// Also wired to the details grid's SelectionChanged, so either grid keeps the menu state
        /// current.
        /// </summary>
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
            if (ActiveGrid != null)
            {
                ActiveGrid.ExportToExcel();
            }
        }

        private void pmnuGridExportCSV_Click(object sender, EventArgs e)
        {
            if (ActiveGrid != null)
            {
                ActiveGrid.ExportToCSV();
            }
        }

        private void cbxDetailsLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindSummaryGrid();
        }

        /// <summary>
        /// The details query runs the first time the details tab is shown; after that the tab keeps
        /// its data until a combo, a double-click or a refresh reloads it.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (gvDetails.DataSource == null && tabMain.SelectedIndex == 1)
            {
                BindDetailsGrid();
            }
            try
            {
                // Errors while writing the row count are swallowed so a tab switch always reaches
                // CheckControls.
                this.lblStatus.Text = string.Format("{0} rows read.", ActiveGrid.RowCount);
            }
            catch
            { }
            this.CheckControls();
        }

        /// <summary>
        /// Returns -1 when nothing is selected or the item is not an int.
        /// </summary>
        private int SelectedHWID
        {
            get
            {
                object o = cbxHWID.SelectedItem;
                if (o is int) return (int)o;
                return -1;
            }
        }

        /// <summary>
        /// Returns -1 at the SPU level (combo hidden) or when "&lt; all &gt;", a string, is
        /// selected; DetailsSQL then adds no data slice filter.
        /// </summary>
        private int SelectedDSID
        {
            get
            {
                if (cbxDSID.Visible)
                {
                    object o = cbxDSID.SelectedItem;
                    if (o is int) return (int)o;
                }
                return -1;
            }
        }

        private void cbxHWID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.ignoreComboChange)
            {
                // RebindDSIDs changes the data slice combo's selection; the flag stops
                // cbxDSID_SelectedIndexChanged from querying too, so the details load only once.
                this.ignoreComboChange = true;
                try
                {
                    RebindDSIDs();
                    BindDetailsGrid();
                }
                finally
                {
                    this.ignoreComboChange = false;
                }
            }
        }

        /// <summary>
        /// Refills the data slice combo with "&lt; all &gt;" followed by the slice IDs of the
        /// selected hardware ID, and selects "&lt; all &gt;".
        /// </summary>
        private void RebindDSIDs()
        {
            this.cbxDSID.Items.Clear();
            if (dataSlices != null && cbxHWID.SelectedIndex > -1)
            {
                cbxDSID.Items.Add("< all >");
                int hId = this.SelectedHWID;
                foreach (int port in dataSlices.Keys)
                {
                    // With hId -1 the first key in dataSlices matches; the break stops after the
                    // one matching hardware ID.
                    if (port == hId || hId == -1)
                    {
                        HWComponents.DataSlicesInfo info = dataSlices[port];
                        foreach (HWComponents.DataSliceInfo dsi in info)
                        {
                            cbxDSID.Items.Add(dsi.DSID);
                        }
                        break;
                    }
                }
                cbxDSID.SelectedItem = "< all >";
            }

        }

        /// <summary>
        /// Builds the details query: per table it sums block and byte counts from
        /// _V_SYS_OBJECT_DSLICE_INFO joined to _v_object_data, adding z.DSID to the select and
        /// GROUP BY only at the data slice level. For hardware 3, "&lt; all &gt;" and top 10 it
        /// ends "WHERE z.HWID = 3", "GROUP BY o.OBJID,o.DBNAME,o.OWNER,o.OBJNAME,z.HWID", "ORDER BY
        /// ALLOCATED_BYTES DESC", "LIMIT 10;".
        /// </summary>
        private string DetailsSQL
        {
            get
            {
                int hw = this.SelectedHWID;
                int dsid = this.SelectedDSID;
                bool detail = cbxDetailsLevel.SelectedIndex == 1;
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(@"
SELECT o.OBJID, o.DBNAME, o.OWNER, o.OBJNAME as TABLENAME, z.HWID,{0}
       sum(z.ALLOCATED_BLOCKS) as ALLOCATED_BLOCKS, sum(z.USED_BLOCKS) as USED_BLOCKS, 
       sum(z.ALLOCATED_BYTES) as ALLOCATED_BYTES, sum(z.USED_BYTES) as USED_BYTES,
			 sum(z.SORTED_BLOCKS) as SORTED_BLOCKS, sum(z.SORTED_BYTES) as SORTED_BYTES
	FROM _V_SYS_OBJECT_DSLICE_INFO z
	JOIN _v_object_data o on o.objid = z.tblid
",
detail ? " z.DSID," : string.Empty);

                // whereFlag decides whether the next filter starts with WHERE or AND.
                bool whereFlag = false;
                List<string> groupBy = new List<string>();
                groupBy.Add("o.OBJID");
                groupBy.Add("o.DBNAME");
                groupBy.Add("o.OWNER");
                groupBy.Add("o.OBJNAME");
                if (hw > -1)
                {
                    if (!whereFlag)
                    {
                        sb.Append(" WHERE ");
                        whereFlag = true;
                    }
                    sb.AppendFormat("z.HWID = {0}", hw).AppendLine();
                    groupBy.Add("z.HWID");
                }

                if (dsid > -1)
                {
                    if (!whereFlag)
                    {
                        sb.Append(" WHERE ");
                        whereFlag = true;
                    }
                    else
                    {
                        sb.Append("   AND ");
                    }
                    sb.AppendFormat("z.DSID = {0}", dsid).AppendLine();
                }

                if (detail)
                {
                    groupBy.Add("z.DSID");
                }

                sb.AppendFormat("GROUP BY {0}", string.Join(",", groupBy.ToArray())).AppendLine();
                sb.Append("ORDER BY ALLOCATED_BYTES DESC").AppendLine();
                // cbxTopN is a drop-down list of "10", "100" and "500", so its text is one of
                // those numbers.
                sb.AppendFormat("LIMIT {0};", this.cbxTopN.Text).AppendLine();
                return sb.ToString();
            }
        }

        /// <summary>
        /// Does nothing unless the details tab is selected; the caller tells the user about errors
        /// by message box and the cursor is restored in finally.
        /// </summary>
        private void BindDetailsGrid()
        {
            if (tabMain.SelectedIndex == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    using (BaseDataProvider conn = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                    {
                        conn.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
                        DataSet resultData = new DataSet();
                        string sql = this.DetailsSQL;
                        conn.FillDataset(sql, CommandType.Text, resultData);
                        if (resultData.Tables.Count > 0)
                        {
                            // The data slice column is shown only at the "by Data Slice" level,
                            // when the query returns DSID; if removed from the grid, it is
                            // inserted again at index 3.
                            DataGridViewColumn dsIdCol = gvDetails.Columns[colDetailsDataSlice.Name];
                            if (dsIdCol != null)
                            {
                                gvDetails.Columns[colDetailsDataSlice.Name].Visible = cbxDetailsLevel.SelectedIndex > 0;
                            }
                            else
                            {
                                if (cbxDetailsLevel.SelectedIndex > 0)
                                {
                                    gvDetails.Columns.Insert(3, colDetailsDataSlice);
                                }
                            }
                            // The previous sort is saved before binding and reapplied afterwards;
                            // without one, the grid sorts by Bytes Used descending, which can
                            // differ from the query's ORDER BY on allocated bytes.
                            DataGridViewColumn sortedColumn = null;
                            SortOrder sortOrder = SortOrder.None;
                            if (gvDetails.SortedColumn != null)
                            {
                                sortedColumn = gvDetails.SortedColumn;
                                sortOrder = gvDetails.SortOrder;
                            }
                            gvDetails.DataSource = resultData.Tables[0];
                            if (sortOrder != SortOrder.None)
                            {
                                gvDetails.Sort(gvDetails.Columns[sortedColumn.Name], sortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
                            }
                            else
                            {
                                dsIdCol = gvDetails.Columns["colDetailsBytesUsed"];
                                if (dsIdCol != null)
                                {
                                    gvDetails.Sort(dsIdCol, ListSortDirection.Descending);
                                }
                            }
                        }
                        else
                        {
                            gvDetails.DataSource = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                    MessageBox.Show(MdiParent, string.Format("Unable to read the details.\r\n\r\nError: {0}", ex.Message),
                        "Error obtaining the data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Guarded so selections made by RebindDSIDs or the summary double-click do not run an
        /// extra query.
        /// </summary>
        private void cbxDSID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreComboChange)
            {
                BindDetailsGrid();
            }
        }

        private void cbxTopN_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreComboChange)
            {
                BindDetailsGrid();
            }
        }

        /// <summary>
        /// Read once per form from a schema helper on the form's connection and reused for the
        /// slice and distribution queries; the form cursor shows busy during the first read.
        /// </summary>
        private VersionInfo Version
        {
            get
            {
                if (this.version == null)
                {
                    Cursor savedCursor = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        using (ISchemaHelper helper = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(connectionString))
                        {
                            this.version = helper.ServerVersion;
                        }
                    }
                    finally
                    {
                        this.Cursor = savedCursor;
                    }
                }
                return this.version;
            }
        }

        /// <summary>
        /// Shows the per-data-slice row distribution of the current details row's table, found by
        /// the OBJID from the hidden first column.
        /// </summary>
        private void pmnuGridShowDistribution_Click(object sender, EventArgs e)
        {
            if (this.ActiveGrid == this.gvDetails && this.gvDetails.CurrentRow != null)
            {
                int objectID = Convert.ToInt32(gvDetails.CurrentRow.Cells[this.colOBJID.Name].Value);
                // Rows whose OBJID converts to 0 or less are ignored.
                if (objectID > 0)
                {
                    string dbName = (string)gvDetails.CurrentRow.Cells[colDetailsDB.Name].Value;
                    string owner = (string)gvDetails.CurrentRow.Cells[colDetailsOwner.Name].Value;
                    string tableName = (string)gvDetails.CurrentRow.Cells[colDetailsTable.Name].Value;
                    string qualifiedName = SqlUtils.GetQualifiedName(owner, tableName, true, isLowerCaseSystem, isCaseSensitiveSystem);

                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        // The table may be in any database, so the helper connects with the row's
                        // database name in place of the form's own.
                        string myConnectionString = DatabaseUtils.ReplaceConnectionStringToken(connectionString, dbToken, dbName);
                        using (ISchemaHelper helper = Utilities.CreateSchemaHelper(myConnectionString))
                        {
                            bool enforcedAllSlices;
                            Dictionary<long, DataSliceCountEntity> dsCounts = helper.GetTableDistribution(
                                objectID,
                                qualifiedName,
                                BaseConfig.Cfg.QueryTimeout,
                                this.Version,
                                out enforcedAllSlices);
                            // A null result shows nothing; a table with zero rows in every data
                            // slice gets a message instead of the distribution dialog.
                            if (dsCounts != null)
                            {
                                bool isEmpty = true;
                                foreach (DataSliceCountEntity ent in dsCounts.Values)
                                {
                                    if (ent.TotalCount > 0)
                                    {
                                        isEmpty = false;
                                        break;
                                    }
                                }
                                if (isEmpty)
                                {
                                    MessageBox.Show(this.MdiParent, "The table is empty.", "Table Empty", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    using (var f = new frmTableDistribution(dsCounts, qualifiedName, enforcedAllSlices, helper.DistributionUnits))
                                    {
                                        f.ShowDialog(this);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        // Errors are logged and reported with the qualified table name; the cursor
                        // is reset in finally.
                        MessageBox.Show(MdiParent.TopLevelControl, string.Format("Unable to obtain the {0} table information from the database.\r\n\r\nPlease make sure the table still exists and you have permissions for selecting from it.", qualifiedName),
                            "Unable to get the information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }

                }
            }
        }

        /// <summary>
        /// Double-clicking a summary row opens the details tab filtered to that row's hardware ID,
        /// and to its data slice at the data slice level.
        /// </summary>
        private void gvMain_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Row index -1 is the header row.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Combo changes below are made with handlers suppressed so the details load happens
            // once.
            ignoreComboChange = true;
            try
            {
                int hwId = Convert.ToInt32(gvMain.Rows[e.RowIndex].Cells[HWID.Name].Value);
                int dsId = -1;
                if (cbxDetailsLevel.SelectedIndex > 0)
                {
                    dsId = Convert.ToInt32(gvMain.Rows[e.RowIndex].Cells[colDSID.Name].Value);
                }
                cbxHWID.SelectedItem = hwId;
                this.RebindDSIDs();
                // A data slice ID of 0 or less selects "< all >" instead.
                if (dsId > 0)
                {
                    cbxDSID.SelectedItem = dsId;
                }
                else
                {
                    cbxDSID.SelectedItem = "< all >";
                }
                // Switching tabs loads details only when the details grid is still empty. When it
                // already has data or the tab was already selected, the new filters must be loaded
                // here.
                bool reload = gvDetails.DataSource != null || tabMain.SelectedIndex == 1;
                tabMain.SelectedIndex = 1;
                if (reload)
                {
                    this.BindDetailsGrid();
                    this.CheckControls();
                }
            }
            finally
            {
                this.ignoreComboChange = false;
            }
        }

        private void frmDiskUsage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Counterpart of the AddWindow call made in the constructor after a successful first
            // load.
            Nordemex.MPP.Common.WindowManager.RemoveWindow(this);
        }
    }
}
