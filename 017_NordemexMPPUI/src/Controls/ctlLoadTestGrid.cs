/*
 * Shows load test results in a read-only grid, one row per session count, bound to a DataTable
 * built from the Results property. Assigning Results refills the table with every row marked
 * "Waiting to start". UpdateResult then rewrites a single row, found by session count, and pushes
 * the new data into the details dialog if that dialog is showing the same session. The button
 * column opens that dialog modally. CopyGridContent selects every cell except those in the last
 * column, copies the grid, and then restores the user's own selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Performance;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.UI.Controls
{
    public partial class ctlLoadTestGrid : UserControl
    {
        /// <summary>
        /// Holds the set last assigned through Results; UpdateResult and the details button both
        /// look up entries in it by session count.
        /// </summary>
        Nordemex.MPP.Common.Performance.TestResults results;

        /// <summary>
        /// Non-null only while gvMain_CellClick has the details dialog open, together with
        /// detailsShown; UpdateResult uses the pair to refresh the open dialog.
        /// </summary>
        frmLoadTestSessionDetails detailsForm;
        Nordemex.MPP.Common.Performance.SessionsTestResults detailsShown;

        public ctlLoadTestGrid()
        {
            InitializeComponent();
            // Without this the grid would add its own columns from the DataTable; the designer
            // columns bind to table columns through their DataPropertyName values.
            gvMain.AutoGenerateColumns = false;
            gvMain.SetDefaultContextMenu();
        }

#region Properties

        public Nordemex.MPP.Common.Performance.TestResults Results
        {
            get
            {
                return results;
            }
            set
            {
                results = value;
                SetupGrid();
            }
        }

        public bool StatusVisible
        {
            get
            {
                return gvMain.Columns[colStatus.Name].Visible;
            }
            set
            {
                gvMain.Columns[colStatus.Name].Visible = value;
            }
        }
#endregion

#region Grid methods

        private System.Data.DataTable CreateTable()
        {
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add("SessionCount", typeof(int));
            // SessionCount is the primary key, which lets UpdateResult find a row with Rows.Find;
            // duplicate session counts in Results make EndLoadData throw a ConstraintException.
            dt.PrimaryKey = new DataColumn[1] { dt.Columns[0] }; 
            dt.Columns.Add("SucceededCount", typeof(int));
            dt.Columns.Add("FailedCount", typeof(int));
            dt.Columns.Add("AvgTime", typeof(double));
            dt.Columns.Add("MinTime", typeof(double));
            dt.Columns.Add("MaxTime", typeof(double));
            dt.Columns.Add("Started", typeof(DateTime));
            dt.Columns.Add("Finished", typeof(DateTime));
            dt.Columns.Add("Status", typeof(string));
            return dt;
        }

        private void SetupGrid()
        {
            if (Results != null)
            {
                System.Data.DataTable dt = null;
                // The table is created on the first assignment and reused after that, so the grid
                // keeps its existing binding instead of being rebound.
                if (gvMain.DataSource == null)
                {
                    dt = CreateTable();
                }
                else
                {
                    dt = gvMain.DataSource as DataTable;
                }
                // Loads with notifications and constraints suspended; each row starts as "Waiting
                // to start" until UpdateResult supplies a real status.
                dt.BeginLoadData();
                dt.Rows.Clear();
                foreach (SessionsTestResults sr in results.Results)
                {
                    DataRow row = dt.Rows.Add();
                    SetRowData(sr, row, "Waiting to start");
                }
                dt.EndLoadData();
                dt.AcceptChanges();
                if (gvMain.DataSource == null)
                {
                    gvMain.DataSource = dt;
                }
            }
            else
            {
                gvMain.DataSource = null;
            }
        }

        private static void SetRowData(SessionsTestResults sr, DataRow row, string status)
        {
            row["SessionCount"] = sr.SessionCount;
            // For example, five results with two non-null Error values give 3 succeeded and 2
            // failed.
            row["SucceededCount"] = sr.Results.Count(r => r.Error == null);
            row["FailedCount"] = sr.Results.Count(r => r.Error != null);
            row["AvgTime"] = sr.AverageDuration.TotalSeconds;
            row["MinTime"] = sr.MinDuration.TotalSeconds;
            row["MaxTime"] = sr.MaxDuration.TotalSeconds;
            // DateTime.MinValue marks a time that is not set yet, so the cell stays DBNull and
            // shows empty instead of year 1.
            if (sr.Started > DateTime.MinValue)
            {
                row["Started"] = sr.Started;
            }
            if (sr.Finished > DateTime.MinValue)
            {
                row["Finished"] = sr.Finished;
            }
            // A null or empty status keeps the row's previous status text.
            if (!string.IsNullOrEmpty(status))
            {
                row["Status"] = status;
            }
        }

        public void UpdateResult(int sessionCount, string status)
        {
            DataTable dt = gvMain.DataSource as DataTable;
            if (dt != null)
            {
                DataRow row = dt.Rows.Find(sessionCount);
                Nordemex.MPP.Common.Performance.SessionsTestResults sr = results.Results.FirstOrDefault(r => r.SessionCount == sessionCount);
                if (row != null && sr != null)
                {
                    SetRowData(sr, row, status);
                    // The dialog is refreshed only when it is showing this same session.
                    if (detailsShown == sr && detailsForm != null)
                    {
                        detailsForm.Results = sr;
                    }
                }
            }
        }
        #endregion

        private void gvMain_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the click was on the column header.
            if (e.RowIndex >= 0)
            {
                if (e.ColumnIndex == gvMain.Columns[colDetails.Name].Index)
                {
                    int sessionCount = (int)((gvMain.Rows[e.RowIndex].DataBoundItem as DataRowView).Row["SessionCount"]);
                    var sr = results.Results.FirstOrDefault(r => r.SessionCount == sessionCount);
                    if (sr != null)
                    {
                        // The form is disposed when the modal dialog closes; the finally block
                        // clears both fields so later UpdateResult calls stop forwarding to it.
                        using (detailsForm = new frmLoadTestSessionDetails())
                        {
                            try
                            {
                                detailsShown = sr;
                                detailsForm.Results = sr;
                                detailsForm.ShowDialog(this.TopLevelControl);
                            }
                            finally
                            {
                                detailsShown = null;
                                detailsForm = null;
                            }
                        }
                    }
                }
            }
        }

#region Copy grid method
        public void CopyGridContent(bool includeHeaders)
        {
            // Maps each row index to the column indexes the user had selected, so that selection
            // can be restored after copying.
            Dictionary<int, List<int>> selectedCols = new Dictionary<int, List<int>>();

            // The last column is left out of both loops; every other cell is selected so the copy
            // covers the whole grid.
            for (int i = 0; i < gvMain.Columns.Count - 1; i++)
            {
                for (int j = 0; j < gvMain.Rows.Count; j++)
                {
                    if (gvMain.Rows[j].Cells[i].Selected)
                    {
                        List<int> sel = null;
                        selectedCols.TryGetValue(j, out sel);
                        if (sel == null)
                        {
                            sel = new List<int>();
                            selectedCols[j] = sel;
                        }

                        sel.Add(i);
                    }
                    else
                    {
                        gvMain.Rows[j].Cells[i].Selected = true;
                    }
                }
            }

            GridUtils.CopyGridData(BaseConfig.Cfg.MainForm, gvMain, includeHeaders);

            // Each cell ends up selected only if it was recorded as selected; any error is logged
            // and not rethrown.
            try
            {
                for (int i = 0; i < gvMain.Columns.Count - 1; i++)
                {
                    for (int j = 0; j < gvMain.Rows.Count; j++)
                    {
                        bool sel = false;
                        List<int> cols = null;
                        selectedCols.TryGetValue(j, out cols);
                        if (cols != null)
                        {
                            sel = cols.Contains(i);
                        }
                        gvMain.Rows[j].Cells[i].Selected = sel;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }

        }
        #endregion
    }
}
