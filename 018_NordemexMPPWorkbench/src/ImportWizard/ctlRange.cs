/*
 * Lets the user pick the column and row range of an ImportOptions object with four NumericUpDown
 * boxes whose limits depend on each other. Each start box's maximum follows its end value and each
 * end box's minimum follows its start value, all within MinColumn/MaxColumn and MinRow/MaxRow. A
 * user edit runs a ValueChanged handler, then a property setter that clamps the value, adjusts the
 * limits and writes it into Options, then FireChange. When Options.Changed is raised elsewhere
 * with RefreshData set, the four values are reloaded through the same setters.
 * isSelfInductedChange keeps the control from reacting to its own notifications.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using System.Resources;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    public class ctlRange : UserControl, IImportWizardControl
    {
        /// <summary>
        /// options is dereferenced at once, so it must not be null. Each Minimum or Maximum is set
        /// before the Value it bounds, and the values are clamped with Math.Max and Math.Min,
        /// because NumericUpDown rejects a Value outside its range. For example, MinColumn 1 with
        /// StartColumn 0 shows 1. The Changed subscription comes last.
        /// </summary>
        public ctlRange(ImportOptions options)
        {
            InitializeComponent();

            // prevent firing Changed event while assigning control's values
            edtStartColumn.Minimum = options.MinColumn;
            edtStartColumn.Value = Math.Max(options.MinColumn, options.StartColumn);
            edtEndColumn.Minimum = Math.Min(options.StartColumn, options.MaxColumn);

            edtStartRow.Minimum = options.MinRow;
            edtStartRow.Value = Math.Max(options.MinRow, options.StartRow);
            edtEndRow.Minimum = Math.Min(options.StartRow, options.MaxRow);

            edtEndColumn.Maximum = options.MaxColumn;
            edtEndColumn.Value = Math.Min(options.MaxColumn, options.EndColumn);
            edtStartColumn.Maximum = Math.Max(options.EndColumn, options.MinColumn);

            edtEndRow.Maximum = options.MaxRow;
            edtEndRow.Value = Math.Min(options.MaxRow, options.EndRow);
            edtStartRow.Maximum = Math.Max(options.EndRow, options.MinRow);

            Options = options;
            options.Changed += new ImportOptions.ChangedDelegate(options_Changed);
        }

        /// <summary>
        /// Shows the warning only when the whole file could not be read, putting 1000 into the
        /// label's {0} placeholder.
        /// </summary>
        private void ctlRange_Load(object sender, EventArgs e)
        {
            lblPartialRead.Visible = !Options.CanReadWholeFile;
            if (lblPartialRead.Visible)
            {
                lblPartialRead.Text = string.Format(lblPartialRead.Text, 1000);
            }
        }

        #region IImportWizardControl Members

        /// <summary>
        /// True only while FireChange is inside Options.FireChanged, so options_Changed ignores the
        /// event this control raised itself.
        /// </summary>
        private bool isSelfInductedChange;

        /// <summary>
        /// Assigning through the setters also writes the clamped values back into Options. If a
        /// box's value actually changes, its ValueChanged handler runs and calls FireChange.
        /// </summary>
        private void options_Changed(object sender,
                                     ImportOptions.ChangedEventArgs e)
        {
            if (!isSelfInductedChange &&
                e.RefreshData)
            {
                StartColumn = Options.StartColumn;
                EndColumn = Options.EndColumn;
                StartRow = Options.StartRow;
                EndRow = Options.EndRow;
            }
        }

        /// <summary>
        /// Nothing to copy here, because every setter already writes its value into Options as it
        /// changes.
        /// </summary>
        public bool AcceptChanges()
        {
            return true;
        }

        public bool IsValid
        {
            get
            {
                return StartColumn <= EndColumn &&
                       StartRow <= EndRow;
            }
        }

        /// <summary>
        /// Columns are checked first, so only the first failing message is shown.
        /// </summary>
        public void ShowValidationError()
        {
            try
            {
                if (StartColumn > EndColumn)
                    throw new ApplicationException("Start column cannot be greater than the end column.");

                if (StartRow > EndRow)
                    throw new ApplicationException("Start row cannot be greater than the end row.");
            }
            catch (Exception ex)
            {
                Common.Utilities.ShowErrorDefault(ex.Message);
            }
        }

        public string Caption
        {
            get { return "Specify data range"; }
        }

        public ImportOptions Options { get; private set; }

        #endregion

        #region Properties

        /// <summary>
        /// Widens Maximum to at least the new value before assigning Value, so the assignment stays
        /// in range. The value read back from the box is then stored in Options. Example with
        /// MinColumn 1, MaxColumn 10 and value 12: the box shows 12, the end box's minimum becomes
        /// min(12, 10) = 10, and Options.StartColumn becomes 12. Raising the end box's minimum
        /// above its value pushes that value up, which raises its ValueChanged.
        /// </summary>
        private int StartColumn
        {
            get { return Convert.ToInt32(edtStartColumn.Value); }
            set
            {
                edtStartColumn.Minimum = Options.MinColumn;
                edtStartColumn.Maximum = Math.Max(edtStartColumn.Maximum, Math.Max(Options.MinColumn, value));
                edtStartColumn.Value = Math.Max(Options.MinColumn, value);
                edtEndColumn.Minimum = Math.Min(value, Options.MaxColumn);

                Options.StartColumn = StartColumn;
            }
        }

        /// <summary>
        /// Same steps as StartColumn, using MinRow and MaxRow.
        /// </summary>
        private int StartRow
        {
            get { return Convert.ToInt32(edtStartRow.Value); }
            set
            {
                edtStartRow.Minimum = Options.MinRow;
                edtStartRow.Maximum = Math.Max(edtStartRow.Maximum, Math.Max(Options.MinRow, value));
                edtStartRow.Value = Math.Max(Options.MinRow, value);
                edtEndRow.Minimum = Math.Min(value, Options.MaxRow);

                Options.StartRow = StartRow;
            }
        }

        /// <summary>
        /// Clamps down to MaxColumn and stores the clamped value. With MaxColumn 10 and value 15,
        /// the box shows 10 and Options.EndColumn becomes 10, while the start box's maximum becomes
        /// 15.
        /// </summary>
        private int EndColumn
        {
            get { return Convert.ToInt32(edtEndColumn.Value); }
            set
            {
                edtEndColumn.Maximum = Options.MaxColumn;
                edtEndColumn.Value = Math.Min(Options.MaxColumn, value);
                edtStartColumn.Maximum = Math.Max(value, Options.MinColumn);

                Options.EndColumn = EndColumn;
            }
        }

        /// <summary>
        /// Same steps as EndColumn, using MaxRow and MinRow.
        /// </summary>
        private int EndRow
        {
            get { return Convert.ToInt32(edtEndRow.Value); }
            set
            {
                edtEndRow.Maximum = Options.MaxRow;
                edtEndRow.Value = Math.Min(Options.MaxRow, value);
                edtStartRow.Maximum = Math.Max(value, Options.MinRow);

                Options.EndRow = EndRow;
            }
        }

        #endregion

        #region Change fired

        /// <summary>
        /// The finally block clears the flag even when a Changed handler throws, so later external
        /// changes are not ignored.
        /// </summary>
        private void FireChange()
        {
            if (Options != null)
            {
                isSelfInductedChange = true;
                try
                {
                    Options.FireChanged(true);
                }
                finally
                {
                    isSelfInductedChange = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Parses the box's value with the current StartColumn as fallback, pushes it through the
        /// setter, then notifies other listeners. The other three handlers follow the same path for
        /// their own property.
        /// </summary>
        private void edtStartColumn_ValueChanged(object sender,
                                                 EventArgs e)
        {
            if (Options != null)
            {
                StartColumn = StringUtils.StrToInt(StringUtils.Coalesce((sender as NumericUpDown).Value, string.Empty)
                    .ToString(), StartColumn);

                FireChange();
            }
        }

        private void edtEndColumn_ValueChanged(object sender,
                                               EventArgs e)
        {
            if (Options != null)
            {
                EndColumn = StringUtils.StrToInt(StringUtils.Coalesce((sender as NumericUpDown).Value, string.Empty)
                    .ToString(), EndColumn);

                FireChange();
            }
        }

        private void edtStartRow_ValueChanged(object sender,
                                              EventArgs e)
        {
            if (Options != null)
            {
                StartRow = StringUtils.StrToInt(StringUtils.Coalesce((sender as NumericUpDown).Value, string.Empty)
                    .ToString(), StartRow);

                FireChange();
            }
        }

        private void edtEndRow_ValueChanged(object sender,
                                            EventArgs e)
        {
            if (Options != null)
            {
                EndRow = StringUtils.StrToInt(StringUtils.Coalesce((sender as NumericUpDown).Value, string.Empty)
                    .ToString(), EndRow);

                FireChange();
            }
        }

        #region Component Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: each box starts with minimum and value 1 inside BeginInit/EndInit, and
        /// has its ValueChanged handler attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.edtEndRow = new System.Windows.Forms.NumericUpDown();
            this.lblEndRow = new System.Windows.Forms.Label();
            this.edtStartRow = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.edtEndColumn = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.edtStartColumn = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPartialRead = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // edtEndRow
            // 
            this.edtEndRow.Location = new System.Drawing.Point(309, 37);
            this.edtEndRow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtEndRow.Name = "edtEndRow";
            this.edtEndRow.Size = new System.Drawing.Size(105, 20);
            this.edtEndRow.TabIndex = 17;
            this.edtEndRow.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtEndRow.ValueChanged += new System.EventHandler(this.edtEndRow_ValueChanged);
            // 
            // lblEndRow
            // 
            this.lblEndRow.AutoSize = true;
            this.lblEndRow.Location = new System.Drawing.Point(223, 41);
            this.lblEndRow.Name = "lblEndRow";
            this.lblEndRow.Size = new System.Drawing.Size(54, 13);
            this.lblEndRow.TabIndex = 16;
            this.lblEndRow.Text = "End Row:";
            // 
            // edtStartRow
            // 
            this.edtStartRow.Location = new System.Drawing.Point(99, 37);
            this.edtStartRow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtStartRow.Name = "edtStartRow";
            this.edtStartRow.Size = new System.Drawing.Size(105, 20);
            this.edtStartRow.TabIndex = 15;
            this.edtStartRow.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtStartRow.ValueChanged += new System.EventHandler(this.edtStartRow_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Start Row:";
            // 
            // edtEndColumn
            // 
            this.edtEndColumn.Location = new System.Drawing.Point(309, 11);
            this.edtEndColumn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtEndColumn.Name = "edtEndColumn";
            this.edtEndColumn.Size = new System.Drawing.Size(105, 20);
            this.edtEndColumn.TabIndex = 13;
            this.edtEndColumn.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtEndColumn.ValueChanged += new System.EventHandler(this.edtEndColumn_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(223, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "End Column:";
            // 
            // edtStartColumn
            // 
            this.edtStartColumn.Location = new System.Drawing.Point(99, 11);
            this.edtStartColumn.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtStartColumn.Name = "edtStartColumn";
            this.edtStartColumn.Size = new System.Drawing.Size(105, 20);
            this.edtStartColumn.TabIndex = 11;
            this.edtStartColumn.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.edtStartColumn.ValueChanged += new System.EventHandler(this.edtStartColumn_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Start Column:";
            // 
            // lblPartialRead
            // 
            this.lblPartialRead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPartialRead.ForeColor = System.Drawing.Color.Maroon;
            this.lblPartialRead.Location = new System.Drawing.Point(8, 74);
            this.lblPartialRead.Name = "lblPartialRead";
            this.lblPartialRead.Size = new System.Drawing.Size(444, 44);
            this.lblPartialRead.TabIndex = 18;
            this.lblPartialRead.Text = "The file is large and has NOT been read and analyzed in full.\r\n{0} rows of the file were read and analyzed.";
            this.lblPartialRead.Visible = false;
            // 
            // ctlRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblPartialRead);
            this.Controls.Add(this.edtEndRow);
            this.Controls.Add(this.lblEndRow);
            this.Controls.Add(this.edtStartRow);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.edtEndColumn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.edtStartColumn);
            this.Controls.Add(this.label1);
            this.Name = "ctlRange";
            this.Size = new System.Drawing.Size(455, 212);
            this.Load += new System.EventHandler(this.ctlRange_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtEndRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtEndColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtStartColumn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.NumericUpDown edtEndRow;
        private System.Windows.Forms.Label lblEndRow;
        private System.Windows.Forms.NumericUpDown edtStartRow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown edtEndColumn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown edtStartColumn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblPartialRead;

        #endregion
    }
}
