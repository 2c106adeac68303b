namespace Nordemex.MPP.Workbench.CommandLine
{
  partial class ctlExec
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.tabMain = new System.Windows.Forms.TabControl();
      this.pageGeneral = new System.Windows.Forms.TabPage();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.edtRowSeparator = new System.Windows.Forms.TextBox();
      this.cbxQuoteChar = new Nordemex.MPP.UI.ASCIIComboBox();
      this.label9 = new System.Windows.Forms.Label();
      this.label8 = new System.Windows.Forms.Label();
      this.cbxColumnSeparator = new Nordemex.MPP.UI.ASCIIComboBox();
      this.label7 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cbxOutFile = new System.Windows.Forms.ComboBox();
      this.chkAppendToStdFiles = new System.Windows.Forms.CheckBox();
      this.btnBrowseOutFile = new System.Windows.Forms.Button();
      this.btnBrowseErrFile = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.cbxErrFile = new System.Windows.Forms.ComboBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnTest = new System.Windows.Forms.Button();
      this.btnDetectDBType = new System.Windows.Forms.Button();
      this.cbxDBType = new System.Windows.Forms.ComboBox();
      this.label10 = new System.Windows.Forms.Label();
      this.chkExecAsBlock = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.edtConnectionString = new System.Windows.Forms.TextBox();
      this.edtCommandTimeout = new System.Windows.Forms.NumericUpDown();
      this.btnSelectConnectionString = new System.Windows.Forms.Button();
      this.label5 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.cbxSQLFile = new System.Windows.Forms.ComboBox();
      this.btnBrowseSQL = new System.Windows.Forms.Button();
      this.pageParameters = new System.Windows.Forms.TabPage();
      this.ctlSQLParameters = new Nordemex.MPP.UI.ctlParameterEditor();
      this.pageTracing = new System.Windows.Forms.TabPage();
      this.ctlTrace = new Nordemex.MPP.UI.Controls.ctlLoggedExecParams();
      this.chkEnableTracing = new System.Windows.Forms.CheckBox();
      this.pageSQL = new System.Windows.Forms.TabPage();
      this.pnlSQL = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.btnCopySQL = new System.Windows.Forms.Button();
      this.btnSaveSQL = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.dlgOpenSQL = new System.Windows.Forms.OpenFileDialog();
      this.dlgSelectStdFile = new System.Windows.Forms.OpenFileDialog();
      this.dlgSaveSQL = new System.Windows.Forms.SaveFileDialog();
      this.chkEnableParams = new System.Windows.Forms.CheckBox();
      this.tabMain.SuspendLayout();
      this.pageGeneral.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtCommandTimeout)).BeginInit();
      this.pageParameters.SuspendLayout();
      this.pageTracing.SuspendLayout();
      this.pageSQL.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.pageGeneral);
      this.tabMain.Controls.Add(this.pageParameters);
      this.tabMain.Controls.Add(this.pageTracing);
      this.tabMain.Controls.Add(this.pageSQL);
      this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabMain.Location = new System.Drawing.Point(0, 0);
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      this.tabMain.Size = new System.Drawing.Size(549, 355);
      this.tabMain.TabIndex = 0;
      this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
      this.tabMain.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabMain_Selecting);
      // 
      // pageGeneral
      // 
      this.pageGeneral.Controls.Add(this.groupBox3);
      this.pageGeneral.Controls.Add(this.groupBox2);
      this.pageGeneral.Controls.Add(this.groupBox1);
      this.pageGeneral.Location = new System.Drawing.Point(4, 22);
      this.pageGeneral.Name = "pageGeneral";
      this.pageGeneral.Padding = new System.Windows.Forms.Padding(3);
      this.pageGeneral.Size = new System.Drawing.Size(541, 329);
      this.pageGeneral.TabIndex = 0;
      this.pageGeneral.Text = "General";
      this.pageGeneral.UseVisualStyleBackColor = true;
      // 
      // groupBox3
      // 
      this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox3.Controls.Add(this.edtRowSeparator);
      this.groupBox3.Controls.Add(this.cbxQuoteChar);
      this.groupBox3.Controls.Add(this.label9);
      this.groupBox3.Controls.Add(this.label8);
      this.groupBox3.Controls.Add(this.cbxColumnSeparator);
      this.groupBox3.Controls.Add(this.label7);
      this.groupBox3.Location = new System.Drawing.Point(1, 262);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(540, 61);
      this.groupBox3.TabIndex = 18;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = " Output Formatting ";
      // 
      // edtRowSeparator
      // 
      this.edtRowSeparator.Location = new System.Drawing.Point(287, 27);
      this.edtRowSeparator.Name = "edtRowSeparator";
      this.edtRowSeparator.Size = new System.Drawing.Size(79, 20);
      this.edtRowSeparator.TabIndex = 3;
      this.edtRowSeparator.TextChanged += new System.EventHandler(this.edtRowSeparator_TextChanged);
      // 
      // cbxQuoteChar
      // 
      this.cbxQuoteChar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxQuoteChar.DropDownWidth = 120;
      this.cbxQuoteChar.FormattingEnabled = true;
      this.cbxQuoteChar.Location = new System.Drawing.Point(454, 27);
      this.cbxQuoteChar.Name = "cbxQuoteChar";
      this.cbxQuoteChar.Selected = ',';
      this.cbxQuoteChar.Size = new System.Drawing.Size(82, 21);
      this.cbxQuoteChar.TabIndex = 5;
      this.cbxQuoteChar.SelectedIndexChanged += new System.EventHandler(this.cbxQuoteChar_SelectedIndexChanged);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(384, 30);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(64, 13);
      this.label9.TabIndex = 4;
      this.label9.Text = "Quote Char:";
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(205, 30);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(79, 13);
      this.label8.TabIndex = 2;
      this.label8.Text = "Row separator:";
      // 
      // cbxColumnSeparator
      // 
      this.cbxColumnSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxColumnSeparator.DropDownWidth = 120;
      this.cbxColumnSeparator.FormattingEnabled = true;
      this.cbxColumnSeparator.Location = new System.Drawing.Point(107, 27);
      this.cbxColumnSeparator.Name = "cbxColumnSeparator";
      this.cbxColumnSeparator.Selected = ',';
      this.cbxColumnSeparator.Size = new System.Drawing.Size(84, 21);
      this.cbxColumnSeparator.TabIndex = 1;
      this.cbxColumnSeparator.SelectedIndexChanged += new System.EventHandler(this.cbxColumnSeparator_SelectedIndexChanged);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(6, 30);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(92, 13);
      this.label7.TabIndex = 0;
      this.label7.Text = "Column separator:";
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.cbxOutFile);
      this.groupBox2.Controls.Add(this.chkAppendToStdFiles);
      this.groupBox2.Controls.Add(this.btnBrowseOutFile);
      this.groupBox2.Controls.Add(this.btnBrowseErrFile);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.cbxErrFile);
      this.groupBox2.Location = new System.Drawing.Point(1, 155);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(540, 101);
      this.groupBox2.TabIndex = 17;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = " Output and Error Targets ";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(6, 30);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(58, 13);
      this.label3.TabIndex = 0;
      this.label3.Text = "O&utput file:";
      // 
      // cbxOutFile
      // 
      this.cbxOutFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbxOutFile.Location = new System.Drawing.Point(107, 27);
      this.cbxOutFile.Name = "cbxOutFile";
      this.cbxOutFile.Size = new System.Drawing.Size(399, 21);
      this.cbxOutFile.TabIndex = 1;
      this.cbxOutFile.TextChanged += new System.EventHandler(this.cbxOutFile_TextChanged);
      // 
      // chkAppendToStdFiles
      // 
      this.chkAppendToStdFiles.AutoSize = true;
      this.chkAppendToStdFiles.Location = new System.Drawing.Point(104, 79);
      this.chkAppendToStdFiles.Name = "chkAppendToStdFiles";
      this.chkAppendToStdFiles.Size = new System.Drawing.Size(261, 17);
      this.chkAppendToStdFiles.TabIndex = 6;
      this.chkAppendToStdFiles.Text = "&Append data to Output and Error files if they exists";
      this.chkAppendToStdFiles.UseVisualStyleBackColor = true;
      this.chkAppendToStdFiles.CheckedChanged += new System.EventHandler(this.chkAppendToStdFiles_CheckedChanged);
      // 
      // btnBrowseOutFile
      // 
      this.btnBrowseOutFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBrowseOutFile.Location = new System.Drawing.Point(511, 25);
      this.btnBrowseOutFile.Name = "btnBrowseOutFile";
      this.btnBrowseOutFile.Size = new System.Drawing.Size(25, 23);
      this.btnBrowseOutFile.TabIndex = 2;
      this.btnBrowseOutFile.Text = "...";
      this.btnBrowseOutFile.UseVisualStyleBackColor = true;
      this.btnBrowseOutFile.Click += new System.EventHandler(this.btnBrowseOutFile_Click);
      // 
      // btnBrowseErrFile
      // 
      this.btnBrowseErrFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBrowseErrFile.Location = new System.Drawing.Point(511, 51);
      this.btnBrowseErrFile.Name = "btnBrowseErrFile";
      this.btnBrowseErrFile.Size = new System.Drawing.Size(25, 23);
      this.btnBrowseErrFile.TabIndex = 5;
      this.btnBrowseErrFile.Text = "...";
      this.btnBrowseErrFile.UseVisualStyleBackColor = true;
      this.btnBrowseErrFile.Click += new System.EventHandler(this.btnBrowseErrFile_Click);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(6, 56);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(48, 13);
      this.label4.TabIndex = 3;
      this.label4.Text = "&Error file:";
      // 
      // cbxErrFile
      // 
      this.cbxErrFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbxErrFile.Location = new System.Drawing.Point(107, 53);
      this.cbxErrFile.Name = "cbxErrFile";
      this.cbxErrFile.Size = new System.Drawing.Size(399, 21);
      this.cbxErrFile.TabIndex = 4;
      this.cbxErrFile.TextChanged += new System.EventHandler(this.cbxErrFile_TextChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.Controls.Add(this.btnTest);
      this.groupBox1.Controls.Add(this.btnDetectDBType);
      this.groupBox1.Controls.Add(this.cbxDBType);
      this.groupBox1.Controls.Add(this.label10);
      this.groupBox1.Controls.Add(this.chkExecAsBlock);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.edtConnectionString);
      this.groupBox1.Controls.Add(this.edtCommandTimeout);
      this.groupBox1.Controls.Add(this.btnSelectConnectionString);
      this.groupBox1.Controls.Add(this.label5);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.cbxSQLFile);
      this.groupBox1.Controls.Add(this.btnBrowseSQL);
      this.groupBox1.Location = new System.Drawing.Point(1, 6);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(540, 143);
      this.groupBox1.TabIndex = 16;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = " Connection Details && SQL ";
      // 
      // btnTest
      // 
      this.btnTest.Enabled = false;
      this.btnTest.Location = new System.Drawing.Point(379, 49);
      this.btnTest.Name = "btnTest";
      this.btnTest.Size = new System.Drawing.Size(75, 23);
      this.btnTest.TabIndex = 6;
      this.btnTest.Text = "Test";
      this.btnTest.UseVisualStyleBackColor = true;
      this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
      // 
      // btnDetectDBType
      // 
      this.btnDetectDBType.Enabled = false;
      this.btnDetectDBType.Location = new System.Drawing.Point(275, 49);
      this.btnDetectDBType.Name = "btnDetectDBType";
      this.btnDetectDBType.Size = new System.Drawing.Size(98, 23);
      this.btnDetectDBType.TabIndex = 5;
      this.btnDetectDBType.Text = "<  Auto &Detect";
      this.btnDetectDBType.UseVisualStyleBackColor = true;
      this.btnDetectDBType.Click += new System.EventHandler(this.btnDetectDBType_Click);
      // 
      // cbxDBType
      // 
      this.cbxDBType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxDBType.FormattingEnabled = true;
      this.cbxDBType.Location = new System.Drawing.Point(107, 49);
      this.cbxDBType.Name = "cbxDBType";
      this.cbxDBType.Size = new System.Drawing.Size(162, 21);
      this.cbxDBType.TabIndex = 4;
      this.cbxDBType.SelectedIndexChanged += new System.EventHandler(this.cbxDBType_SelectedIndexChanged);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(6, 52);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(48, 13);
      this.label10.TabIndex = 3;
      this.label10.Text = "DB &type:";
      // 
      // chkExecAsBlock
      // 
      this.chkExecAsBlock.AutoSize = true;
      this.chkExecAsBlock.Location = new System.Drawing.Point(304, 114);
      this.chkExecAsBlock.Name = "chkExecAsBlock";
      this.chkExecAsBlock.Size = new System.Drawing.Size(109, 17);
      this.chkExecAsBlock.TabIndex = 13;
      this.chkExecAsBlock.Text = "Execute as &Block";
      this.chkExecAsBlock.UseVisualStyleBackColor = true;
      this.chkExecAsBlock.CheckedChanged += new System.EventHandler(this.chkExecAsBlock_CheckedChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(6, 26);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(92, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Connection &string:";
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(189, 115);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(27, 13);
      this.label6.TabIndex = 12;
      this.label6.Text = "sec.";
      // 
      // edtConnectionString
      // 
      this.edtConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.edtConnectionString.Location = new System.Drawing.Point(107, 23);
      this.edtConnectionString.Name = "edtConnectionString";
      this.edtConnectionString.Size = new System.Drawing.Size(399, 20);
      this.edtConnectionString.TabIndex = 1;
      this.edtConnectionString.TextChanged += new System.EventHandler(this.edtConnectionString_TextChanged);
      this.edtConnectionString.Leave += new System.EventHandler(this.edtConnectionString_Leave);
      // 
      // edtCommandTimeout
      // 
      this.edtCommandTimeout.Location = new System.Drawing.Point(107, 113);
      this.edtCommandTimeout.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
      this.edtCommandTimeout.Name = "edtCommandTimeout";
      this.edtCommandTimeout.Size = new System.Drawing.Size(76, 20);
      this.edtCommandTimeout.TabIndex = 11;
      this.edtCommandTimeout.ValueChanged += new System.EventHandler(this.edtCommandTimeout_ValueChanged);
      // 
      // btnSelectConnectionString
      // 
      this.btnSelectConnectionString.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSelectConnectionString.Location = new System.Drawing.Point(511, 21);
      this.btnSelectConnectionString.Name = "btnSelectConnectionString";
      this.btnSelectConnectionString.Size = new System.Drawing.Size(25, 23);
      this.btnSelectConnectionString.TabIndex = 2;
      this.btnSelectConnectionString.Text = "...";
      this.btnSelectConnectionString.UseVisualStyleBackColor = true;
      this.btnSelectConnectionString.Click += new System.EventHandler(this.btnSelectConnectionString_Click);
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(6, 115);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(94, 13);
      this.label5.TabIndex = 10;
      this.label5.Text = "Command &timeout:";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(6, 90);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(47, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "SQL &file:";
      // 
      // cbxSQLFile
      // 
      this.cbxSQLFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.cbxSQLFile.Location = new System.Drawing.Point(107, 87);
      this.cbxSQLFile.Name = "cbxSQLFile";
      this.cbxSQLFile.Size = new System.Drawing.Size(399, 21);
      this.cbxSQLFile.TabIndex = 8;
      this.cbxSQLFile.TextChanged += new System.EventHandler(this.cbxSQLFile_TextChanged);
      // 
      // btnBrowseSQL
      // 
      this.btnBrowseSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnBrowseSQL.Location = new System.Drawing.Point(511, 85);
      this.btnBrowseSQL.Name = "btnBrowseSQL";
      this.btnBrowseSQL.Size = new System.Drawing.Size(25, 23);
      this.btnBrowseSQL.TabIndex = 9;
      this.btnBrowseSQL.Text = "...";
      this.btnBrowseSQL.UseVisualStyleBackColor = true;
      this.btnBrowseSQL.Click += new System.EventHandler(this.btnBrowseSQL_Click);
      // 
      // pageParameters
      // 
      this.pageParameters.Controls.Add(this.chkEnableParams);
      this.pageParameters.Controls.Add(this.ctlSQLParameters);
      this.pageParameters.Location = new System.Drawing.Point(4, 22);
      this.pageParameters.Name = "pageParameters";
      this.pageParameters.Padding = new System.Windows.Forms.Padding(3);
      this.pageParameters.Size = new System.Drawing.Size(541, 329);
      this.pageParameters.TabIndex = 2;
      this.pageParameters.Text = "SQL Parameters";
      this.pageParameters.UseVisualStyleBackColor = true;
      // 
      // ctlSQLParameters
      // 
      this.ctlSQLParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlSQLParameters.Location = new System.Drawing.Point(3, 37);
      this.ctlSQLParameters.Name = "ctlSQLParameters";
      this.ctlSQLParameters.ParamsCollection = null;
      this.ctlSQLParameters.Size = new System.Drawing.Size(535, 289);
      this.ctlSQLParameters.TabIndex = 0;
      // 
      // pageTracing
      // 
      this.pageTracing.Controls.Add(this.ctlTrace);
      this.pageTracing.Controls.Add(this.chkEnableTracing);
      this.pageTracing.Location = new System.Drawing.Point(4, 22);
      this.pageTracing.Name = "pageTracing";
      this.pageTracing.Padding = new System.Windows.Forms.Padding(3);
      this.pageTracing.Size = new System.Drawing.Size(541, 329);
      this.pageTracing.TabIndex = 1;
      this.pageTracing.Text = "Tracing";
      this.pageTracing.UseVisualStyleBackColor = true;
      // 
      // ctlTrace
      // 
      this.ctlTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ctlTrace.ConnectionString = "";
      this.ctlTrace.DBType = Nordemex.MPP.Common.DatabaseUtils.DataProviderType.None;
      this.ctlTrace.Enabled = false;
      this.ctlTrace.EpilogFileName = "";
      this.ctlTrace.EpilogScript = "";
      this.ctlTrace.IsEpilogFileName = false;
      this.ctlTrace.IsPrologFileName = false;
      this.ctlTrace.IsStatementEpilogFileName = false;
      this.ctlTrace.IsStatementPrologFileName = false;
      this.ctlTrace.Location = new System.Drawing.Point(6, 40);
      this.ctlTrace.Name = "ctlTrace";
      this.ctlTrace.PrologFileName = "";
      this.ctlTrace.PrologScript = "";
      this.ctlTrace.Size = new System.Drawing.Size(532, 260);
      this.ctlTrace.StatementEpilogFileName = "";
      this.ctlTrace.StatementEpilogScript = "";
      this.ctlTrace.StatementPrologFileName = "";
      this.ctlTrace.StatementPrologScript = "";
      this.ctlTrace.TabIndex = 1;
      this.ctlTrace.ConnectionRequired += new Nordemex.MPP.UI.Controls.ctlLoggedExecParams.ConnectionRequiredDelegate(this.ctlTrace_ConnectionRequired);
      // 
      // chkEnableTracing
      // 
      this.chkEnableTracing.AutoSize = true;
      this.chkEnableTracing.Location = new System.Drawing.Point(6, 17);
      this.chkEnableTracing.Name = "chkEnableTracing";
      this.chkEnableTracing.Size = new System.Drawing.Size(94, 17);
      this.chkEnableTracing.TabIndex = 0;
      this.chkEnableTracing.Text = "Enable &tracing";
      this.chkEnableTracing.UseVisualStyleBackColor = true;
      this.chkEnableTracing.CheckedChanged += new System.EventHandler(this.chkEnableTracing_CheckedChanged);
      // 
      // pageSQL
      // 
      this.pageSQL.Controls.Add(this.pnlSQL);
      this.pageSQL.Controls.Add(this.panel2);
      this.pageSQL.Location = new System.Drawing.Point(4, 22);
      this.pageSQL.Name = "pageSQL";
      this.pageSQL.Padding = new System.Windows.Forms.Padding(3);
      this.pageSQL.Size = new System.Drawing.Size(541, 329);
      this.pageSQL.TabIndex = 3;
      this.pageSQL.Text = "Final SQL";
      this.pageSQL.UseVisualStyleBackColor = true;
      // 
      // pnlSQL
      // 
      this.pnlSQL.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlSQL.Location = new System.Drawing.Point(3, 3);
      this.pnlSQL.Name = "pnlSQL";
      this.pnlSQL.Size = new System.Drawing.Size(535, 292);
      this.pnlSQL.TabIndex = 0;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.btnCopySQL);
      this.panel2.Controls.Add(this.btnSaveSQL);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel2.Location = new System.Drawing.Point(3, 295);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(535, 31);
      this.panel2.TabIndex = 1;
      // 
      // btnCopySQL
      // 
      this.btnCopySQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCopySQL.Location = new System.Drawing.Point(457, 3);
      this.btnCopySQL.Name = "btnCopySQL";
      this.btnCopySQL.Size = new System.Drawing.Size(75, 23);
      this.btnCopySQL.TabIndex = 1;
      this.btnCopySQL.Text = "Copy";
      this.btnCopySQL.UseVisualStyleBackColor = true;
      this.btnCopySQL.Click += new System.EventHandler(this.btnCopySQL_Click);
      // 
      // btnSaveSQL
      // 
      this.btnSaveSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSaveSQL.Location = new System.Drawing.Point(376, 3);
      this.btnSaveSQL.Name = "btnSaveSQL";
      this.btnSaveSQL.Size = new System.Drawing.Size(75, 23);
      this.btnSaveSQL.TabIndex = 0;
      this.btnSaveSQL.Text = "&Save SQL";
      this.btnSaveSQL.UseVisualStyleBackColor = true;
      this.btnSaveSQL.Click += new System.EventHandler(this.btnSaveSQL_Click);
      // 
      // dlgOpenSQL
      // 
      this.dlgOpenSQL.DefaultExt = "SQL";
      this.dlgOpenSQL.Filter = "SQL Files|*.sql|All Files|*.*";
      this.dlgOpenSQL.Title = "Select a SQL File";
      // 
      // dlgSelectStdFile
      // 
      this.dlgSelectStdFile.CheckFileExists = false;
      this.dlgSelectStdFile.Filter = "Std Out and Err Files|*.stdout;*.stderr|All Files|*.*";
      this.dlgSelectStdFile.Title = "Select an Output File";
      // 
      // dlgSaveSQL
      // 
      this.dlgSaveSQL.DefaultExt = "sql";
      this.dlgSaveSQL.Filter = "SQL Files|*.sql|All Files|*.*";
      this.dlgSaveSQL.Title = "Save SQL to File";
      // 
      // chkEnableParams
      // 
      this.chkEnableParams.AutoSize = true;
      this.chkEnableParams.Checked = true;
      this.chkEnableParams.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkEnableParams.Location = new System.Drawing.Point(6, 14);
      this.chkEnableParams.Name = "chkEnableParams";
      this.chkEnableParams.Size = new System.Drawing.Size(142, 17);
      this.chkEnableParams.TabIndex = 1;
      this.chkEnableParams.Text = "&Enable script parameters";
      this.chkEnableParams.UseVisualStyleBackColor = true;
      this.chkEnableParams.CheckedChanged += new System.EventHandler(this.chkEnableParams_CheckedChanged);
      // 
      // ctlExec
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabMain);
      this.Name = "ctlExec";
      this.Size = new System.Drawing.Size(549, 355);
      this.tabMain.ResumeLayout(false);
      this.pageGeneral.ResumeLayout(false);
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtCommandTimeout)).EndInit();
      this.pageParameters.ResumeLayout(false);
      this.pageParameters.PerformLayout();
      this.pageTracing.ResumeLayout(false);
      this.pageTracing.PerformLayout();
      this.pageSQL.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TabPage pageGeneral;
    private System.Windows.Forms.TabPage pageTracing;
    private System.Windows.Forms.Button btnBrowseSQL;
    private System.Windows.Forms.ComboBox cbxSQLFile;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnSelectConnectionString;
    private System.Windows.Forms.TextBox edtConnectionString;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnBrowseErrFile;
    private System.Windows.Forms.ComboBox cbxErrFile;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btnBrowseOutFile;
    private System.Windows.Forms.ComboBox cbxOutFile;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.CheckBox chkAppendToStdFiles;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.NumericUpDown edtCommandTimeout;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkExecAsBlock;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private Nordemex.MPP.UI.ASCIIComboBox cbxColumnSeparator;
    private Nordemex.MPP.UI.ASCIIComboBox cbxQuoteChar;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.TabPage pageParameters;
    private Nordemex.MPP.UI.ctlParameterEditor ctlSQLParameters;
    private Nordemex.MPP.UI.Controls.ctlLoggedExecParams ctlTrace;
    private System.Windows.Forms.CheckBox chkEnableTracing;
    private System.Windows.Forms.TabPage pageSQL;
    private System.Windows.Forms.Panel pnlSQL;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button btnCopySQL;
    private System.Windows.Forms.Button btnSaveSQL;
    private System.Windows.Forms.Button btnTest;
    private System.Windows.Forms.Button btnDetectDBType;
    private System.Windows.Forms.ComboBox cbxDBType;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox edtRowSeparator;
    private System.Windows.Forms.OpenFileDialog dlgOpenSQL;
    private System.Windows.Forms.OpenFileDialog dlgSelectStdFile;
    private System.Windows.Forms.SaveFileDialog dlgSaveSQL;
    private System.Windows.Forms.CheckBox chkEnableParams;
  }
}
