/*
 * Wizard page that lets the user pick the field delimiter and, when the import supports it, the
 * file encoding. Each choice is written straight into the shared ImportOptions. The constructor
 * loads the current values into the combo boxes before it stores Options. Both change handlers do
 * nothing while Options is null, so loading the values writes nothing back. A delimiter change
 * resets the column selection and column range before calling FireChanged(true); an encoding
 * change only stores the encoding and fires it.
 */
namespace Nordemex.MPP.Workbench.ImportWizard
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Nordemex.MPP.Common;
	using Nordemex.MPP.UI;

	public class ctlDelimiter : UserControl, IImportWizardControl
	{
		#region Constructors
		public ctlDelimiter(ImportOptions options)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// This can raise SelectedIndexChanged, which is ignored because Options is not yet
			// assigned.
			cbxDelimiter.Selected = options.FieldDelimiter;

			if (options.SupportsFileEncoding)
			{
				// An empty stored encoding leaves the designer default of "utf-8" in the combo
				// box.
				if (!string.IsNullOrEmpty(options.FileEncoding))
					cbxEncoding.Selected = options.FileEncoding;
			}
			else
			{
				lblEncoding.Visible = false;
				cbxEncoding.Visible = false;
			}
			// Assigned last on purpose: from here on, combo box changes update the options.
			Options = options;
		}
		#endregion

		#region Winforms stuff
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
		private Label label1;
		private ASCIIComboBox cbxDelimiter;
		private Label lblEncoding;
		private EncodingsComboBox cbxEncoding;
		#endregion

		#region Implementation of IImportWizardControl
		public bool AcceptChanges()
		{
			return true;
		}

		/// <summary>
		/// Check that the FieldDelimiter etc is defined
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Valid as soon as any delimiter entry is selected; the encoding box is not
				// checked.
				return cbxDelimiter.SelectedIndex > -1;
			}
		}


		public void ShowValidationError()
		{
			Utilities.ShowErrorDefault("Please specify a field delimiter for this CSV file.");
			// focus the control
			Utilities.FocusControl(cbxDelimiter);
		}

		public string Caption
		{
			get { return "Select a field delimiter"; }
		}

		public ImportOptions Options { get; private set; }
		#endregion

		private void cbxDelimiter_SelectedIndexChanged(
			object sender, System.EventArgs e)
		{
			if (Options != null)
			{
				Options.FieldDelimiter = cbxDelimiter.Selected;
				//reset the column selection
				Options.SelectedColumns = null;
				// EndColumn is taken from MaxColumn only after UpdatePageRange has run, so the new
				// delimiter's column layout is used.
				Options.UpdatePageRange();
				Options.EndColumn = Options.MaxColumn;

				Options.FireChanged(true);
			}
		}

		private void cbxEncoding_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Options != null)
			{
				Options.FileEncoding = cbxEncoding.Selected;
				Options.FireChanged(true);
			}
		}

		#region Dispose & Winforms stuff
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cbxDelimiter = new Nordemex.MPP.UI.ASCIIComboBox();
			this.lblEncoding = new System.Windows.Forms.Label();
			this.cbxEncoding = new Nordemex.MPP.UI.EncodingsComboBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Field &Delimiter:";
			// 
			// cbxDelimiter
			// 
			this.cbxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDelimiter.FormattingEnabled = true;
			this.cbxDelimiter.Location = new System.Drawing.Point(108, 13);
			this.cbxDelimiter.Name = "cbxDelimiter";
			this.cbxDelimiter.Selected = ',';
			this.cbxDelimiter.Size = new System.Drawing.Size(154, 21);
			this.cbxDelimiter.TabIndex = 1;
			this.cbxDelimiter.SelectedIndexChanged += new System.EventHandler(this.cbxDelimiter_SelectedIndexChanged);
			// 
			// lblEncoding
			// 
			this.lblEncoding.AutoSize = true;
			this.lblEncoding.Location = new System.Drawing.Point(4, 50);
			this.lblEncoding.Name = "lblEncoding";
			this.lblEncoding.Size = new System.Drawing.Size(74, 13);
			this.lblEncoding.TabIndex = 2;
			this.lblEncoding.Text = "File &Encoding:";
			// 
			// cbxEncoding
			// 
			this.cbxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxEncoding.FormattingEnabled = true;
			this.cbxEncoding.Location = new System.Drawing.Point(108, 47);
			this.cbxEncoding.Name = "cbxEncoding";
			this.cbxEncoding.Selected = "utf-8";
			this.cbxEncoding.Size = new System.Drawing.Size(322, 21);
			this.cbxEncoding.TabIndex = 3;
			this.cbxEncoding.SelectedIndexChanged += new System.EventHandler(this.cbxEncoding_SelectedIndexChanged);
			// 
			// ctlDelimiter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cbxEncoding);
			this.Controls.Add(this.lblEncoding);
			this.Controls.Add(this.cbxDelimiter);
			this.Controls.Add(this.label1);
			this.Name = "ctlDelimiter";
			this.Size = new System.Drawing.Size(433, 329);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
