/*
 * Collects the general settings for a new Greenplum function: its name, language, volatility, null
 * handling, definer execution and return type with precision and scale. The constructor fills the
 * data type list and then resets the other fields through RejectChanges. Any change to the type,
 * precision or scale runs CheckControls, which enables the precision and scale inputs to suit the
 * chosen type. A host checks IsValid, calls ShowValidationError when it fails, and calls
 * AcceptChanges before reading FunctionName, which is the only value captured there; the other
 * properties read the controls directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Greenplum.UDXProperties
{
	public class ctlUDFGeneral : System.Windows.Forms.UserControl, IUDXPropControl
	{
		public ctlUDFGeneral()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ColumnsDataSet ds = ColumnsDataSet.CreateWithDataTypes(false, false, Nordemex.MPP.Common.DatabaseUtils.DataProviderType.GreenplumNative);
			foreach (ColumnsDataSet.DataTypesRow r in ds.DataTypes)
			{
				ComboItem i = new ComboItem(r);
				int index = cbxDataType.Items.Add(i);
				// The name match ignores case, so "integer" also counts; if several rows match,
				// the last one stays selected.
				if(string.Compare(r.Name, "INTEGER", true)== 0)
				{
					cbxDataType.SelectedIndex = index;
				}
			}
			// This replaces the designer's "new_function" text with "my_new_function". It leaves
			// the data type alone, so the INTEGER preselection survives.
			RejectChanges();
		}

		#region IUDXPropControl Members

		public bool AcceptChanges()
		{
			_functionName = edtName.Text.Trim();
			return true;
		}

		public void RejectChanges()
		{
			edtName.Text = "my_new_function";
			cbxLanguage.SelectedIndex = 0;
			// Index 2 is "Volatile" in the designer list; index 0 is "plpgsql" for language and
			// "Called on Null Input" for null handling.
			cbxVolatility.SelectedIndex = 2;
			cbxNullHandling.SelectedIndex = 0;
			CheckControls();
		}

		public bool IsModified
		{
			get { return true; }
		}

		public bool IsValid
		{
			get
			{
				// This clears marks left by an earlier ShowValidationError. IsValid itself never
				// sets a message.
				errorProvider1.SetError(edtName, null);
				errorProvider1.SetError(cbxDataType, null);
				// The name is tested untrimmed here, while AcceptChanges stores it trimmed.
				return (Nordemex.MPP.Common.SqlUtils.IsValidIdentifier(edtName.Text)
					&& cbxDataType.SelectedItem != null);
			}
		}

		public void ShowValidationError()
		{
			// The blank test runs first, so an empty name gets the "specify" message rather than
			// the invalid-characters one.
			if (edtName.Text.TrimEnd().Length == 0)
			{
				errorProvider1.SetError(edtName,"Please specify the function name");
			}
			else if (!Nordemex.MPP.Common.SqlUtils.IsValidIdentifier(edtName.Text))
			{
				errorProvider1.SetError(edtName,"Function name contains invalid characters");
			}
			if (cbxDataType.SelectedIndex < 0)
			{
				errorProvider1.SetError(cbxDataType,"Please specify the data type");
			}
		}


		#endregion

		private void cbxDataType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckControls();
		}

		private void CheckControls()
		{
			ComboItem i = cbxDataType.SelectedItem as ComboItem;

			// With no selection, both flags stay false and both inputs are disabled.
			bool p = (i != null);
			bool s = (i != null);

			if(i!=null) 
			{
				p = i.row.HasPrecision;
				int prec = Convert.ToInt32(edtPrecision.Value);
				// Scale is enabled only when the type allows precision and scale and precision is
				// above zero. For example, precision 10 enables scale, but precision 0 disables
				// it.
				s = (p && i.row.HasScale && prec > 0);
			}

			lblPrecision.Enabled = edtPrecision.Enabled = p;					
			lblScale.Enabled = edtScale.Enabled = s;
			// For example, precision 5 and scale 8 set scale to 5. That change fires
			// edtScale_ValueChanged, and the second pass finds scale ≤ precision and stops.
			if(edtScale.Enabled && edtScale.Value > edtPrecision.Value)
			{
				edtScale.Value = edtPrecision.Value;
			}
		}

		private void edtPrecision_ValueChanged(object sender, System.EventArgs e)
		{
			CheckControls();
		}

		private void edtScale_ValueChanged(object sender, System.EventArgs e)
		{
			CheckControls();
		}

		#region Control Public Properties

		private string _functionName = string.Empty;
		public string FunctionName { get { return _functionName;}}

		public string Language { get { return cbxLanguage.SelectedItem.ToString();}}
		/// <summary>
		/// The display text is upper-cased, so "Volatile" becomes "VOLATILE" and "Returns Null on
		/// Null Input" becomes "RETURNS NULL ON NULL INPUT".
		/// </summary>
		public string Volatility { get { return cbxVolatility.SelectedItem.ToString().ToUpper();}}
		public string NullHandling { get { return cbxNullHandling.SelectedItem.ToString().ToUpper();}}
		public bool ExecAsOwner { get { return chkExecAsOwner.Checked;}}

		public bool ReturnsSet { get { return chkReturnsSet.Checked;}}
		/// <summary>
		/// This returns null when no data type is selected.
		/// </summary>
		public ColumnsDataSet.DataTypesRow ReturnType { get { return (cbxDataType.SelectedItem != null) ? (cbxDataType.SelectedItem as ComboItem).row : null;} }
		public int ReturnPrecision { get { return Convert.ToInt32( edtPrecision.Value);}}
		public int ReturnScale { get { return Convert.ToInt32( edtScale.Value);}}
		#endregion

		#region Control Combo item class for databuilt in Datatypes from database
		/// <summary>
		/// Wraps a data type row so the combo box shows its Name. Equals treats two items as equal
		/// only when both rows exist and share a DataTypeID.
		/// </summary>
		private class ComboItem 
		{
			public ComboItem(Nordemex.MPP.Data.ColumnsDataSet.DataTypesRow row )
			{
				this.row = row;
			}

			public override string ToString()
			{
				if (row!=null)
					return row.Name;
				return base.ToString ();
			}

			public override bool Equals(object obj)
			{
				return (obj != null && obj is ComboItem 
					&& row != null && (obj as ComboItem).row != null 
					&& row.DataTypeID == (obj as ComboItem).row.DataTypeID);
			}

			public override int GetHashCode()
			{
				return base.GetHashCode ();
			}


			public Nordemex.MPP.Data.ColumnsDataSet.DataTypesRow row;
		}
		#endregion

		#region UserControl overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion	

		#region Auto Generated - Control Code

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cbxLanguage;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox edtName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbxScalar;
		private System.Windows.Forms.NumericUpDown edtScale;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.NumericUpDown edtPrecision;
		private System.Windows.Forms.Label lblPrecision;
		private System.Windows.Forms.ComboBox cbxDataType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkReturnsSet;
		private System.Windows.Forms.ComboBox cbxVolatility;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cbxNullHandling;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.CheckBox chkExecAsOwner;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Here the scale is capped at 36 and the precision at 32767. The ValueChanged and
		/// SelectedIndexChanged handlers are also wired here, which is what keeps CheckControls in
		/// step with user edits.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkExecAsOwner = new System.Windows.Forms.CheckBox();
			this.cbxNullHandling = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbxVolatility = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cbxLanguage = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.edtName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.gbxScalar = new System.Windows.Forms.GroupBox();
			this.chkReturnsSet = new System.Windows.Forms.CheckBox();
			this.edtScale = new System.Windows.Forms.NumericUpDown();
			this.lblScale = new System.Windows.Forms.Label();
			this.edtPrecision = new System.Windows.Forms.NumericUpDown();
			this.lblPrecision = new System.Windows.Forms.Label();
			this.cbxDataType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1.SuspendLayout();
			this.gbxScalar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtScale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtPrecision)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkExecAsOwner);
			this.groupBox1.Controls.Add(this.cbxNullHandling);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.cbxVolatility);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.cbxLanguage);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.edtName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(438, 151);
			this.groupBox1.TabIndex = 4;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " General Information ";
			// 
			// chkExecAsOwner
			// 
			this.chkExecAsOwner.AutoSize = true;
			this.chkExecAsOwner.Location = new System.Drawing.Point(94, 115);
			this.chkExecAsOwner.Name = "chkExecAsOwner";
			this.chkExecAsOwner.Size = new System.Drawing.Size(114, 17);
			this.chkExecAsOwner.TabIndex = 10;
			this.chkExecAsOwner.Text = "E&xecute as definer";
			this.chkExecAsOwner.UseVisualStyleBackColor = true;
			// 
			// cbxNullHandling
			// 
			this.cbxNullHandling.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxNullHandling.FormattingEnabled = true;
			this.cbxNullHandling.Items.AddRange(new object[] {
            "Called on Null Input",
            "Returns Null on Null Input"});
			this.cbxNullHandling.Location = new System.Drawing.Point(94, 78);
			this.cbxNullHandling.Name = "cbxNullHandling";
			this.cbxNullHandling.Size = new System.Drawing.Size(317, 21);
			this.cbxNullHandling.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 81);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(71, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Null handling:";
			// 
			// cbxVolatility
			// 
			this.cbxVolatility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbxVolatility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxVolatility.FormattingEnabled = true;
			this.cbxVolatility.Items.AddRange(new object[] {
            "Immutable",
            "Stable",
            "Volatile"});
			this.cbxVolatility.Location = new System.Drawing.Point(292, 49);
			this.cbxVolatility.Name = "cbxVolatility";
			this.cbxVolatility.Size = new System.Drawing.Size(119, 21);
			this.cbxVolatility.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(224, 52);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "&Behavior:";
			// 
			// cbxLanguage
			// 
			this.cbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxLanguage.FormattingEnabled = true;
			this.cbxLanguage.Items.AddRange(new object[] {
            "plpgsql",
            "sql"});
			this.cbxLanguage.Location = new System.Drawing.Point(94, 49);
			this.cbxLanguage.Name = "cbxLanguage";
			this.cbxLanguage.Size = new System.Drawing.Size(96, 21);
			this.cbxLanguage.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "&Language:";
			// 
			// edtName
			// 
			this.edtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.edtName.Location = new System.Drawing.Point(94, 23);
			this.edtName.MaxLength = 128;
			this.edtName.Name = "edtName";
			this.edtName.Size = new System.Drawing.Size(317, 20);
			this.edtName.TabIndex = 3;
			this.edtName.Text = "new_function";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 26);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "&Name:";
			// 
			// gbxScalar
			// 
			this.gbxScalar.Controls.Add(this.chkReturnsSet);
			this.gbxScalar.Controls.Add(this.edtScale);
			this.gbxScalar.Controls.Add(this.lblScale);
			this.gbxScalar.Controls.Add(this.edtPrecision);
			this.gbxScalar.Controls.Add(this.lblPrecision);
			this.gbxScalar.Controls.Add(this.cbxDataType);
			this.gbxScalar.Controls.Add(this.label1);
			this.gbxScalar.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbxScalar.Location = new System.Drawing.Point(0, 151);
			this.gbxScalar.Name = "gbxScalar";
			this.gbxScalar.Size = new System.Drawing.Size(438, 100);
			this.gbxScalar.TabIndex = 5;
			this.gbxScalar.TabStop = false;
			this.gbxScalar.Text = " Return Data Type ";
			// 
			// chkReturnsSet
			// 
			this.chkReturnsSet.AutoSize = true;
			this.chkReturnsSet.Location = new System.Drawing.Point(333, 22);
			this.chkReturnsSet.Name = "chkReturnsSet";
			this.chkReturnsSet.Size = new System.Drawing.Size(80, 17);
			this.chkReturnsSet.TabIndex = 2;
			this.chkReturnsSet.Text = "Returns s&et";
			this.chkReturnsSet.UseVisualStyleBackColor = true;
			// 
			// edtScale
			// 
			this.edtScale.Location = new System.Drawing.Point(247, 47);
			this.edtScale.Maximum = new decimal(new int[] {
            36,
            0,
            0,
            0});
			this.edtScale.Name = "edtScale";
			this.edtScale.Size = new System.Drawing.Size(66, 20);
			this.edtScale.TabIndex = 6;
			this.edtScale.ValueChanged += new System.EventHandler(this.edtScale_ValueChanged);
			// 
			// lblScale
			// 
			this.lblScale.AutoSize = true;
			this.lblScale.Location = new System.Drawing.Point(193, 49);
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size(37, 13);
			this.lblScale.TabIndex = 5;
			this.lblScale.Text = "&Scale:";
			// 
			// edtPrecision
			// 
			this.edtPrecision.Location = new System.Drawing.Point(94, 47);
			this.edtPrecision.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
			this.edtPrecision.Name = "edtPrecision";
			this.edtPrecision.Size = new System.Drawing.Size(66, 20);
			this.edtPrecision.TabIndex = 4;
			this.edtPrecision.ValueChanged += new System.EventHandler(this.edtPrecision_ValueChanged);
			// 
			// lblPrecision
			// 
			this.lblPrecision.AutoSize = true;
			this.lblPrecision.Location = new System.Drawing.Point(6, 49);
			this.lblPrecision.Name = "lblPrecision";
			this.lblPrecision.Size = new System.Drawing.Size(53, 13);
			this.lblPrecision.TabIndex = 3;
			this.lblPrecision.Text = "&Precision:";
			// 
			// cbxDataType
			// 
			this.cbxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDataType.FormattingEnabled = true;
			this.cbxDataType.Location = new System.Drawing.Point(94, 20);
			this.cbxDataType.Name = "cbxDataType";
			this.cbxDataType.Size = new System.Drawing.Size(219, 21);
			this.cbxDataType.TabIndex = 1;
			this.cbxDataType.SelectedIndexChanged += new System.EventHandler(this.cbxDataType_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Data type:";
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// ctlUDFGeneral
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbxScalar);
			this.Controls.Add(this.groupBox1);
			this.Name = "ctlUDFGeneral";
			this.Size = new System.Drawing.Size(438, 317);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.gbxScalar.ResumeLayout(false);
			this.gbxScalar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtScale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtPrecision)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


	}
}
