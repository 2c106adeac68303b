namespace Nordemex.MPP.Workbench.ImportWizard
{
    partial class frmImportMany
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImportMany));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTable = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.gbxOverride = new System.Windows.Forms.GroupBox();
            this.pnlOverride = new System.Windows.Forms.Panel();
            this.chkOverrideAutodetect = new System.Windows.Forms.CheckBox();
            this.edtOverrideLength = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.edtOverrideTableName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkOverrideContainsHeaders = new System.Windows.Forms.CheckBox();
            this.cbxOverrideEncoding = new Nordemex.MPP.UI.EncodingsComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cbxOverrideDelimiter = new Nordemex.MPP.UI.ASCIIComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkOverride = new System.Windows.Forms.CheckBox();
            this.lblFileSize = new System.Windows.Forms.Label();
            this.lblFileName = new System.Windows.Forms.Label();
            this.gbxParams = new System.Windows.Forms.GroupBox();
            this.chkAutoDetectLength = new System.Windows.Forms.CheckBox();
            this.edtColumnLength = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSuffix = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkOutputIgnoreEmpty = new System.Windows.Forms.CheckBox();
            this.edtPrefix = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkFirstRowHeaders = new System.Windows.Forms.CheckBox();
            this.cbxEncoding = new Nordemex.MPP.UI.EncodingsComboBox();
            this.lblEncoding = new System.Windows.Forms.Label();
            this.cbxDelimiter = new Nordemex.MPP.UI.ASCIIComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.lbxFiles = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlDestinationDB = new System.Windows.Forms.Panel();
            this.cbxDB = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.lblTargetDB = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.gbxOverride.SuspendLayout();
            this.pnlOverride.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtOverrideLength)).BeginInit();
            this.gbxParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnLength)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlDestinationDB.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblTable);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.gbxOverride);
            this.panel1.Controls.Add(this.lblFileSize);
            this.panel1.Controls.Add(this.lblFileName);
            this.panel1.Controls.Add(this.gbxParams);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(674, 482);
            this.panel1.TabIndex = 0;
            // 
            // lblTable
            // 
            this.lblTable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTable.AutoSize = true;
            this.lblTable.Location = new System.Drawing.Point(323, 465);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(42, 13);
            this.lblTable.TabIndex = 6;
            this.lblTable.Text = "<table>";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(280, 465);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 13);
            this.label6.TabIndex = 5;
            this.label6.Text = "Table:";
            // 
            // gbxOverride
            // 
            this.gbxOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxOverride.Controls.Add(this.pnlOverride);
            this.gbxOverride.Controls.Add(this.chkOverride);
            this.gbxOverride.Location = new System.Drawing.Point(373, 274);
            this.gbxOverride.Name = "gbxOverride";
            this.gbxOverride.Size = new System.Drawing.Size(298, 167);
            this.gbxOverride.TabIndex = 4;
            this.gbxOverride.TabStop = false;
            this.gbxOverride.Text = "Parameters Override";
            // 
            // pnlOverride
            // 
            this.pnlOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOverride.Controls.Add(this.chkOverrideAutodetect);
            this.pnlOverride.Controls.Add(this.edtOverrideLength);
            this.pnlOverride.Controls.Add(this.label7);
            this.pnlOverride.Controls.Add(this.edtOverrideTableName);
            this.pnlOverride.Controls.Add(this.label8);
            this.pnlOverride.Controls.Add(this.chkOverrideContainsHeaders);
            this.pnlOverride.Controls.Add(this.cbxOverrideEncoding);
            this.pnlOverride.Controls.Add(this.label9);
            this.pnlOverride.Controls.Add(this.cbxOverrideDelimiter);
            this.pnlOverride.Controls.Add(this.label10);
            this.pnlOverride.Location = new System.Drawing.Point(0, 39);
            this.pnlOverride.Name = "pnlOverride";
            this.pnlOverride.Size = new System.Drawing.Size(301, 128);
            this.pnlOverride.TabIndex = 1;
            // 
            // chkOverrideAutodetect
            // 
            this.chkOverrideAutodetect.AutoSize = true;
            this.chkOverrideAutodetect.Location = new System.Drawing.Point(180, 85);
            this.chkOverrideAutodetect.Name = "chkOverrideAutodetect";
            this.chkOverrideAutodetect.Size = new System.Drawing.Size(78, 17);
            this.chkOverrideAutodetect.TabIndex = 29;
            this.chkOverrideAutodetect.Text = "A&utodetect";
            this.chkOverrideAutodetect.UseVisualStyleBackColor = true;
            this.chkOverrideAutodetect.CheckedChanged += new System.EventHandler(this.ChkOverrideAutodetectCheckedChanged);
            // 
            // edtOverrideLength
            // 
            this.edtOverrideLength.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.edtOverrideLength.Location = new System.Drawing.Point(103, 84);
            this.edtOverrideLength.Maximum = new decimal(new int[] {
            16000,
            0,
            0,
            0});
            this.edtOverrideLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtOverrideLength.Name = "edtOverrideLength";
            this.edtOverrideLength.Size = new System.Drawing.Size(58, 20);
            this.edtOverrideLength.TabIndex = 28;
            this.edtOverrideLength.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.edtOverrideLength.ValueChanged += new System.EventHandler(this.EdtOverrideLengthValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 86);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(81, 13);
            this.label7.TabIndex = 27;
            this.label7.Text = "Column &Length:";
            // 
            // edtOverrideTableName
            // 
            this.edtOverrideTableName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtOverrideTableName.Location = new System.Drawing.Point(103, 58);
            this.edtOverrideTableName.MaxLength = 16;
            this.edtOverrideTableName.Name = "edtOverrideTableName";
            this.edtOverrideTableName.Size = new System.Drawing.Size(195, 20);
            this.edtOverrideTableName.TabIndex = 26;
            this.edtOverrideTableName.TextChanged += new System.EventHandler(this.EdtOverrideTableNameTextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 25;
            this.label8.Text = "Table Name:";
            // 
            // chkOverrideContainsHeaders
            // 
            this.chkOverrideContainsHeaders.AutoSize = true;
            this.chkOverrideContainsHeaders.Location = new System.Drawing.Point(103, 110);
            this.chkOverrideContainsHeaders.Name = "chkOverrideContainsHeaders";
            this.chkOverrideContainsHeaders.Size = new System.Drawing.Size(179, 17);
            this.chkOverrideContainsHeaders.TabIndex = 24;
            this.chkOverrideContainsHeaders.Text = "First row contains column names";
            this.toolTip1.SetToolTip(this.chkOverrideContainsHeaders, "If this is not checked, the columns will be\r\ncraeted as COLUMN_1, COLUMN_2 and so on.");
            this.chkOverrideContainsHeaders.UseVisualStyleBackColor = true;
            this.chkOverrideContainsHeaders.CheckedChanged += new System.EventHandler(this.ChkOverrideContainsHeadersCheckedChanged);
            // 
            // cbxOverrideEncoding
            // 
            this.cbxOverrideEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOverrideEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOverrideEncoding.FormattingEnabled = true;
            this.cbxOverrideEncoding.Location = new System.Drawing.Point(103, 29);
            this.cbxOverrideEncoding.Name = "cbxOverrideEncoding";
            this.cbxOverrideEncoding.Selected = "utf-8";
            this.cbxOverrideEncoding.Size = new System.Drawing.Size(195, 21);
            this.cbxOverrideEncoding.Sorted = true;
            this.cbxOverrideEncoding.TabIndex = 23;
            this.cbxOverrideEncoding.SelectedIndexChanged += new System.EventHandler(this.CbxOverrideEncodingSelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(74, 13);
            this.label9.TabIndex = 22;
            this.label9.Text = "File &Encoding:";
            // 
            // cbxOverrideDelimiter
            // 
            this.cbxOverrideDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOverrideDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOverrideDelimiter.FormattingEnabled = true;
            this.cbxOverrideDelimiter.Location = new System.Drawing.Point(103, 2);
            this.cbxOverrideDelimiter.Name = "cbxOverrideDelimiter";
            this.cbxOverrideDelimiter.Selected = ',';
            this.cbxOverrideDelimiter.Size = new System.Drawing.Size(195, 21);
            this.cbxOverrideDelimiter.TabIndex = 21;
            this.cbxOverrideDelimiter.SelectedIndexChanged += new System.EventHandler(this.CbxOverrideDelimiterSelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(75, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Field &Delimiter:";
            // 
            // chkOverride
            // 
            this.chkOverride.AutoSize = true;
            this.chkOverride.Location = new System.Drawing.Point(6, 16);
            this.chkOverride.Name = "chkOverride";
            this.chkOverride.Size = new System.Drawing.Size(225, 17);
            this.chkOverride.TabIndex = 0;
            this.chkOverride.Text = "Override default settings for selected file(s)";
            this.chkOverride.UseVisualStyleBackColor = true;
            this.chkOverride.CheckedChanged += new System.EventHandler(this.ChkOverrideCheckedChanged);
            // 
            // lblFileSize
            // 
            this.lblFileSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileSize.AutoSize = true;
            this.lblFileSize.Location = new System.Drawing.Point(4, 465);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.Size = new System.Drawing.Size(37, 13);
            this.lblFileSize.TabIndex = 3;
            this.lblFileSize.Text = "<size>";
            // 
            // lblFileName
            // 
            this.lblFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFileName.AutoSize = true;
            this.lblFileName.Location = new System.Drawing.Point(4, 446);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(61, 13);
            this.lblFileName.TabIndex = 2;
            this.lblFileName.Text = "<file name>";
            // 
            // gbxParams
            // 
            this.gbxParams.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxParams.Controls.Add(this.chkAutoDetectLength);
            this.gbxParams.Controls.Add(this.edtColumnLength);
            this.gbxParams.Controls.Add(this.label5);
            this.gbxParams.Controls.Add(this.label4);
            this.gbxParams.Controls.Add(this.edtSuffix);
            this.gbxParams.Controls.Add(this.label3);
            this.gbxParams.Controls.Add(this.chkOutputIgnoreEmpty);
            this.gbxParams.Controls.Add(this.edtPrefix);
            this.gbxParams.Controls.Add(this.label2);
            this.gbxParams.Controls.Add(this.chkFirstRowHeaders);
            this.gbxParams.Controls.Add(this.cbxEncoding);
            this.gbxParams.Controls.Add(this.lblEncoding);
            this.gbxParams.Controls.Add(this.cbxDelimiter);
            this.gbxParams.Controls.Add(this.label1);
            this.gbxParams.Location = new System.Drawing.Point(373, 4);
            this.gbxParams.Name = "gbxParams";
            this.gbxParams.Size = new System.Drawing.Size(298, 269);
            this.gbxParams.TabIndex = 1;
            this.gbxParams.TabStop = false;
            this.gbxParams.Text = "Import Parameters";
            // 
            // chkAutoDetectLength
            // 
            this.chkAutoDetectLength.AutoSize = true;
            this.chkAutoDetectLength.Location = new System.Drawing.Point(180, 201);
            this.chkAutoDetectLength.Name = "chkAutoDetectLength";
            this.chkAutoDetectLength.Size = new System.Drawing.Size(78, 17);
            this.chkAutoDetectLength.TabIndex = 19;
            this.chkAutoDetectLength.Text = "A&utodetect";
            this.chkAutoDetectLength.UseVisualStyleBackColor = true;
            this.chkAutoDetectLength.CheckedChanged += new System.EventHandler(this.ChkAutoDetectLengthCheckedChanged);
            // 
            // edtColumnLength
            // 
            this.edtColumnLength.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.edtColumnLength.Location = new System.Drawing.Point(103, 200);
            this.edtColumnLength.Maximum = new decimal(new int[] {
            16000,
            0,
            0,
            0});
            this.edtColumnLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtColumnLength.Name = "edtColumnLength";
            this.edtColumnLength.Size = new System.Drawing.Size(58, 20);
            this.edtColumnLength.TabIndex = 18;
            this.edtColumnLength.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.edtColumnLength.ValueChanged += new System.EventHandler(this.EdtColumnLengthValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 202);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Column &Length:";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Location = new System.Drawing.Point(21, 127);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(277, 75);
            this.label4.TabIndex = 16;
            this.label4.Text = "Tables will be created as PREFIX_filename_SUFFIX. Invalid characters in file name will be replaced with underscores.\r\nTable columns will be alll VARCHARs with a length specified below.";
            // 
            // edtSuffix
            // 
            this.edtSuffix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtSuffix.Location = new System.Drawing.Point(103, 101);
            this.edtSuffix.MaxLength = 16;
            this.edtSuffix.Name = "edtSuffix";
            this.edtSuffix.Size = new System.Drawing.Size(195, 20);
            this.edtSuffix.TabIndex = 15;
            this.edtSuffix.TextChanged += new System.EventHandler(this.EdtSuffixTextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Table Name &Suffix:";
            // 
            // chkOutputIgnoreEmpty
            // 
            this.chkOutputIgnoreEmpty.AutoSize = true;
            this.chkOutputIgnoreEmpty.Checked = true;
            this.chkOutputIgnoreEmpty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOutputIgnoreEmpty.Location = new System.Drawing.Point(103, 247);
            this.chkOutputIgnoreEmpty.Name = "chkOutputIgnoreEmpty";
            this.chkOutputIgnoreEmpty.Size = new System.Drawing.Size(166, 17);
            this.chkOutputIgnoreEmpty.TabIndex = 13;
            this.chkOutputIgnoreEmpty.Text = "Ignore empty lines (all NULLs)";
            this.chkOutputIgnoreEmpty.UseVisualStyleBackColor = true;
            this.chkOutputIgnoreEmpty.CheckedChanged += new System.EventHandler(this.ChkOutputIgnoreEmptyCheckedChanged);
            // 
            // edtPrefix
            // 
            this.edtPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtPrefix.Location = new System.Drawing.Point(103, 75);
            this.edtPrefix.MaxLength = 16;
            this.edtPrefix.Name = "edtPrefix";
            this.edtPrefix.Size = new System.Drawing.Size(195, 20);
            this.edtPrefix.TabIndex = 12;
            this.edtPrefix.TextChanged += new System.EventHandler(this.EdtPrefixTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Table Name &Prefix:";
            // 
            // chkFirstRowHeaders
            // 
            this.chkFirstRowHeaders.AutoSize = true;
            this.chkFirstRowHeaders.Location = new System.Drawing.Point(103, 226);
            this.chkFirstRowHeaders.Name = "chkFirstRowHeaders";
            this.chkFirstRowHeaders.Size = new System.Drawing.Size(179, 17);
            this.chkFirstRowHeaders.TabIndex = 8;
            this.chkFirstRowHeaders.Text = "First row contains column names";
            this.toolTip1.SetToolTip(this.chkFirstRowHeaders, "If this is not checked, the columns will be\r\ncraeted as COLUMN_1, COLUMN_2 and so on.");
            this.chkFirstRowHeaders.UseVisualStyleBackColor = true;
            this.chkFirstRowHeaders.CheckedChanged += new System.EventHandler(this.ChkFirstRowHeadersCheckedChanged);
            // 
            // cbxEncoding
            // 
            this.cbxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEncoding.FormattingEnabled = true;
            this.cbxEncoding.Location = new System.Drawing.Point(103, 46);
            this.cbxEncoding.Name = "cbxEncoding";
            this.cbxEncoding.Selected = "utf-8";
            this.cbxEncoding.Size = new System.Drawing.Size(195, 21);
            this.cbxEncoding.Sorted = true;
            this.cbxEncoding.TabIndex = 7;
            this.cbxEncoding.SelectedIndexChanged += new System.EventHandler(this.CbxEncodingSelectedIndexChanged);
            // 
            // lblEncoding
            // 
            this.lblEncoding.AutoSize = true;
            this.lblEncoding.Location = new System.Drawing.Point(3, 49);
            this.lblEncoding.Name = "lblEncoding";
            this.lblEncoding.Size = new System.Drawing.Size(74, 13);
            this.lblEncoding.TabIndex = 6;
            this.lblEncoding.Text = "File &Encoding:";
            // 
            // cbxDelimiter
            // 
            this.cbxDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDelimiter.FormattingEnabled = true;
            this.cbxDelimiter.Location = new System.Drawing.Point(103, 19);
            this.cbxDelimiter.Name = "cbxDelimiter";
            this.cbxDelimiter.Selected = ',';
            this.cbxDelimiter.Size = new System.Drawing.Size(195, 21);
            this.cbxDelimiter.TabIndex = 5;
            this.cbxDelimiter.SelectedIndexChanged += new System.EventHandler(this.CbxDelimiterSelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Field &Delimiter:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btnRemove);
            this.groupBox1.Controls.Add(this.btnAddFolder);
            this.groupBox1.Controls.Add(this.btnAddFiles);
            this.groupBox1.Controls.Add(this.lbxFiles);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 437);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Input Files ";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Location = new System.Drawing.Point(165, 407);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove...";
            this.toolTip1.SetToolTip(this.btnRemove, "Del");
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFolder.Location = new System.Drawing.Point(84, 407);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(75, 23);
            this.btnAddFolder.TabIndex = 2;
            this.btnAddFolder.Text = "Add folder...";
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new System.EventHandler(this.BtnAddFolderClick);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddFiles.Location = new System.Drawing.Point(3, 407);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(75, 23);
            this.btnAddFiles.TabIndex = 1;
            this.btnAddFiles.Text = "Add files...";
            this.toolTip1.SetToolTip(this.btnAddFiles, "Ins");
            this.btnAddFiles.UseVisualStyleBackColor = true;
            this.btnAddFiles.Click += new System.EventHandler(this.BtnAddFilesClick);
            // 
            // lbxFiles
            // 
            this.lbxFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxFiles.FormattingEnabled = true;
            this.lbxFiles.IntegralHeight = false;
            this.lbxFiles.Location = new System.Drawing.Point(3, 18);
            this.lbxFiles.Name = "lbxFiles";
            this.lbxFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbxFiles.Size = new System.Drawing.Size(355, 382);
            this.lbxFiles.TabIndex = 0;
            this.lbxFiles.SelectedIndexChanged += new System.EventHandler(this.LbxFilesSelectedIndexChanged);
            this.lbxFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LbxFilesKeyDown);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.pnlDestinationDB);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(5, 487);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(674, 30);
            this.panel2.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(599, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(518, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOKClick);
            // 
            // pnlDestinationDB
            // 
            this.pnlDestinationDB.Controls.Add(this.cbxDB);
            this.pnlDestinationDB.Controls.Add(this.label11);
            this.pnlDestinationDB.Controls.Add(this.lblTargetDB);
            this.pnlDestinationDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDestinationDB.Location = new System.Drawing.Point(0, 0);
            this.pnlDestinationDB.Name = "pnlDestinationDB";
            this.pnlDestinationDB.Size = new System.Drawing.Size(674, 30);
            this.pnlDestinationDB.TabIndex = 2;
            // 
            // cbxDB
            // 
            this.cbxDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDB.DropDownWidth = 350;
            this.cbxDB.FormattingEnabled = true;
            this.cbxDB.Location = new System.Drawing.Point(69, 8);
            this.cbxDB.Name = "cbxDB";
            this.cbxDB.Size = new System.Drawing.Size(205, 21);
            this.cbxDB.TabIndex = 2;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(4, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(59, 13);
            this.label11.TabIndex = 1;
            this.label11.Text = "Target DB:";
            // 
            // lblTargetDB
            // 
            this.lblTargetDB.AutoSize = true;
            this.lblTargetDB.Location = new System.Drawing.Point(280, 11);
            this.lblTargetDB.Name = "lblTargetDB";
            this.lblTargetDB.Size = new System.Drawing.Size(41, 13);
            this.lblTargetDB.TabIndex = 0;
            this.lblTargetDB.Text = "label11";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Supported Files|*.txt;*.csv|All Files|*.*";
            this.openFileDialog1.Multiselect = true;
            this.openFileDialog1.Title = "Select one or more input files";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.OpenFileDialog1FileOk);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Specify a directory where input files reside";
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // frmImportMany
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 522);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 560);
            this.Name = "frmImportMany";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import CSV Files";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbxOverride.ResumeLayout(false);
            this.gbxOverride.PerformLayout();
            this.pnlOverride.ResumeLayout(false);
            this.pnlOverride.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtOverrideLength)).EndInit();
            this.gbxParams.ResumeLayout(false);
            this.gbxParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtColumnLength)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnlDestinationDB.ResumeLayout(false);
            this.pnlDestinationDB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblFileSize;
        private System.Windows.Forms.Label lblFileName;
        private System.Windows.Forms.GroupBox gbxParams;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListBox lbxFiles;
        private System.Windows.Forms.GroupBox gbxOverride;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private Nordemex.MPP.UI.EncodingsComboBox cbxEncoding;
        private System.Windows.Forms.Label lblEncoding;
        private Nordemex.MPP.UI.ASCIIComboBox cbxDelimiter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkFirstRowHeaders;
        private System.Windows.Forms.CheckBox chkAutoDetectLength;
        private System.Windows.Forms.NumericUpDown edtColumnLength;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtSuffix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkOutputIgnoreEmpty;
        private System.Windows.Forms.TextBox edtPrefix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlOverride;
        private System.Windows.Forms.CheckBox chkOverride;
        private System.Windows.Forms.Label lblTable;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chkOverrideAutodetect;
        private System.Windows.Forms.NumericUpDown edtOverrideLength;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox edtOverrideTableName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkOverrideContainsHeaders;
        private Nordemex.MPP.UI.EncodingsComboBox cbxOverrideEncoding;
        private System.Windows.Forms.Label label9;
        private Nordemex.MPP.UI.ASCIIComboBox cbxOverrideDelimiter;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel pnlDestinationDB;
        private System.Windows.Forms.Label lblTargetDB;
        private System.Windows.Forms.ComboBox cbxDB;
        private System.Windows.Forms.Label label11;
    }
}
