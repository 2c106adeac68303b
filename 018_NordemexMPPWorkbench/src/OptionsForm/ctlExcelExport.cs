/*
 * Options page that mirrors the export settings held in Config.Cfg. The constructor copies them
 * into check boxes, numeric boxes and combo boxes, and AcceptChanges writes them back only when
 * IsModified finds a difference. Two private properties translate between the stored separators
 * and the combo box selections, so all three members compare and store the same translated values.
 */
using System;
using System.Windows.Forms;

using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
	/// <summary>
	/// Contains the options for Excel Export.
	/// </summary>
	public class ctlExcelExport: UserControl, IOptionsControl
	{
		private System.ComponentModel.IContainer components;

		public ctlExcelExport()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Load values
			chkExcelUseR1C1.Checked = Config.Cfg.QAExcelUseR1C1;
			chkExcelAutoFilter.Checked = Config.Cfg.QAExcelAutoFilter;
			edtExcelFreezeRows.Value = Config.Cfg.QAExcelFreezeRows;
			edtExcelFreezeCols.Value = Config.Cfg.QAExcelFreezeCols;
			CsvFieldSeparator = Config.Cfg.QACsvFieldSeparator;
			CsvLineSeparator = Config.Cfg.QACsvLineSeparator;
		}

		private char CsvFieldSeparator
		{
			get
			{
				// A picked list item wins. Otherwise the editable box (MaxLength 1) supplies its
				// typed character, so typing ';' yields ';'. With neither, the stored setting is
				// returned, so IsModified sees no change.
				if (cbxCsvFieldSeparator.SelectedIndex > -1)
				{
					switch (cbxCsvFieldSeparator.SelectedIndex)
					{
						case 0: return '\t';
						case 1: return '|';
						default: return ',';
					}
				}
				if (cbxCsvFieldSeparator.Text.Length > 0)
					return cbxCsvFieldSeparator.Text[0];
				return Config.Cfg.QACsvFieldSeparator;
			}
			set
			{
				// Tab, pipe and comma map to items 0, 1 and 2. Any other character clears the
				// selection and is shown as typed text, so the getter reads it back from Text: ';'
				// gives index -1 and Text ";".
				cbxCsvFieldSeparator.SelectedIndex = value == '\t' ? 0 : (value == '|' ? 1 : (value == ',' ? 2 : -1));
				if (cbxCsvFieldSeparator.SelectedIndex < 0)
					cbxCsvFieldSeparator.Text = value.ToString();
			}
		}

		private string CsvLineSeparator
		{
			get
			{
				// The line list is drop-down only, so anything but items 1 and 2, including no
				// selection, reads as CR-LF. The setter likewise maps any unknown string to item
				// 0.
				if (cbxCsvLineSeparator.SelectedIndex == 1)
					return "\n";
				if (cbxCsvLineSeparator.SelectedIndex == 2)
					return "\r";
				return "\r\n";
			}
			set
			{
				cbxCsvLineSeparator.SelectedIndex = value == "\n" ? 1 : (value == "\r" ? 2 : 0);
			}
		}

		#region IOptionsControl Members

		public bool AcceptChanges()
		{
			if (IsModified)
			{
				// Save changes
				Config.Cfg.QAExcelUseR1C1 = chkExcelUseR1C1.Checked;
				Config.Cfg.QAExcelAutoFilter = chkExcelAutoFilter.Checked;
				// NumericUpDown values are decimal, and the designer limits both boxes to 0
				// through 10.
				Config.Cfg.QAExcelFreezeRows = Convert.ToInt32(edtExcelFreezeRows.Value);
				Config.Cfg.QAExcelFreezeCols = Convert.ToInt32(edtExcelFreezeCols.Value);
				Config.Cfg.QACsvFieldSeparator = CsvFieldSeparator;
				Config.Cfg.QACsvLineSeparator = CsvLineSeparator;
			}
			return true;
		}

		public void RejectChanges()
		{
		}

		public bool IsModified
		{
			get
			{
				// Uses the same separator translation as AcceptChanges, so a page left untouched
				// reports no change.
				return Config.Cfg.QAExcelUseR1C1 != chkExcelUseR1C1.Checked || 
					Config.Cfg.QAExcelAutoFilter != chkExcelAutoFilter.Checked ||
					Config.Cfg.QAExcelFreezeRows != Convert.ToInt32(edtExcelFreezeRows.Value) ||
					Config.Cfg.QAExcelFreezeCols != Convert.ToInt32(edtExcelFreezeCols.Value) || 
					Config.Cfg.QACsvFieldSeparator != CsvFieldSeparator || 
					Config.Cfg.QACsvLineSeparator != CsvLineSeparator;
			}
		}

		public bool IsValid
		{
			get
			{
				return true;
			}
		}

		public void ShowValidationError()
		{
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.edtExcelFreezeCols = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.edtExcelFreezeRows = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.chkExcelAutoFilter = new System.Windows.Forms.CheckBox();
			this.chkExcelUseR1C1 = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbxCsvLineSeparator = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbxCsvFieldSeparator = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtExcelFreezeCols)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtExcelFreezeRows)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.edtExcelFreezeCols);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.edtExcelFreezeRows);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.chkExcelAutoFilter);
			this.groupBox1.Controls.Add(this.chkExcelUseR1C1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(430, 98);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Excel Export Defaults ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(240, 73);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "columns";
			// 
			// edtExcelFreezeCols
			// 
			this.edtExcelFreezeCols.Location = new System.Drawing.Point(175, 71);
			this.edtExcelFreezeCols.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.edtExcelFreezeCols.Name = "edtExcelFreezeCols";
			this.edtExcelFreezeCols.Size = new System.Drawing.Size(59, 20);
			this.edtExcelFreezeCols.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(116, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "rows and ";
			// 
			// edtExcelFreezeRows
			// 
			this.edtExcelFreezeRows.Location = new System.Drawing.Point(51, 71);
			this.edtExcelFreezeRows.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.edtExcelFreezeRows.Name = "edtExcelFreezeRows";
			this.edtExcelFreezeRows.Size = new System.Drawing.Size(59, 20);
			this.edtExcelFreezeRows.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(39, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Freeze";
			// 
			// chkExcelAutoFilter
			// 
			this.chkExcelAutoFilter.AutoSize = true;
			this.chkExcelAutoFilter.Location = new System.Drawing.Point(10, 48);
			this.chkExcelAutoFilter.Name = "chkExcelAutoFilter";
			this.chkExcelAutoFilter.Size = new System.Drawing.Size(148, 17);
			this.chkExcelAutoFilter.TabIndex = 1;
			this.chkExcelAutoFilter.Text = "Use auto filter on columns";
			this.chkExcelAutoFilter.UseVisualStyleBackColor = true;
			// 
			// chkExcelUseR1C1
			// 
			this.chkExcelUseR1C1.AutoSize = true;
			this.chkExcelUseR1C1.Location = new System.Drawing.Point(10, 24);
			this.chkExcelUseR1C1.Name = "chkExcelUseR1C1";
			this.chkExcelUseR1C1.Size = new System.Drawing.Size(125, 17);
			this.chkExcelUseR1C1.TabIndex = 0;
			this.chkExcelUseR1C1.Text = "R&1C1 reference style";
			this.chkExcelUseR1C1.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbxCsvLineSeparator);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.cbxCsvFieldSeparator);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 98);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(430, 78);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " CSV Export Defaults ";
			// 
			// cbxCsvLineSeparator
			// 
			this.cbxCsvLineSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxCsvLineSeparator.FormattingEnabled = true;
			this.cbxCsvLineSeparator.Items.AddRange(new object[] {
            "Windows (CR-LF)",
            "Unix (LF)",
            "Max (CR)"});
			this.cbxCsvLineSeparator.Location = new System.Drawing.Point(95, 44);
			this.cbxCsvLineSeparator.Name = "cbxCsvLineSeparator";
			this.cbxCsvLineSeparator.Size = new System.Drawing.Size(139, 21);
			this.cbxCsvLineSeparator.TabIndex = 3;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 47);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Line separator:";
			// 
			// cbxCsvFieldSeparator
			// 
			this.cbxCsvFieldSeparator.FormattingEnabled = true;
			this.cbxCsvFieldSeparator.Items.AddRange(new object[] {
            "Tab character",
            "Pipe (|)",
            "Comma (,)"});
			this.cbxCsvFieldSeparator.Location = new System.Drawing.Point(95, 17);
			this.cbxCsvFieldSeparator.MaxLength = 1;
			this.cbxCsvFieldSeparator.Name = "cbxCsvFieldSeparator";
			this.cbxCsvFieldSeparator.Size = new System.Drawing.Size(139, 21);
			this.cbxCsvFieldSeparator.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(79, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Field separator:";
			// 
			// ctlExcelExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "ctlExcelExport";
			this.Size = new System.Drawing.Size(430, 333);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtExcelFreezeCols)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtExcelFreezeRows)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private CheckBox chkExcelUseR1C1;
		private Label label3;
		private NumericUpDown edtExcelFreezeCols;
		private Label label2;
		private NumericUpDown edtExcelFreezeRows;
		private Label label1;
		private CheckBox chkExcelAutoFilter;
		private ComboBox cbxCsvFieldSeparator;
		private Label label4;
		private ComboBox cbxCsvLineSeparator;
		private Label label5;
	}
}
