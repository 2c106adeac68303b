/*
 * A modal dialog that asks for a file mask and a case-sensitivity flag. The last accepted values
 * are kept in static fields, so each new instance opens with them. Clicking OK updates those
 * fields, while Cancel leaves them unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.Remote
{
  public class frmSelectMask : Form
  {
    /// <summary>
    /// Shared by all instances and starts as "*.*" with case sensitivity on. These values persist
    /// only for the life of the process.
    /// </summary>
    private static string lastMask = "*.*";
    private static bool lastCaseSensitive = true;

    private IContainer components = null;
    private Label lblPrompt;
    private TextBox edtMask;
    private CheckBox chkCaseSensitive;
    private Button btnOK;
    private Button btnCancel;

    public frmSelectMask(bool isUnselect)
    {
      InitializeComponent();

      Mask = lastMask;
      CaseSensitive = lastCaseSensitive;
      ActiveControl = edtMask;

      // The flag changes only the prompt text. The caller interprets the result.
      if (isUnselect)
      {
        lblPrompt.Text = "Un-&select files by mask:";
      }
    }

    public string Mask
    {
      get { return edtMask.Text; }
      set { edtMask.Text = value; }
    }

    public bool CaseSensitive
    {
      get { return chkCaseSensitive.Checked; }
      set { chkCaseSensitive.Checked = value; }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      lastMask = Mask;
      lastCaseSensitive = CaseSensitive;

      // Setting DialogResult closes a dialog shown with ShowDialog and returns OK to the caller.
      DialogResult = DialogResult.OK;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSelectMask));
      this.lblPrompt = new Label();
      this.edtMask = new TextBox();
      this.chkCaseSensitive = new CheckBox();
      this.btnOK = new Button();
      this.btnCancel = new Button();
      this.SuspendLayout();
      // 
      // lblPrompt
      // 
      this.lblPrompt.AutoSize = true;
      this.lblPrompt.Location = new Point(13, 13);
      this.lblPrompt.Name = "lblPrompt";
      this.lblPrompt.Size = new Size(103, 13);
      this.lblPrompt.TabIndex = 0;
      this.lblPrompt.Text = "&Select files by mask:";
      // 
      // edtMask
      // 
      this.edtMask.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
      this.edtMask.Location = new Point(131, 10);
      this.edtMask.Name = "edtMask";
      this.edtMask.Size = new Size(201, 20);
      this.edtMask.TabIndex = 1;
      // 
      // chkCaseSensitive
      // 
      this.chkCaseSensitive.AutoSize = true;
      this.chkCaseSensitive.Checked = true;
      this.chkCaseSensitive.CheckState = CheckState.Checked;
      this.chkCaseSensitive.Location = new Point(131, 37);
      this.chkCaseSensitive.Name = "chkCaseSensitive";
      this.chkCaseSensitive.Size = new Size(96, 17);
      this.chkCaseSensitive.TabIndex = 2;
      this.chkCaseSensitive.Text = "C&ase Sensitive";
      this.chkCaseSensitive.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Location = new Point(176, 69);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 3;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(257, 69);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // frmSelectMask
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new Size(344, 103);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.chkCaseSensitive);
      this.Controls.Add(this.edtMask);
      this.Controls.Add(this.lblPrompt);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Icon = (Icon)resources.GetObject("$this.Icon");
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmSelectMask";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "Specify a File Mask";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }

}
