/*
 * Shows storage statistics for the tables of one database, chosen from a database list and
 * optionally narrowed to one schema, on three tabs: a size grid, a table-options grid and a size
 * chart. Each tab is filled lazily by its own query. The refresh button, tab changes and combo
 * changes all funnel into tbtnRefresh_Click, which loads only the current tab. Changing the
 * database or schema clears all three views, so the other tabs reload when they are next shown.
 * Every query goes through ConnectionString, which points the stored connection at the selected
 * database, and through SchemaFilter, which adds the schema condition.
 */
namespace Nordemex.MPP.Greenplum
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using Nordemex.MPP.Common;
	using static Nordemex.MPP.Common.SchemaEntities;
	using Nordemex.MPP.UI;
	using Nordemex.MPP.UI.Charting;
	
	public partial class frmTablesSize : System.Windows.Forms.Form
	{
		#region Internal Type - ComboItem

		/// <summary>
		/// Schema entry for cbxSchema: the combo shows Name through ToString, and SchemaFilter
		/// reads ID.
		/// </summary>
		private class ComboItem
		{
			public long ID { get; set; }
			public string Name { get; set; }

			public ComboItem(long id, string name)
			{
				ID = id;
				Name = name;
			}

			public override string ToString()
			{
				return Name;
			}

			/// <summary>
			/// Equality and hashing use only ID, so cbxSchema.Items.Contains treats two schemas
			/// with the same oid as duplicates even when their names differ.
			/// </summary>
			public override int GetHashCode()
			{
				return ID.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				return obj != null && obj is ComboItem && ( obj as ComboItem ).ID == ID;
			}
		}
		#endregion

		#region Members

		/// <summary>
		/// Table to select after the first size load; tbtnRefresh_Click resets it to 0 so later
		/// refreshes do not move the selection.
		/// </summary>
		private long selectedTableID = 0;
		private VersionInfo version = null;
		private bool isLowerCaseServer = false;
		private string connectionString = string.Empty;
		/// <summary>
		/// Starts true so that combo selections made while the constructor fills the lists do not
		/// trigger a refresh; while it is true, both combo handlers do nothing.
		/// </summary>
		private bool isManualUpdate = true;
		/// <summary>
		/// Database-name part of the original connection string, set by PopulateDatabases and
		/// replaced with the selected database by ConnectionString.
		/// </summary>
		private string dbToken = string.Empty;
		private bool isCaseSensitiveServer = true;
		/// <summary>
		/// Database name from the caller; when it is empty, PopulateDatabases keeps the database
		/// named in the connection string.
		/// </summary>
		private string initiallySelectedDB = string.Empty;

		#endregion

		#region Init Methods

		public frmTablesSize(string connectionString, long selectedTableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, ctlTreeChart.ChartTableInfoDelegate gotoTableDelegate, string selectedDB)
		{
			this.isLowerCaseServer = isLowerCaseServer;
			this.isCaseSensitiveServer = isCaseSensitiveServer;
			this.version = version;
			this.InitializeComponent();
			this.gvMain.SetDefaultContextMenu();
			this.gvTableOptions.SetDefaultContextMenu();

			this.connectionString = connectionString;

			lblStatus.Text = string.Empty;
			this.selectedTableID = selectedTableID;

            if (selectedDB != null)
            {
                initiallySelectedDB = selectedDB;
            }
			// If the database list cannot be read, the timer closes the form on its first tick,
			// after the constructor has returned.
			if( PopulateDatabases(true) )
			{				
				string server = DatabaseUtils.GetConnectionStringHost(connectionString);

				// The designer title holds a {0} placeholder that receives the server host.
				this.Text = string.Format(this.Text, server);

				// In DataGridViewClipboardCopyMode, 3 is EnableAlwaysIncludeHeaderText and 2 is
				// EnableWithoutHeaderText.
				this.gvMain.ClipboardCopyMode = (DataGridViewClipboardCopyMode)(BaseConfig.Cfg.QACopyWithHeaders ? 3 : 2);
				this.gvMain.Font = BaseConfig.Cfg.QAGridFont;

				this.gvTableOptions.ClipboardCopyMode = (DataGridViewClipboardCopyMode)(BaseConfig.Cfg.QACopyWithHeaders ? 3 : 2);
				this.gvTableOptions.Font = BaseConfig.Cfg.QAGridFont;


				CheckControls();
				WindowManager.AddWindow(this);

				ctlChart.TableInfoRequied += new ctlTreeChart.ChartTableInfoDelegate(chart_TableInfoRequied);

				if( gotoTableDelegate != null )
				{
					ctlChart.GotoTable += gotoTableDelegate;
				}
                
			}
			else
			{
				tmrClose.Enabled = true;
			}
			
			// Cleared only after both combos are filled, so from here on user changes to the
			// combos trigger reloads.
			isManualUpdate = false;

			try
			{
                // Runs even when PopulateDatabases failed; the first tab then loads through
                // tbtnRefresh_Click and FillTableSizes.
                this.tbtnRefresh.PerformClick();
			}
			catch(Exception ex)
			{
				Utilities.ShowError("Error reading storage information", ex.Message);
				tmrClose.Enabled = true;
			}
		}

		/// <summary>
		/// Supplies tooltip text for a chart node by looking up the node in the size grid's
		/// DataTable. If that grid has no data, or no row matches, Info stays empty.
		/// </summary>
		void chart_TableInfoRequied(object sender, ctlTreeChart.ChartTableInfoEventArgs args)
		{
			args.Info = string.Empty;

			if( gvMain.DataSource != null )
			{
				DataTable tbl = gvMain.DataSource as DataTable;

				// A node with a database but no table name stands for a whole database.
				bool isDB = ( string.IsNullOrEmpty(args.TableName) && !string.IsNullOrEmpty(args.TableDB) );
				
				string filter = string.Empty;
				if( isDB )
				{
					// Values are embedded in a DataTable.Select expression, so single quotes are
					// doubled; for example, O'Hara becomes O''Hara.
					filter = string.Format("db = '{0}'", SqlUtils.DoubleStringQuotes(args.TableDB));
				}
				else
				{
					filter = string.Format("Name = '{0}' and Schema = '{1}'", SqlUtils.DoubleStringQuotes(args.TableName), SqlUtils.DoubleStringQuotes(args.TableSchema));
					if( !string.IsNullOrEmpty(args.TableDB) )
					{
						filter += string.Format(" and db = '{0}'", SqlUtils.DoubleStringQuotes(args.TableDB));
					}
				}

				// Only the first matching row is used, even if several match.
				DataRow[] rows = tbl.Select(filter);
				if( rows.Length > 0 )
				{
					StringBuilder sb = new StringBuilder();

					// For a database node nothing is appended, so its Info ends up as an empty
					// string.
					if( !isDB )
					{
                        args.TableID = DatabaseUtils.GetLong(rows[0], "Table ID");

						if( string.IsNullOrEmpty(args.TableDB) )
						{
							args.TableDB = DatabaseUtils.GetString(rows[0], "db");
						}

						if( !rows[0].IsNull("Rows (est.)") )
						{
							// Each part starts with a line break, so a non-empty Info begins with
							// a newline, for example "\nRows: 1,200\nSkew: 0.01000".
							sb.AppendLine().AppendFormat("Rows: {0}", Convert.ToInt64(rows[0]["Rows (est.)"]).ToString("N0"));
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
		
		/// <summary>
		/// Fills cbxDatabases and selects the starting database; returns false only when the list
		/// could not be read.
		/// </summary>
		private bool PopulateDatabases(bool useInitialDB)
		{
			bool ok = false;

			Cursor.Current = Cursors.WaitCursor;
			lblStatus.Text = "Reading a list of databases...";
			statusStrip1.Refresh();

			try
			{
				// With useInitialDB true the selection comes from the caller's database name,
				// unless it is empty. dbToken is always read from the connection string.
				string currentDB = DatabaseUtils.GetConnectionStringDBName(connectionString, out dbToken);
				if( useInitialDB && !string.IsNullOrEmpty(initiallySelectedDB) )
				{
					currentDB = initiallySelectedDB;
				}

				List<DatabaseInfo> dbs = null;

				try
				{
					using( ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString) )
					{
						dbs = helper.GetDatabases(string.Empty);
					}
					// A non-null list counts as success even when it is empty.
					ok = ( dbs != null );
				}
				catch(Exception ex)
				{
					Utilities.Log.error(ex);
					MessageBox.Show( this,
									 ex.Message,
									 "Error reading list of databases",
									 MessageBoxButtons.OK,
									 MessageBoxIcon.Error);
				}

				if( ok )
				{
					if( dbs.Count > 0 )
					{
						foreach( DatabaseInfo di in dbs )
						{
							// Databases that do not accept connections are left out, so they
							// cannot be selected.
							if( di.AcceptsConnections )
							{
								string dbName = di.Name;
								cbxDatabases.Items.Add(dbName);
							}
						}
					}
					// Because isManualUpdate is still true during construction, the
					// SelectedIndexChanged that this causes does not refresh.
					cbxDatabases.SelectedItem = currentDB;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			return ok;
		}

		#endregion

		#region Form Event Handlers

		/// <summary>
		/// toolStrip1 is hidden in the designer; its buttons and combos appear only by merging into
		/// the application's main tool strip while this form is active, and the merge is undone on
		/// Deactivate.
		/// </summary>
		private void frmTablesSize_Activated(object sender, EventArgs e)
		{
			ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
		}

		private void frmTablesSize_Deactivate(object sender, EventArgs e)
		{
			ToolStripManager.RevertMerge("toolStripApplicationMain");
		}

		private void frmTablesSize_FormClosing(object sender, FormClosingEventArgs e)
		{
			WindowManager.RemoveWindow(this);
		}
		#endregion

		#region Control Event Handlers

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			tmrClose.Enabled = false;
			this.Close();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Maps the tab index to its grid; the chart tab has no grid, so copy and export do nothing
		/// there.
		/// </summary>
		private MyGrid ActiveGrid
		{
			get
			{
				switch( tabMain.SelectedIndex )
				{
					case 1:
						return gvTableOptions;
					case 2:
						return null;
					default:
						return gvMain;
				}
			}
		}

		/// <summary>
		/// Substitutes the selected database for dbToken, so every query runs against the database
		/// chosen in cbxDatabases.
		/// </summary>
		private string ConnectionString
		{
			get
			{
				return DatabaseUtils.ReplaceConnectionStringToken(connectionString, dbToken, cbxDatabases.Text);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Export needs a bound grid that has rows (when its source is a DataTable); copy also
		/// needs at least one selected row.
		/// </summary>
		private void CheckControls()
		{
			bool enabled = ( ActiveGrid != null && ActiveGrid.DataSource != null );

			if( enabled && ActiveGrid != null && ActiveGrid.DataSource is DataTable )
			{
				enabled = ( ( ActiveGrid.DataSource as DataTable ).Rows.Count > 0 );
			}

            int sel = enabled ? ActiveGrid.SelectedRows.Count : 0;

            mnuEditCopy.Enabled = ( sel > 0 );
            mnuEditCopyNoHeaders.Enabled = ( sel > 0 );

			mnuEditExportExcel.Enabled = enabled;
			mnuEditExportCSV.Enabled = enabled;
		}

		/// <summary>
		/// Returns a fragment appended to the queries' WHERE clauses. The "(all)" entry has ID 0
		/// and adds nothing; a schema with ID 42 gives "and n.oid = 42".
		/// </summary>
		private string SchemaFilter
		{
			get
			{
				string schemaFilter = string.Empty;
				ComboItem ci = cbxSchema.SelectedItem as ComboItem;

				if( ci != null && ci.ID > 0 )
				{
					schemaFilter = string.Format("and n.oid = {0}", ci.ID);
				}


				return schemaFilter;
			}
		}

		/// <summary>
		/// The column aliases must match the DataPropertyName values of the designer columns and
		/// the names read by chart_TableInfoRequied and UpdateTableSizesStatus. Left joins keep
		/// tables missing from the gp_toolkit views, with nulls in those columns.
		/// </summary>
		private string TableSizesSQL
		{
			get
			{
				return string.Format(@"
select c.oid as ""Table ID"",
       n.oid as ""Schema ID"",
       n.nspname as ""Schema"",
       c.relname as ""Name"",
       u.usename as ""Owner"",
       skew.skccoeff as ""Data Skew"",
       iskew.siffraction as ""Processing Skew"",
       ds.sotailtablesizedisk as ""Table Size"",
       ds.sotailtablesizeuncompressed as ""Uncompressed Table Size"",
       ds.sotailindexessize as ""Indexes Size"",
       COALESCE(ts.spcname, '') as ""Table Space"",
       c.relpages as ""Pages"",
       ep.btdexppages as ""Expected Pages"",
       bd.bdidiag as ""Diagnostic Message"",
       c.reltuples as ""Rows (est.)"",
       c.relnatts as ""Columns"",
       current_database() as db
  from pg_catalog.pg_class c
  join pg_catalog.pg_namespace n on n.oid = c.relnamespace
  join pg_catalog.pg_user u on u.usesysid = c.relowner
  left join pg_catalog.pg_tablespace ts on ts.oid = c.reltablespace
  left join gp_toolkit.gp_bloat_expected_pages ep on ep.btdrelid = c.oid
  left join gp_toolkit.gp_bloat_diag bd on bd.bdirelid = c.oid
  left join gp_toolkit.gp_size_of_table_and_indexes_licensing ds on ds.sotailoid = c.oid
  left join gp_toolkit.gp_skew_coefficients skew on skew.skcoid = c.oid
  left join gp_toolkit.gp_skew_idle_fractions iskew on iskew.sifoid = c.oid
 where lower(c.relkind) = 'r' {0}
 order by c.relname, n.nspname"
						, SchemaFilter
						);
			}
		}

		/// <summary>
		/// Uses pg_table_is_visible, so only tables visible on the session search path are listed.
		/// The Gb column divides bigint by integer, which truncates; 1610612736 bytes gives 1.
		/// </summary>
		private string TableOptionsSQL
		{
			get
			{
				return string.Format(@"
SELECT n.oid as ""Schema ID"",
       n.nspname AS ""Schema"", 
       c.relname AS ""Table Name"", 
       CASE
         WHEN c.relstorage = 'a'::""char"" THEN 'row append-only'::text
         WHEN c.relstorage = 'c'::""char"" THEN 'column append-only'::text
         WHEN c.relstorage = 'h'::""char"" THEN 'heap'::text
         WHEN c.relstorage = 'x'::""char"" THEN 'external'::text
         ELSE NULL::text
       END       AS ""Storage Type"", 
       a.compresstype   AS ""Compress Type"", 
       a.compresslevel  AS ""Compress Level"", 
       CASE
         WHEN c.relstorage = 'a'::""char"" THEN get_ao_compression_ratio(c.relname::text)
         WHEN c.relstorage = 'c'::""char"" THEN get_ao_compression_ratio(c.relname::text)
         ELSE NULL::double precision
       END              AS ""Compression Ratio"",
       pg_relation_size('""' || n.nspname || '"".""' || c.relname::text || '""')                        AS ""Table Size"", 
       pg_relation_size('""' || n.nspname || '"".""' || c.relname::text || '""') / (1024 * 1024 * 1024) AS ""Table Size Gb""
   FROM pg_catalog.pg_class c
   LEFT JOIN pg_catalog.pg_appendonly a ON c.oid = a.relid
   JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
  WHERE pg_table_is_visible(c.oid) {0}
    AND c.relkind = 'r'::""char""", SchemaFilter);
			}
		}

        /// <summary>
        /// The chart query returns oid, nspname, relname and size; FillTableChart passes exactly
        /// these names to the chart.
        /// </summary>
        private string TableSizesForChartSQL
        {
            get
            {
                return string.Format(@"
SELECT c.oid,
       n.nspname, 
       c.relname, 
       pg_relation_size('""' || n.nspname || '"".""' || c.relname::text || '""') as size
   FROM pg_catalog.pg_class c
   JOIN pg_catalog.pg_namespace n ON n.oid = c.relnamespace
  WHERE pg_table_is_visible(c.oid) {0}
    AND c.relkind = 'r'::""char""", SchemaFilter);

            }
        }

		private void tbtnRefresh_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			lblStatus.Text = "Refreshing...";
			try
			{
				statusStrip1.Refresh();

				switch( tabMain.SelectedIndex )
				{
					case 0:
						FillTableSizes();
						break;

					case 1:
						FillTableOptions();
						break;

                    case 2:
                        FillTableChart();
                        break;

				} // switch
			}
			finally
			{
				// Runs even after a failed load; the status count is always taken from gvMain,
				// whatever tab is active.
				selectedTableID = 0;
				lblStatus.Text = string.Format("{0} rows read.", gvMain.Rows.Count);
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Adds "(all)" only when the combo is empty, then appends any schema not yet present, so
		/// the list grows across refreshes until a database change clears it.
		/// </summary>
		private void PopulateSchemasCombo(DataTable table)
		{
			if( cbxSchema.Items.Count == 0 )
			{
				cbxSchema.Items.Add(new ComboItem(0, "(all)"));
				// Selecting "(all)" raises SelectedIndexChanged; the flag is forced on and then
				// restored so this does not start a second refresh.
				bool isManualUpdateSave = isManualUpdate;
				isManualUpdate = true;
				cbxSchema.SelectedIndex = 0;
				isManualUpdate = isManualUpdateSave;
			}

			if( table != null )
			{
				foreach( DataRow row in table.Rows )
				{
					long id = Convert.ToInt64(row["Schema ID"]);
					ComboItem ci = new ComboItem(id, (string)row["Schema"]);
					if( !cbxSchema.Items.Contains(ci) )
					{
						cbxSchema.Items.Add(ci);
					}
				}
			}
		}

		private void FillTableSizes()
		{
			// Unbinding first means that a failed query leaves the grid empty, so the tab reloads
			// when it is next shown.
			gvMain.DataSource = null;
			lblTableSizeError.Visible = false;

			try
			{
				using( BaseDataProvider prov = Utilities.CreateDataProvider(ConnectionString, Utilities.Log) )
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

					DataSet dsLoaded = new DataSet();

					prov.FillDataset(TableSizesSQL, System.Data.CommandType.Text, dsLoaded, -1, null);

					if( dsLoaded.Tables.Count > 0 )
					{
						// store sort state
						DataGridViewColumn sortCol = null;
						SortOrder sortOrder = SortOrder.None;
						if( gvMain.SortedColumn != null )
						{
							sortCol = gvMain.SortedColumn;
							sortOrder = gvMain.SortOrder;
						}
						
						// Only the designer columns are shown, bound by DataPropertyName; other
						// query columns such as db stay in the DataTable for chart lookups.
						gvMain.AutoGenerateColumns = false;
						gvMain.DataSource = dsLoaded.Tables[0];

						PopulateSchemasCombo(dsLoaded.Tables[0]);

						if( selectedTableID > 0 )
						{
							DataRow selectedRow = null;

							// The scan does not stop at a match, so if two rows have the same ID,
							// the last one wins.
							foreach( DataRow row in dsLoaded.Tables[0].Rows )
							{
								long id = Convert.ToInt64(row["Table ID"]);

								if( id == selectedTableID )
								{
									selectedRow = row;
								}
							}
							
							if( selectedRow != null )
							{
								foreach( DataGridViewRow gvRow in gvMain.Rows)
								{
									if( ( gvRow.DataBoundItem as DataRowView ).Row == selectedRow )
									{
										// Setting CurrentCell selects the row and scrolls it into
										// view, using the visible Name column.
										gvMain.CurrentCell = gvRow.Cells[colName.Index];
										break;
									}
								}
							}
						}

                        // restore sort state
                        if (sortOrder != SortOrder.None)
                        {
                            // Rebinding drops the grid's sort, so the column and direction saved
                            // above are reapplied by name.
                            gvMain.Sort(gvMain.Columns[sortCol.Name], sortOrder == SortOrder.Ascending ? System.ComponentModel.ListSortDirection.Ascending : System.ComponentModel.ListSortDirection.Descending);
                        }
					}
				}

				UpdateTableSizesStatus();
			}
			catch(Exception ex)
			{
				// The error is both shown in a dialog and left on the empty tab as red text.
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
				lblTableSizeError.Text = ex.Message;
				lblTableSizeError.Visible = true;
			}
		}

		/// <summary>
		/// Sums the three size columns over all loaded rows and shows each total as an exact number
		/// and a readable size.
		/// </summary>
		private void UpdateTableSizesStatus()
		{
			lblTotalTableSize.Text = string.Empty;
			lblUncompressed.Text = string.Empty;
			lblIndexesSize.Text = string.Empty;

			long totalTableSize = 0;
			long totalUncompressed = 0;
			long totalIndexesSize = 0;

			DataTable tbl = gvMain.DataSource as DataTable;
			foreach(DataRow row in tbl.Rows)
			{
				// Null cells become empty strings, which StrToLong turns into its 0 default; sizes
				// 1000, null and 2500 total 3,500.
				totalTableSize += StringUtils.StrToLong(StringUtils.Coalesce(row["Table Size"], string.Empty).ToString(), 0);
				totalUncompressed += StringUtils.StrToLong(StringUtils.Coalesce(row["Uncompressed Table Size"], string.Empty).ToString(), 0);
				totalIndexesSize += StringUtils.StrToLong(StringUtils.Coalesce(row["Indexes Size"], string.Empty).ToString(), 0);
			}
			lblTotalTableSize.Text = string.Format("{0} ({1})", totalTableSize.ToString("N0"), StringUtils.GetHumanReadableSize(totalTableSize));
			lblUncompressed.Text = string.Format("{0} ({1})", totalUncompressed.ToString("N0"), StringUtils.GetHumanReadableSize(totalUncompressed));
			lblIndexesSize.Text = string.Format("{0} ({1})", totalIndexesSize.ToString("N0"), StringUtils.GetHumanReadableSize(totalIndexesSize));
		}

		private void FillTableOptions()
		{
			gvTableOptions.DataSource = null;

			try
			{
				using( BaseDataProvider prov = Utilities.CreateDataProvider(ConnectionString, Utilities.Log) )
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

					DataSet dsLoaded = new DataSet();

					prov.FillDataset(TableOptionsSQL, System.Data.CommandType.Text, dsLoaded, -1, null);

					if( dsLoaded.Tables.Count > 0 )
					{
						// store sort state
						DataGridViewColumn sortCol = null;
						SortOrder sortOrder = SortOrder.None;
						if( gvTableOptions.SortedColumn != null )
						{
							sortCol = gvTableOptions.SortedColumn;
							sortOrder = gvTableOptions.SortOrder;
						}

						// Columns are generated from the query here;
						// gvTableOptions_DataBindingComplete then hides, formats and decorates
						// them.
						gvTableOptions.AutoGenerateColumns = true;
						gvTableOptions.DataSource = dsLoaded.Tables[0];
						

						PopulateSchemasCombo(dsLoaded.Tables[0]);
						
						// restore sort state
						if( sortOrder != SortOrder.None )
						{
							// The saved column is looked up by name among the regenerated columns.
							gvTableOptions.Sort(gvTableOptions.Columns[sortCol.Name],
													sortOrder == SortOrder.Ascending
														? System.ComponentModel.ListSortDirection.Ascending
														: System.ComponentModel.ListSortDirection.Descending
												);
						}
					}
				}
			}
			catch(Exception ex)
			{
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
		}


        private void FillTableChart()
        {
            ctlChart.Reset();

            try
            {
                using (BaseDataProvider prov = Utilities.CreateDataProvider(ConnectionString, Utilities.Log))
                {
                    prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

                    DataSet dsLoaded = new DataSet();

                    prov.FillDataset(TableSizesForChartSQL, System.Data.CommandType.Text, dsLoaded, -1, null);

                    if (dsLoaded.Tables.Count > 0)
                    {
                        // The empty string is passed as the chart's database value, followed by
                        // the id, schema, name and size column names from TableSizesForChartSQL.
                        ctlChart.SetDiskSizesData(dsLoaded.Tables[0], string.Empty, "oid", "nspname", "relname", "size");
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
        }

		#endregion

		#region Event Handlers

		private void cbxDatabases_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !isManualUpdate )
			{
				// The grids and the chart are cleared so that each one reloads the next time its tab is shown.
				// The schema list belongs to the previous database, so it is rebuilt.
				isManualUpdate = true;
				this.cbxSchema.Items.Clear();
				isManualUpdate = false;
				this.gvMain.DataSource = null;
				this.gvTableOptions.DataSource = null;
				this.ctlChart.Reset();
                // Only the current tab reloads; the cleared tabs reload through
                // tabMain_SelectedIndexChanged when they are selected.
                this.tbtnRefresh.PerformClick();
			}
		}

		private void gvMain_SelectionChanged(object sender, EventArgs e)
		{
			CheckControls();
		}

		private void pmnuGridCopy_Click(object sender, System.EventArgs e)
		{
			MyGrid gv = ActiveGrid;
			if( gv != null && gv.DataSource != null )
			{
				GridUtils.CopyGridData(this, gv, false);
			}
		}

		private void pmnuGridWithHeaders_Click(object sender, EventArgs e)
		{
			MyGrid gv = ActiveGrid;
			if( gv != null && gv.DataSource != null )
			{
				GridUtils.CopyGridData(this, gv, true);
			}
		}

		private void pmnuGridExportExcel_Click(object sender, System.EventArgs e)
		{
			MyGrid gv = ActiveGrid;
			if( gv != null && gv.DataSource != null )
			{
				gv.ExportToExcel();
			}
		}

		private void pmnuGridExportCSV_Click(object sender, System.EventArgs e)
		{
			MyGrid gv = ActiveGrid;
			if( gv != null && gv.DataSource != null )
			{
				gv.ExportToCSV();
			}
		}
		#endregion

		#region Control Event Handlers
		
		/// <summary>
		/// Loads a tab only when its view is empty, so switching tabs does not re-run queries for
		/// data already shown.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			// load data as needed
			switch( tabMain.SelectedIndex )
			{
				case 0:
					{
						if( gvMain.DataSource == null )
						{
							tbtnRefresh.PerformClick();
						}
					}
					break;
				case 1:
					{
						if( gvTableOptions.DataSource == null )
						{
							tbtnRefresh.PerformClick();
						}
					}
					break;
				case 2:
				    {
                        if (ctlChart.HasDatasource == false)
                        {
                            tbtnRefresh.PerformClick();
                        }
                    }
				    break;
			}

			// Copy and export states depend on the newly active grid.
			CheckControls();
		}

		/// <summary>
		/// Any schema change invalidates all three views, because every query applies SchemaFilter.
		/// </summary>
		private void cbxSchema_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( !isManualUpdate )
			{
				this.gvMain.DataSource = null;
				this.gvTableOptions.DataSource = null;
				this.ctlChart.Reset();
				this.tbtnRefresh.PerformClick();
			}
		}

		private void gvTableOptions_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			// Columns are looked up by the query aliases; renaming "Schema ID" in TableOptionsSQL
			// makes this lookup return null.
			gvTableOptions.Columns["Schema ID"].Visible = false;

			foreach( DataGridViewColumn col in gvTableOptions.Columns )
			{
				col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

				// Integer columns get thousands separators; the Compression Ratio column (double)
				// keeps its default format.
				if( col.ValueType == typeof(long) || col.ValueType == typeof(int)	)
				{
					col.DefaultCellStyle.Format = "N0";
				}

				if( col.DataPropertyName == "Table Size" )
				{
					// Descriptors are cleared before the data bars are enabled for the Table Size
					// column, and this runs on each binding.
					gvTableOptions.ClearDataDescriptors();
					gvTableOptions.EnableDataBars(col.Index);
				}
			}
		}
		#endregion
	}
}
