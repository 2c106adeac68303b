/*
 * A WinForms user control shows load test results in a horizontal split: a grid on top, and below
 * it either a chart or a config-details view, chosen by two radio buttons. Setting Results passes
 * the same object to all three child controls, and the getter reads it back from the grid.
 * UpdateResult forwards progress to the grid and chart only. The copy methods forward to the grid
 * or the chart.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nordemex.MPP.Common.Performance;

namespace Nordemex.MPP.UI.Controls
{
    /// <summary>
    /// Load Test Results top level control for displaying the grid, the chart and the summary results.
    /// </summary>
    public class ctlLoadTestResults : UserControl
    {
        /// <summary>
        /// Construct UC
        /// </summary>
        public ctlLoadTestResults()
        {
            // InitializeComponent must run first, because the Dock settings below act on the child
            // controls it creates. Fill makes the chart and the config view each take the whole
            // lower panel instead of their designer sizes.
            InitializeComponent();

            // try and make sure the chart content is sized correcly
            ctlLoadTestChart1.Dock = DockStyle.Fill;
            ctlConfigDetails1.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Results For displaying in the grid and chart
        /// </summary>
        public TestResults Results
        {
            get { return ctlLoadTestGrid1.Results; }
            set
            {
                ctlLoadTestGrid1.Results = value;
                ctlLoadTestChart1.Results = value;
                ctlConfigDetails1.Results = value;
            }
        }

        /// <summary>
        /// Updates the grid and chart results with new results
        /// </summary>
        public void UpdateResult(int sessionCount, string status)
        {
            // The config view gets no progress updates here; it only receives data when Results is
            // set.
            ctlLoadTestGrid1.UpdateResult(sessionCount, status);
            ctlLoadTestChart1.UpdateResult(sessionCount, status);
        }

        /// <summary>
        /// Copies the grid to the clipboard 
        /// </summary>
        public void CopyGridData(bool includeHeaders)
        {
            ctlLoadTestGrid1.CopyGridContent( includeHeaders );
        }

        /// <summary>
        /// Is there chart data for the chart to display
        /// </summary>
        public bool ChartHasData
        {
            get { return ctlLoadTestChart1.HasData; }
        }

        /// <summary>
        /// Copy the chart to the clipboard in an image format
        /// </summary>
        public void CopyChart(bool includeHeaders)
        {
            ctlLoadTestChart1.CopyToClipboard();
        }

        private void rbtnChart_CheckedChanged(object sender, EventArgs e)
        {
            ctlLoadTestChart1.Visible = true;
            ctlConfigDetails1.Visible = false;
            // The chart and the config view fill the same panel, so BringToFront keeps the
            // radio-button strip drawn on top of whichever view is now visible.
            pnlChartOrConfig.BringToFront();
        }

        private void rbtnConfig_CheckedChanged(object sender, EventArgs e)
        {
            ctlLoadTestChart1.Visible = false;
            ctlConfigDetails1.Visible = true;
            pnlChartOrConfig.BringToFront();
        }

        /// <summary>
        /// Release any memory resources held by the control
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only released on a managed dispose; base.Dispose takes care of the
            // child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlChartOrConfig = new System.Windows.Forms.Panel();
            this.rbtnChart = new System.Windows.Forms.RadioButton();
            this.rbtnConfig = new System.Windows.Forms.RadioButton();
            this.ctlLoadTestGrid1 = new Nordemex.MPP.UI.Controls.ctlLoadTestGrid();
            this.ctlConfigDetails1 = new Nordemex.MPP.UI.Performance.ctlConfigDetails();
            this.ctlLoadTestChart1 = new Nordemex.MPP.UI.Controls.ctlLoadTestChart();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlChartOrConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ctlLoadTestGrid1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ctlConfigDetails1);
            this.splitContainer1.Panel2.Controls.Add(this.pnlChartOrConfig);
            this.splitContainer1.Panel2.Controls.Add(this.ctlLoadTestChart1);
            this.splitContainer1.Size = new System.Drawing.Size(667, 403);
            this.splitContainer1.SplitterDistance = 163;
            this.splitContainer1.TabIndex = 0;
            // 
            // pnlChartOrConfig
            // 
            this.pnlChartOrConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChartOrConfig.Controls.Add(this.rbtnConfig);
            this.pnlChartOrConfig.Controls.Add(this.rbtnChart);
            this.pnlChartOrConfig.Location = new System.Drawing.Point(524, 215);
            this.pnlChartOrConfig.Name = "pnlChartOrConfig";
            this.pnlChartOrConfig.Size = new System.Drawing.Size(142, 21);
            this.pnlChartOrConfig.TabIndex = 1;
            // 
            // rbtnChart
            // 
            this.rbtnChart.AutoSize = true;
            this.rbtnChart.Checked = true;
            this.rbtnChart.Location = new System.Drawing.Point(6, 1);
            this.rbtnChart.Name = "rbtnChart";
            this.rbtnChart.Size = new System.Drawing.Size(50, 17);
            this.rbtnChart.TabIndex = 0;
            this.rbtnChart.TabStop = true;
            this.rbtnChart.Text = "Chart";
            this.rbtnChart.UseVisualStyleBackColor = true;
            this.rbtnChart.CheckedChanged += new System.EventHandler(this.rbtnChart_CheckedChanged);
            // 
            // rbtnConfig
            // 
            this.rbtnConfig.AutoSize = true;
            this.rbtnConfig.Location = new System.Drawing.Point(82, 1);
            this.rbtnConfig.Name = "rbtnConfig";
            this.rbtnConfig.Size = new System.Drawing.Size(55, 17);
            this.rbtnConfig.TabIndex = 1;
            this.rbtnConfig.Text = "Config";
            this.rbtnConfig.UseVisualStyleBackColor = true;
            this.rbtnConfig.CheckedChanged += new System.EventHandler(this.rbtnConfig_CheckedChanged);
            // 
            // ctlLoadTestGrid1
            // 
            this.ctlLoadTestGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlLoadTestGrid1.Location = new System.Drawing.Point(0, 0);
            this.ctlLoadTestGrid1.Name = "ctlLoadTestGrid1";
            this.ctlLoadTestGrid1.Results = null;
            this.ctlLoadTestGrid1.Size = new System.Drawing.Size(667, 163);
            this.ctlLoadTestGrid1.StatusVisible = true;
            this.ctlLoadTestGrid1.TabIndex = 0;
            // 
            // ctlConfigDetails1
            // 
            this.ctlConfigDetails1.Location = new System.Drawing.Point(332, 3);
            this.ctlConfigDetails1.Name = "ctlConfigDetails1";
            this.ctlConfigDetails1.Results = null;
            this.ctlConfigDetails1.Size = new System.Drawing.Size(315, 199);
            this.ctlConfigDetails1.TabIndex = 2;
            this.ctlConfigDetails1.Visible = false;
            // 
            // ctlLoadTestChart1
            // 
            this.ctlLoadTestChart1.Location = new System.Drawing.Point(0, 0);
            this.ctlLoadTestChart1.Name = "ctlLoadTestChart1";
            this.ctlLoadTestChart1.Results = null;
            this.ctlLoadTestChart1.ShowLegend = true;
            this.ctlLoadTestChart1.Size = new System.Drawing.Size(326, 236);
            this.ctlLoadTestChart1.TabIndex = 0;
            // 
            // ctlLoadTestResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ctlLoadTestResults";
            this.Size = new System.Drawing.Size(667, 403);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlChartOrConfig.ResumeLayout(false);
            this.pnlChartOrConfig.PerformLayout();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Nothing in InitializeComponent assigns components, so it stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer1;
        private ctlLoadTestGrid ctlLoadTestGrid1;
        private ctlLoadTestChart ctlLoadTestChart1;
        /// <summary>
        /// The panel is anchored to the bottom-right, so the toggle buttons stay in that corner of
        /// the lower panel when it is resized.
        /// </summary>
        private System.Windows.Forms.Panel pnlChartOrConfig;
        private System.Windows.Forms.RadioButton rbtnConfig;
        private System.Windows.Forms.RadioButton rbtnChart;
        private Nordemex.MPP.UI.Performance.ctlConfigDetails ctlConfigDetails1;
    }
}
