/*
 * Displays one OutputResult as an entry in the results list. A header row shows the creation time,
 * the duration and the SQL collapsed onto one line, and the message text appears below it. The
 * constructor fills every label from the result. SetToolTipControl should be called afterwards to
 * attach tooltips with the database name, the full SQL and the start/end times. Exception results
 * get a pink background and a fixed-width font.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench {
    /// <summary>
    /// Summary description for ctrlQueryResultInformation.
    /// </summary>
    public class ctrlQueryResultInformation : UserControl {
        /// <summary>
        /// Static, so a single font instance is shared by every entry that shows an exception.
        /// </summary>
        private static Font errorFont = new Font("Courier New", 8.0f);
        private const int MarginHorizontalForUnderline = 10;
        private const int MarginVerticalForUnderline = 2;
        /// <summary>
        /// Kept so that SetToolTipControl, which runs after construction, can read the result
        /// again.
        /// </summary>
        private OutputResult outputResult;

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label lblTime;
        private Label lblDuration;
        private Panel panel2;
        private Label lblText;
        private Label lblSqlTitle;
        private Label lblDurationTitle;
        private Label lblTimeTitle;
        private RichTextBox txtMessage;
        private Label lblSql;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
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
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblSql = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblSqlTitle = new System.Windows.Forms.Label();
            this.lblDurationTitle = new System.Windows.Forms.Label();
            this.lblTimeTitle = new System.Windows.Forms.Label();
            this.lblText = new System.Windows.Forms.Label();
            this.txtMessage = new System.Windows.Forms.RichTextBox();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(21, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(51, 16);
            this.lblTime.TabIndex = 0;
            this.lblTime.Text = "0:00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDuration
            // 
            this.lblDuration.Location = new System.Drawing.Point(94, 0);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(90, 16);
            this.lblDuration.TabIndex = 2;
            this.lblDuration.Text = "0 sec";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSql
            // 
            this.lblSql.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSql.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSql.Location = new System.Drawing.Point(212, 2);
            this.lblSql.Name = "lblSql";
            this.lblSql.Size = new System.Drawing.Size(298, 14);
            this.lblSql.TabIndex = 10;
            this.lblSql.Text = "sqlStatement";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblSqlTitle);
            this.panel2.Controls.Add(this.lblDurationTitle);
            this.panel2.Controls.Add(this.lblTimeTitle);
            this.panel2.Controls.Add(this.lblSql);
            this.panel2.Controls.Add(this.lblDuration);
            this.panel2.Controls.Add(this.lblTime);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(513, 20);
            this.panel2.TabIndex = 13;
            // 
            // lblSqlTitle
            // 
            this.lblSqlTitle.AutoSize = true;
            this.lblSqlTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSqlTitle.Location = new System.Drawing.Point(187, 2);
            this.lblSqlTitle.Name = "lblSqlTitle";
            this.lblSqlTitle.Size = new System.Drawing.Size(19, 13);
            this.lblSqlTitle.TabIndex = 13;
            this.lblSqlTitle.Text = "S:";
            // 
            // lblDurationTitle
            // 
            this.lblDurationTitle.AutoSize = true;
            this.lblDurationTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDurationTitle.Location = new System.Drawing.Point(78, 2);
            this.lblDurationTitle.Name = "lblDurationTitle";
            this.lblDurationTitle.Size = new System.Drawing.Size(20, 13);
            this.lblDurationTitle.TabIndex = 12;
            this.lblDurationTitle.Text = "D:";
            // 
            // lblTimeTitle
            // 
            this.lblTimeTitle.AutoSize = true;
            this.lblTimeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTimeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTimeTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTimeTitle.Name = "lblTimeTitle";
            this.lblTimeTitle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.lblTimeTitle.Size = new System.Drawing.Size(19, 15);
            this.lblTimeTitle.TabIndex = 11;
            this.lblTimeTitle.Text = "T:";
            this.lblTimeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblText.Location = new System.Drawing.Point(0, 20);
            this.lblText.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(24, 13);
            this.lblText.TabIndex = 14;
            this.lblText.Text = "text";
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.SystemColors.Control;
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Location = new System.Drawing.Point(0, 20);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(513, 20);
            this.txtMessage.TabIndex = 15;
            this.txtMessage.Text = "";
            // 
            // ctrlQueryResultInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.panel2);
            this.Name = "ctrlQueryResultInformation";
            this.Size = new System.Drawing.Size(513, 40);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ctrlQueryResultInformation(OutputResult outputResult) {
            InitializeComponent();
            this.outputResult = outputResult;

            lblTime.Text = outputResult.DateTimeNow.ToShortTimeString();

            // A zero duration, which results without timing carry, hides both the duration value
            // and its "D:" title; 1.5 seconds displays as "1.5 s.".
            lblDuration.Visible = outputResult.Duration != TimeSpan.Zero;
            lblDuration.Text = string.Format(@"{0} s.", outputResult.Duration.TotalSeconds);
            lblDurationTitle.Visible = lblDuration.Visible;

            lblSql.Visible = !string.IsNullOrEmpty(outputResult.SqlStatement);
            if (lblSql.Visible) {
                // Collapses the SQL to one line: "SELECT *\n\tFROM t\n" becomes "SELECT *  FROM t"
                // after the replacements and Trim.
                lblSql.Text = outputResult.SqlStatement.Replace("\n", " ").Replace("\t", " ").Trim();
            }
            lblSqlTitle.Visible = lblSql.Visible;

            // When there is no message, the text is generated from the type: RowsAffected with 5
            // rows gives "5 rows affected", AbortedByUser gives the abort text, and every other
            // type gives the success text.
            if (string.IsNullOrEmpty(outputResult.Message)) {
                string text = @"The command completed successfully";
                switch(outputResult.OutputType) {
                    case OutputInformationType.AbortedByUser:
                        text = @"The command is aborted by the user";
                        break;
                    case OutputInformationType.RowsAffected:
                        text = string.Format(@"{0} rows affected", outputResult.RowsAffected);
                        break;
                }
                lblText.Text = text;
            } else {
                lblText.Text = outputResult.Message;
            }
            // The same text also goes into the read-only rich text box.
            txtMessage.Text = lblText.Text;

            // Color is error - we'll show red background.
            if (outputResult.OutputType == OutputInformationType.Exception) {
                // The background is changed on the whole entry, so the header row shows it too.
                BackColor = Color.LightPink;
                txtMessage.Font = errorFont;
            }
        }

        #region Tooltips
        /// <summary>
        /// Does nothing if either the stored result or the tooltip is null; it can attach up to two
        /// tooltips, one on the SQL label and one on the time and duration labels.
        /// </summary>
        public void SetToolTipControl(ToolTip tooltip) {
            if((outputResult != null) && (tooltip != null)) {
                StringBuilder sb = new StringBuilder();
                if(!string.IsNullOrEmpty(outputResult.ConnectionString)) {
                    // user can assign the composite database name instead of the connection string. We'll recognize it here and use it properly.
                    sb.AppendFormat(@"Database: {0}", DatabaseUtils.GetConnectionStringDBName(outputResult.ConnectionString)).AppendLine();
                }
                if(!string.IsNullOrEmpty(outputResult.SqlStatement)) {
                    sb.AppendFormat(@"SQL: {0}", outputResult.SqlStatement);
                }
                if(sb.Length > 0) {
                    tooltip.SetToolTip(lblSql, sb.ToString());
                }
                // The builder is cleared so it can be reused for the timing tooltip.
                sb.Remove(0, sb.Length);
                // DateTime.MinValue marks an unknown date, so the timing tooltip is built only
                // when at least one of the two dates is known; the unknown one is shown as
                // "unknown".
                if((outputResult.StartDate > DateTime.MinValue) || (outputResult.EndDate > DateTime.MinValue)) {
                    sb.AppendFormat(@"Start: {0}", outputResult.StartDate > DateTime.MinValue ? outputResult.StartDate.ToString() : @"unknown").AppendLine();
                    sb.AppendFormat(@"End: {0}", outputResult.EndDate > DateTime.MinValue ? outputResult.EndDate.ToString() : @"unknown");
                    if((outputResult.StartDate > DateTime.MinValue) || (outputResult.EndDate > DateTime.MinValue)) {
                        TimeSpan ts = outputResult.EndDate - outputResult.StartDate;
                        // The duration here is computed as End minus Start, not taken from the
                        // stored Duration.
                        sb.AppendLine().AppendFormat(@"Duration: {0}", ts);
                    }
                }
                if(sb.Length > 0) {
                    // The same timing text is attached to both the time label and the duration
                    // label.
                    tooltip.SetToolTip(lblTime, sb.ToString());
                    tooltip.SetToolTip(lblDuration, sb.ToString());
                }
            }
        }
        #endregion
    }
}
