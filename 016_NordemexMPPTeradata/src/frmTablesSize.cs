/*
 * Shows permanent disk space per table on a Teradata server, read from the DBC dictionary views,
 * as a grid and as a tree chart. The data can be narrowed by a database combo and an owner combo.
 * The constructor fills the database combo and then clicks Refresh. Refresh builds the SQL from
 * the IDs selected in the combos, loads the result into a DataTable, and binds it to the grid, the
 * owner combo and the chart, keeping the previous sort and an optional preselected table. The
 * isManualUpdate flag stops combo selection changes from starting a refresh while the combos are
 * being filled in code. If the database list can't be read, a timer closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Charting;

namespace Nordemex.MPP.Teradata
{
    #region Class definition: frmTablesSize
    /// <summary>
    /// Summary description for frmTablesSize.
    /// </summary>
    public class frmTablesSize : System.Windows.Forms.Form
    {
        /// <summary>
        /// Table whose row is made current after a load. It is reset to 0 after every refresh, so
        /// only the first load jumps to it.
        /// </summary>
        private long selectedTableID = 0;
        /// <summary>
        /// Text of the catch-all database item, which has ID 0. It is also the initial selection
        /// when no database is passed in, so "(all)" stays selected unless some database has this
        /// exact name.
        /// </summary>
        private const string AllDBs = " (all) ";

        #region Class Data Members

        Nordemex.MPP.Common.VersionInfo version;
        private string connectionString = string.Empty;
        /// <summary>
        /// While true, the combo SelectedIndexChanged handlers do nothing. It starts true so that
        /// selecting items during construction doesn't query the server before the constructor's
        /// own refresh.
        /// </summary>
        private bool isManualUpdate = true;
        /// <summary>
        /// Filled through the out parameter of GetConnectionStringDBName only when
        /// PopulateDatabases runs with useInitialDB false. The ConnectionString property uses it as
        /// the token to replace.
        /// </summary>
        private string dbToken = string.Empty;
        /// <summary>
        /// This flag and the next one are only passed on to TeradataSchemaHelper.GetDbFilter when
        /// the WHERE conditions are built.
        /// </summary>
        private bool isLowerCaseServer;
        private bool isCaseSensitiveServer = true;

        private string initiallySelectedDB = string.Empty;
        #endregion
        
        #region Windows Controls
        private System.Windows.Forms.ToolStripButton tbtnRefresh;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridWithHeaders;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel lblDatabase;
        private System.Windows.Forms.ToolStripComboBox cbxDatabases;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridCopy;
        private System.Windows.Forms.ContextMenuStrip pmnuGrid;
        private DataGridView gvMain;
        private System.Windows.Forms.Timer tmrClose;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblTotalTableSizeLbl;
        private ToolStripStatusLabel lblTotalTableSize;
        private MenuStrip mnuMain;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem mnuEditCopyNoHeaders;
        private ToolStripMenuItem mnuEditCopy;
        private ToolStripMenuItem pmnuGridExport;
        private ToolStripMenuItem pmnuGridExportExcel;
        private ToolStripMenuItem pmnuGridExportCSV;
        private SaveFileDialog dlgExportExcel;
        private SaveFileDialog dlgExportCSV;
        private ToolStripMenuItem mnuEditExport;
        private ToolStripMenuItem mnuEditExportExcel;
        private ToolStripMenuItem mnuEditExportCSV;
        private TabControl tabMain;
        private TabPage tabSizes;
        private ToolStripLabel lblOwner;
        private ToolStripComboBox cbxOwner;
        private TabPage tabChart;
        private Nordemex.MPP.UI.Charting.ctlTreeChart ctlChart;
        private Label lblTableSizeError;
        private DataGridViewTextBoxColumn colOBJID;
        private DataGridViewTextBoxColumn colOwnerID;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colOwner;
        private DataGridViewTextBoxColumn colSchema;
        private DataGridViewTextBoxColumn colTableSize;
        private DataGridViewTextBoxColumn colDataSkew;
        private DataGridViewTextBoxColumn colUncompressedTableSize;
        private DataGridViewTextBoxColumn colIndexesSize;
        private DataGridViewTextBoxColumn colColumns;
        #endregion

        #endregion
        /// <summary>
        /// Order matters: controls exist only after InitializeComponent. The combos are filled
        /// while isManualUpdate is still true. The first refresh runs only after the flag is
        /// cleared. On failure tmrClose is enabled, so the window closes from the message loop
        /// after construction instead of from inside the constructor.
        /// </summary>
        public frmTablesSize(string connectionString,
            long selectedTableID,
            VersionInfo version,
            bool isLowerCaseServer,
            bool isCaseSensitiveServer, 
            ctlTreeChart.ChartTableInfoDelegate gotoTableDelegate, 
            string selectedDB)
        {
            this.isLowerCaseServer = isLowerCaseServer;
            this.isCaseSensitiveServer = isCaseSensitiveServer;
            //
            // Required for Windows Form Designer support
            this.version = version;
            InitializeComponent();

            this.connectionString = connectionString;
            lblStatus.Text = string.Empty;
            this.selectedTableID = selectedTableID;

            // A null database falls back to the "(all)" item text.
            if (selectedDB == null)
                initiallySelectedDB = AllDBs;
            else
                initiallySelectedDB = selectedDB;

            if (this.PopulateDatabases(true))
            {
                string host = DatabaseUtils.GetConnectionStringHost(connectionString);
                // The designer title is "Table Space ({0})", so the host name from the connection
                // string fills the placeholder.
                this.Text = string.Format(this.Text, host);

                this.gvMain.ClipboardCopyMode = Nordemex.MPP.Common.BaseConfig.Cfg.QACopyWithHeaders ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                this.gvMain.Font = Nordemex.MPP.Common.BaseConfig.Cfg.QAGridFont;

                CheckControls();

                Nordemex.MPP.Common.WindowManager.AddWindow(this);
                // The chart calls back here to get the ID, database and tooltip text of a node;
                // see chart_TableInfoRequied.
                ctlChart.TableInfoRequied += new Nordemex.MPP.UI.Charting.ctlTreeChart.ChartTableInfoDelegate(chart_TableInfoRequied);
                if (gotoTableDelegate != null)
                {
                    ctlChart.GotoTable += gotoTableDelegate;
                }
            }
            else
                tmrClose.Enabled = true;

            // From here on, combo changes trigger a reload. The refresh below runs even when the
            // database list failed to load and the close timer is already set.
            isManualUpdate = false;
            try{
                // PerformClick runs tbtnRefresh_Click synchronously. FillTableSizes handles its
                // own query errors, so this catch sees only errors that escape the refresh.
                tbtnRefresh.PerformClick();
            }
            catch(Exception ex){
                Nordemex.MPP.Common.Utilities.ShowError("Error reading storage information",ex.Message);
                tmrClose.Enabled = true;
            }
        }

        #region Private Members
        /// <summary>
        /// Answers a chart node by looking it up in the grid's DataTable with DataTable.Select. A
        /// node with a database but no table name is a database node and is matched on the db
        /// column. Any other node is matched on Table and Owner, and on db too when it is known.
        /// The first matching row supplies the values. A database node always gets empty Info, and
        /// so does a node with no matching row.
        /// </summary>
        void chart_TableInfoRequied(object sender, ctlTreeChart.ChartTableInfoEventArgs args)
        {
            args.Info = string.Empty;
            if (gvMain.DataSource != null)
            {
                DataTable table = gvMain.DataSource as DataTable;
                // For example, TableName "" with TableDB "SALES" is a database node. TableName
                // "ORDERS" is a table node whatever TableDB holds.
                bool isDB = string.IsNullOrEmpty(args.TableName) && !string.IsNullOrEmpty(args.TableDB);
                string filter = string.Empty;
                if (isDB)
                    filter = string.Format("db = '{0}'", 
                        SqlUtils.DoubleStringQuotes(args.TableDB));
                else
                {
                    // The chart's TableSchema is compared with the Owner column (creator name).
                    // DoubleStringQuotes doubles single quotes so a name like O'Hara becomes
                    // 'O''Hara' inside the filter literal.
                    filter = string.Format("Table = '{0}' and Owner = '{1}'", 
                        SqlUtils.DoubleStringQuotes(args.TableName),
                        SqlUtils.DoubleStringQuotes(args.TableSchema));

                    if (!string.IsNullOrEmpty(args.TableDB))
                        filter += string.Format(" and db = '{0}'", SqlUtils.DoubleStringQuotes(args.TableDB));
                }

                DataRow[] rows = table.Select(filter);
                if (rows.Length > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    if (!isDB)
                    {
                        // "Object ID" is the numeric column added in FillTableSizes; 0 is returned
                        // when it can't be read.
                        args.TableID = DatabaseUtils.GetLong(rows[0], "Object ID", 0L);
                        if (string.IsNullOrEmpty(args.TableDB))
                            args.TableDB = DatabaseUtils.GetString(rows[0], "DB", string.Empty);
                        // Each line starts with AppendLine, so Info begins with a line break
                        // whenever any detail is present. Skew is shown with five decimals, e.g.
                        // 0.2 becomes "0.20000".
                        if (!rows[0].IsNull("Skew"))
                            sb.AppendLine().AppendFormat("Skew: {0}", Convert.ToDouble(rows[0]["Skew"]).ToString("N5"));
                        if (!rows[0].IsNull("# Columns"))
                            sb.AppendLine().AppendFormat("Columns: {0}", Convert.ToInt32(rows[0]["# Columns"]).ToString("N0"));
                        if (!rows[0].IsNull("Owner"))
                            sb.AppendLine().AppendFormat("Owner: {0}", rows[0]["Owner"]);
                    }

                    args.Info = sb.ToString();
                }
            }
        }
        /// <summary>
        /// Fills cbxDatabases with the "(all)" item and every database whose AcceptsConnections is
        /// true, then selects the database named defaultDB, or "(all)" when no name matches. It
        /// returns true when the schema helper gave a non-null list, even an empty one. It returns
        /// false after logging and showing the error when the call throws. Items are added without
        /// clearing the combo first.
        /// </summary>
        private bool PopulateDatabases(bool useInitialDB)
        {
            bool res = false;
            Cursor.Current = Cursors.WaitCursor;
            lblStatus.Text = "Reading a list of databases...";
            this.statusStrip1.Refresh();
            try
            {
              // With useInitialDB, the name handed to the constructor is used; otherwise the
              // database named in the connection string is used, which also captures dbToken.
              string defaultDB = useInitialDB ? this.initiallySelectedDB : DatabaseUtils.GetConnectionStringDBName(connectionString, out dbToken);
                List<Nordemex.MPP.Common.SchemaEntities.DatabaseInfo> dbs = null;
                try
                {
                    using (ISchemaHelper helper = Utilities.CreateSchemaHelper(this.connectionString))
                    {
                        dbs = helper.GetDatabases(string.Empty);
                    }
                    res = (dbs != null);
                }
                catch (Exception ex)
                {
                    Utilities.Log.error((ex));
                    MessageBox.Show(this, ex.Message, "Error reading list of databases", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Checking res first keeps dbs.Count from running on a null list.
                if (res && dbs.Count > 0)
                {
                    //populate database combo
                    ComboItem allDBs = new ComboItem(0, frmTablesSize.AllDBs);
                    cbxDatabases.Items.Add(allDBs);

                    ComboItem curDB;
                    foreach (Nordemex.MPP.Common.SchemaEntities.DatabaseInfo d in dbs)
                    {
                        if (d.AcceptsConnections)
                        {
                            curDB = new ComboItem(d.ID, d.Name);
                            this.cbxDatabases.Items.Add(curDB);
                            // The name match ignores case. The matched item replaces the "(all)"
                            // item as the one to select.
                            if (string.Compare(d.Name, defaultDB, true) == 0)
                                allDBs = curDB;
                        }
                    }

                    if (allDBs != null)
                    {
                        // SelectedItem matches through ComboItem.Equals, so by ID. The combo is
                        // Sorted, so position doesn't follow insertion order.
                        cbxDatabases.SelectedItem = allDBs;
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return res;
        }

        /// <summary>
        /// toolStrip1 is hidden, so its Refresh button and combos appear only while merged into the
        /// strip named "toolStripApplicationMain" on activation.
        /// </summary>
        private void frmTablesSize_Activated(object sender, System.EventArgs e)
        {
            ToolStripManager.Merge(this.toolStrip1, "toolStripApplicationMain");
        }

        /// <summary>
        /// Takes the merged items back out when another window becomes active.
        /// </summary>
        private void frmTablesSize_Deactivate(object sender, System.EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        /// <summary>
        /// Pairs with AddWindow in the constructor. It runs on every close, including one started
        /// by tmrClose when AddWindow was never called.
        /// </summary>
        private void frmTablesSize_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Nordemex.MPP.Common.WindowManager.RemoveWindow(this);
        }
        /// <summary>
        /// The timer is stopped first so Close runs only once.
        /// </summary>
        private void tmrClose_Tick(object sender, System.EventArgs e)
        {
            this.tmrClose.Enabled = false;
            this.Close();

        }
        #region Utilities
        /// <summary>
        /// Index 1 is the Chart tab, which has no grid. Returning null there makes copy and export
        /// do nothing and CheckControls disable them.
        /// </summary>
        private DataGridView ActiveGrid
        {
            get
            {
                int idx = this.tabMain.SelectedIndex;
                if (idx == 1)
                    return null;//chart;
                else
                    return this.gvMain;
            }
        }
        /// <summary>
        /// Puts the database combo's displayed text in place of dbToken. When "(all)" is selected,
        /// that text is " (all) ".
        /// </summary>
        private string ConnectionString
        {
            get
            {
                return DatabaseUtils.ReplaceConnectionStringToken(this.connectionString, dbToken, cbxDatabases.Text);
            }
        }
        
        /// <summary>
        /// Copy items need at least one selected row. Export items need a bound DataTable with at
        /// least one row. The Edit menu items mirror the context menu items.
        /// </summary>
        private void CheckControls()
        {
            bool hasData = ActiveGrid != null && ActiveGrid.DataSource != null;
            if (hasData && ActiveGrid != null && ActiveGrid.DataSource is DataTable)
            {
                hasData = ((ActiveGrid.DataSource as DataTable).Rows.Count > 0);
            }
            int cnt = hasData ? ActiveGrid.SelectedRows.Count : 0;

            this.pmnuGridCopy.Enabled = (cnt > 0);
            this.pmnuGridWithHeaders.Enabled = (cnt > 0);
            this.mnuEditCopy.Enabled = pmnuGridWithHeaders.Enabled;
            this.mnuEditCopyNoHeaders.Enabled = pmnuGridCopy.Enabled;
            this.pmnuGridExportExcel.Enabled = hasData;
            this.pmnuGridExportCSV.Enabled = hasData;
            this.mnuEditExportExcel.Enabled = this.pmnuGridExportExcel.Enabled;
            this.mnuEditExportCSV.Enabled = this.pmnuGridExportCSV.Enabled;
        }
        
        /// <summary>
        /// WHERE condition on s.DatabaseId for the selected database. The ID is 0 for "(all)" and
        /// -1 when nothing is selected, and GetDbFilter decides what those produce. addAnd is false
        /// because each filter fills its own placeholder in TableSizesSQL.
        /// </summary>
        private string GetDBFilter(bool addAnd)
        {
            long id = this.SelectedDBID;
            return (TeradataSchemaHelper.GetDbFilter(id, "DatabaseId", "s", addAnd, this.isLowerCaseServer, this.isCaseSensitiveServer));
        }
        /// <summary>
        /// Same as GetDBFilter, but on the creator ID t.CreateUID for the selected owner.
        /// </summary>
        private string GetOwnerFilter(bool addAnd)
        {
            long id = this.SelectedOwnerID;
            return (TeradataSchemaHelper.GetDbFilter(id, "CreateUID", "t", addAnd, this.isLowerCaseServer, this.isCaseSensitiveServer));
        }

        #region ComboItem class
        /// <summary>
        /// Combo entry pairing an ID with display text. Equality and hash use only the ID, so
        /// Items.Contains and SelectedItem treat two entries with the same ID as the same item
        /// whatever their names.
        /// </summary>
        private class ComboItem
        {
            public long ID { get; set; }
            public string Name { get; set; }
            public ComboItem(long id, string name)
            {
                this.ID = id;
                this.Name = name;
            }
            public override string ToString()
            {
                return Name;
            }
            public override int GetHashCode()
            {
                return this.ID.GetHashCode();
            }
            public override bool Equals(object obj)
            {
                return obj != null && obj is ComboItem && (obj as ComboItem).ID == this.ID;
            }
        }
        #endregion
        /// <summary>
        /// Returns the ComboItem ID of the selection, or -1 when nothing or a non-ComboItem is
        /// selected.
        /// </summary>
        private long GetComboID(ToolStripComboBox cbx)
        {
            if (cbx.SelectedIndex > -1 && cbx.Items[cbx.SelectedIndex] != null && cbx.Items[cbx.SelectedIndex] is ComboItem)
                return (cbx.Items[cbx.SelectedIndex] as ComboItem).ID;
            else
                return -1;
        }
        private long SelectedDBID
        {
            get { return GetComboID(this.cbxDatabases); }
        }
        private long SelectedOwnerID
        {
            get { return GetComboID(this.cbxOwner); }
        }

        #endregion

        #region Dynamic SQL
        /// <summary>
        /// Query for the grid. It first aggregates the per-AMP CurrentPermSpace rows of
        /// DBC.DataBaseSpace per table into sum, min and max, then joins a per-table field count
        /// from DBC.TVFields, the table name and creator from DBC.TVM, and the database name from
        /// DBC.Dbase. The inner joins drop tables with no field rows. Skew is (max-min)/max, e.g.
        /// max 100 and min 80 gives 0.2, and it is 0 when either value is 0. The database filter
        /// goes inside the aggregation and the owner filter after the joins. Rows are ordered by
        /// Table, then Owner. "Permanent" keeps raw bytes as BIGINT for totals and the chart.
        /// </summary>
        private string TableSizesSQL
        {
            get
            {
                string sql = string.Format(
                    @"
select d.DatabaseName as ""DB"",
       t.CreatorName as ""Owner"",
       t.TVMName as ""Table"",
       sg.PermSpace / 1024 / 1024 as ""Permanent MB"",
       sg.MinPermSpace / 1024 / 1024 as ""Min/AMP MB"",
       sg.MaxPermSpace / 1024 / 1024 as ""Max/AMP MB"",
       case
         when sg.MinPermSpace > 0 AND sg.MaxPermSpace > 0 then
            (sg.MaxPermSpace - sg.MinPermSpace) / sg.MaxPermSpace
         else 0
       end as ""Skew"",
       fc.ColCount as ""# Columns"",
       sg.TableId as ""Table ID"",
       t.CreateUID as ""Owner ID"",
       cast(sg.PermSpace as BIGINT) as ""Permanent""
  from 
  (
    select s.DatabaseId,
           s.TableId,
           sum(s.CurrentPermSpace) as PermSpace,
           min(s.CurrentPermSpace) as MinPermSpace,
           max(s.CurrentPermSpace) as MaxPermSpace
  from DBC.DataBaseSpace s
{0}
 group by s.DatabaseId, s.TableId
  ) sg
  join
  (
    select f.DatabaseId,
           f.TableId,
           count(f.FieldId) as ColCount
  from DBC.TVFields f
 group by f.DatabaseId, f.TableId
  ) fc on fc.DatabaseId = sg.DatabaseId and fc.TableId = sg.TableId
  join DBC.TVM t on t.DatabaseId = sg.DatabaseId and t.TVMId = sg.TableId
  join DBC.Dbase d on d.DatabaseId = sg.DatabaseId
{1}
 order by 3, 2",
                    this.GetDBFilter(false),
                    this.GetOwnerFilter(false));

return sql;
            }
        }
        #endregion

        #region UI event handlers
        /// <summary>
        /// The finally block runs even when loading fails. It clears selectedTableID so later
        /// refreshes don't jump back to that table, and it reports the grid row count, which is 0
        /// after a failure because FillTableSizes unbinds the grid first.
        /// </summary>
        private void tbtnRefresh_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            lblStatus.Text = "Refreshing...";
            try
            {
                this.statusStrip1.Refresh();
                this.FillTableSizes();
            }
            finally
            {
                this.selectedTableID = 0;
                lblStatus.Text = string.Format("{0} rows read.", gvMain.Rows.Count);

                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// The first call adds and selects the "(all)" owner with ID 0. isManualUpdate is forced
        /// true around that selection because this runs inside a refresh, and the handler would
        /// otherwise start another one. Owners from the rows are then added, deduplicated by ID
        /// through ComboItem.Equals. Entries are never removed, so owners from earlier loads stay
        /// listed.
        /// </summary>
        private void PopulateOwnersCombo(DataTable table)
        {
            // OWNER
            if (cbxOwner.Items.Count == 0)
            {
                cbxOwner.Items.Add(new ComboItem(0, "(all)"));
                bool isManual = isManualUpdate;
                isManualUpdate = true;
                cbxOwner.SelectedIndex = 0;
                isManualUpdate = isManual;
            }
            if (table != null)
            {
                foreach (DataRow r in table.Rows)
                {
                    long id = DatabaseUtils.GetLongFromBytes(r, "Owner ID", -1);
                    ComboItem item = new ComboItem(id, (string)r["Owner"]);

                    if (!this.cbxOwner.Items.Contains(item))
                        this.cbxOwner.Items.Add(item);
                }
            }
        }
        #endregion
        #region Populate Grid Methods

        /// <summary>
        /// Reloads the grid and chart from TableSizesSQL using the connection for the selected
        /// database. Any failure is logged, shown in a dialog and written to the red label on the
        /// Table Size tab, leaving the grid empty.
        /// </summary>
        private void FillTableSizes()
        {
            // Unbinding first means a failed query leaves an empty grid rather than the previous
            // results.
            this.gvMain.DataSource = null; // clear the grid
            lblTableSizeError.Visible = false;

            try
            {
                using (BaseDataProvider sqlHelper = Utilities.CreateDataProvider(this.ConnectionString, Utilities.Log))
                {
                    sqlHelper.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

                    DataSet dataset = new DataSet();
                    sqlHelper.FillDataset(this.TableSizesSQL, CommandType.Text, dataset, -1, null);

                    System.Data.DataRow selectedRow = null;
                    if (dataset.Tables.Count > 0)
                    {
                        // Adds a numeric "Object ID" beside the "Table ID" value, converted with
                        // GetLongFromBytes (-1 when unreadable). The info lookup and the chart key
                        // on this column. Load mode is on while the values are filled in.
                        dataset.Tables[0].BeginLoadData();
                        dataset.Tables[0].Columns.Add("Object ID", typeof(long));
                        foreach (DataRow r in dataset.Tables[0].Rows)
                        {
                            long curId = DatabaseUtils.GetLongFromBytes(r, "Table ID", -1);
                            r["Object ID"] = curId;
                            if (curId == this.selectedTableID)
                            {
                                selectedRow = r;
                            }
                        }
                        dataset.Tables[0].EndLoadData();
                        // Commits the filled-in values so the rows are unchanged when they are
                        // bound.
                        dataset.AcceptChanges();

                        //keep sort order
                        DataGridViewColumn sortedColumn = null;
                        // The sort is read before rebinding because binding a new DataSource drops
                        // it.
                        SortOrder sortedOrder = SortOrder.None;
                        if (this.gvMain.SortedColumn != null)
                        {
                            sortedColumn = this.gvMain.SortedColumn;
                            sortedOrder = this.gvMain.SortOrder;
                        }

                        // Only the designer columns are shown, bound by DataPropertyName, so extra
                        // query columns such as "Permanent" stay hidden.
                        this.gvMain.AutoGenerateColumns = false;
                        this.gvMain.DataSource = dataset.Tables[0];

                        PopulateOwnersCombo(dataset.Tables[0]);
                        //reset the current row if any
                        if (this.selectedTableID > 0 && selectedRow != null)
                        {
                            foreach (DataGridViewRow r in this.gvMain.Rows)
                            {
                                if (((r.DataBoundItem as DataRowView).Row) == selectedRow)
                                {
                                    // Cell 2 is the Table column. Columns 0 and 1 are hidden, and
                                    // a hidden cell can't be made current.
                                    gvMain.CurrentCell = r.Cells[2];
                                    break;
                                }
                            }
                        }

                        // The sort is reapplied by column name to the column of the new binding.
                        if (sortedOrder != System.Windows.Forms.SortOrder.None)
                            this.gvMain.Sort(this.gvMain.Columns[sortedColumn.Name], sortedOrder == System.Windows.Forms.SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);

                        // The "DB" column is passed only when a specific database is selected (ID
                        // > 0); with "(all)" an empty name is passed. Rows are keyed by "Object
                        // ID", labelled by Owner and Table, and sized by "Permanent" bytes.
                        this.ctlChart.SetDiskSizesData(dataset.Tables[0], 
                            this.SelectedDBID > 0 ? "DB" : string.Empty,
                            "Object ID",
                            "Owner",
                            "Table",
                            "Permanent");
                    }
                }
                UpdateTableSizesStatus();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
                lblTableSizeError.Text = ex.Message;
                lblTableSizeError.Visible = true;

            }

        }

        /// <summary>
        /// Sums "Permanent" bytes over all rows. Null cells become an empty string, which converts
        /// to 0. For example, 1048576 and 2097152 give "3,145,728" followed by the human-readable
        /// size from GetHumanReadableSize. It expects the grid to be bound to a DataTable.
        /// </summary>
        private void UpdateTableSizesStatus()
        {
            lblTotalTableSize.Text = string.Empty;
            long totalSize = 0;
            DataTable table = gvMain.DataSource as DataTable;
            foreach (DataRow r in table.Rows)
            {
                totalSize += StringUtils.StrToLong(StringUtils.Coalesce(r["Permanent"], string.Empty).ToString(), 0);

            }
            lblTotalTableSize.Text = string.Format("{0} ({1})", totalSize.ToString("N0"),
                StringUtils.GetHumanReadableSize(Convert.ToDecimal(totalSize)));
        }

        #endregion

        #region Event Handlers


        /// <summary>
        /// A new database clears the grid and the chart before reloading, so neither shows the
        /// previous database's data if the query fails. It is skipped while isManualUpdate is true.
        /// </summary>
        private void cbxDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {


            if (!isManualUpdate)
            {
                this.gvMain.DataSource = null;
                this.ctlChart.SetDiskSizesData(null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                tbtnRefresh.PerformClick();
            }
        }

        /// <summary>
        /// Copy items depend on the selected row count, so menu states are rechecked on every
        /// selection change.
        /// </summary>
        private void gvMain_SelectionChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// The Edit menu's "Copy without Headers" item shares this handler.
        /// </summary>
        private void pmnuGridCopy_Click(object sender, EventArgs e)
        {
            DataGridView g = this.ActiveGrid;
            if (g != null && g.DataSource != null)
                Nordemex.MPP.UI.GridUtils.CopyGridData(this, g, false);
        }

        private void pmnuGridWithHeaders_Click(object sender, EventArgs e)
        {
            DataGridView g = this.ActiveGrid;
            if (g != null && g.DataSource != null)
                Nordemex.MPP.UI.GridUtils.CopyGridData(this, g, true);
        }

        /// <summary>
        /// The Edit menu's Excel item shares this handler. The save dialog opens only when a grid
        /// with data is active.
        /// </summary>
        private void pmnuGridExportExcel_Click(object sender, EventArgs e)
        {
            DataGridView g = this.ActiveGrid;
            if (g != null && g.DataSource != null && dlgExportExcel.ShowDialog(this) == DialogResult.OK)
            {
                UI.GridUtils.ExportToExcel(g, dlgExportExcel.FileName, this);
            }
        }

        private void pmnuGridExportCSV_Click(object sender, EventArgs e)
        {
            DataGridView g = this.ActiveGrid;
            if (g != null && g.DataSource != null && dlgExportCSV.ShowDialog(this) == DialogResult.OK)
            {
                UI.GridUtils.ExportToCsv(g, dlgExportCSV.FileName, this);
            }
        }

        /// <summary>
        /// Each tab loads data only when its view is empty. Refresh fills both the grid and the
        /// chart, so the first visit covers both. Menus are rechecked because ActiveGrid depends on
        /// the tab.
        /// </summary>
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tabMain.SelectedIndex)
            {
                case 0://sizes
                    if (gvMain.DataSource == null)
                        this.tbtnRefresh.PerformClick();
                    break;
                case 1://chart
                    if (!this.ctlChart.HasDatasource)
                        this.tbtnRefresh.PerformClick();
                    break;
            }

            this.CheckControls();
        }

        /// <summary>
        /// Same as the database combo: changing the owner clears both views and reloads with the
        /// new CreateUID filter, unless isManualUpdate is set.
        /// </summary>
        private void cbxOwner_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!isManualUpdate)
            {
                this.gvMain.DataSource = null;
                this.ctlChart.SetDiskSizesData(null, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
                tbtnRefresh.PerformClick();
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the context menu and the close timer. Controls on the
            // form are released by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablesSize));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.lblDatabase = new System.Windows.Forms.ToolStripLabel();
            this.cbxDatabases = new System.Windows.Forms.ToolStripComboBox();
            this.lblOwner = new System.Windows.Forms.ToolStripLabel();
            this.cbxOwner = new System.Windows.Forms.ToolStripComboBox();
            this.pmnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuGridCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridExport = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.gvMain = new System.Windows.Forms.DataGridView();
            this.colOBJID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOwnerID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSchema = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataSkew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUncompressedTableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIndexesSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColumns = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTotalTableSizeLbl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblTotalTableSize = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopyNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgExportExcel = new System.Windows.Forms.SaveFileDialog();
            this.dlgExportCSV = new System.Windows.Forms.SaveFileDialog();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabSizes = new System.Windows.Forms.TabPage();
            this.lblTableSizeError = new System.Windows.Forms.Label();
            this.tabChart = new System.Windows.Forms.TabPage();
            this.ctlChart = new Nordemex.MPP.UI.Charting.ctlTreeChart();
            this.toolStrip1.SuspendLayout();
            this.pmnuGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabSizes.SuspendLayout();
            this.tabChart.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.lblDatabase,
            this.cbxDatabases,
            this.lblOwner,
            this.cbxOwner});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(692, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // tbtnRefresh
            // 
            this.tbtnRefresh.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Refresh;
            this.tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnRefresh.Name = "tbtnRefresh";
            this.tbtnRefresh.Size = new System.Drawing.Size(66, 22);
            this.tbtnRefresh.Text = "Refresh";
            this.tbtnRefresh.Click += new System.EventHandler(this.tbtnRefresh_Click);
            // 
            // lblDatabase
            // 
            this.lblDatabase.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Database;
            this.lblDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDatabase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblDatabase.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.lblDatabase.Margin = new System.Windows.Forms.Padding(30, 1, 0, 2);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(41, 22);
            this.lblDatabase.Text = "DB:";
            this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // cbxDatabases
            // 
            this.cbxDatabases.DropDownHeight = 400;
            this.cbxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDatabases.DropDownWidth = 500;
            this.cbxDatabases.IntegralHeight = false;
            this.cbxDatabases.Name = "cbxDatabases";
            this.cbxDatabases.Size = new System.Drawing.Size(250, 25);
            this.cbxDatabases.Sorted = true;
            this.cbxDatabases.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
            // 
            // lblOwner
            // 
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(54, 22);
            this.lblOwner.Text = "   Owner:";
            // 
            // cbxOwner
            // 
            this.cbxOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOwner.Name = "cbxOwner";
            this.cbxOwner.Size = new System.Drawing.Size(121, 25);
            this.cbxOwner.Sorted = true;
            this.cbxOwner.SelectedIndexChanged += new System.EventHandler(this.cbxOwner_SelectedIndexChanged);
            // 
            // pmnuGrid
            // 
            this.pmnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridCopy,
            this.pmnuGridWithHeaders,
            this.pmnuGridExport});
            this.pmnuGrid.Name = "pmnuGrid";
            this.pmnuGrid.Size = new System.Drawing.Size(193, 70);
            // 
            // pmnuGridCopy
            // 
            this.pmnuGridCopy.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
            this.pmnuGridCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pmnuGridCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.pmnuGridCopy.Name = "pmnuGridCopy";
            this.pmnuGridCopy.Size = new System.Drawing.Size(192, 22);
            this.pmnuGridCopy.Text = "&Copy without Headers";
            this.pmnuGridCopy.Click += new System.EventHandler(this.pmnuGridCopy_Click);
            // 
            // pmnuGridWithHeaders
            // 
            this.pmnuGridWithHeaders.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
            this.pmnuGridWithHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pmnuGridWithHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.pmnuGridWithHeaders.Name = "pmnuGridWithHeaders";
            this.pmnuGridWithHeaders.Size = new System.Drawing.Size(192, 22);
            this.pmnuGridWithHeaders.Text = "Copy with &Headers";
            this.pmnuGridWithHeaders.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
            // 
            // pmnuGridExport
            // 
            this.pmnuGridExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridExportExcel,
            this.pmnuGridExportCSV});
            this.pmnuGridExport.Name = "pmnuGridExport";
            this.pmnuGridExport.Size = new System.Drawing.Size(192, 22);
            this.pmnuGridExport.Text = "&Export";
            // 
            // pmnuGridExportExcel
            // 
            this.pmnuGridExportExcel.Name = "pmnuGridExportExcel";
            this.pmnuGridExportExcel.Size = new System.Drawing.Size(214, 22);
            this.pmnuGridExportExcel.Text = "To &Excel-2003 XML Format";
            this.pmnuGridExportExcel.Click += new System.EventHandler(this.pmnuGridExportExcel_Click);
            // 
            // pmnuGridExportCSV
            // 
            this.pmnuGridExportCSV.Name = "pmnuGridExportCSV";
            this.pmnuGridExportCSV.Size = new System.Drawing.Size(214, 22);
            this.pmnuGridExportCSV.Text = "To &CSV";
            this.pmnuGridExportCSV.Click += new System.EventHandler(this.pmnuGridExportCSV_Click);
            // 
            // gvMain
            // 
            this.gvMain.AllowUserToAddRows = false;
            this.gvMain.AllowUserToDeleteRows = false;
            this.gvMain.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gvMain.CausesValidation = false;
            this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOBJID,
            this.colOwnerID,
            this.colName,
            this.colOwner,
            this.colSchema,
            this.colTableSize,
            this.colDataSkew,
            this.colUncompressedTableSize,
            this.colIndexesSize,
            this.colColumns});
            this.gvMain.ContextMenuStrip = this.pmnuGrid;
            this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gvMain.Location = new System.Drawing.Point(3, 3);
            this.gvMain.Name = "gvMain";
            this.gvMain.ReadOnly = true;
            this.gvMain.RowHeadersWidth = 24;
            this.gvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvMain.ShowCellErrors = false;
            this.gvMain.ShowRowErrors = false;
            this.gvMain.Size = new System.Drawing.Size(678, 312);
            this.gvMain.TabIndex = 0;
            this.gvMain.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
            // 
            // colOBJID
            // 
            this.colOBJID.DataPropertyName = "Table ID";
            this.colOBJID.HeaderText = "OBJID";
            this.colOBJID.Name = "colOBJID";
            this.colOBJID.ReadOnly = true;
            this.colOBJID.Visible = false;
            // 
            // colOwnerID
            // 
            this.colOwnerID.DataPropertyName = "Owner ID";
            this.colOwnerID.HeaderText = "Owner ID";
            this.colOwnerID.Name = "colOwnerID";
            this.colOwnerID.ReadOnly = true;
            this.colOwnerID.Visible = false;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colName.DataPropertyName = "Table";
            this.colName.HeaderText = "Table";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 59;
            // 
            // colOwner
            // 
            this.colOwner.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colOwner.DataPropertyName = "Owner";
            this.colOwner.HeaderText = "Owner";
            this.colOwner.Name = "colOwner";
            this.colOwner.ReadOnly = true;
            this.colOwner.Width = 63;
            // 
            // colSchema
            // 
            this.colSchema.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSchema.DataPropertyName = "DB";
            this.colSchema.HeaderText = "DB";
            this.colSchema.Name = "colSchema";
            this.colSchema.ReadOnly = true;
            this.colSchema.Width = 47;
            // 
            // colTableSize
            // 
            this.colTableSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTableSize.DataPropertyName = "Permanent MB";
            dataGridViewCellStyle1.Format = "N4";
            this.colTableSize.DefaultCellStyle = dataGridViewCellStyle1;
            this.colTableSize.HeaderText = "Permanent MB";
            this.colTableSize.Name = "colTableSize";
            this.colTableSize.ReadOnly = true;
            this.colTableSize.Width = 102;
            // 
            // colDataSkew
            // 
            this.colDataSkew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDataSkew.DataPropertyName = "Skew";
            dataGridViewCellStyle2.Format = "N4";
            this.colDataSkew.DefaultCellStyle = dataGridViewCellStyle2;
            this.colDataSkew.HeaderText = "Data Skew";
            this.colDataSkew.Name = "colDataSkew";
            this.colDataSkew.ReadOnly = true;
            this.colDataSkew.Width = 85;
            // 
            // colUncompressedTableSize
            // 
            this.colUncompressedTableSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUncompressedTableSize.DataPropertyName = "Min/AMP MB";
            dataGridViewCellStyle3.Format = "N4";
            this.colUncompressedTableSize.DefaultCellStyle = dataGridViewCellStyle3;
            this.colUncompressedTableSize.HeaderText = "Min/AMP MB";
            this.colUncompressedTableSize.Name = "colUncompressedTableSize";
            this.colUncompressedTableSize.ReadOnly = true;
            this.colUncompressedTableSize.Width = 96;
            // 
            // colIndexesSize
            // 
            this.colIndexesSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colIndexesSize.DataPropertyName = "Max/AMP MB";
            dataGridViewCellStyle4.Format = "N4";
            this.colIndexesSize.DefaultCellStyle = dataGridViewCellStyle4;
            this.colIndexesSize.HeaderText = "Max/AMP MB";
            this.colIndexesSize.Name = "colIndexesSize";
            this.colIndexesSize.ReadOnly = true;
            this.colIndexesSize.Width = 99;
            // 
            // colColumns
            // 
            this.colColumns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colColumns.DataPropertyName = "# Columns";
            this.colColumns.HeaderText = "#Columns";
            this.colColumns.Name = "colColumns";
            this.colColumns.ReadOnly = true;
            this.colColumns.Width = 79;
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblTotalTableSizeLbl,
            this.lblTotalTableSize});
            this.statusStrip1.Location = new System.Drawing.Point(0, 344);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(692, 22);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(10, 17);
            this.lblStatus.Text = ".";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalTableSizeLbl
            // 
            this.lblTotalTableSizeLbl.Name = "lblTotalTableSizeLbl";
            this.lblTotalTableSizeLbl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTotalTableSizeLbl.Size = new System.Drawing.Size(70, 17);
            this.lblTotalTableSizeLbl.Text = "Total Size:";
            this.lblTotalTableSizeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotalTableSize
            // 
            this.lblTotalTableSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTotalTableSize.Name = "lblTotalTableSize";
            this.lblTotalTableSize.Size = new System.Drawing.Size(14, 17);
            this.lblTotalTableSize.Text = "0";
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(692, 24);
            this.mnuMain.TabIndex = 13;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.Visible = false;
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopyNoHeaders,
            this.mnuEditCopy,
            this.mnuEditExport});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.editToolStripMenuItem.MergeIndex = 2;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // mnuEditCopyNoHeaders
            // 
            this.mnuEditCopyNoHeaders.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
            this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
            this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
            this.mnuEditCopyNoHeaders.Click += new System.EventHandler(this.pmnuGridCopy_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
            this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopy.Text = "Copy with &Headers";
            this.mnuEditCopy.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
            // 
            // mnuEditExport
            // 
            this.mnuEditExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditExportExcel,
            this.mnuEditExportCSV});
            this.mnuEditExport.Name = "mnuEditExport";
            this.mnuEditExport.Size = new System.Drawing.Size(192, 22);
            this.mnuEditExport.Text = "&Export";
            // 
            // mnuEditExportExcel
            // 
            this.mnuEditExportExcel.Name = "mnuEditExportExcel";
            this.mnuEditExportExcel.Size = new System.Drawing.Size(214, 22);
            this.mnuEditExportExcel.Text = "To &Excel-2003 XML Format";
            this.mnuEditExportExcel.Click += new System.EventHandler(this.pmnuGridExportExcel_Click);
            // 
            // mnuEditExportCSV
            // 
            this.mnuEditExportCSV.Name = "mnuEditExportCSV";
            this.mnuEditExportCSV.Size = new System.Drawing.Size(214, 22);
            this.mnuEditExportCSV.Text = "To &CSV";
            this.mnuEditExportCSV.Click += new System.EventHandler(this.pmnuGridExportCSV_Click);
            // 
            // dlgExportExcel
            // 
            this.dlgExportExcel.DefaultExt = "xls";
            this.dlgExportExcel.FileName = "Noname";
            this.dlgExportExcel.Filter = "MS Excel Files|*.xls|All Files|*.*";
            this.dlgExportExcel.Title = "Export to MS Excel XML format";
            // 
            // dlgExportCSV
            // 
            this.dlgExportCSV.DefaultExt = "csv";
            this.dlgExportCSV.FileName = "Noname";
            this.dlgExportCSV.Filter = "Comma Separated Value Files|*.csv|All Files|*.*";
            this.dlgExportCSV.Title = "Export to CSV format";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabSizes);
            this.tabMain.Controls.Add(this.tabChart);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(692, 344);
            this.tabMain.TabIndex = 14;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabSizes
            // 
            this.tabSizes.Controls.Add(this.lblTableSizeError);
            this.tabSizes.Controls.Add(this.gvMain);
            this.tabSizes.Location = new System.Drawing.Point(4, 22);
            this.tabSizes.Name = "tabSizes";
            this.tabSizes.Padding = new System.Windows.Forms.Padding(3);
            this.tabSizes.Size = new System.Drawing.Size(684, 318);
            this.tabSizes.TabIndex = 0;
            this.tabSizes.Text = "Table Size";
            this.tabSizes.UseVisualStyleBackColor = true;
            // 
            // lblTableSizeError
            // 
            this.lblTableSizeError.AutoSize = true;
            this.lblTableSizeError.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTableSizeError.Location = new System.Drawing.Point(27, 54);
            this.lblTableSizeError.Name = "lblTableSizeError";
            this.lblTableSizeError.Size = new System.Drawing.Size(35, 13);
            this.lblTableSizeError.TabIndex = 1;
            this.lblTableSizeError.Text = "label1";
            // 
            // tabChart
            // 
            this.tabChart.Controls.Add(this.ctlChart);
            this.tabChart.Location = new System.Drawing.Point(4, 22);
            this.tabChart.Name = "tabChart";
            this.tabChart.Padding = new System.Windows.Forms.Padding(3);
            this.tabChart.Size = new System.Drawing.Size(684, 318);
            this.tabChart.TabIndex = 3;
            this.tabChart.Text = "Chart";
            this.tabChart.UseVisualStyleBackColor = true;
            // 
            // ctlChart
            // 
            this.ctlChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlChart.Location = new System.Drawing.Point(3, 3);
            this.ctlChart.Name = "ctlChart";
            this.ctlChart.Size = new System.Drawing.Size(678, 312);
            this.ctlChart.TabIndex = 0;
            // 
            // frmTablesSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 366);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "frmTablesSize";
            this.ShowInTaskbar = false;
            this.Text = "Table Space ({0})";
            this.Activated += new System.EventHandler(this.frmTablesSize_Activated);
            this.Deactivate += new System.EventHandler(this.frmTablesSize_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablesSize_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pmnuGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabSizes.ResumeLayout(false);
            this.tabSizes.PerformLayout();
            this.tabChart.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
    #endregion
}
