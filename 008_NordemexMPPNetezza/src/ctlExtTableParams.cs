/*
 * A Windows Forms user control for editing the options of an external-table data load or export,
 * converting them to and from a LoadDataParams object. The constructor builds the controls, then
 * selects the first entry in any combo box that is still empty. The LoadParams getter reads every
 * control, using private helper properties to turn list choices into delimiter characters and
 * normalized text. Its setter pushes a LoadDataParams back into the controls through the same
 * helpers. Callers set ForLoad to pick load or export mode, and can call ValidateInput to reject a
 * long field delimiter that is not a non-negative integer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
  public class ctlExtTableParams : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbxDelimiter;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cbxFormat;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cbxDateStyle;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cbxDateDelimiter;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ComboBox cbxTimeStyle;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.ComboBox cbxTimeDelimiter;
    private System.Windows.Forms.CheckBox chkTimeExtraZeroes;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.ComboBox cbxY2KBase;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.ComboBox cbxNullValue;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.ComboBox cbxBoolStyle;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.ComboBox cbxEncoding;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.ComboBox cbxQuoteValue;
    private System.Windows.Forms.CheckBox chkCRInString;
    private System.Windows.Forms.CheckBox chkRequireQuotes;
    private System.Windows.Forms.CheckBox chkTruncateStrings;
    private System.Windows.Forms.CheckBox chkCtrlChars;
    private System.Windows.Forms.CheckBox chkIgnoreZero;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.NumericUpDown edtSocketBufSize;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label lblMaxRows;
    private System.Windows.Forms.NumericUpDown edtMaxRows;
    private System.Windows.Forms.Label lblSkipRows;
    private System.Windows.Forms.NumericUpDown edtSkipRows;
    private System.Windows.Forms.NumericUpDown edtMaxErrors;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.TextBox edtLogDir;
    private System.Windows.Forms.ToolTip toolTip1;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    public ctlExtTableParams()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // Must run after InitializeComponent, because it reads the combo boxes that method creates.
      // The designer settings select no item in any of them, so each combo starts on its first
      // entry.
      SetDefaultsIfNotSet();
    }

    /// <summary>
    /// Selects item 0 in each combo box whose text is empty, so cbxDelimiter shows Pipe, cbxY2KBase
    /// shows 1900 and cbxQuoteValue shows No. Changing cbxDateStyle's index fires
    /// cbxDateStyle_SelectedIndexChanged, which sets cbxDateDelimiter to index 0 before its own
    /// check here is reached.
    /// </summary>
    private void SetDefaultsIfNotSet()
    {
      if (String.IsNullOrEmpty(cbxDelimiter.Text))
      {
        cbxDelimiter.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxFormat.Text))
      {
        cbxFormat.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxDateStyle.Text))
      {
        cbxDateStyle.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxDateDelimiter.Text))
      {
        cbxDateDelimiter.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxTimeStyle.Text))
      {
        cbxTimeStyle.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxTimeDelimiter.Text))
      {
        cbxTimeDelimiter.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxY2KBase.Text))
      {
        cbxY2KBase.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxNullValue.Text))
      {
        cbxNullValue.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxBoolStyle.Text))
      {
        cbxBoolStyle.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxEncoding.Text))
      {
        cbxEncoding.SelectedIndex = 0;
      }
      if (String.IsNullOrEmpty(cbxQuoteValue.Text))
      {
        cbxQuoteValue.SelectedIndex = 0;
      }
    }
    
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.label1 = new System.Windows.Forms.Label();
      this.cbxDelimiter = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.cbxFormat = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cbxDateStyle = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.cbxDateDelimiter = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this.cbxTimeStyle = new System.Windows.Forms.ComboBox();
      this.label6 = new System.Windows.Forms.Label();
      this.cbxTimeDelimiter = new System.Windows.Forms.ComboBox();
      this.chkTimeExtraZeroes = new System.Windows.Forms.CheckBox();
      this.label7 = new System.Windows.Forms.Label();
      this.cbxY2KBase = new System.Windows.Forms.ComboBox();
      this.label8 = new System.Windows.Forms.Label();
      this.cbxNullValue = new System.Windows.Forms.ComboBox();
      this.label9 = new System.Windows.Forms.Label();
      this.cbxBoolStyle = new System.Windows.Forms.ComboBox();
      this.label10 = new System.Windows.Forms.Label();
      this.cbxEncoding = new System.Windows.Forms.ComboBox();
      this.label11 = new System.Windows.Forms.Label();
      this.cbxQuoteValue = new System.Windows.Forms.ComboBox();
      this.chkCRInString = new System.Windows.Forms.CheckBox();
      this.chkRequireQuotes = new System.Windows.Forms.CheckBox();
      this.chkTruncateStrings = new System.Windows.Forms.CheckBox();
      this.chkCtrlChars = new System.Windows.Forms.CheckBox();
      this.chkIgnoreZero = new System.Windows.Forms.CheckBox();
      this.label12 = new System.Windows.Forms.Label();
      this.edtSocketBufSize = new System.Windows.Forms.NumericUpDown();
      this.label13 = new System.Windows.Forms.Label();
      this.lblMaxRows = new System.Windows.Forms.Label();
      this.edtMaxRows = new System.Windows.Forms.NumericUpDown();
      this.lblSkipRows = new System.Windows.Forms.Label();
      this.edtSkipRows = new System.Windows.Forms.NumericUpDown();
      this.edtMaxErrors = new System.Windows.Forms.NumericUpDown();
      this.label14 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.edtLogDir = new System.Windows.Forms.TextBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.edtSocketBufSize)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtMaxRows)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtSkipRows)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtMaxErrors)).BeginInit();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(4, 7);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(73, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Field delimiter:";
      // 
      // cbxDelimiter
      // 
      this.cbxDelimiter.FormattingEnabled = true;
      this.cbxDelimiter.Items.AddRange(new object[] {
            "Pipe",
            "Comma",
            "Tab",
            ": (colon)",
            "; (semicolon)"});
      this.cbxDelimiter.Location = new System.Drawing.Point(83, 4);
      this.cbxDelimiter.MaxLength = 6;
      this.cbxDelimiter.Name = "cbxDelimiter";
      this.cbxDelimiter.Size = new System.Drawing.Size(121, 21);
      this.cbxDelimiter.TabIndex = 1;
      this.toolTip1.SetToolTip(this.cbxDelimiter, "Please specify an ASCII number for a non-printable delimiter or if the ASCII value" +
              " is greater than 127");
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(211, 7);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(65, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Data format:";
      // 
      // cbxFormat
      // 
      this.cbxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxFormat.FormattingEnabled = true;
      this.cbxFormat.Items.AddRange(new object[] {
            "Text",
            "Internal"});
      this.cbxFormat.Location = new System.Drawing.Point(298, 4);
      this.cbxFormat.Name = "cbxFormat";
      this.cbxFormat.Size = new System.Drawing.Size(121, 21);
      this.cbxFormat.TabIndex = 3;
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(4, 34);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(57, 13);
      this.label3.TabIndex = 4;
      this.label3.Text = "Date style:";
      // 
      // cbxDateStyle
      // 
      this.cbxDateStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxDateStyle.FormattingEnabled = true;
      this.cbxDateStyle.Items.AddRange(new object[] {
            "YMD",
            "MDY",
            "DMY",
            "MONDY"});
      this.cbxDateStyle.Location = new System.Drawing.Point(83, 31);
      this.cbxDateStyle.Name = "cbxDateStyle";
      this.cbxDateStyle.Size = new System.Drawing.Size(121, 21);
      this.cbxDateStyle.TabIndex = 5;
      this.cbxDateStyle.SelectedIndexChanged += new System.EventHandler(this.cbxDateStyle_SelectedIndexChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(211, 34);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(74, 13);
      this.label4.TabIndex = 6;
      this.label4.Text = "Date delimiter:";
      // 
      // cbxDateDelimiter
      // 
      this.cbxDateDelimiter.FormattingEnabled = true;
      this.cbxDateDelimiter.Items.AddRange(new object[] {
            "-",
            "/",
            "\\",
            " (space)"});
      this.cbxDateDelimiter.Location = new System.Drawing.Point(298, 31);
      this.cbxDateDelimiter.MaxLength = 1;
      this.cbxDateDelimiter.Name = "cbxDateDelimiter";
      this.cbxDateDelimiter.Size = new System.Drawing.Size(121, 21);
      this.cbxDateDelimiter.TabIndex = 7;
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(4, 61);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(57, 13);
      this.label5.TabIndex = 8;
      this.label5.Text = "Time style:";
      // 
      // cbxTimeStyle
      // 
      this.cbxTimeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxTimeStyle.FormattingEnabled = true;
      this.cbxTimeStyle.Items.AddRange(new object[] {
            "24HOUR",
            "12HOUR"});
      this.cbxTimeStyle.Location = new System.Drawing.Point(83, 58);
      this.cbxTimeStyle.Name = "cbxTimeStyle";
      this.cbxTimeStyle.Size = new System.Drawing.Size(121, 21);
      this.cbxTimeStyle.TabIndex = 9;
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(211, 61);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(74, 13);
      this.label6.TabIndex = 10;
      this.label6.Text = "Time delimiter:";
      // 
      // cbxTimeDelimiter
      // 
      this.cbxTimeDelimiter.FormattingEnabled = true;
      this.cbxTimeDelimiter.Items.AddRange(new object[] {
            ": (colon)"});
      this.cbxTimeDelimiter.Location = new System.Drawing.Point(298, 58);
      this.cbxTimeDelimiter.MaxLength = 1;
      this.cbxTimeDelimiter.Name = "cbxTimeDelimiter";
      this.cbxTimeDelimiter.Size = new System.Drawing.Size(121, 21);
      this.cbxTimeDelimiter.TabIndex = 11;
      // 
      // chkTimeExtraZeroes
      // 
      this.chkTimeExtraZeroes.AutoSize = true;
      this.chkTimeExtraZeroes.Location = new System.Drawing.Point(7, 85);
      this.chkTimeExtraZeroes.Name = "chkTimeExtraZeroes";
      this.chkTimeExtraZeroes.Size = new System.Drawing.Size(194, 17);
      this.chkTimeExtraZeroes.TabIndex = 12;
      this.chkTimeExtraZeroes.Text = "Allow \'0\'s after 6 fract. second digits";
      this.chkTimeExtraZeroes.UseVisualStyleBackColor = true;
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(211, 86);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(56, 13);
      this.label7.TabIndex = 13;
      this.label7.Text = "Y2K base:";
      // 
      // cbxY2KBase
      // 
      this.cbxY2KBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxY2KBase.FormattingEnabled = true;
      this.cbxY2KBase.Items.AddRange(new object[] {
            "1900",
            "2000"});
      this.cbxY2KBase.Location = new System.Drawing.Point(298, 83);
      this.cbxY2KBase.Name = "cbxY2KBase";
      this.cbxY2KBase.Size = new System.Drawing.Size(121, 21);
      this.cbxY2KBase.TabIndex = 14;
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(4, 111);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(67, 13);
      this.label8.TabIndex = 15;
      this.label8.Text = "NULL value:";
      // 
      // cbxNullValue
      // 
      this.cbxNullValue.FormattingEnabled = true;
      this.cbxNullValue.Items.AddRange(new object[] {
            "NULL"});
      this.cbxNullValue.Location = new System.Drawing.Point(83, 108);
      this.cbxNullValue.Name = "cbxNullValue";
      this.cbxNullValue.Size = new System.Drawing.Size(121, 21);
      this.cbxNullValue.TabIndex = 16;
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(211, 111);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(63, 13);
      this.label9.TabIndex = 17;
      this.label9.Text = "BOOL style:";
      // 
      // cbxBoolStyle
      // 
      this.cbxBoolStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxBoolStyle.FormattingEnabled = true;
      this.cbxBoolStyle.Items.AddRange(new object[] {
            "1_0",
            "T_F",
            "Y_N",
            "TRUE_FALSE",
            "YES_NO"});
      this.cbxBoolStyle.Location = new System.Drawing.Point(298, 108);
      this.cbxBoolStyle.Name = "cbxBoolStyle";
      this.cbxBoolStyle.Size = new System.Drawing.Size(121, 21);
      this.cbxBoolStyle.TabIndex = 18;
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(4, 138);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(55, 13);
      this.label10.TabIndex = 19;
      this.label10.Text = "Encoding:";
      // 
      // cbxEncoding
      // 
      this.cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxEncoding.FormattingEnabled = true;
      this.cbxEncoding.Items.AddRange(new object[] {
            "Internal",
            "Latin9",
            "UTF8"});
      this.cbxEncoding.Location = new System.Drawing.Point(83, 135);
      this.cbxEncoding.Name = "cbxEncoding";
      this.cbxEncoding.Size = new System.Drawing.Size(121, 21);
      this.cbxEncoding.TabIndex = 20;
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(211, 138);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(44, 13);
      this.label11.TabIndex = 21;
      this.label11.Text = "Quotes:";
      // 
      // cbxQuoteValue
      // 
      this.cbxQuoteValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxQuoteValue.FormattingEnabled = true;
      this.cbxQuoteValue.Items.AddRange(new object[] {
            "No",
            "Double",
            "Single"});
      this.cbxQuoteValue.Location = new System.Drawing.Point(298, 135);
      this.cbxQuoteValue.Name = "cbxQuoteValue";
      this.cbxQuoteValue.Size = new System.Drawing.Size(121, 21);
      this.cbxQuoteValue.TabIndex = 22;
      // 
      // chkCRInString
      // 
      this.chkCRInString.AutoSize = true;
      this.chkCRInString.Location = new System.Drawing.Point(7, 162);
      this.chkCRInString.Name = "chkCRInString";
      this.chkCRInString.Size = new System.Drawing.Size(113, 17);
      this.chkCRInString.TabIndex = 23;
      this.chkCRInString.Text = "Allow CR in strings";
      this.chkCRInString.UseVisualStyleBackColor = true;
      // 
      // chkRequireQuotes
      // 
      this.chkRequireQuotes.AutoSize = true;
      this.chkRequireQuotes.Location = new System.Drawing.Point(214, 162);
      this.chkRequireQuotes.Name = "chkRequireQuotes";
      this.chkRequireQuotes.Size = new System.Drawing.Size(175, 17);
      this.chkRequireQuotes.TabIndex = 24;
      this.chkRequireQuotes.Text = "Require quotes (except NULLs)";
      this.chkRequireQuotes.UseVisualStyleBackColor = true;
      // 
      // chkTruncateStrings
      // 
      this.chkTruncateStrings.AutoSize = true;
      this.chkTruncateStrings.Location = new System.Drawing.Point(7, 186);
      this.chkTruncateStrings.Name = "chkTruncateStrings";
      this.chkTruncateStrings.Size = new System.Drawing.Size(193, 17);
      this.chkTruncateStrings.TabIndex = 25;
      this.chkTruncateStrings.Text = "Truncate strings that exceed length";
      this.chkTruncateStrings.UseVisualStyleBackColor = true;
      // 
      // chkCtrlChars
      // 
      this.chkCtrlChars.AutoSize = true;
      this.chkCtrlChars.Location = new System.Drawing.Point(214, 186);
      this.chkCtrlChars.Name = "chkCtrlChars";
      this.chkCtrlChars.Size = new System.Drawing.Size(139, 17);
      this.chkCtrlChars.TabIndex = 26;
      this.chkCtrlChars.Text = "Allow control characters";
      this.chkCtrlChars.UseVisualStyleBackColor = true;
      // 
      // chkIgnoreZero
      // 
      this.chkIgnoreZero.AutoSize = true;
      this.chkIgnoreZero.Location = new System.Drawing.Point(7, 210);
      this.chkIgnoreZero.Name = "chkIgnoreZero";
      this.chkIgnoreZero.Size = new System.Drawing.Size(170, 17);
      this.chkIgnoreZero.TabIndex = 27;
      this.chkIgnoreZero.Text = "Accept binary zeroes in values";
      this.chkIgnoreZero.UseVisualStyleBackColor = true;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(211, 211);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(86, 13);
      this.label12.TabIndex = 28;
      this.label12.Text = "Socket buf. size:";
      // 
      // edtSocketBufSize
      // 
      this.edtSocketBufSize.Increment = new decimal(new int[] {
            4096,
            0,
            0,
            0});
      this.edtSocketBufSize.Location = new System.Drawing.Point(298, 209);
      this.edtSocketBufSize.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.edtSocketBufSize.Minimum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
      this.edtSocketBufSize.Name = "edtSocketBufSize";
      this.edtSocketBufSize.Size = new System.Drawing.Size(104, 20);
      this.edtSocketBufSize.TabIndex = 29;
      this.edtSocketBufSize.Value = new decimal(new int[] {
            8388608,
            0,
            0,
            0});
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(403, 211);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(16, 13);
      this.label13.TabIndex = 30;
      this.label13.Text = "b.";
      // 
      // lblMaxRows
      // 
      this.lblMaxRows.AutoSize = true;
      this.lblMaxRows.Location = new System.Drawing.Point(4, 236);
      this.lblMaxRows.Name = "lblMaxRows";
      this.lblMaxRows.Size = new System.Drawing.Size(55, 13);
      this.lblMaxRows.TabIndex = 31;
      this.lblMaxRows.Text = "Max rows:";
      // 
      // edtMaxRows
      // 
      this.edtMaxRows.Location = new System.Drawing.Point(84, 234);
      this.edtMaxRows.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.edtMaxRows.Name = "edtMaxRows";
      this.edtMaxRows.Size = new System.Drawing.Size(120, 20);
      this.edtMaxRows.TabIndex = 32;
      // 
      // lblSkipRows
      // 
      this.lblSkipRows.AutoSize = true;
      this.lblSkipRows.Location = new System.Drawing.Point(211, 236);
      this.lblSkipRows.Name = "lblSkipRows";
      this.lblSkipRows.Size = new System.Drawing.Size(56, 13);
      this.lblSkipRows.TabIndex = 33;
      this.lblSkipRows.Text = "Skip rows:";
      // 
      // edtSkipRows
      // 
      this.edtSkipRows.Location = new System.Drawing.Point(298, 234);
      this.edtSkipRows.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.edtSkipRows.Name = "edtSkipRows";
      this.edtSkipRows.Size = new System.Drawing.Size(120, 20);
      this.edtSkipRows.TabIndex = 34;
      // 
      // edtMaxErrors
      // 
      this.edtMaxErrors.Location = new System.Drawing.Point(84, 260);
      this.edtMaxErrors.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
      this.edtMaxErrors.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.edtMaxErrors.Name = "edtMaxErrors";
      this.edtMaxErrors.Size = new System.Drawing.Size(120, 20);
      this.edtMaxErrors.TabIndex = 36;
      this.edtMaxErrors.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(4, 262);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(59, 13);
      this.label14.TabIndex = 35;
      this.label14.Text = "Max errors:";
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(211, 262);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(71, 13);
      this.label15.TabIndex = 37;
      this.label15.Text = "Log directory:";
      // 
      // edtLogDir
      // 
      this.edtLogDir.Location = new System.Drawing.Point(298, 259);
      this.edtLogDir.Name = "edtLogDir";
      this.edtLogDir.Size = new System.Drawing.Size(120, 20);
      this.edtLogDir.TabIndex = 38;
      // 
      // ctlExtTableParams
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.edtLogDir);
      this.Controls.Add(this.label15);
      this.Controls.Add(this.edtMaxErrors);
      this.Controls.Add(this.label14);
      this.Controls.Add(this.edtSkipRows);
      this.Controls.Add(this.lblSkipRows);
      this.Controls.Add(this.edtMaxRows);
      this.Controls.Add(this.lblMaxRows);
      this.Controls.Add(this.label13);
      this.Controls.Add(this.edtSocketBufSize);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.chkIgnoreZero);
      this.Controls.Add(this.chkCtrlChars);
      this.Controls.Add(this.chkTruncateStrings);
      this.Controls.Add(this.chkRequireQuotes);
      this.Controls.Add(this.chkCRInString);
      this.Controls.Add(this.cbxQuoteValue);
      this.Controls.Add(this.label11);
      this.Controls.Add(this.cbxEncoding);
      this.Controls.Add(this.label10);
      this.Controls.Add(this.cbxBoolStyle);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.cbxNullValue);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.cbxY2KBase);
      this.Controls.Add(this.label7);
      this.Controls.Add(this.chkTimeExtraZeroes);
      this.Controls.Add(this.cbxTimeDelimiter);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.cbxTimeStyle);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.cbxDateDelimiter);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.cbxDateStyle);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.cbxFormat);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cbxDelimiter);
      this.Controls.Add(this.label1);
      this.Name = "ctlExtTableParams";
      this.Size = new System.Drawing.Size(422, 289);
      ((System.ComponentModel.ISupportInitialize)(this.edtSocketBufSize)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtMaxRows)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtSkipRows)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtMaxErrors)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    
    /// <summary>
    /// Write-only mode switch. True (load) enables the max-rows and skip-rows spinners and clears
    /// their label tooltips. False (export) disables them, points the user to LIMIT or WHERE
    /// through the label tooltips, and shortens the bool-style list.
    /// </summary>
    public bool ForLoad
    {
      set{ 
        edtMaxRows.Enabled = edtSkipRows.Enabled = value;
        if (value)
        {
          toolTip1.SetToolTip(lblMaxRows, String.Empty);
          toolTip1.SetToolTip(lblSkipRows, String.Empty);
        }
        else
        {
          toolTip1.SetToolTip(lblMaxRows, "Please use LIMIT statement to limit the number of rows to be exported.");
          toolTip1.SetToolTip(lblSkipRows, "Please use WHERE clause filter rows to be exported.");
          // Each call removes whatever is currently last, so these two calls take off YES_NO and
          // then TRUE_FALSE.
          cbxBoolStyle.Items.RemoveAt(cbxBoolStyle.Items.Count-1);
          cbxBoolStyle.Items.RemoveAt(cbxBoolStyle.Items.Count-1);
        }
      }
    }

    /// <summary>
    /// Keeps the date delimiter in step with the date style. MONDY (index 3) selects the space
    /// entry (also index 3), and any other index, including -1, selects '-'. Because this handler
    /// overwrites the delimiter, the LoadParams setter must assign DateDelimiter after the date
    /// style.
    /// </summary>
    private void cbxDateStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
      // sync date style & date delimiter combos
      if (cbxDateDelimiter.Items.Count > 0)
      {
        switch(cbxDateStyle.SelectedIndex)
        {
          case 3: // MONDY
            cbxDateDelimiter.SelectedIndex = 3;
            break;
          default:
            cbxDateDelimiter.SelectedIndex = 0;
            break;
        }
      }
    }

    /// <summary>
    /// The getter maps the five list entries to single characters (Pipe gives "|", Tab gives a tab
    /// character) and otherwise returns the typed text, such as an ASCII code. The setter reverses
    /// the mapping; an unlisted value like "124" is kept as edit text rather than selecting Pipe.
    /// </summary>
    private string FieldDelimiter
    {
      get
      {
        switch(cbxDelimiter.SelectedIndex)
        {
          case 0:
            return "|";
          case 1:
            return ",";
          case 2:
            return "\t";
          case 3:
            return ":";
          case 4:
            return ";";
          default:
            return cbxDelimiter.Text;
        }
      }
      set
      {
        if (value == "|")
        {
          cbxDelimiter.SelectedIndex = 0;
        }
        else if (value == ",")
        {
          cbxDelimiter.SelectedIndex = 1;
        }
        else if (value == "\t")
        {
          cbxDelimiter.SelectedIndex = 2;
        }
        else if (value == ":")
        {
          cbxDelimiter.SelectedIndex = 3;
        }
        else if (value == ";")
        {
          cbxDelimiter.SelectedIndex = 4;
        }
        else
        {
          // Clearing the selection makes the getter fall through to its default branch and return
          // this text.
          cbxDelimiter.SelectedIndex = -1;
          cbxDelimiter.Text = value;
        }
      }
    }

    /// <summary>
    /// The getter returns the shown format lower-cased, "text" or "internal". The setter compares
    /// case-insensitively against the list and shows the list's own spelling. A value that matches
    /// no entry leaves the current choice unchanged.
    /// </summary>
    private string Format
    {
      get{ return cbxFormat.Text.ToLower(); }
      set{ 
        foreach(string item in cbxFormat.Items)
        {
          if (String.Compare(item, value, true) == 0)
          {
            cbxFormat.SelectedIndex = -1;
            cbxFormat.Text = item;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Follows the same pattern as FieldDelimiter for '-', '/', '\' and space. The " (space)" entry
    /// at index 3 yields a single space, and a typed character (MaxLength 1) is returned as is.
    /// </summary>
    private string DateDelimiter
    {
      get
      {
        switch(cbxDateDelimiter.SelectedIndex)
        {
          case 0:
            return "-";
          case 1:
            return "/";
          case 2:
            return "\\";
          case 3:
            return " ";
          default:
            return cbxDateDelimiter.Text;
        }
      }
      set
      {
        if (value == "-")
        {
          cbxDateDelimiter.SelectedIndex = 0;
        }
        else if (value == "/")
        {
          cbxDateDelimiter.SelectedIndex = 1;
        }
        else if (value == "\\")
        {
          cbxDateDelimiter.SelectedIndex = 2;
        }
        else if (value == " ")
        {
          cbxDateDelimiter.SelectedIndex = 3;
        }
        else
        {
          cbxDateDelimiter.SelectedIndex = -1;
          cbxDateDelimiter.Text = value;
        }
      }
    }
    /// <summary>
    /// Only ':' has a list entry; any other delimiter goes through the edit text, as in
    /// FieldDelimiter.
    /// </summary>
    private string TimeDelimiter
    {
      get
      {
        int nIndex = cbxTimeDelimiter.SelectedIndex;
        switch(nIndex)
        {
          case 0:
            return ":";
          default:
            return cbxTimeDelimiter.Text;
        }
      }
      set
      {
        if (value == ":")
        {
          cbxTimeDelimiter.SelectedIndex = 0;
        }
        else
        {
          cbxTimeDelimiter.SelectedIndex = -1;
          cbxTimeDelimiter.Text = value;
        }
      }
    }

    /// <summary>
    /// Matches the same way as Format, and the getter lower-cases the result, so UTF8 becomes
    /// "utf8".
    /// </summary>
    private string Encoding
    {
      get{ return cbxEncoding.Text.ToLower(); }
      set{ 
        foreach(string item in cbxEncoding.Items)
        {
          if (String.Compare(item, value, true) == 0)
          {
            cbxEncoding.SelectedIndex = -1;
            cbxEncoding.Text = item;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Unlike Format and Encoding, the getter upper-cases, so Double becomes "DOUBLE". The setter
    /// still matches case-insensitively.
    /// </summary>
    private string QuotedValue
    {
      get{ return cbxQuoteValue.Text.ToUpper(); }
      set{ 
        foreach(string item in cbxQuoteValue.Items)
        {
          if (String.Compare(item, value, true) == 0)
          {
            cbxQuoteValue.SelectedIndex = -1;
            cbxQuoteValue.Text = item;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Each get builds a new LoadDataParams, so edits to the returned object reach the controls
    /// only when it is assigned back. The date style, time style, NULL value and bool style are
    /// copied straight from the combo text.
    /// </summary>
    public LoadDataParams LoadParams
    {
      get
      {
        LoadDataParams iParams = new LoadDataParams();
        iParams.Delimiter = FieldDelimiter;
        iParams.Format = Format;
        iParams.DateStyle = cbxDateStyle.Text;
        iParams.DateDelim = DateDelimiter;
        iParams.TimeStyle = cbxTimeStyle.Text;
        iParams.TimeDelim = TimeDelimiter;
        iParams.TimeExtraZeros = chkTimeExtraZeroes.Checked;
        // The combo is a drop-down list of 1900 and 2000, with 2000 passed as the fallback
        // argument, and the result is narrowed to short.
        iParams.Y2Base = (short)StringUtils.StrToInt(cbxY2KBase.Text, 2000);
        iParams.NullValue = cbxNullValue.Text;
        iParams.BoolStyle = cbxBoolStyle.Text;
        iParams.Encoding = Encoding;
        iParams.QuotedValue = QuotedValue;
        iParams.CrInString = chkCRInString.Checked;
        iParams.RequireQuotes = chkRequireQuotes.Checked;
        iParams.TruncString = chkTruncateStrings.Checked;
        iParams.CtrlChars = chkCtrlChars.Checked;
        iParams.IgnoreZero = chkIgnoreZero.Checked;
        // Every spinner's Maximum is Int32.MaxValue, so these conversions to int and long fit.
        iParams.SocketBufSize = Convert.ToInt32(edtSocketBufSize.Value);
        iParams.MaxRows = Convert.ToInt64(edtMaxRows.Value);
        iParams.SkipRows = Convert.ToInt64(edtSkipRows.Value);
        iParams.MaxErrors = Convert.ToInt64(edtMaxErrors.Value);
        iParams.LogDir = edtLogDir.Text;

        return iParams;
      }
      // Each setting goes through the same helpers as the getter. The order matters where handlers
      // react: the date style is set before DateDelimiter so the style-change handler cannot
      // overwrite the stored delimiter.
      set
      {
        FieldDelimiter = value.Delimiter;
        Format = value.Format;
        cbxDateStyle.SelectedIndex = -1;
        cbxDateStyle.Text = value.DateStyle;
        DateDelimiter = value.DateDelim;
        cbxTimeStyle.SelectedIndex = -1;
        cbxTimeStyle.Text = value.TimeStyle;
        TimeDelimiter = value.TimeDelim;
        chkTimeExtraZeroes.Checked = value.TimeExtraZeros;
        cbxY2KBase.SelectedIndex = -1;
        cbxY2KBase.Text = value.Y2Base.ToString();
        cbxNullValue.SelectedIndex = -1;
        cbxNullValue.Text = value.NullValue;
        cbxBoolStyle.SelectedIndex = -1;
        cbxBoolStyle.Text = value.BoolStyle;
        Encoding = value.Encoding;
        QuotedValue = value.QuotedValue;
        chkCRInString.Checked = value.CrInString;
        chkRequireQuotes.Checked = value.RequireQuotes;
        chkTruncateStrings.Checked = value.TruncString;
        chkCtrlChars.Checked = value.CtrlChars;
        chkIgnoreZero.Checked = value.IgnoreZero;
        // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum. So a
        // SocketBufSize below 4096, a MaxErrors of 0, or a row count above Int32.MaxValue throws
        // here.
        edtSocketBufSize.Value = (decimal)value.SocketBufSize;
        edtMaxRows.Value = value.MaxRows;
        edtSkipRows.Value = value.SkipRows;
        edtMaxErrors.Value = value.MaxErrors;
        edtLogDir.Text = value.LogDir;
      }
    }
    
    /// <summary>
    /// An empty or one-character delimiter is always accepted. Longer text must parse as a
    /// non-negative Int32, so "124" passes, while "ab" or "-5" throws an Exception that quotes the
    /// value.
    /// </summary>
    public void ValidateInput()
    {
      string delim = FieldDelimiter;
      if (!String.IsNullOrEmpty(delim) && (delim.Length > 1))
      {
        int iDummy = 0;
        if (!Int32.TryParse(delim,out iDummy) || (iDummy < 0))
        {
          throw new Exception(String.Format("`{0}` is not a valid field delimiter value.", delim));
        }
      }
    }
  }
}
