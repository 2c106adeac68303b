namespace Nordemex.MPP.Workbench.Games.Tetris
{
  partial class ctlTetris
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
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
      this.components = new System.ComponentModel.Container();
      this.tmrGame = new System.Windows.Forms.Timer(this.components);
      this.lblStatus = new System.Windows.Forms.Label();
      this.tmrGameTime = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // tmrGame
      // 
      this.tmrGame.Interval = 1000;
      this.tmrGame.Tick += new System.EventHandler(this.tmrGame_Tick);
      // 
      // lblStatus
      // 
      this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.lblStatus.BackColor = System.Drawing.Color.Transparent;
      this.lblStatus.Font = new System.Drawing.Font("Comic Sans MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStatus.ForeColor = System.Drawing.Color.Gold;
      this.lblStatus.Location = new System.Drawing.Point(3, 9);
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(278, 297);
      this.lblStatus.TabIndex = 0;
      this.lblStatus.Text = "Press any key to start game";
      this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tmrGameTime
      // 
      this.tmrGameTime.Interval = 500;
      this.tmrGameTime.Tick += new System.EventHandler(this.tmrGameTime_Tick);
      // 
      // ctlTetris
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Black;
      this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.Controls.Add(this.lblStatus);
      this.Name = "ctlTetris";
      this.Size = new System.Drawing.Size(284, 319);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlTetris_Paint);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctlTetris_KeyPress);
      this.SizeChanged += new System.EventHandler(this.ctlTetris_SizeChanged);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Timer tmrGame;
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Timer tmrGameTime;
  }
}
