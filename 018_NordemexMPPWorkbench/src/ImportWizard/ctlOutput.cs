/*
 * Edits the output-file settings of an ImportOptions object as one wizard page. The Options setter
 * copies the option values into the controls, and AcceptChanges copies them back, so Options must
 * be assigned before AcceptChanges runs. With the parameterless constructor it stays null until
 * then. IsValid and ShowValidationError check only the trimmed file name. Line endings are mapped
 * between combo box indices and "\n", "\r\n" and "\r" in both directions. The BOM check box is
 * enabled or disabled again on load and on every encoding change.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using System.Resources;
using Nordemex.MPP.Workbench.ImportWizard;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    public class ctlOutput : UserControl, IImportWizardControl
    {
        /// <summary>
        /// Backing field for Options; it is written only by the internal setter.
        /// </summary>
        private ImportOptions options;

        public ctlOutput()
        {
            InitializeComponent();
        }

        public ctlOutput(ImportOptions options)
        {
            InitializeComponent();
            Options = options;
        }

        private void ctlTargets_Load(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Trimmed so that validation, AcceptChanges and the save dialog all see the same name; "
        /// out.csv " becomes "out.csv".
        /// </summary>
        private string OutputName
        {
            get { return edtOutput.Text.Trim(); }
        }

        #region IImportWizardControl Members

        /// <summary>
        /// Writes every control back into Options and always returns true; rejecting bad input is
        /// left to IsValid. Index 1 becomes "\r\n" and 2 becomes "\r"; any other index, including
        /// -1 when nothing is selected, becomes "\n".
        /// </summary>
        public bool AcceptChanges()
        {
            Options.OutputFileName = OutputName;
            Options.OutputFieldDelimiter = cbxOutputDelimiter.Selected;
            Options.OutputNullValue = cbxOutputNull.Text;
            Options.OutputAddHeaders = chkOutputAddHeaders.Checked;
            Options.OutputIgnoreEmptyLines = chkOutputIgnoreEmpty.Checked;
            Options.OutputFileEncoding = cbxEncoding.Selected;
            Options.OutputWritePreamble = chkWritePreamble.Checked;
            switch (cbxLineEndings.SelectedIndex)
            {
                case 1:
                    Options.OutputLineEndings = "\r\n";
                    break;
                case 2:
                    Options.OutputLineEndings = "\r";
                    break;
                default:
                    Options.OutputLineEndings = "\n";
                    break;
            }

            return true;
        }

        /// <summary>
        /// Delegates to FileUtils.IsValidFileName on the trimmed name, the same test
        /// ShowValidationError repeats.
        /// </summary>
        public bool IsValid
        {
            get
            {
                var ok = FileUtils.IsValidFileName(OutputName);

                return ok;
            }
        }

        /// <summary>
        /// Repeats the IsValid test, moves focus to the text box, and reports through the message
        /// of an exception that is caught at once, so nothing escapes. An empty name gets a prompt,
        /// and any other name is quoted in the message.
        /// </summary>
        public void ShowValidationError()
        {
            try
            {
                if (!FileUtils.IsValidFileName(OutputName))
                {
                    Utilities.FocusControl(edtOutput);

                    throw new ApplicationException(
                        string.IsNullOrEmpty(OutputName)
                            ? "Please specify the output file name."
                            : string.Format("File name `{0}` is invalid or the target folder does not exist.",
                                            OutputName));
                }
            }

            catch (Exception ex)
            {
                Utilities.ShowErrorDefault(ex.Message);
            }
        }

        public string Caption
        {
            get { return "Specify the target file"; }
        }

        public ImportOptions Options
        {
            get { return options; }
            // Assigning null only clears the field and leaves the controls showing their previous
            // values.
            internal set
            {
                options = value;
                if (options != null)
                {
                    edtOutput.Text = options.OutputFileName;
                    cbxOutputNull.Text = options.OutputNullValue;
                    chkOutputAddHeaders.Checked = options.OutputAddHeaders;
                    chkOutputIgnoreEmpty.Checked = options.OutputIgnoreEmptyLines;
                    cbxOutputDelimiter.Selected = options.OutputFieldDelimiter;
                    chkWritePreamble.Checked = options.OutputWritePreamble;
                    // The encoding box is seeded from OutputFileEncoding, or from FileEncoding when
                    // that is null or empty. When both are null or empty, the designer default
                    // "utf-8" stays selected.
                    if (!string.IsNullOrEmpty(options.OutputFileEncoding))
                        cbxEncoding.Selected = options.OutputFileEncoding;
                    else if (!string.IsNullOrEmpty(options.FileEncoding))
                        cbxEncoding.Selected = options.FileEncoding;

                    // Inverse of the mapping in AcceptChanges; any value other than "\r" or
                    // "\r\n", null included, selects index 0 (LF).
                    switch (options.OutputLineEndings)
                    {
                        case "\r":
                            cbxLineEndings.SelectedIndex = 2;
                            break;
                        case "\r\n":
                            cbxLineEndings.SelectedIndex = 1;
                            break;
                        default:
                            cbxLineEndings.SelectedIndex = 0;
                            break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Seeds the dialog with the typed name. If assigning it throws, the error is swallowed and
        /// the dialog opens with its previous name, at first the designer value "Noname.csv".
        /// </summary>
        private void btnOutput_Click(object sender,
                                     EventArgs e)
        {
            if (OutputName.Length > 0)
                try
                {
                    dlgOutput.FileName = OutputName;
                }
                catch
                {
                }

            dlgOutput.ShowDialog(TopLevelControl);
        }

        /// <summary>
        /// Runs only when the user confirms the dialog, so cancelling leaves the text box
        /// unchanged.
        /// </summary>
        private void dlgOutput_FileOk(object sender,
                                      CancelEventArgs e)
        {
            edtOutput.Text = dlgOutput.FileName;
        }

        private void cbxEncoding_SelectedIndexChanged(object sender,
                                                      EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Enables the BOM check box when StringUtils.HasBOM is true for the selected encoding
        /// name, and disables it if that call throws. The box keeps its checked state while
        /// disabled, and AcceptChanges still saves that state.
        /// </summary>
        private void CheckControls()
        {
            try
            {
                chkWritePreamble.Enabled = StringUtils.HasBOM(cbxEncoding.Selected);
            }
            catch
            {
                chkWritePreamble.Enabled = false;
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
        /// Designer setup: sets the defaults "utf-8" and ',' and wires FileOk,
        /// SelectedIndexChanged, Click and Load to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.dlgOutput = new System.Windows.Forms.SaveFileDialog();
            this.gbxSaveOutput = new System.Windows.Forms.GroupBox();
            this.pnlOutput = new System.Windows.Forms.Panel();
            this.chkWritePreamble = new System.Windows.Forms.CheckBox();
            this.cbxEncoding = new Nordemex.MPP.UI.EncodingsComboBox();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.cbxLineEndings = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkOutputIgnoreEmpty = new System.Windows.Forms.CheckBox();
            this.chkOutputAddHeaders = new System.Windows.Forms.CheckBox();
            this.cbxOutputNull = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxOutputDelimiter = new Nordemex.MPP.UI.ASCIIComboBox();
            this.edtOutput = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblOutput = new System.Windows.Forms.Label();
            this.btnOutput = new System.Windows.Forms.Button();
            this.gbxSaveOutput.SuspendLayout();
            this.pnlOutput.SuspendLayout();
            this.SuspendLayout();
            // 
            // dlgOutput
            // 
            this.dlgOutput.FileName = "Noname.csv";
            this.dlgOutput.Filter = "CSV files|*.csv|All Files|*.*";
            this.dlgOutput.Title = "Save output CSV file as...";
            this.dlgOutput.FileOk += new System.ComponentModel.CancelEventHandler(this.dlgOutput_FileOk);
            // 
            // gbxSaveOutput
            // 
            this.gbxSaveOutput.Controls.Add(this.pnlOutput);
            this.gbxSaveOutput.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxSaveOutput.Location = new System.Drawing.Point(0, 0);
            this.gbxSaveOutput.Name = "gbxSaveOutput";
            this.gbxSaveOutput.Size = new System.Drawing.Size(441, 200);
            this.gbxSaveOutput.TabIndex = 0;
            this.gbxSaveOutput.TabStop = false;
            this.gbxSaveOutput.Text = " Output File ";
            // 
            // pnlOutput
            // 
            this.pnlOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOutput.Controls.Add(this.chkWritePreamble);
            this.pnlOutput.Controls.Add(this.cbxEncoding);
            this.pnlOutput.Controls.Add(this.lblEncoding);
            this.pnlOutput.Controls.Add(this.cbxLineEndings);
            this.pnlOutput.Controls.Add(this.label1);
            this.pnlOutput.Controls.Add(this.chkOutputIgnoreEmpty);
            this.pnlOutput.Controls.Add(this.chkOutputAddHeaders);
            this.pnlOutput.Controls.Add(this.cbxOutputNull);
            this.pnlOutput.Controls.Add(this.label3);
            this.pnlOutput.Controls.Add(this.cbxOutputDelimiter);
            this.pnlOutput.Controls.Add(this.edtOutput);
            this.pnlOutput.Controls.Add(this.label2);
            this.pnlOutput.Controls.Add(this.lblOutput);
            this.pnlOutput.Controls.Add(this.btnOutput);
            this.pnlOutput.Location = new System.Drawing.Point(3, 19);
            this.pnlOutput.Name = "pnlOutput";
            this.pnlOutput.Size = new System.Drawing.Size(435, 174);
            this.pnlOutput.TabIndex = 5;
            // 
            // chkWritePreamble
            // 
            this.chkWritePreamble.AutoSize = true;
            this.chkWritePreamble.Location = new System.Drawing.Point(93, 145);
            this.chkWritePreamble.Name = "chkWritePreamble";
            this.chkWritePreamble.Size = new System.Drawing.Size(243, 17);
            this.chkWritePreamble.TabIndex = 14;
            this.chkWritePreamble.Text = "Write BOM (Byte Order Mark) to the output file";
            this.chkWritePreamble.UseVisualStyleBackColor = true;
            // 
            // cbxEncoding
            // 
            this.cbxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncoding.FormattingEnabled = true;
            this.cbxEncoding.Location = new System.Drawing.Point(93, 117);
            this.cbxEncoding.Name = "cbxEncoding";
            this.cbxEncoding.Selected = "utf-8";
            this.cbxEncoding.Size = new System.Drawing.Size(339, 21);
            this.cbxEncoding.Sorted = true;
            this.cbxEncoding.TabIndex = 13;
            this.cbxEncoding.SelectedIndexChanged += new System.EventHandler(this.cbxEncoding_SelectedIndexChanged);
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new System.Drawing.Point(9, 120);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(74, 13);
            this.lblEncoding.TabIndex = 12;
            this.lblEncoding.Text = "File &Encoding:";
            // 
            // cbxLineEndings
            // 
            this.cbxLineEndings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLineEndings.FormattingEnabled = true;
            this.cbxLineEndings.Items.AddRange(new object[] {
            "LF ==> *nix (\\n)",
            "CR+LF ==> Windows (\\r\\n)",
            "CR  ==> Mac (\\r)"});
            this.cbxLineEndings.Location = new System.Drawing.Point(93, 90);
            this.cbxLineEndings.Name = "cbxLineEndings";
            this.cbxLineEndings.Size = new System.Drawing.Size(339, 21);
            this.cbxLineEndings.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Line &Endings:";
            // 
            // chkOutputIgnoreEmpty
            // 
            this.chkOutputIgnoreEmpty.AutoSize = true;
            this.chkOutputIgnoreEmpty.Location = new System.Drawing.Point(228, 60);
            this.chkOutputIgnoreEmpty.Name = "chkOutputIgnoreEmpty";
            this.chkOutputIgnoreEmpty.Size = new System.Drawing.Size(166, 17);
            this.chkOutputIgnoreEmpty.TabIndex = 9;
            this.chkOutputIgnoreEmpty.Text = "Ignore empty lines (all NULLs)";
            this.chkOutputIgnoreEmpty.UseVisualStyleBackColor = true;
            // 
            // chkOutputAddHeaders
            // 
            this.chkOutputAddHeaders.AutoSize = true;
            this.chkOutputAddHeaders.Location = new System.Drawing.Point(34, 60);
            this.chkOutputAddHeaders.Name = "chkOutputAddHeaders";
            this.chkOutputAddHeaders.Size = new System.Drawing.Size(137, 17);
            this.chkOutputAddHeaders.TabIndex = 8;
            this.chkOutputAddHeaders.Text = "Write headers to output";
            this.chkOutputAddHeaders.UseVisualStyleBackColor = true;
            // 
            // cbxOutputNull
            // 
            this.cbxOutputNull.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOutputNull.FormattingEnabled = true;
            this.cbxOutputNull.Items.AddRange(new object[] {
            "",
            "NULL"});
            this.cbxOutputNull.Location = new System.Drawing.Point(298, 26);
            this.cbxOutputNull.Name = "cbxOutputNull";
            this.cbxOutputNull.Size = new System.Drawing.Size(134, 21);
            this.cbxOutputNull.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(225, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "N&ULL value:";
            // 
            // cbxOutputDelimiter
            // 
            this.cbxOutputDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOutputDelimiter.FormattingEnabled = true;
            this.cbxOutputDelimiter.Location = new System.Drawing.Point(93, 26);
            this.cbxOutputDelimiter.Name = "cbxOutputDelimiter";
            this.cbxOutputDelimiter.Selected = ',';
            this.cbxOutputDelimiter.Size = new System.Drawing.Size(117, 21);
            this.cbxOutputDelimiter.TabIndex = 5;
            // 
            // edtOutput
            // 
            this.edtOutput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edtOutput.Location = new System.Drawing.Point(93, 3);
            this.edtOutput.MaxLength = 512;
            this.edtOutput.Name = "edtOutput";
            this.edtOutput.Size = new System.Drawing.Size(311, 20);
            this.edtOutput.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Field Delimiter:";
            // 
            // lblOutput
            // 
            this.lblOutput.AutoSize = true;
            this.lblOutput.Location = new System.Drawing.Point(31, 6);
            this.lblOutput.Name = "lblOutput";
            this.lblOutput.Size = new System.Drawing.Size(49, 13);
            this.lblOutput.TabIndex = 1;
            this.lblOutput.Text = "Save as:";
            // 
            // btnOutput
            // 
            this.btnOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOutput.Location = new System.Drawing.Point(406, 1);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(26, 23);
            this.btnOutput.TabIndex = 3;
            this.btnOutput.Text = "...";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // ctlOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxSaveOutput);
            this.Name = "ctlOutput";
            this.Size = new System.Drawing.Size(441, 205);
            this.Load += new System.EventHandler(this.ctlTargets_Load);
            this.gbxSaveOutput.ResumeLayout(false);
            this.pnlOutput.ResumeLayout(false);
            this.pnlOutput.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SaveFileDialog dlgOutput;
        private System.Windows.Forms.GroupBox gbxSaveOutput;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.TextBox edtOutput;
        private System.Windows.Forms.Label lblOutput;
        private System.Windows.Forms.Panel pnlOutput;
        private System.Windows.Forms.Label label2;
        private Nordemex.MPP.UI.ASCIIComboBox cbxOutputDelimiter;
        private System.Windows.Forms.ComboBox cbxOutputNull;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkOutputIgnoreEmpty;
        private System.Windows.Forms.CheckBox chkOutputAddHeaders;
        private System.Windows.Forms.ComboBox cbxLineEndings;
        private System.Windows.Forms.Label label1;
        private Nordemex.MPP.UI.EncodingsComboBox cbxEncoding;
        private System.Windows.Forms.Label lblEncoding;
        private System.Windows.Forms.CheckBox chkWritePreamble;

        #endregion
    }

}
