/*
 * Fetches per-slice execution statistics for one query and shows them as a tree of Total, segments
 * and steps beside a detail grid. Setting QueryID runs PopulateReport, which queries the server,
 * title-cases the column names, builds the tree, binds the result table to the grid and selects
 * the root node. Selecting a tree node filters the bound table's default view, and grid formatting
 * and data bars are reapplied after each filter change or full rebind. ConnectionString must be
 * set before QueryID, because the schema helper is created from it during population.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.ParAccel.OutputControls
{
    /// <summary>
    /// Control to visualize the explain plan report
    /// </summary>
    public class ctlExecutionSteps : UserControl
    {
        /// <summary>
        /// Backing field for QueryID, written only by its setter.
        /// </summary>
        private long queryID;

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>
        /// The connection string.
        /// </value>
        internal string ConnectionString { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlExecutionSteps"/> class.
        /// </summary>
        public ctlExecutionSteps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the AfterSelect event of the trvReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void trvReport_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Node levels match the depth built in PopulateReport: 0 is the Total root, 1 a
            // segment node whose Tag holds the segment number, 2 a step node whose Tag holds the
            // step and whose parent's Tag holds the segment.
            switch (e.Node.Level)
            {
                // Total clears the filter, so every slice row of the query is shown.
                case 0:
                    (gvReport.DataSource as DataTable).DefaultView.RowFilter = string.Empty;
                    break;
                case 1:
                    (gvReport.DataSource as DataTable).DefaultView.RowFilter = string.Format("segment={0}", e.Node.Tag);
                    break;
                // The format arguments are swapped, {1} being the parent segment and {0} the step,
                // so segment 2, step 5 gives "segment=2 and step=5".
                case 2:
                    (gvReport.DataSource as DataTable).DefaultView.RowFilter = string.Format("segment={1} and step={0}",
                                                                                      e.Node.Tag, e.Node.Parent.Tag);
                    break;
                default:
                    break;
            }
            // Descriptors are refreshed after every selection, whatever the level, so the grid's
            // formats and bars follow the filtered rows.
            UpdateReportDescriptors();
        }

        /// <summary>
        /// Handles the DataBindingComplete event of the gvReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewBindingCompleteEventArgs"/> instance containing the event data.</param>
        private void gvReport_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Only a full Reset, such as assigning a new DataSource, rebuilds the descriptors;
            // other list changes keep the current ones.
            if (e.ListChangedType == ListChangedType.Reset)
            {
                UpdateReportDescriptors();
            }
        }

        /// <summary>
        /// Updates the report descriptors.
        /// </summary>
        private void UpdateReportDescriptors()
        {
            // Existing descriptors are cleared first so that repeated calls do not stack data bars
            // on the same column.
            gvReport.ClearDataDescriptors();
            foreach (DataGridViewColumn col in gvReport.Columns)
            {
                // Comparisons ignore case (third argument true), so title-cased headers such as
                // "Segment" or "Time(Ms)" still match.
                bool isNum = string.Compare(col.HeaderText, "slice", true) == 0 ||
                             string.Compare(col.HeaderText, "segment", true) == 0 ||
                             string.Compare(col.HeaderText, "step", true) == 0;
                // The !isNum guard keeps the two groups apart: slice, segment and step only get
                // number formatting, while rows, bytes, time and step memory also get bars.
                bool isBarMeasure = !isNum &&
                                    (string.Compare(col.HeaderText, "rows", true) == 0 ||
                                     string.Compare(col.HeaderText, "bytes", true) == 0 ||
                                     string.Compare(col.HeaderText, "time(ms)", true) == 0 ||
                                     string.Compare(col.HeaderText, "step memory", true) == 0);
                if (isNum || isBarMeasure)
                {
                    // number, no fractions
                    col.DefaultCellStyle.Format = "N0";

                    // add a databar
                    if (isBarMeasure)
                    {
                        // Bars are attached by column index, so they depend on the column order at
                        // the moment of this call.
                        gvReport.EnableDataBars(col.Index);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the CellFormatting event of the gvReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.DataGridViewCellFormattingEventArgs"/> instance containing the event data.</param>
        private void gvReport_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The is-bool test skips DBNull and other types before the cast; only true cells in
            // the "Disk Based" column are tinted.
            if (e.Value is bool && (bool)e.Value && string.Compare((sender as DataGridView).Columns[e.ColumnIndex].Name, "Disk Based", true) == 0)
            {
                e.CellStyle.BackColor = Color.Tomato;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has data.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has data; otherwise, <c>false</c>.
        /// </value>
        internal bool HasData
        {
            // True once the "Total" node exists, which PopulateReport adds before checking the
            // results, so this can be true even when the query returned no rows.
            get { return trvReport.Nodes.Count > 0; }
        }

        /// <summary>
        /// Populates the report.
        /// </summary>
        private void PopulateReport()
        {
            // The wait cursor is restored in the finally block whether the query succeeds or
            // throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The schema helper is created from ConnectionString and disposed when the using
                // block ends, after the grid is bound.
                using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(ConnectionString))
                {
                    DataSet dsResults = new DataSet();
                    // {0} is QueryID and {1} is "svl_" for a Redshift server or empty otherwise,
                    // selecting either pg_catalog.svl_query_report or pg_catalog.query_report;
                    // flags stored as 'f' text become booleans, and rows come back ordered by
                    // segment, step, slice.
                    string query = string.Format(@"
SELECT r.slice,
       r.segment,
       r.step,
       r.elapsed_time / 1000 as ""time(ms)"",
       r.rows,
       r.bytes,
       trim(r.label) as label,
       (r.is_diskbased != 'f')::boolean as ""Disk Based"",
       r.workmem as ""Step Memory"",
       (r.is_rrscan != 'f')::boolean as ""Range Restrict Scan"",
       (r.is_delayed_scan != 'f')::boolean as ""Delayed Scan""
  FROM pg_catalog.{1}query_report r
 where r.query = {0}
 order by r.segment, r.step, r.slice", QueryID, schemaHelper.ServerVersion.IsRedshift ? "svl_" : string.Empty);

                    // fill the dataset
                    schemaHelper.DataProvider.FillDataset(query, CommandType.Text, dsResults);

                    // create summary controls
                    TreeNode nodeTotal = trvReport.Nodes.Add("Total");

                    if (dsResults.Tables.Count > 0)
                    {
                        foreach (DataColumn column in dsResults.Tables[0].Columns)
                        {
                            // Later Field<int>("Segment"), Field<int>("Step") and
                            // Field<bool>("Disk Based") lookups rely on this renaming; e.g.
                            // "segment" becomes "Segment".
                            column.ColumnName = column.ColumnName.ToTitleCase();
                        }

                        // get the number of segments
                        var segments = dsResults.Tables[0].AsEnumerable().OrderBy(r => r.Field<int>("Segment")).Select(r => r.Field<int>("Segment")).Distinct();
                        // Segments are distinct and ascending, so segment nodes appear in numeric
                        // order.
                        foreach (var segment in segments)
                        {
                            TreeNode nodeSegment = nodeTotal.Nodes.Add(string.Format("Segment {0}", segment));
                            nodeSegment.Tag = segment;

                            // Rows of this segment sorted by step; the Distinct below then yields
                            // each step once, in ascending order, even though several slices share
                            // a step.
                            var rows = dsResults.Tables[0].AsEnumerable().Where(r => r.Field<int>("Segment") == segment).OrderBy(r => r.Field<int>("Step"));
                            var steps = rows.Select(r => r.Field<int>("Step")).Distinct();
                            foreach (var step in steps)
                            {
                                TreeNode nodeStep = nodeSegment.Nodes.Add(string.Format("Step {0}", step));
                                nodeStep.Tag = step;

                                // check for disk based steps and set backcolor
                                if (rows.FirstOrDefault(r => r.Field<int>("Step") == step && r.Field<bool>("Disk Based")) != null)
                                {
                                    // A single disk-based slice row marks both its step and its
                                    // segment, and the segment keeps the colour once any of its
                                    // steps sets it.
                                    nodeStep.BackColor = Color.Tomato;
                                    nodeSegment.BackColor = Color.Tomato;
                                    nodeStep.ToolTipText = "At least one of the slices went disk based";
                                    nodeSegment.ToolTipText = "At least one of the steps went disk based";
                                }
                            }
                        }
                    }

                    // bind result grid
                    gvReport.DataSource = dsResults.Tables[0];

                    // Selecting the root raises AfterSelect, which clears the row filter and
                    // applies the column descriptors to the full table.
                    trvReport.SelectedNode = trvReport.Nodes[0];
                    trvReport.SelectedNode.Expand();
                }
            }
            catch (Exception ex)
            {
                // After an error the tree may be partly built and the grid left unbound.
                Utilities.Log.error(ex);
                // ShowException does not work here (prevents redraw)
                Utilities.ShowErrorDefault(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets or sets the query ID.
        /// </summary>
        /// <value>
        /// The query ID.
        /// </value>
        internal long QueryID
        {
            get
            {
                return queryID;
            }
            set
            {
                // The field is stored before PopulateReport runs, because the query text reads
                // QueryID.
                queryID = value;
                // Each assignment, even of the same value, runs the database query again at once
                // on the calling thread.
                PopulateReport();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when this is a managed dispose and the container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private SplitContainer splitReport;
        private GroupBox groupBox1;
        private TreeView trvReport;
        private GroupBox groupBox2;
        private Panel pnlReport;
        /// <summary>
        /// Internal rather than private, so code elsewhere in the assembly can reach the grid; its
        /// ClearDataDescriptors and EnableDataBars calls drive the bar display.
        /// </summary>
        internal MyGrid gvReport;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitReport = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.trvReport = new System.Windows.Forms.TreeView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gvReport = new Nordemex.MPP.UI.MyGrid();
            this.pnlReport = new System.Windows.Forms.Panel();
            this.splitReport.Panel1.SuspendLayout();
            this.splitReport.Panel2.SuspendLayout();
            this.splitReport.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvReport)).BeginInit();
            this.SuspendLayout();
            // 
            // splitReport
            // 
            this.splitReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitReport.Location = new System.Drawing.Point(0, 0);
            this.splitReport.Name = "splitReport";
            // 
            // splitReport.Panel1
            // 
            this.splitReport.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitReport.Panel2
            // 
            this.splitReport.Panel2.Controls.Add(this.groupBox2);
            this.splitReport.Size = new System.Drawing.Size(570, 407);
            this.splitReport.SplitterDistance = 190;
            this.splitReport.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.trvReport);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(190, 407);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Execution Steps ";
            // 
            // trvReport
            // 
            this.trvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvReport.Location = new System.Drawing.Point(3, 16);
            this.trvReport.Name = "trvReport";
            this.trvReport.ShowNodeToolTips = true;
            this.trvReport.Size = new System.Drawing.Size(184, 388);
            this.trvReport.TabIndex = 0;
            this.trvReport.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvReport_AfterSelect);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.gvReport);
            this.groupBox2.Controls.Add(this.pnlReport);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(376, 407);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Details ";
            // 
            // gvReport
            // 
            this.gvReport.AllowUserToAddRows = false;
            this.gvReport.AllowUserToDeleteRows = false;
            this.gvReport.AllowUserToOrderColumns = true;
            this.gvReport.AllowUserToResizeRows = false;
            this.gvReport.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvReport.HasRowNumbers = false;
            this.gvReport.Location = new System.Drawing.Point(3, 16);
            this.gvReport.Name = "gvReport";
            this.gvReport.ReadOnly = true;
            this.gvReport.RowHeadersVisible = false;
            this.gvReport.ShowCellErrors = false;
            this.gvReport.ShowRowErrors = false;
            this.gvReport.Size = new System.Drawing.Size(370, 288);
            this.gvReport.TabIndex = 0;
            this.gvReport.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gvReport_CellFormatting);
            this.gvReport.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gvReport_DataBindingComplete);
            // 
            // pnlReport
            // 
            this.pnlReport.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlReport.Location = new System.Drawing.Point(3, 304);
            this.pnlReport.Name = "pnlReport";
            this.pnlReport.Size = new System.Drawing.Size(370, 100);
            this.pnlReport.TabIndex = 1;
            this.pnlReport.Visible = false;
            // 
            // ctlExecutionSteps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitReport);
            this.Name = "ctlExecutionSteps";
            this.Size = new System.Drawing.Size(570, 407);
            this.splitReport.Panel1.ResumeLayout(false);
            this.splitReport.Panel2.ResumeLayout(false);
            this.splitReport.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
