/*
 * Shows the outputs of executed commands as a scrolling top-down list of
 * ctrlQueryResultInformation entries, with the newest entry at the bottom. AddOutputResult drops
 * Initialize results. For any other result it builds an entry, removes and disposes the oldest
 * entries to keep the list within MaxOutputItems, then appends the new entry, scrolls to it, sizes
 * it and attaches its tooltips.
 */
using System;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.UI;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench {
    /// <summary>
    /// Summary description for ctrlQueryResults.
    /// </summary>
    public class ctrlQueryResults : UserControl {
        /// <summary>
        /// The most entries the output panel keeps at once.
        /// </summary>
        private const int MaxOutputItems = 100;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Panel pnlTools;
        private FlowLayoutPanel pnlOutput;
        /// <summary>
        /// Belongs to the components container, so it is disposed together with this control.
        /// </summary>
        private ToolTip toolTip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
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
            this.components = new System.ComponentModel.Container();
            this.pnlTools = new System.Windows.Forms.Panel();
            this.pnlOutput = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // pnlTools
            // 
            this.pnlTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTools.Location = new System.Drawing.Point(0, 0);
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new System.Drawing.Size(386, 20);
            this.pnlTools.TabIndex = 0;
            this.pnlTools.Visible = false;
            // 
            // pnlOutput
            // 
            this.pnlOutput.AutoScroll = true;
            this.pnlOutput.BackColor = System.Drawing.SystemColors.Window;
            this.pnlOutput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOutput.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlOutput.Location = new System.Drawing.Point(0, 20);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Size = new System.Drawing.Size(386, 146);
            this.pnlOutput.TabIndex = 1;
            this.pnlOutput.WrapContents = false;
            // 
            // ctrlQueryResults
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlOutput);
            this.Controls.Add(this.pnlTools);
            this.Name = "ctrlQueryResults";
            this.Size = new System.Drawing.Size(386, 166);
            this.ResumeLayout(false);

        }
        #endregion

        public ctrlQueryResults() {
            InitializeComponent();
        }

        public void AddOutputResult(OutputResult outputResult) {
            if(outputResult.OutputType == OutputInformationType.Initialize) {
                return;
            }

            ctrlQueryResultInformation control = new ctrlQueryResultInformation(outputResult);
            // Entries are appended at the end, so index 0 is the oldest; at 100 entries one is
            // removed, and adding the new one brings the count back to 100.
            while(pnlOutput.Controls.Count >= MaxOutputItems) {
                Control oldResultControl = pnlOutput.Controls[0];
                pnlOutput.Controls.RemoveAt(0);
                if(!oldResultControl.IsDisposed) {
                    try {
                        // The removed entry is disposed here; if disposal fails, the error is
                        // logged and the new result is still added.
                        oldResultControl.Dispose();
                    } catch(Exception exc) {
                        Log.error(exc);
                    }
                }
            }
            pnlOutput.Controls.Add(control);
            pnlOutput.ScrollControlIntoView(control);
            // Minimum width is the parent's width minus 32, but never below 300: a parent 800 wide
            // gives 768, one 250 wide gives 300. This line reads Parent, so the control must
            // already be placed in a parent.
            control.MinimumSize = new Size(Math.Max(Parent.Width - 32, 300), 0);
            control.BorderStyle = System.Windows.Forms.BorderStyle.None;
            control.SetToolTipControl(toolTip1);
        }
    }
}
