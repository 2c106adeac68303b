using System;
using System.Windows.Forms;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Netezza.UDXProperties
{
    partial class ctlUdxReturns
    {
        #region Visual Studio generated code

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">Whether being disposed from managed or unmanaged code.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private GroupBox gbxScalar;
        private Label label1;
        private NumericUpDown edtScale;
        private Label lblScale;
        private Label lblPrecisionAny;
        private NumericUpDown edtPrecision;
        private Label lblPrecision;
        private ComboBox cbxDataType;
        private ErrorProvider errorProvider1;
        private GroupBox gbxTable;
        private ctlEditColumns ctlReturnSchema;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxScalar = new System.Windows.Forms.GroupBox();
            this.edtScale = new System.Windows.Forms.NumericUpDown();
            this.lblScale = new System.Windows.Forms.Label();
            this.lblPrecisionAny = new System.Windows.Forms.Label();
            this.edtPrecision = new System.Windows.Forms.NumericUpDown();
            this.lblPrecision = new System.Windows.Forms.Label();
            this.cbxDataType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.gbxTable = new System.Windows.Forms.GroupBox();
            this.ctlReturnSchema = new Nordemex.MPP.Data.ctlEditColumns();
            this.gbxScalar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPrecision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.gbxTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxScalar
            // 
            this.gbxScalar.Controls.Add(this.edtScale);
            this.gbxScalar.Controls.Add(this.lblScale);
            this.gbxScalar.Controls.Add(this.lblPrecisionAny);
            this.gbxScalar.Controls.Add(this.edtPrecision);
            this.gbxScalar.Controls.Add(this.lblPrecision);
            this.gbxScalar.Controls.Add(this.cbxDataType);
            this.gbxScalar.Controls.Add(this.label1);
            this.gbxScalar.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxScalar.Location = new System.Drawing.Point(0, 0);
            this.gbxScalar.Name = "gbxScalar";
            this.gbxScalar.Size = new System.Drawing.Size(378, 100);
            this.gbxScalar.TabIndex = 0;
            this.gbxScalar.TabStop = false;
            this.gbxScalar.Text = " Return Data Type ";
            // 
            // edtScale
            // 
            this.edtScale.Location = new System.Drawing.Point(83, 72);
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
            this.lblScale.Location = new System.Drawing.Point(6, 74);
            this.lblScale.Name = "lblScale";
            this.lblScale.Size = new System.Drawing.Size(37, 13);
            this.lblScale.TabIndex = 5;
            this.lblScale.Text = "&Scale:";
            // 
            // lblPrecisionAny
            // 
            this.lblPrecisionAny.AutoSize = true;
            this.lblPrecisionAny.Location = new System.Drawing.Point(155, 49);
            this.lblPrecisionAny.Name = "lblPrecisionAny";
            this.lblPrecisionAny.Size = new System.Drawing.Size(79, 13);
            this.lblPrecisionAny.TabIndex = 4;
            this.lblPrecisionAny.Text = "(use 0 for ANY)";
            // 
            // edtPrecision
            // 
            this.edtPrecision.Location = new System.Drawing.Point(83, 47);
            this.edtPrecision.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.edtPrecision.Name = "edtPrecision";
            this.edtPrecision.Size = new System.Drawing.Size(66, 20);
            this.edtPrecision.TabIndex = 3;
            this.edtPrecision.ValueChanged += new System.EventHandler(this.edtPrecision_ValueChanged);
            // 
            // lblPrecision
            // 
            this.lblPrecision.AutoSize = true;
            this.lblPrecision.Location = new System.Drawing.Point(6, 49);
            this.lblPrecision.Name = "lblPrecision";
            this.lblPrecision.Size = new System.Drawing.Size(53, 13);
            this.lblPrecision.TabIndex = 2;
            this.lblPrecision.Text = "&Precision:";
            // 
            // cbxDataType
            // 
            this.cbxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cbxDataType, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.cbxDataType.Location = new System.Drawing.Point(83, 20);
            this.cbxDataType.Name = "cbxDataType";
            this.cbxDataType.Size = new System.Drawing.Size(207, 21);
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
            // gbxTable
            // 
            this.gbxTable.Controls.Add(this.ctlReturnSchema);
            this.gbxTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxTable.Location = new System.Drawing.Point(0, 100);
            this.gbxTable.Name = "gbxTable";
            this.gbxTable.Size = new System.Drawing.Size(378, 159);
            this.gbxTable.TabIndex = 1;
            this.gbxTable.TabStop = false;
            this.gbxTable.Text = " Return Value Schema ";
            // 
            // ctlReturnSchema
            // 
            this.ctlReturnSchema.Columns = null;
            this.ctlReturnSchema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlReturnSchema.EnableAnyLength = false;
            this.errorProvider1.SetIconAlignment(this.ctlReturnSchema, System.Windows.Forms.ErrorIconAlignment.TopLeft);
            this.ctlReturnSchema.IsTable = false;
            this.ctlReturnSchema.Location = new System.Drawing.Point(3, 16);
            this.ctlReturnSchema.Name = "ctlReturnSchema";
            this.ctlReturnSchema.Size = new System.Drawing.Size(372, 140);
            this.ctlReturnSchema.TabIndex = 0;
            // 
            // ctlUdxReturns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxTable);
            this.Controls.Add(this.gbxScalar);
            this.Name = "ctlUdxReturns";
            this.Size = new System.Drawing.Size(378, 259);
            this.gbxScalar.ResumeLayout(false);
            this.gbxScalar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPrecision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.gbxTable.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
