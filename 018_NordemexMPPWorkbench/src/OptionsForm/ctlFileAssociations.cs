/*
 * Options page for the Windows file associations of the workbench document types. Field
 * initializers ask FileAssociations about each extension when the control is built, and the
 * constructor shows those answers in check boxes. AcceptChanges registers or reverts associations
 * only when IsModified sees a box differ from its starting state. Three boxes are hidden unless
 * the target application is ANWB, and while hidden they are neither compared nor written.
 */
using System.Windows.Forms;

using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
	/// <summary>
	/// Contains the options for file associations.
	/// </summary>
	public class ctlFileAssociations: UserControl, IOptionsControl
	{
		#region Private fields

		/// <summary>
		/// This flag is passed to every FileAssociations call here, so querying, registering and
		/// reverting all use the same scope.
		/// </summary>
		const bool useCurrentUser = true;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These are the starting states, captured once when the control is created. IsModified
		/// compares the boxes against them, and nothing here refreshes them after AcceptChanges.
		/// </summary>
		private bool wasAssociatedUDX = FileAssociations.IsAssociated(useCurrentUser, ".nwudx",
			"NordemexNetezzaWorkbench.UDX");

		private bool wasAssociatedSQL = FileAssociations.IsAssociated(useCurrentUser, ".sql", 
			"NordemexNetezzaWorkbench.SQL");

		private bool wasAssociatedNHS = FileAssociations.IsAssociated(useCurrentUser, ".nhs",
			"NordemexNetezzaWorkbench.Schema");

		private bool wasAssociatedNWS = FileAssociations.IsAssociated(useCurrentUser, ".nwqs",
			"NordemexNetezzaWorkbench.QuerySet");

		private bool wasAssociatedPLN = FileAssociations.IsAssociated(useCurrentUser, ".pln",
			"NordemexNetezzaWorkbench.PlanFile");

		private bool wasAssociatedSPU = FileAssociations.IsAssociated(useCurrentUser, ".nwspu",
			"NordemexNetezzaWorkbench.SPUUtilizationData");

		#endregion
	
		public ctlFileAssociations()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//Load checkbox values
			chkSQL.Checked = wasAssociatedSQL;
			chkUDX.Checked = wasAssociatedUDX;
			chkNHS.Checked = wasAssociatedNHS;
			chkNWQS.Checked = wasAssociatedNWS;
			chkPLN.Checked = wasAssociatedPLN;
			chkSPU.Checked = wasAssociatedSPU;

			// Outside ANWB the UDX, plan and SPU boxes are hidden. AcceptChanges and IsModified
			// test chkUDX.Visible to skip those three extensions.
			if (BaseConfig.TargetApp != TargetApplication.ANWB)
			{
				chkUDX.Visible = false;
				chkPLN.Visible = false;
				chkSPU.Visible = false;
			}
		}

		#region IOptionsControl Members

		public bool AcceptChanges()
		{
			if(IsModified)
			{
				// Once any box has changed, every visible extension is written, even a box that
				// was left untouched. Checked ones are registered with their ProgID, description
				// and content type, and unchecked ones are reverted.
				if(chkSQL.Checked)
				{
					FileAssociations.RegisterFileAssociation(useCurrentUser, ".sql", "NordemexNetezzaWorkbench.SQL", 
						"Nordemex Workbench SQL File", "text/plain", 0);
				}
				else
				{
					FileAssociations.RevertFileAssociation(useCurrentUser, ".sql");
				}

				if(chkNHS.Checked)
				{
					FileAssociations.RegisterFileAssociation(useCurrentUser, ".nhs", 
						"NordemexNetezzaWorkbench.Schema", "Nordemex Workbench Schema File", "text/xml", 0);
				}
				else
				{
					FileAssociations.RevertFileAssociation(useCurrentUser, ".nhs");
				}

				if(chkNWQS.Checked)
				{
					FileAssociations.RegisterFileAssociation(useCurrentUser, ".nwqs", 
						"NordemexNetezzaWorkbench.QuerySet", "Nordemex Workbench Query Set File", "text/xml", 0);
				}
				else
				{
					FileAssociations.RevertFileAssociation(useCurrentUser, ".nwqs");
				}

				// chkUDX's visibility decides for all three ANWB-only boxes, which the constructor
				// hides together.
				if (chkUDX.Visible)
				{
					if (chkUDX.Checked)
					{
						FileAssociations.RegisterFileAssociation(useCurrentUser, ".nwudx", 
							"NordemexNetezzaWorkbench.UDX", "Nordemex Netezza Workbench UDX File", "text/xml", 0);
					}
					else
					{
						FileAssociations.RevertFileAssociation(useCurrentUser, ".nwudx");
					}
	
					if(chkPLN.Checked)
					{
						FileAssociations.RegisterFileAssociation(useCurrentUser, ".pln", 
							"NordemexNetezzaWorkbench.PlanFile", "Nordemex Workbench Query Plan File", "text/plain", 0);
					}
					else
					{
						FileAssociations.RevertFileAssociation(useCurrentUser, ".pln");
					}

					if (chkSPU.Checked)
					{
						FileAssociations.RegisterFileAssociation(useCurrentUser, ".nwspu", 
							"NordemexNetezzaWorkbench.SPUUtilizationData", "Nordemex Workbench SPU Utilization Data File", 
							"application/anwbspuutilization", 0);
					}
					else
					{
						FileAssociations.RevertFileAssociation(useCurrentUser, ".nwspu");
					}
				}
			}
			return true;
		}

		/// <summary>
		/// No associations are changed before AcceptChanges, so there is nothing to undo here.
		/// </summary>
		public void RejectChanges()
		{
		}

		public bool IsModified
		{
			get
			{
				// Example: if only chkSPU changed while visible, these three comparisons are
				// false, so the second block runs and returns true. When chkUDX is hidden, that
				// block is skipped and the result stays false.
				bool result = (chkSQL.Checked != wasAssociatedSQL) ||
					(chkNHS.Checked != wasAssociatedNHS) ||
					(chkNWQS.Checked != wasAssociatedNWS);

				if (!result && chkUDX.Visible)
				{
					result = (chkUDX.Checked != wasAssociatedUDX) ||
						(chkPLN.Checked != wasAssociatedPLN) ||
						(chkSPU.Checked != wasAssociatedSPU);
				}

				return result;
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
			this.gbxMain = new System.Windows.Forms.GroupBox();
			this.chkSPU = new System.Windows.Forms.CheckBox();
			this.chkPLN = new System.Windows.Forms.CheckBox();
			this.chkNWQS = new System.Windows.Forms.CheckBox();
			this.chkNHS = new System.Windows.Forms.CheckBox();
			this.chkUDX = new System.Windows.Forms.CheckBox();
			this.chkSQL = new System.Windows.Forms.CheckBox();
			this.gbxMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// gbxMain
			// 
			this.gbxMain.Controls.Add(this.chkSPU);
			this.gbxMain.Controls.Add(this.chkPLN);
			this.gbxMain.Controls.Add(this.chkNWQS);
			this.gbxMain.Controls.Add(this.chkNHS);
			this.gbxMain.Controls.Add(this.chkUDX);
			this.gbxMain.Controls.Add(this.chkSQL);
			this.gbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxMain.Location = new System.Drawing.Point(0, 0);
			this.gbxMain.Name = "gbxMain";
			this.gbxMain.Size = new System.Drawing.Size(430, 333);
			this.gbxMain.TabIndex = 1;
			this.gbxMain.TabStop = false;
			this.gbxMain.Text = " File Associations ";
			// 
			// chkSPU
			// 
			this.chkSPU.AutoSize = true;
			this.chkSPU.Location = new System.Drawing.Point(6, 125);
			this.chkSPU.Name = "chkSPU";
			this.chkSPU.Size = new System.Drawing.Size(223, 17);
			this.chkSPU.TabIndex = 5;
			this.chkSPU.Text = "Workbench SPU Utilization files (*.nwspu)";
			this.chkSPU.UseVisualStyleBackColor = true;
			// 
			// chkPLN
			// 
			this.chkPLN.AutoSize = true;
			this.chkPLN.Location = new System.Drawing.Point(6, 102);
			this.chkPLN.Name = "chkPLN";
			this.chkPLN.Size = new System.Drawing.Size(163, 17);
			this.chkPLN.TabIndex = 4;
			this.chkPLN.Text = "Nordemex Query Plan files (*.pln)";
			this.chkPLN.UseVisualStyleBackColor = true;
			// 
			// chkNWQS
			// 
			this.chkNWQS.AutoSize = true;
			this.chkNWQS.Location = new System.Drawing.Point(6, 79);
			this.chkNWQS.Name = "chkNWQS";
			this.chkNWQS.Size = new System.Drawing.Size(194, 17);
			this.chkNWQS.TabIndex = 3;
			this.chkNWQS.Text = "Workbench Query Set files (*.nwqs)";
			this.chkNWQS.UseVisualStyleBackColor = true;
			// 
			// chkNHS
			// 
			this.chkNHS.AutoSize = true;
			this.chkNHS.Location = new System.Drawing.Point(6, 56);
			this.chkNHS.Name = "chkNHS";
			this.chkNHS.Size = new System.Drawing.Size(178, 17);
			this.chkNHS.TabIndex = 2;
			this.chkNHS.Text = "Workbench Schema files (*.nhs)";
			this.chkNHS.UseVisualStyleBackColor = true;
			// 
			// chkUDX
			// 
			this.chkUDX.AutoSize = true;
			this.chkUDX.Location = new System.Drawing.Point(6, 148);
			this.chkUDX.Name = "chkUDX";
			this.chkUDX.Size = new System.Drawing.Size(254, 17);
			this.chkUDX.TabIndex = 6;
			this.chkUDX.Text = "User Defined Function/Aggregate files (*.nwudx)";
			this.chkUDX.UseVisualStyleBackColor = true;
			// 
			// chkSQL
			// 
			this.chkSQL.AutoSize = true;
			this.chkSQL.Location = new System.Drawing.Point(6, 33);
			this.chkSQL.Name = "chkSQL";
			this.chkSQL.Size = new System.Drawing.Size(97, 17);
			this.chkSQL.TabIndex = 0;
			this.chkSQL.Text = "SQL files (*.sql)";
			this.chkSQL.UseVisualStyleBackColor = true;
			// 
			// ctlFileAssociations
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbxMain);
			this.Name = "ctlFileAssociations";
			this.Size = new System.Drawing.Size(430, 333);
			this.gbxMain.ResumeLayout(false);
			this.gbxMain.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.GroupBox gbxMain;
		private System.Windows.Forms.CheckBox chkSQL;
		private System.Windows.Forms.CheckBox chkUDX;
		private System.Windows.Forms.CheckBox chkNHS;
		private System.Windows.Forms.CheckBox chkPLN;
		private System.Windows.Forms.CheckBox chkNWQS;
		private System.Windows.Forms.CheckBox chkSPU;
	}
}
