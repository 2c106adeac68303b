/*
 * Shows per-table storage statistics for one database on a ParAccel server, either as a grid of
 * sizes, rows and slice skew (tab 0) or as a tree chart of table sizes (tab 1). The constructor
 * loads the database list, then triggers Refresh, which fills whichever tab is selected by running
 * a catalog query through a schema helper opened on ConnectionString. Changing the database or
 * schema clears both views and refreshes the current one; switching tabs loads a view only if it
 * is empty. The isManualUpdate flag stops combo handlers from refreshing while the code itself
 * changes the combos.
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
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Charting;
using Nordemex.MPP.ParAccel.Properties;

namespace Nordemex.MPP.ParAccel
{
  public partial class frmTablesSize : Form
  {
    #region -- ComboItem --
    /// <summary>
    /// Schema combo entry. Equality and hash use only ID, so Items.Contains in PopulateSchemasCombo
    /// treats two rows of the same schema as one entry, and the combo shows Name through ToString.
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
        return this.Name;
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

    #region -- Variables and Constructor --
    /// <summary>
    /// Table whose row gets focus after the first grid fill; the finally block of every refresh
    /// sets it back to 0, so later refreshes do not jump to it again.
    /// </summary>
    private long selectedTableID = 0;
    private string connectionString = string.Empty;
    /// <summary>
    /// Starts true so that selecting the database during construction does not fire a refresh. It
    /// becomes false just before the constructor's own Refresh.
    /// </summary>
    private bool isManualUpdate = true;
    private VersionInfo version;
    /// <summary>
    /// Part of the connection string that names the database, captured in PopulateDatabases;
    /// ConnectionString replaces it with the combo's current database.
    /// </summary>
    private string dbToken = string.Empty;
    private bool isLowerCaseServer = false;
    private bool isCaseSensitiveServer = true;
    private string initiallySelectedDB = string.Empty;

    /// <summary>
    /// Order matters here: databases are loaded while isManualUpdate is still true, and only then
    /// does the explicit Refresh fill the first view.
    /// </summary>
    public frmTablesSize(string connectionString, long selectedTableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, ctlTreeChart.ChartTableInfoDelegate gotoTableDelegate, string selectedDB)
		{
      this.isLowerCaseServer = isLowerCaseServer;
      this.isCaseSensitiveServer = isCaseSensitiveServer;
      this.version = version;
			InitializeComponent();
      this.connectionString = connectionString;
      this.lblStatus.Text = string.Empty;
      this.selectedTableID = selectedTableID;

      this.gvMain.SetDefaultContextMenu();

      if (selectedDB != null)
      {
        this.initiallySelectedDB = selectedDB;
      }

      if (this.PopulateDatabases(true))
      {
        string host = DatabaseUtils.GetConnectionStringHost(connectionString);
        // The designer title holds a {0} placeholder, which becomes the server host.
        this.Text = string.Format(this.Text, host);
        this.gvMain.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders ? DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText : DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
        this.gvMain.Font = BaseConfig.Cfg.QAGridFont;

        this.CheckControls();

        WindowManager.AddWindow(this);

        // The chart raises TableInfoRequied to get tooltip text from the grid's data. An outside
        // go-to-table handler is attached only when the caller passes one.
        this.ctlChart.TableInfoRequied += new ctlTreeChart.ChartTableInfoDelegate(this.chart_TableInfoRequied);
        if (gotoTableDelegate != null)
        {
          this.ctlChart.GotoTable += gotoTableDelegate;
        }
      }
      else
      {
        // Closing is left to tmrClose_Tick, which runs once the form's message loop is running,
        // rather than closing from inside the constructor.
        this.tmrClose.Enabled = true;
      }

      this.isManualUpdate = false;

      // PerformClick runs tbtnRefresh_Click synchronously. A failure there also schedules the form
      // to close.
      try
      {
        this.tbtnRefresh.PerformClick();
      }
      catch (Exception exc)
      {
        Utilities.ShowError("Error reading storage information", exc.Message);
        this.tmrClose.Enabled = true;
      }
    }
    #endregion

    #region -- Chart support --
    /// <summary>
    /// Looks up the chart item in the grid's DataTable with DataTable.Select, passing each value
    /// through SqlUtils.DoubleStringQuotes before quoting it in the filter. No table name plus a
    /// database name means a database-level item; that path never adds text, so its Info stays
    /// empty.
    /// </summary>
    private void chart_TableInfoRequied(object sender, ctlTreeChart.ChartTableInfoEventArgs args)
    {
      // Info stays empty when the grid is unbound, for example after a database change followed by
      // a refresh on the chart tab only, or when no row matches.
      args.Info = string.Empty;

      if (this.gvMain.DataSource != null)
      {
        DataTable dt = this.gvMain.DataSource as DataTable;
        bool isDatabasesChart = string.IsNullOrEmpty(args.TableName) && !string.IsNullOrEmpty(args.TableDB);
        string filter = string.Empty;
        if (isDatabasesChart)
        {
          filter = string.Format("db = '{0}'", SqlUtils.DoubleStringQuotes(args.TableDB));
        }
        else
        {
          filter = string.Format("Name = '{0}' and Schema = '{1}'", SqlUtils.DoubleStringQuotes(args.TableName), SqlUtils.DoubleStringQuotes(args.TableSchema));
          if (!string.IsNullOrEmpty(args.TableDB))
          {
            filter += string.Format(" and db = '{0}'", SqlUtils.DoubleStringQuotes(args.TableDB));
          }
        }

        DataRow[] rows = dt.Select(filter);
        if (rows.Length > 0)
        {
          StringBuilder sb = new StringBuilder();
          if (!isDatabasesChart)
          {
            // Only the first matching row is used. TableDB is taken from the row when the chart
            // did not supply it. Each detail line starts with a line break, so non-empty Info
            // begins with one.
            args.TableID = DatabaseUtils.GetLong(rows[0], "Table ID", 0);
            if (string.IsNullOrEmpty(args.TableDB))
            {
              args.TableDB = DatabaseUtils.GetString(rows[0], "db", string.Empty);
            }
            if (!rows[0].IsNull("Rows"))
            {
              sb.AppendLine().AppendFormat("Rows: {0}", Convert.ToInt64(rows[0]["Rows"]).ToString("N0"));
            }
            if (!rows[0].IsNull("Data Skew"))
            {
              sb.AppendLine().AppendFormat("Skew: {0}", Convert.ToDouble(rows[0]["Data Skew"]).ToString("N5"));
            }
            if (!rows[0].IsNull("Columns"))
            {
              sb.AppendLine().AppendFormat("Columns: {0}", Convert.ToInt32(rows[0]["Columns"]).ToString("N0"));
            }
            if (!rows[0].IsNull("Owner"))
            {
              sb.AppendLine().AppendFormat("Owner: {0}", rows[0]["Owner"]);
            }
          }
          args.Info = sb.ToString();
        }
      }
    }

    #endregion

    #region -- Form Events --
    /// <summary>
    /// Returns true whenever the schema helper returns a list, even an empty one. Only databases
    /// that accept connections are added to the sorted combo. A failed call is logged and shown,
    /// and the method returns false.
    /// </summary>
    private bool PopulateDatabases(bool useInitialDB)
    {
      bool result = false;
      // The status strip is repainted before the blocking call so the message is visible; the
      // finally block always restores the cursor.
      Cursor.Current = Cursors.WaitCursor;
      this.lblStatus.Text = "Reading a list of databases...";
      this.statusStrip1.Refresh();

      try
      {
        // On the constructor path the database comes from the caller, unless it is empty. Otherwise
        // it is read from the connection string. Reading it always captures dbToken for ConnectionString.
        string connectionDB = DatabaseUtils.GetConnectionStringDBName(this.connectionString, out this.dbToken);
        // With useInitialDB true and a caller database of "sales", "sales" is selected; with an
        // empty caller value, the connection string's database is used.
        string selectedDB = useInitialDB && !string.IsNullOrEmpty(this.initiallySelectedDB) ? this.initiallySelectedDB : connectionDB;

        List<DatabaseInfo> dbs = null;
        try
        {
          using (ISchemaHelper schema = Utilities.CreateSchemaHelper(this.connectionString))
      {
            dbs = schema.GetDatabases(string.Empty);
          }

          result = dbs != null;
        }
        catch (Exception exc)
        {
          Utilities.Log.error(exc);
          MessageBox.Show(this, exc.Message, "Error reading list of databases", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        if (result == true)
    {
          if (dbs.Count > 0)
      {
            foreach (DatabaseInfo info in dbs)
        {
              if (info.AcceptsConnections)
        {
                string DBName = info.Name;
                this.cbxDatabases.Items.Add(DBName);
        }
      }
          }

          // This raises cbxDatabases_SelectedIndexChanged, but isManualUpdate is still true at
          // this point, so no refresh starts.
          this.cbxDatabases.SelectedItem = selectedDB;
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      return result;
    }

    /// <summary>
    /// The form's own tool strip is hidden; its Refresh button and combos appear in the
    /// application's main tool strip only while this form is active.
    /// </summary>
    private void frmTablesSize_Activated(object sender, EventArgs e)
    {
      ToolStripManager.Merge(this.toolStrip1, "toolStripApplicationMain");
    }

    /// <summary>
    /// Removes the merged items so another window can merge its own.
    /// </summary>
    private void frmTablesSize_Deactivate(object sender, EventArgs e)
    {
      ToolStripManager.RevertMerge("toolStripApplicationMain");
    }

    private void frmTablesSize_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Paired with WindowManager.AddWindow in the constructor.
      WindowManager.RemoveWindow(this);
    }

    private void tmrClose_Tick(object sender, EventArgs e)
    {
      // Disabled first so the tick cannot fire again while Close runs.
      this.tmrClose.Enabled = false;
      this.Close();
    }
    #endregion

    #region -- Misc --
    /// <summary>
    /// Tab index 1 is the chart, which has no grid, so null is returned. Any other index maps to
    /// gvMain, and callers treat null as no data.
    /// </summary>
    private DataGridView ActiveGrid
    {
      get
      {
        int index = this.tabMain.SelectedIndex;

        if (index == 1)
        {
          return null;
        }
        else
        {
          return this.gvMain;
        }
      }
    }

    private string ConnectionString
    {
      get
      {
        // Pooling is turned off on the rebuilt string, so each query opens a fresh connection to
        // the selected database.
        return DatabaseUtils.GetConnectionStringNoPooling(DatabaseUtils.ReplaceConnectionStringToken(this.connectionString, this.dbToken, this.cbxDatabases.Text));
      }
    }

    #endregion

    #region -- Main UI Handlers --
    /// <summary>
    /// Copy items need at least one selected row; export items need only a bound table with at
    /// least one row. A bound table with 0 rows disables all four.
    /// </summary>
    private void CheckControls()
    {
      bool hasData = (this.ActiveGrid != null && this.ActiveGrid.DataSource != null);
      if (hasData && this.ActiveGrid != null && (this.ActiveGrid.DataSource is DataTable))
      {
        hasData = (this.ActiveGrid.DataSource as DataTable).Rows.Count > 0;
      }
      int count = hasData ? this.ActiveGrid.SelectedRows.Count : 0;
      this.mnuEditCopy.Enabled = count > 0;
      this.mnuEditCopyNoHeaders.Enabled = count > 0;
      this.mnuEditExportExcel.Enabled = hasData;
      this.mnuEditExportCSV.Enabled = hasData;
    }

    /// <summary>
    /// The "(all)" entry has ID 0 and adds no condition. A schema with ID 2200 yields "and s.oid =
    /// 2200", which both queries append to their where clause through {0}.
    /// </summary>
    private string SchemaFilter
    {
      get
      {
        string res = string.Empty;
        if (this.cbxSchema.SelectedItem is ComboItem)
        {
          ComboItem item = this.cbxSchema.SelectedItem as ComboItem;
          if (item.ID > 0)
          {
            res = string.Format("and s.oid = {0}", item.ID);
          }
        }

        return res;
      }
    }

    #region GetTableSizesSQL
    /// <summary>
    /// Placeholders: {0} is the schema filter, {1} the excluded system schemas, {2} the block size.
    /// Statistics are summed per table across slices, and the minimum and maximum per-slice row
    /// counts give Data Skew = (max - min) / max. For example, max 1000 and min 250 give 0.75, and
    /// equal counts give 0. Tables with no storage rows get zeros through coalesce. "Total GB" is
    /// returned as null and becomes an expression column in FillTableSizes.
    /// </summary>
    private string GetTableSizesSQL(ParAccelSchemaHelper schemaHelper)
    {
      string sql = string.Format(@"
select c.oid as ""Table ID"",
       s.oid as ""Schema ID"",
       trim(c.relname) as ""Name"",
       trim(s.nspname) as ""Schema"",
       trim(u.usename) as ""Owner"",
       coalesce(c.reltuples, 0)::bigint as ""Rows"",
       coalesce(t.rows, 0) as ""Rows with deleted"",
	     coalesce(t.sorted_rows, 0) as ""Sorted Rows"",
       null::double precision as ""Total GB"",
	     coalesce(t.blocks * {2}, 0)::bigint as ""Total Bytes"",
	     coalesce(t.blocks, 0) as ""Total Blocks"",
	     case 
	       when t.max_rows > t.min_rows then (t.max_rows - t.min_rows)::numeric(18,5) / t.max_rows 
  	     when t.max_rows > t.min_rows and t.min_rows = 0 then 1::numeric(18,5) 
	  	   else 0 
	     end::numeric(18,5) as ""Data Skew"",
	     coalesce(t.min_rows, 0) as ""Min Rows"",
	     coalesce(t.max_rows, 0) as ""Max Rows"",
	     coalesce(t.temp, 0) as ""Temp Space"",
	     c.relnatts as ""Columns"",
       current_database() as db
  from pg_catalog.pg_class c
  join pg_catalog.pg_namespace s on s.oid = c.relnamespace and s.nspname not in ({1})
  join pg_catalog.pg_user u on u.usesysid = c.relowner
  left join 
  (
  	select p.id,
	         p.db_id,
	         sum(coalesce(p.rows, 0)) as rows,
	         sum(coalesce(p.sorted_rows, 0)) as sorted_rows,
	         sum(coalesce(p.temp, 0)) as temp,
		       min(coalesce(p.rows, 0)) as min_rows,
		       max(coalesce(p.rows, 0)) as max_rows,
		       sum(b.blocknum) as blocks
      from (select distinct slice from pg_catalog.stv_blocklist) bl
      left join pg_catalog.stv_tbl_perm p on p.slice = bl.slice
      left join pg_catalog.pg_database d on d.datname = current_database()
      left join 
			(
	  		select bl.tbl,
							 bl.slice,
							 count(bl.blocknum) as blocknum
					from pg_catalog.stv_blocklist bl
				 group by bl.tbl, bl.slice
			) b on b.tbl = p.id and b.slice = p.slice
     group by p.id, p.db_id
  ) t on t.id = c.oid
 where c.relkind = 'r' {0}
 order by c.relname, s.nspname", this.SchemaFilter, ParAccelSchemaHelper.SystemSchemasFilter, schemaHelper.BlockSize);

      return sql;
    }

    /// <summary>
    /// Size is the table's block count times the block size, 0 when no blocks are listed. The
    /// column names oid, nspname, relname and size must match the names passed to SetDiskSizesData.
    /// </summary>
    private string GetTableSizesForChartSQL(ParAccelSchemaHelper schemaHelper)
    {
      string sql = string.Format(@"
SELECT c.oid,
       trim(s.nspname) as nspname, 
       trim(c.relname) as relname, 
       coalesce(t.blocks * {2}, 0)::bigint as size
   FROM pg_catalog.pg_class c
   JOIN pg_catalog.pg_namespace s ON s.oid = c.relnamespace and s.nspname not in ({1})
   left join 
  (
  	select p.id,
	         p.db_id,
	         count(b.blocknum) as blocks
      from pg_catalog.stv_tbl_perm p
      join pg_catalog.pg_database d on d.datname = current_database()
	  join pg_catalog.stv_blocklist b on b.tbl = p.id and b.slice = p.slice
     group by p.id, p.db_id
  ) t on t.id = c.oid
  WHERE c.relkind = 'r' {0}", this.SchemaFilter, ParAccelSchemaHelper.SystemSchemasFilter, schemaHelper.BlockSize);

      return sql;
    }
    #endregion

    private void tbtnRefresh_Click(object sender, EventArgs e)
    {
      Cursor.Current = Cursors.WaitCursor;
      this.lblStatus.Text = "Refreshing...";

      try
      {
        this.statusStrip1.Refresh();
        // Only the selected tab is refreshed; the other view reloads later through
        // tabMain_SelectedIndexChanged if it is empty.
        switch (this.tabMain.SelectedIndex)
        {
          case 0:
            this.FillTableSizes();
            break;
          case 1:
            this.FillTableChart();
            break;
        }
      }
      finally
      {
        this.selectedTableID = 0;
        // The status always reports gvMain's row count, including after a chart refresh.
        this.lblStatus.Text = string.Format("{0} rows read.", this.gvMain.Rows.Count);
        Cursor.Current = Cursors.Default;
      }
    }

    #region Sizes
    /// <summary>
    /// On the first call after the items are cleared, "(all)" is seeded and selected with
    /// isManualUpdate forced true, so the selection does not start a refresh. Schemas are only ever
    /// added, so with one schema filtered the list keeps the others until the database changes.
    /// </summary>
    private void PopulateSchemasCombo(DataTable table)
    {
      if (this.cbxSchema.Items.Count == 0)
      {
        this.cbxSchema.Items.Add(new ComboItem(0, "(all)"));
        bool isOldManual = this.isManualUpdate;
        this.isManualUpdate = true;
        this.cbxSchema.SelectedIndex = 0;
        this.isManualUpdate = isOldManual;
      }

      if (table != null)
      {
        foreach (DataRow row in table.Rows)
        {
          long id = Convert.ToInt64(row["Schema ID"]);
          ComboItem item = new ComboItem(id, (string)row["Schema"]);
          if (!this.cbxSchema.Items.Contains(item))
          {
            this.cbxSchema.Items.Add(item);
          }
        }
      }
    }
    private void FillTableSizes()
    {
      // Unbinding first leaves the grid empty if the query fails, so returning to this tab
      // retries.
      this.gvMain.DataSource = null;
      this.lblTableSizeError.Visible = false;

      try
      {
        using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(this.ConnectionString))
        {
        schemaHelper.DataProvider.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
        DataSet ds = new DataSet();
	        schemaHelper.DataProvider.FillDataset(this.GetTableSizesSQL(schemaHelper as ParAccelSchemaHelper), CommandType.Text, ds, -1);

        if (ds.Tables.Count > 0)
        {
          // Per-row computed column that turns Total Bytes into gigabytes for display.
          ds.Tables[0].Columns["Total GB"].Expression = "[Total Bytes] / 1024 / 1024 / 1024";

          DataGridViewColumn sortColumn = null;
          SortOrder sortDir = SortOrder.None;
          // The sort is captured before rebinding, which drops it, and reapplied by column name
          // after the new table is bound.
          if (this.gvMain.SortedColumn != null)
          {
            sortColumn = this.gvMain.SortedColumn;
            sortDir = this.gvMain.SortOrder;
          }

          // Only the designer's columns are shown, each matched to a result column through
          // DataPropertyName.
          this.gvMain.AutoGenerateColumns = false;
          this.gvMain.DataSource = ds.Tables[0];
          PopulateSchemasCombo(ds.Tables[0]);

          if (this.selectedTableID > 0)
          {
            // scroll to appropriate row
            DataRow foundRow = null;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
              long id = Convert.ToInt64(row["Table ID"]);
              if (id == this.selectedTableID)
              {
                foundRow = row;
              }
            }

            if (foundRow != null)
            {
              foreach (DataGridViewRow row in this.gvMain.Rows)
              {
                if ((row.DataBoundItem as DataRowView).Row == foundRow)
                {
                  // Column 2 (Name) is used because the ID columns at indexes 0 and 1 are hidden,
                  // and a hidden cell cannot be the current cell.
                  this.gvMain.CurrentCell = row.Cells[2];
                  break;
                }
              }
            }
          }

          if (sortDir != SortOrder.None)
          {
            this.gvMain.Sort(this.gvMain.Columns[sortColumn.Name], sortDir == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
          }
        }
        }

        this.UpdateTableSizesStatus();
      }
      catch (Exception exc)
      {
        Utilities.Log.error(exc);
        Utilities.ShowErrorDefault(exc.Message);
        // The error is also shown inside the empty grid tab, in place of data.
        this.lblTableSizeError.Text = exc.Message;
        this.lblTableSizeError.Visible = true;
      }
    }

    /// <summary>
    /// Sums Total Bytes over all bound rows, treating null or unparsable values as 0. Rows of 8,192
    /// and 16,384 bytes show "24,576" followed by the readable size.
    /// </summary>
    private void UpdateTableSizesStatus()
    {
      this.lblTotalTableSize.Text = string.Empty;

      long totalSize = 0;
      DataTable dt = this.gvMain.DataSource as DataTable;
      foreach (DataRow row in dt.Rows)
      {
        totalSize += StringUtils.StrToLong(StringUtils.Coalesce(row["Total Bytes"], string.Empty).ToString(), 0);
      }

      this.lblTotalTableSize.Text = string.Format("{0} ({1})", totalSize.ToString("N0"), StringUtils.GetHumanReadableSize(totalSize));
    }
    #endregion

    #region Chart
    private void FillTableChart()
    {
      this.ctlChart.Reset();

      try
      {
        using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(this.ConnectionString))
        {
          schemaHelper.DataProvider.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
          DataSet ds = new DataSet();
          schemaHelper.DataProvider.FillDataset(this.GetTableSizesForChartSQL(schemaHelper as ParAccelSchemaHelper), CommandType.Text, ds, -1);

          if (ds.Tables.Count > 0)
          {
            // The empty second argument and the four column names tell the chart how to read each
            // row of the result.
            this.ctlChart.SetDiskSizesData(ds.Tables[0], string.Empty, "oid", "nspname", "relname", "size");
          }
        }
      }
      catch (Exception exc)
      {
        Utilities.Log.error(exc);
        Utilities.ShowErrorDefault(exc.Message);
      }
    }
    #endregion
    #endregion

    #region -- Grid Handlers --
    private void cbxDatabases_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The new database takes effect through ConnectionString, which reads cbxDatabases.Text.
      if (!this.isManualUpdate)
      {
        // Clearing the grid and chart marks them as stale, so returning to either tab reloads it.
        // The schema list belongs to the previous database, so it is rebuilt.
        this.isManualUpdate = true;
        this.cbxSchema.Items.Clear();
        this.isManualUpdate = false;
        this.gvMain.DataSource = null;
        this.ctlChart.Reset();
        this.tbtnRefresh.PerformClick();
      }
    }

    private void gvMain_SelectionChanged(object sender, EventArgs e)
    {
      this.CheckControls();
    }

    private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
    {
      switch (this.tabMain.SelectedIndex)
      {
        case 0:
          // Each view loads lazily: Refresh runs only if the newly shown tab has no data.
          if (this.gvMain.DataSource == null)
          {
            this.tbtnRefresh.PerformClick();
          }
          break;
        case 1:
          if (!this.ctlChart.HasDatasource)
          {
            this.tbtnRefresh.PerformClick();
          }
          break;
      }

      this.CheckControls();
    }

    private void cbxSchema_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Both views are cleared because both queries depend on SchemaFilter; the one not shown
      // reloads when its tab is opened.
      if (!this.isManualUpdate)
      {
        this.gvMain.DataSource = null;
        this.ctlChart.Reset();
        this.tbtnRefresh.PerformClick();
      }
    }

    private void gvMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
      // Descriptors are cleared on each binding, so data bars are rebuilt only for the listed
      // columns of the new table.
      this.gvMain.ClearDataDescriptors();
      foreach (DataGridViewColumn column in this.gvMain.Columns)
      {
        if (column.DataPropertyName == "Table Size" ||
            column.DataPropertyName == "Rows" ||
            column.DataPropertyName == "Total Bytes" ||
            column.DataPropertyName == "Data Skew")
        {
          this.gvMain.EnableDataBars(column.Index);
        }
      }
    }
    #endregion –- Grid Handlers --
  }
}
