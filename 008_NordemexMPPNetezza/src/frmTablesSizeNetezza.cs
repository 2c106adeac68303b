/*
 * Reads table storage from the Netezza system views and shows it in a tree chart above a grid.
 * RefreshData runs on Load: with a table ID it lists that table's used and allocated bytes per
 * data slice, otherwise one row per table, limited to one database when one is given, and only
 * that case feeds the chart. Double-clicking a grid row or a chart node calls the caller's
 * goto-table delegate with the table's database, owner, name and ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI.Charting;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Table sizes (used bytes summed over the data slices, _V_SYS_OBJECT_DSLICE_INFO) as a tree
    /// chart and a list; with a table ID, that table's storage per data slice. Double-clicking a
    /// table goes to it through the given delegate.
    /// </summary>
    public class frmTablesSizeNetezza : Form
    {
        private readonly string connectionString;
        private readonly long selectedTableID;
        private readonly string selectedDB;
        private readonly ctlTreeChart.ChartTableInfoDelegate gotoTableDelegate;
        private readonly ctlTreeChart ctlChart = new ctlTreeChart { Dock = DockStyle.Fill };
        private readonly DataGridView grdSizes = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };

        public frmTablesSizeNetezza(string connectionString, long selectedTableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, ctlTreeChart.ChartTableInfoDelegate gotoTableDelegate, string selectedDB)
        {
            this.connectionString = connectionString;
            this.selectedTableID = selectedTableID;
            this.selectedDB = selectedDB;
            this.gotoTableDelegate = gotoTableDelegate;
            Text = selectedTableID > 0 ? "Table Storage" : "Table Sizes";
            Size = new System.Drawing.Size(900, 650);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 350 };
            split.Panel1.Controls.Add(ctlChart);
            split.Panel2.Controls.Add(grdSizes);
            Controls.Add(split);
            if (gotoTableDelegate != null)
                ctlChart.GotoTable += gotoTableDelegate;
            grdSizes.CellDoubleClick += grdSizes_CellDoubleClick;
            // Reading on Load keeps the constructor free of database calls; RefreshData can be
            // called again later to reload.
            Load += (s, e) => RefreshData();
        }

        public DataTable Sizes { get; private set; }

        public void RefreshData()
        {
            try
            {
                using (BaseDataProvider dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                {
                    bool byTable = selectedTableID > 0;
                    // Each ? is a positional parameter; below, exactly one value is added to match
                    // whichever filter was chosen, and none when all databases are listed.
                    string where = byTable ? " where o.OBJID = ?" : (string.IsNullOrEmpty(selectedDB) ? string.Empty : " where o.DBNAME = ?");
                    // In per-table mode z.DSID is selected and grouped on, so each row is one data
                    // slice; otherwise the sums span all slices. "order by 6" sorts descending on
                    // the sixth column, which is USED_BYTES per slice and ALLOCATED_BYTES per
                    // table.
                    string sql = string.Format(@"select o.DBNAME, o.OBJID, o.OWNER, o.OBJNAME,{0} sum(z.USED_BYTES) as USED_BYTES, sum(z.ALLOCATED_BYTES) as ALLOCATED_BYTES
  from _V_SYS_OBJECT_DSLICE_INFO z
  join _v_object_data o on o.objid = z.tblid{1}
 group by o.DBNAME, o.OBJID, o.OWNER, o.OBJNAME{2}
 order by 6 desc", byTable ? " z.DSID," : string.Empty, where, byTable ? ", z.DSID" : string.Empty);
                    DataSet ds = new DataSet();
                    if (byTable)
                        dp.FillDataset(sql, CommandType.Text, ds, -1, dp.CreateParameter("OBJID", DbType.Int64, false, ParameterDirection.Input, selectedTableID));
                    else if (where.Length > 0)
                        dp.FillDataset(sql, CommandType.Text, ds, -1, dp.CreateParameter("DBNAME", DbType.String, false, ParameterDirection.Input, selectedDB));
                    else
                        dp.FillDataset(sql, CommandType.Text, ds, -1);
                    Sizes = ds.Tables[0];
                    grdSizes.DataSource = Sizes;
                    // The chart gets only the per-table list; a single table's per-slice rows stay
                    // in the grid.
                    if (!byTable)
                        ctlChart.SetDiskSizesData(Sizes, "DBNAME", "OBJID", "OWNER", "OBJNAME", "USED_BYTES");
                }
            }
            catch (Exception ex)
            {
                // A failed read is logged and shown, and Sizes keeps its previous value.
                Utilities.Log.error(ex);
                MessageBox.Show(this, ex.Message, "Unable to read the table sizes", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void grdSizes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row; Sizes is null until a read has succeeded.
            if (gotoTableDelegate == null || e.RowIndex < 0 || Sizes == null)
                return;
            // The grid row index picks the row of Sizes directly.
            DataRow row = Sizes.Rows[e.RowIndex];
            gotoTableDelegate(this, new ctlTreeChart.ChartTableInfoEventArgs
            {
                TableDB = Convert.ToString(row["DBNAME"]), TableSchema = Convert.ToString(row["OWNER"]),
                TableName = Convert.ToString(row["OBJNAME"]), TableID = Convert.ToInt64(row["OBJID"])
            });
        }
    }
}
