/*
 * Shows disk usage for a Teradata system: a per-AMP summary summed from DBC.DiskSpace and, on the
 * second tab, the largest tables from DBC.TableSize, optionally filtered to one AMP. The
 * constructor triggers tbtnRefresh, which loads the AMP list and calls BindSummaryGrid. That fills
 * the summary grid and the AMP combo. The details grid is bound lazily by BindDetailsGrid, and
 * only while tab index 1 is selected. The ignoreComboChange flag keeps programmatic combo changes
 * from starting extra detail queries. ActiveGrid decides which grid the shared copy, export and
 * distribution menu items act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Teradata
{
	public partial class frmDiskUsage : Form
	{
		/// <summary>
		/// Database name taken from the connection string; the distribution view swaps it for a
		/// table's own database to build a new connection string.
		/// </summary>
		private string dbToken = string.Empty;
        private string connectionString = string.Empty;
        /// <summary>
        /// Filled by GetAMPs on each refresh; when it is null, BindSummaryGrid clears both grids
        /// and the AMP combo.
        /// </summary>
        private List<long> ampIDs;
		/// <summary>
		/// Cached server version, fetched once by the Version property.
		/// </summary>
		private VersionInfo version = null;
        private bool isLowerCaseSystem;
		private bool isCaseSensitiveSystem = true;
        /// <summary>
        /// Set while code changes a combo itself, so the combo handlers do not run BindDetailsGrid
        /// again.
        /// </summary>
        private bool ignoreComboChange = false;

		public frmDiskUsage(string connectionString, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			InitializeComponent();
			gvMain.AutoGenerateColumns = false;
			gvDetails.AutoGenerateColumns = false;
            // Suppresses cbxTopN's handler while its first item, "10", is selected, before
            // connectionString is even assigned.
            this.ignoreComboChange = true;
			this.isLowerCaseSystem = isLowerCaseSystem;
			this.isCaseSensitiveSystem = isCaseSensitiveSystem;
			this.cbxTopN.SelectedIndex = 0;
            this.ignoreComboChange = false;

			this.connectionString = connectionString;
			// Only the out value is kept; the return value is ignored.
			DatabaseUtils.GetConnectionStringDBName( connectionString, out dbToken );
			string host = DatabaseUtils.GetConnectionStringHost(connectionString);
			// The designer title is "Disk Usage ({0})", so the host name fills the placeholder.
			this.Text = string.Format(this.Text, host);

			gvMain.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders ?
				DataGridViewClipboardCopyMode.EnableWithAutoHeaderText :
				DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

			gvMain.Font = BaseConfig.Cfg.QAGridFont;

			gvDetails.ClipboardCopyMode = BaseConfig.Cfg.QACopyWithHeaders ?
				DataGridViewClipboardCopyMode.EnableWithAutoHeaderText :
				DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

			gvDetails.Font = BaseConfig.Cfg.QAGridFont;

            CheckControls();
            // PerformClick runs the refresh synchronously, so gvMain.DataSource is final by the
            // next check; it stays null when there were no AMPs or the summary query failed.
            tbtnRefresh.PerformClick();
			if (gvMain.DataSource == null)
			{
				// The close is deferred to the first timer tick rather than done inside the
				// constructor; the window is registered only when data loaded.
				tmrClose.Enabled = true;
			}
			else
			{
				WindowManager.AddWindow(this);
			}
        }

        private void frmTablesSize_Activated(object sender, EventArgs e)
        {
            // toolStrip1 is hidden on the form; its Refresh button is shown only through this
            // merge into the application toolbar while the form is active.
            ToolStripManager.Merge(this.toolStrip1, "toolStripApplicationMain");
        }

        private void frmTablesSize_Deactivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        private void tmrClose_Tick(object sender, EventArgs e)
		{
            // Disabled first so the close happens on one tick only.
            tmrClose.Enabled = false;
            Close();
        }

		/// <summary>
		/// Tab index 1 maps to the details grid; any other index falls back to the summary grid.
		/// </summary>
		private DataGridView ActiveGrid
        {
			get
			{
				int selPage = this.tabMain.SelectedIndex;
				if (selPage == 1)
				{
					return gvDetails;
				}
				return gvMain;
            }
        }

        /// <summary>
        /// A grid counts as having data when it has a source and, if that source is a DataTable, at
        /// least one row. Copy needs selected rows, export needs data, and Show Distribution needs
        /// the details grid with a current row.
        /// </summary>
        private void CheckControls()
        {
			DataGridView dgv = ActiveGrid;
			bool hasData = dgv.DataSource != null;
			if (hasData && dgv.DataSource is DataTable)
			{
				hasData = (dgv.DataSource as DataTable).Rows.Count > 0;
			}
			int selCount = hasData ? dgv.SelectedRows.Count : 0;

			pmnuGridCopy.Enabled =
				pmnuGridWithHeaders.Enabled = selCount > 0;
			mnuEditCopy.Enabled = pmnuGridWithHeaders.Enabled;
			mnuEditCopyNoHeaders.Enabled = pmnuGridCopy.Enabled;

			pmnuGridExportExcel.Enabled =
				pmnuGridExportCSV.Enabled = hasData;
			mnuEditExportExcel.Enabled = pmnuGridExportExcel.Enabled;
			mnuEditExportCSV.Enabled = pmnuGridExportCSV.Enabled;

			pmnuGridShowDistribution.Enabled = dgv == gvDetails && dgv.CurrentRow != null;
        }

		private void tbtnRefresh_Click(object sender, EventArgs e)
        {
			Cursor.Current = Cursors.WaitCursor;
            try
            {
				using (TeradataSchemaHelper helper =
					new TeradataSchemaHelper())
				{
					helper.ConnectionString = this.connectionString;
					ampIDs = helper.GetAMPs();

					BindSummaryGrid();
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
        }

        /// <summary>
        /// Assigning a new DataSource drops the grid's sort, so the current sort column and
        /// direction are captured first and reapplied afterwards.
        /// </summary>
        private void BindSummaryGrid()
		{
			lblStatus.Text = string.Empty;

			if (ampIDs != null)
			{
				#region Get the disk usage summary per AMP

				try
				{
					DataGridViewColumn sortColumn = null;
					SortOrder sortOrder = SortOrder.None;
					if (gvMain.SortedColumn != null)
					{
						sortColumn = gvMain.SortedColumn;
						sortOrder = gvMain.SortOrder;
					}

					DataSet ds = new DataSet();

					using (BaseDataProvider dataprovider =
						new TeradataDataProvider(connectionString,
							Utilities.Log))
					{
						// The column aliases must match the DataPropertyName of each designer
						// column, because AutoGenerateColumns is off. Byte sums are divided twice
						// by 1024, so 5,242,880 bytes shows as 5 MB.
						dataprovider.FillDatasetEx(
@"
select Vproc as ""AMP"", 
       PermBytes / 1024 / 1024 as ""Perm. MB"",
       PeakPermBytes / 1024 / 1024 as ""Peak Perm. MB"",
       TempBytes / 1024 / 1024 as ""Temp. MB"",
       PeakTempBytes / 1024 / 1024 as ""Peak Temp. MB"",
       SpoolBytes / 1024 / 1024 as ""Spool MB"",
       PeakSpoolBytes / 1024 / 1024 as ""Peak Spool MB""
from
(
  select Vproc,
         sum(CurrentPerm) as PermBytes,
         sum(PeakPerm) as PeakPermBytes,
         sum(CurrentTemp) as TempBytes,
         sum(PeakTemp) as PeakTempBytes,
         sum(CurrentSpool) as SpoolBytes,
         sum(PeakSpool) as PeakSpoolBytes
    from DBC.DiskSpace
   group by Vproc
) t
order by 2",
							CommandType.Text, ds);
					}

					// Each long ID is cast to int and added only if it is absent. SelectedAMP
					// relies on the items being boxed ints.
					foreach (int v in ampIDs)
					{
						if (cbxAMP.Items.IndexOf(v) < 0)
						{
							cbxAMP.Items.Add(v);
						}
					}

					gvMain.DataSource = ds.Tables[0];
					lblStatus.Text = string.Format("{0} rows read.", ds.Tables[0].Rows.Count);
					// sortColumn is always set whenever sortOrder is not None. The old sort is
					// reapplied only if its column is still in the new table; otherwise it sorts
					// by Perm. MB descending.
					if (sortOrder != SortOrder.None && ds.Tables[0].Columns.IndexOf(sortColumn.DataPropertyName) > -1)
					{
						gvMain.Sort(gvMain.Columns[sortColumn.Name],
							sortOrder == SortOrder.Ascending ?
								ListSortDirection.Ascending : ListSortDirection.Descending);
					}
					else
					{
						gvMain.Sort(gvMain.Columns[colPerm.Name], ListSortDirection.Descending);
                    }

                    // Selecting index 0 raises the cbxHWID handler only when the selection
                    // actually changes. The explicit call below keeps an open details tab current
                    // after a refresh.
                    if (cbxAMP.Items.Count > 0)
                    {
                        cbxAMP.SelectedIndex = 0;
                    }

                    if (this.tabMain.SelectedIndex == 1 && cbxAMP.Items.Count > 0)
                    {
                        BindDetailsGrid();
                    }
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
					MessageBox.Show(MdiParent,
						"Unable to read the disk usage information.\r\n\r\nError: " + ex.Message,
						"Error obtaining the data", 
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}

				#endregion
			}
			else
			{
				// No AMP list: all bound data and AMP choices are dropped.
				this.gvMain.DataSource = null;
				this.cbxAMP.Items.Clear();
				this.gvDetails.DataSource = null;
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
            if (dlgExportExcel.ShowDialog(this) == DialogResult.OK)
            {
				GridUtils.ExportToExcel(ActiveGrid, dlgExportExcel.FileName, this);
            }
        }

        private void pmnuGridExportCSV_Click(object sender, EventArgs e)
        {
            if (dlgExportCSV.ShowDialog(this) == DialogResult.OK)
            {
				GridUtils.ExportToCsv(ActiveGrid, dlgExportCSV.FileName, this);
            }
        }

		/// <summary>
		/// The details query runs the first time tab 1 is shown; after that, only combo changes,
		/// double-clicks or refreshes rebind it.
		/// </summary>
		private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.gvDetails.DataSource == null && this.tabMain.SelectedIndex == 1)
			{
                BindDetailsGrid();
            }

			try
			{
				// The status label reflects whichever grid is now active.
				lblStatus.Text = string.Format("{0} rows read.", ActiveGrid.RowCount);
            }
			catch
			{
				// shouldn't happen, but just to be extra safe
            }

			CheckControls();
        }

		/// <summary>
		/// Returns -1 when nothing is selected or the item is not an int; DetailsSQL then omits the
		/// AMP filter and covers all AMPs.
		/// </summary>
		private int SelectedAMP
		{
			get
			{
				object item = cbxAMP.SelectedItem;
				if (item is int)
				{
					return (int) item;
				}
				return -1;
            }
        }

		/// <summary>
		/// The flag stays set during the query so any selection change it causes cannot start a
		/// nested bind.
		/// </summary>
		private void cbxHWID_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!ignoreComboChange)
			{
				ignoreComboChange = true;
				try
				{
					BindDetailsGrid();
				}
				finally
				{
					ignoreComboChange = false;
				}
            }
        }

		/// <summary>
		/// The top N comes straight from the cbxTopN text (10, 100 or 500). For AMP 3 with 10
		/// selected, the text ends with "select top 10 ... ) t WHERE t.Vproc = 3 order by 5 desc",
		/// which keeps the ten largest tables by current perm.
		/// </summary>
		private string DetailsSQL
		{
			get
			{
				int amp = this.SelectedAMP;
				StringBuilder sql = new StringBuilder();
                sql.AppendFormat(
	@"
select top {0}
       Vproc as ""AMP"",
       trim(DataBaseName) as ""DB"",
       trim(TableName) as ""Table"",
       trim(AccountName) as ""Owner"",
       PermBytes / 1024 / 1024 as ""Perm. MB"",
       PeakPermBytes / 1024 / 1024 as ""Peak Perm. MB""
from
(
  select Vproc,
         DataBaseName,
         TableName,
         AccountName,
         sum(CurrentPerm) as PermBytes,
         sum(PeakPerm) as PeakPermBytes
    from DBC.TableSize
   group by 1, 2, 3, 4
) t
",
					this.cbxTopN.Text);
				if (amp > -1)
				{
                    sql.AppendFormat(" WHERE t.Vproc = {0}", amp).AppendLine();
				}
				sql.Append(" order by 5 desc");
                return sql.ToString();
            }
        }

		private void BindDetailsGrid()
		{
			// Does nothing unless the details tab is selected, so callers can invoke it at any
			// time.
			if (this.tabMain.SelectedIndex == 1)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
					using (BaseDataProvider prov =
						Utilities.CreateDataProvider(
							connectionString, Utilities.Log))
					{
						prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
						DataSet ds = new DataSet();
						string sql = this.DetailsSQL;
						prov.FillDataset(sql, CommandType.Text, ds);

						// The same sort preservation as the summary grid, defaulting to Perm. MB
						// descending. If the query returns no table, the grid is unbound.
						if (ds.Tables.Count > 0)
						{
							DataGridViewColumn sortColumn = null;
							SortOrder sortOrder = SortOrder.None;
							if (gvDetails.SortedColumn != null)
							{
								sortColumn = gvDetails.SortedColumn;
								sortOrder = gvDetails.SortOrder;
							}

							gvDetails.DataSource = ds.Tables[0];

							if (sortOrder != SortOrder.None)
							{
								gvDetails.Sort(gvDetails.Columns[sortColumn.Name],
									sortOrder == SortOrder.Ascending ?
										ListSortDirection.Ascending : ListSortDirection.Descending);
							}
							else
							{
								gvDetails.Sort(gvDetails.Columns[colDPerm.Name], ListSortDirection.Descending);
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
					// On failure the grid keeps its previous data.
					Utilities.Log.error(ex);
					MessageBox.Show(MdiParent,
						"Unable to read the details.\r\n\r\nError: " + ex.Message,
						"Error obtaining the data",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				finally
				{
					Cursor.Current = Cursors.Default;
				}
			}
        }

		private VersionInfo Version
        {
			get
			{
				// Queried at most once per form; the form's cursor is restored even if the lookup
				// throws.
				if (version == null)
				{
					Cursor old = this.Cursor;
					this.Cursor = Cursors.WaitCursor;
					try
					{
						using (ISchemaHelper helper =
							Utilities.CreateSchemaHelper(connectionString))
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

        private void pmnuGridShowDistribution_Click(object sender, EventArgs e)
        {
			DataGridView dgv = ActiveGrid;
			if (dgv == gvDetails && dgv.CurrentRow != null)
			{
				// The table name is qualified with an empty database. The connection string is
				// pointed at the row's database instead, so the name resolves there.
				string db =
					(string) dgv.CurrentRow.Cells[colDDB.Name].Value;
				string table =
					(string) dgv.CurrentRow.Cells[colDTable.Name].Value;
				string fullName = SqlUtils.GetQualifiedName(
					string.Empty, table, false, isLowerCaseSystem, isCaseSensitiveSystem);
				this.Cursor = Cursors.WaitCursor;
				try
				{
					string ncs =
						Nordemex.MPP.Common.DatabaseUtils.ReplaceConnectionStringToken(
							connectionString, this.dbToken, db);
					using (ISchemaHelper helper = Utilities.CreateSchemaHelper(ncs))
					{
						bool hasDV;
						Dictionary<long, DataSliceCountEntity> result =
							helper.GetTableDistribution(-1, fullName, 
								BaseConfig.Cfg.QueryTimeout, Version, out hasDV);
						// A null result shows nothing. The table counts as empty only when every
						// entry has a TotalCount of 0.
						if (result != null)
						{
							bool hasData = false;
							foreach (DataSliceCountEntity e1 in result.Values)
							{
								if (e1.TotalCount > 0)
								{
									hasData = true;
									break;
								}
                            }
							if (!hasData)
							{
								MessageBox.Show(MdiParent, "The table is empty.",
									"Table Empty", MessageBoxButtons.OK,
									MessageBoxIcon.Information);
                            }
							else
							{
								// The distribution window is modal and disposed as soon as it
								// closes.
								using (frmTableDistribution f =
									new frmTableDistribution(result, fullName, 
										hasDV, helper.DistributionUnits))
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
					Utilities.ShowError(
						"Unable to get the information",
						string.Format(
@"Unable to obtain the {0} table information from the database.

The error message was: {1}

Please make sure the table still exists and you have permissions for selecting from it.",
                            fullName, ex.Message));
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
            }
        }

        private void gvMain_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
			// Row index -1 is the header row.
			if (e.RowIndex < 0)
			{
				return;
			}
			// Keeps the SelectedItem assignment below from starting its own details query.
			ignoreComboChange = true;
			try
			{
				// Converted to int so it equals the boxed int items in the AMP combo.
				int ampid = 
					Convert.ToInt32(gvMain.Rows[e.RowIndex].Cells[colAMP.Name].Value);
				// Captured before switching tabs. The tab switch itself binds the details only
				// when they were never bound, so an already bound grid must be requeried here for
				// the new AMP.
				bool detailsBound = gvDetails.DataSource != null;
                cbxAMP.SelectedItem = ampid;
                tabMain.SelectedIndex = 1;
				if (detailsBound)
				{
					BindDetailsGrid();
				}
			}
			finally
			{
				ignoreComboChange = false;
			}
		}

		private void cbxTopN_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skipped only during construction, when the initial selection is made.
			if (!ignoreComboChange)
			{
				BindDetailsGrid();
			}
		}

        private void frmDiskUsage_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Pairs with the AddWindow call made in the constructor when data loaded.
			WindowManager.RemoveWindow(this);
        }
	}
}
