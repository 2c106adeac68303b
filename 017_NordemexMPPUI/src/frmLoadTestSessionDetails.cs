/*
 * Shows one SessionsTestResults as a read-only grid, one row per execution, built into a fresh
 * DataTable each time Results is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common.Performance;

namespace Nordemex.MPP.UI.Controls
{
    /// <summary>Lists every single execution of one session count of a load test.</summary>
    public class frmLoadTestSessionDetails : Form
    {
        private SessionsTestResults results;
        private DataGridView gv = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public frmLoadTestSessionDetails()
        {
            Controls.Add(gv);
            Size = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public SessionsTestResults Results
        {
            get { return results; }
            set
            {
                results = value;
                // The table and its columns are built even for null, so the grid always shows the
                // same headers.
                var dt = new DataTable();
                dt.Columns.Add("#", typeof(int));
                dt.Columns.Add("Start", typeof(DateTime));
                dt.Columns.Add("End", typeof(DateTime));
                dt.Columns.Add("Seconds", typeof(double));
                dt.Columns.Add("Error", typeof(string));
                if (value != null)
                {
                    // The title is set only for a non-null value, so assigning null keeps the
                    // previous title.
                    Text = string.Format("{0} session(s)", value.SessionCount);
                    // Rows are numbered from 1 in the order of value.Results.
                    int i = 1;
                    foreach (SingleExecutionTestResult r in value.Results)
                        dt.Rows.Add(i++, r.Start, r.End, r.DurationSeconds, r.ErrorMessage);
                }
                gv.DataSource = dt;
            }
        }
    }
}
