/*
 * Shows the output of query runs in a tabbed control with five pages: a native results view, a
 * read-only SQL text editor, a results grid, SPU utilization (responders) and a tracing grid. The
 * constructor builds the layout, creates the text editor, adds a bitmap column to both datasets
 * and removes the output pages that configuration turns off. Callers pass each OutputResult to
 * AddOutputResult, which sends it to every output page still present, and to AddTraceResult, which
 * fills only the tracing grid. Every page is reached through a field that is set to null when the
 * page is removed, and each public method checks that field before touching the page. The status
 * icons are static, so all instances share them, and they are loaded from the image list when the
 * first result arrives.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.Netezza.Monitoring;
using Nordemex.MPP.Netezza.OutputControls;
using Nordemex.MPP.UI;
using static Nordemex.MPP.Workbench.Config;

namespace Nordemex.MPP.Workbench
{
    public class ctlOutputPanel : UserControl
    {
        /// <summary>
        /// Copies of the image list icons, created once by LoadBitmaps; only passed is tested
        /// there, so all three are set together or not at all.
        /// </summary>
        private static Bitmap passed;
        private static Bitmap failed;
        private static Bitmap notice;

        /// <summary>
        /// Editor created at runtime rather than in the designer; it is set to null when the Text
        /// page is turned off.
        /// </summary>
        private Control edtResults;

        private IContainer components;
        private TabControl tabMain;
        private TabPage tabNative;
        private TabPage tabText;
        private TabPage tabGrid;
        private MyGrid grdMain;
        private ctrlQueryResults ctlQueryResults;
        private ImageList imlResults;
        private TabPage tabResponders;
        private ctlRespondersInfo ctlRespondersInfo1;
        private LinkLabel lnkOpenInNewWindow;
        private DataGridViewImageColumn colImage;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colStartDateTime;
        private DataGridViewTextBoxColumn colEndDateTime;
        private DataGridViewTextBoxColumn colDuration;
        private DataGridViewTextBoxColumn colRowsAffected;
        private DataGridViewTextBoxColumn colMessage;
        private DataGridViewTextBoxColumn colDatabase;
        private DataGridViewTextBoxColumn colSQL;
        private TabPage pageTracing;
        private MyGrid gvTrace;
        private DataGridViewImageColumn colTraceImage;
        private DataGridViewTextBoxColumn colTraceType;
        private DataGridViewTextBoxColumn colTraceStart;
        private DataGridViewTextBoxColumn colTraceEnd;
        private DataGridViewTextBoxColumn colTraceDuration;
        private DataGridViewTextBoxColumn colTraceRowsAffected;
        private DataGridViewTextBoxColumn colTraceMessage;
        private DataGridViewTextBoxColumn colTraceDB;
        private DataGridViewTextBoxColumn colTraceSQL;

        /// <summary>
        /// ds feeds grdMain and dsTrace feeds gvTrace; each is disposed and set to null when its
        /// page is removed.
        /// </summary>
        private OutputResultsDataSet ds = new OutputResultsDataSet();
        private OutputResultsDataSet dsTrace = new OutputResultsDataSet();

        /// <summary>
        /// Starts true to match the designer, which hides the open-in-window link and sets the
        /// responders control's IsExecuting to true.
        /// </summary>
        private bool isExecuting = true;

        public ctlOutputPanel(DatabaseUtils.DataProviderType providerType)
        {
            InitializeComponent();

            grdMain.SetDefaultContextMenu();
            gvTrace.SetDefaultContextMenu();

            // The enter and leave handlers register this editor with frmFind while it has focus.
            edtResults = SQLEditor.CreateSQLEditControl(
                "edtResults",
                null,
                edtQuery_Enter,
                null,
                false,
                true,
                edtQuery_Leave,
                providerType);

            // The typed Results table has no bitmap column, so one named Image is added here;
            // colImage binds to it by DataPropertyName, and the add methods write icons into
            // row["Image"].
            ds.Results.Columns.Add("Image", typeof(Bitmap));

            // code for tracing.
            dsTrace.Results.Columns.Add("Image", typeof(Bitmap));

            Dock = DockStyle.Fill;

            edtResults.Parent = tabText;
            edtResults.Dock = DockStyle.Fill;

            SQLEditor.SetReadOnly(edtResults, true);

            // With auto-generation off, only the designer columns are shown, bound by
            // DataPropertyName, and the table's own columns are not added a second time.
            grdMain.AutoGenerateColumns = false;
            gvTrace.AutoGenerateColumns = false;

            grdMain.DataSource = ds.Results;
            gvTrace.DataSource = dsTrace.Results;

            // Pages are pruned only when at least one output kind is enabled; if all three flags
            // are false, all three output pages stay.
            if (Cfg.QAEnableCustomOutput ||
                Cfg.QAEnableTextOutput ||
                Cfg.QAEnableGridOutput)
            {

                if (!Cfg.QAEnableCustomOutput)
                {

                    tabMain.TabPages.Remove(tabNative);
                    Utilities.SafeDispose(tabNative);
                    tabNative = null;
                }

                if (!Cfg.QAEnableTextOutput)
                {

                    tabMain.TabPages.Remove(tabText);
                    Utilities.SafeDispose(tabText);
                    tabText = null;
                    // AddOutputResult checks tabText, not edtResults, so both are cleared
                    // together.
                    edtResults = null;
                }

                if (!Cfg.QAEnableGridOutput)
                {
                    tabMain.TabPages.Remove(tabGrid);
                    Utilities.SafeDispose(tabGrid);
                    // The grid's dataset goes with its page; AddOutputResult checks tabGrid before
                    // it uses ds.
                    Utilities.SafeDispose(ds);

                    tabGrid = null;
                    ds = null;
                }
            }
        }

        public ctlOutputPanel(
            Font font,
            DatabaseUtils.DataProviderType providerType)
            : this(providerType)
        {
            // The font is set after the main constructor has run, and it applies only to the
            // native results view.
            ctlQueryResults.Font = font;
        }

        private void edtQuery_Enter(object sender, EventArgs e)
        {
            // Points the find dialog at whichever read-only editor has focus.
            frmFind.TheEdit = (Control)sender;
        }

        private void edtQuery_Leave(object sender, EventArgs e)
        {
            // Clears the find target once the editor loses focus.
            frmFind.TheEdit = null;
        }

        /// <summary>
        /// Can be called more than once; after it runs, AddTraceResult adds nothing because dsTrace
        /// and pageTracing are null.
        /// </summary>
        public void RemoveTracing()
        {
            if (pageTracing != null)
            {
                tabMain.TabPages.Remove(pageTracing);
                Utilities.SafeDispose(pageTracing);
                pageTracing = null;

                Utilities.SafeDispose(dsTrace);
                dsTrace = null;
            }
        }

        /// <summary>
        /// After removal, UpdateResponders and ClearResponders do nothing, GotoSPUPage returns
        /// false and IsExecuting skips the responders control.
        /// </summary>
        public void RemoveResponders()
        {
            if (tabResponders != null)
            {
                tabMain.TabPages.Remove(tabResponders);
                Utilities.SafeDispose(tabResponders);
                tabResponders = null;
            }
        }

        /// <summary>
        /// Disposes the current timings object and clears it; the SQL map stays as it was.
        /// </summary>
        public void ClearResponders()
        {
            if (tabResponders != null)
            {
                if (ctlRespondersInfo1.Timings != null)
                {
                    ctlRespondersInfo1.Timings.Dispose();
                    ctlRespondersInfo1.Timings = null;
                }
            }
        }

        /// <summary>
        /// The SQL map is assigned before the timings, so it is already in place when the Timings
        /// setter runs.
        /// </summary>
        public void UpdateResponders(NzSqa nzsqa, Dictionary<long, String> sqls)
        {
            if (tabResponders != null)
            {
                ctlRespondersInfo1.SQLs = sqls;
                ctlRespondersInfo1.Timings = nzsqa;
            }
        }

        /// <summary>
        /// Uses the same filter as the text and grid outputs: Initialize and Query results are
        /// skipped. A failure while adding a row is logged, not thrown.
        /// </summary>
        public void AddTraceResult(OutputResult outputResult)
        {
            if (dsTrace != null && pageTracing != null)
            {
                if (outputResult.OutputType != OutputInformationType.Initialize && outputResult.OutputType != OutputInformationType.Query)
                {
                    // Must run before GetImageAndType, which reads the static icons.
                    LoadBitmaps();

                    string type = string.Empty;
                    Bitmap image = null;
                    GetImageAndType(outputResult, out type, out image);

                    // With no connection string the Database column is empty.
                    var database = string.IsNullOrEmpty(outputResult.ConnectionString) ?
                        string.Empty :
                        DatabaseUtils.GetConnectionStringDBName(outputResult.ConnectionString);

                    try
                    {
                        // Duration is stored as seconds, and the N7 column format shows it: 1500
                        // ms becomes 1.5 and is shown as 1.5000000.
                        var row = dsTrace.Results.AddResultsRow(type,
                                                                outputResult.Message,
                                                                outputResult.StartDate,
                                                                outputResult.EndDate,
                                                                outputResult.Duration.TotalSeconds,
                                                                outputResult.RowsAffected,
                                                                outputResult.SqlStatement,
                                                                database);
                        row["Image"] = image;

                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }

                }
            }
        }

        /// <summary>
        /// Maps an output type to a label and icon. Any type without a case, such as Initialize or
        /// Query, returns an empty label and a null image.
        /// </summary>
        private static void GetImageAndType(OutputResult outputResult, out string type, out Bitmap image)
        {
            type = string.Empty;
            image = null;

            switch (outputResult.OutputType)
            {
                case OutputInformationType.AbortedByUser:
                    {
                        image = failed;
                        type = "Interrupted";
                        break;
                    }

                case OutputInformationType.CommandCompletedSuccessfully:
                case OutputInformationType.RowsAffected:
                    {
                        image = passed;
                        type = "Success";
                        break;
                    }

                case OutputInformationType.Exception:
                    {
                        image = failed;
                        type = "ERROR";
                        break;
                    }

                case OutputInformationType.Notice:
                    {
                        image = notice;
                        type = "NOTICE";
                        break;
                    }
            }
        }

        /// <summary>
        /// The index order follows the key names set in the designer: 0 is Failed, 1 is Passed, 2
        /// is Info. new Bitmap makes copies, so the icons stay valid after the image list is
        /// disposed. Because they are static, the first instance's image list provides the icons
        /// for all instances.
        /// </summary>
        private void LoadBitmaps()
        {
            if (passed == null)
            {
                failed = new Bitmap(imlResults.Images[0]);
                failed.MakeTransparent();

                passed = new Bitmap(imlResults.Images[1]);
                passed.MakeTransparent();

                notice = new Bitmap(imlResults.Images[2]);
                notice.MakeTransparent();
            }
        }

        /// <summary>
        /// The native view gets every result, Initialize and Query included; the text and grid
        /// outputs get only the other types.
        /// </summary>
        public void AddOutputResult(OutputResult outputResult)
        {

            LoadBitmaps();

            string type = string.Empty;
            Bitmap image = null;

            GetImageAndType(outputResult, out type, out image);

            if (tabNative != null)
            {
                ctlQueryResults.AddOutputResult(outputResult);
            }

            var database = string.IsNullOrEmpty(outputResult.ConnectionString) ?
                string.Empty :
                DatabaseUtils.GetConnectionStringDBName(outputResult.ConnectionString);

            if (outputResult.OutputType != OutputInformationType.Initialize && outputResult.OutputType != OutputInformationType.Query)
            {

                if (tabText != null)
                {
                    try
                    {

                        // For a RowsAffected result with statement "select 1" the text is
                        // start/end and duration comment lines, a Records Affected line, then
                        // "select 1;" and a blank line.
                        StringBuilder result = new StringBuilder();

                        switch (outputResult.OutputType)
                        {


                            case OutputInformationType.CommandCompletedSuccessfully:
                                {

                                    result.AppendFormat("/* Start time {0}, end time {1}. */", outputResult.StartDate, outputResult.EndDate).AppendLine();
                                    // Milliseconds divided by 1000, so 2500 ms is written as 2.5.
                                    result.AppendFormat("/* Duration {0} sec. */", outputResult.Duration.TotalMilliseconds / 1000.0).AppendLine();
                                    break;
                                }

                            case OutputInformationType.RowsAffected:
                                {
                                    result.AppendFormat("/* Start time {0}, end time {1}. */", outputResult.StartDate, outputResult.EndDate).AppendLine();
                                    result.AppendFormat("/* Duration {0} sec. */", outputResult.Duration.TotalMilliseconds / 1000.0).AppendLine();
                                    result.AppendFormat("/* Records Affected: {0}. */", outputResult.RowsAffected).AppendLine();
                                    break;
                                }

                            case OutputInformationType.AbortedByUser:
                                {
                                    result.AppendFormat("/* Aborted by user */").AppendLine();
                                    break;
                                }

                            case OutputInformationType.Notice:
                            case OutputInformationType.Exception:
                                {
                                    result.AppendFormat("/*\r\n{0} */", outputResult.Message.Replace("*/", "* /")).AppendLine();
                                    break;
                                }
                        }
                        // A notice shows only its message; every other type is followed by its
                        // statement.
                        if (outputResult.OutputType != OutputInformationType.Notice)
                        {
                            string sqlStatement = outputResult.SqlStatement;
                            // TrimEnd with an empty array removes trailing white space, so "select
                            // 1;  " counts as ending in a semicolon and gets no second one.
                            bool endsWithSemicolon = !string.IsNullOrEmpty(sqlStatement) && sqlStatement.TrimEnd(new char[0]).EndsWith(";");

                            // An empty or null statement is written as <NULL> followed by a
                            // semicolon.
                            result.Append(string.IsNullOrEmpty(outputResult.SqlStatement) ? "<NULL>" : outputResult.SqlStatement);

                            if (!endsWithSemicolon)
                            {
                                result.Append(";");
                            }

                            result.AppendLine().AppendLine();
                        }

                        SQLEditor.AppendText(edtResults, result.ToString());

                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }

                // Grid rows are added only while the Grid page exists; a failed insert is logged.
                if (tabGrid != null)
                {
                    try
                    {

                        var row = ds.Results.AddResultsRow(type,
                                                outputResult.Message,
                                                outputResult.StartDate,
                                                outputResult.EndDate,
                                                outputResult.Duration.TotalSeconds,
                                                outputResult.RowsAffected,
                                                outputResult.SqlStatement,
                                                database);
                        row["Image"] = image;

                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Index 5 is colRowsAffected, the sixth column in the designer's AddRange, so reordering
        /// the columns breaks this check. A value of -1 is shown as an empty cell.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //rows affected
            if (e.ColumnIndex == 5
                && e.Value is long
                && (long)e.Value == -1)
            {
                e.Value = string.Empty;
            }
        }

        public bool IsExecuting
        {
            get { return isExecuting; }
            set
            {
                isExecuting = value;

                if (tabResponders != null)
                {
                    ctlRespondersInfo1.IsExecuting = value;

                    // Assigning Timings runs the responders control's Timings setter again, now
                    // with the new IsExecuting value in place.
                    ctlRespondersInfo1.Timings = ctlRespondersInfo1.Timings;
                }

                // The link to open the utilization view in its own window is shown only when no
                // run is in progress.
                lnkOpenInNewWindow.Visible = !isExecuting;
            }
        }

        private void lnkOpenInNewWindow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The responders view is written to a memory stream, and the stream is rewound so that
            // LoadFromStream reads from the start. The stream is disposed when the using block
            // ends, so the load must finish inside it.
            using (MemoryStream stream = new MemoryStream())
            {
                ctlRespondersInfo1.SaveToStream(stream);

                stream.Position = 0;

                frmResponders resp = new frmResponders();

                try
                {
                    resp.ConnectionString = (ctlRespondersInfo1.Timings == null ? String.Empty : ctlRespondersInfo1.Timings.ConnectionString);
                    resp.LoadFromStream(stream);

                    // MdiParent is null when the top-level control is not a Form.
                    resp.MdiParent = TopLevelControl as Form;
                    resp.Show();
                }
                catch (Exception ex)
                {
                    // On a failed load the error text is shown and the new window is disposed
                    // without being displayed.
                    MessageBox.Show(ex.Message);
                    resp.Dispose();
                }
            }
        }

        public bool GotoSPUPage()
        {

            if (tabResponders != null)
            {

                // Selects the utilization page and returns true. Returns false
                // once RemoveResponders has taken the utilization page away.
                tabMain.SelectedTab = tabResponders;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same rule as the main grid; index 5 here is colTraceRowsAffected, which the designer
        /// hides.
        /// </summary>
        private void gvTrace_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            //rows affected
            if (e.ColumnIndex == 5
                && e.Value is long
                && (long)e.Value == -1)
            {
                e.Value = string.Empty;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns imlResults; the static icons are separate copies, so disposing
                // it leaves them usable.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout. The order of columns in each AddRange sets the indexes used by the
        /// CellFormatting handlers, DataPropertyName links each column to a Results column, and the
        /// image list key order matches the indexes used in LoadBitmaps.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlOutputPanel));
            tabMain = new TabControl();
            tabNative = new TabPage();
            ctlQueryResults = new ctrlQueryResults();
            tabText = new TabPage();
            tabGrid = new TabPage();
            grdMain = new MyGrid();
            colImage = new DataGridViewImageColumn();
            colType = new DataGridViewTextBoxColumn();
            colStartDateTime = new DataGridViewTextBoxColumn();
            colEndDateTime = new DataGridViewTextBoxColumn();
            colDuration = new DataGridViewTextBoxColumn();
            colRowsAffected = new DataGridViewTextBoxColumn();
            colMessage = new DataGridViewTextBoxColumn();
            colDatabase = new DataGridViewTextBoxColumn();
            colSQL = new DataGridViewTextBoxColumn();
            tabResponders = new TabPage();
            lnkOpenInNewWindow = new LinkLabel();
            ctlRespondersInfo1 = new ctlRespondersInfo();
            pageTracing = new TabPage();
            gvTrace = new MyGrid();
            colTraceImage = new DataGridViewImageColumn();
            colTraceType = new DataGridViewTextBoxColumn();
            colTraceStart = new DataGridViewTextBoxColumn();
            colTraceEnd = new DataGridViewTextBoxColumn();
            colTraceDuration = new DataGridViewTextBoxColumn();
            colTraceRowsAffected = new DataGridViewTextBoxColumn();
            colTraceMessage = new DataGridViewTextBoxColumn();
            colTraceDB = new DataGridViewTextBoxColumn();
            colTraceSQL = new DataGridViewTextBoxColumn();
            imlResults = new ImageList(components);
            tabMain.SuspendLayout();
            tabNative.SuspendLayout();
            tabGrid.SuspendLayout();
            ((ISupportInitialize)grdMain).BeginInit();
            tabResponders.SuspendLayout();
            pageTracing.SuspendLayout();
            ((ISupportInitialize)gvTrace).BeginInit();
            SuspendLayout();

            // tabMain
            tabMain.Appearance = TabAppearance.FlatButtons;
            tabMain.Controls.Add(tabNative);
            tabMain.Controls.Add(tabText);
            tabMain.Controls.Add(tabGrid);
            tabMain.Controls.Add(tabResponders);
            tabMain.Controls.Add(pageTracing);
            tabMain.Dock = DockStyle.Fill;
            tabMain.HotTrack = true;
            tabMain.Location = new Point(0, 0);
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new Size(545, 303);
            tabMain.TabIndex = 0;

            // tabNative
            tabNative.Controls.Add(ctlQueryResults);
            tabNative.Location = new Point(4, 25);
            tabNative.Name = "tabNative";
            tabNative.Padding = new Padding(3);
            tabNative.Size = new Size(537, 274);
            tabNative.TabIndex = 0;
            tabNative.Text = "Standard";
            tabNative.UseVisualStyleBackColor = true;

            // ctlQueryResults
            ctlQueryResults.Dock = DockStyle.Fill;
            ctlQueryResults.Location = new Point(3, 3);
            ctlQueryResults.Name = "ctlQueryResults";
            ctlQueryResults.Size = new Size(531, 268);
            ctlQueryResults.TabIndex = 0;

            // tabText
            tabText.Location = new Point(4, 25);
            tabText.Name = "tabText";
            tabText.Padding = new Padding(3);
            tabText.Size = new Size(537, 274);
            tabText.TabIndex = 1;
            tabText.Text = "Text";
            tabText.UseVisualStyleBackColor = true;

            // tabGrid
            tabGrid.Controls.Add(grdMain);
            tabGrid.Location = new Point(4, 25);
            tabGrid.Name = "tabGrid";
            tabGrid.Padding = new Padding(3);
            tabGrid.Size = new Size(537, 274);
            tabGrid.TabIndex = 2;
            tabGrid.Text = "Grid";
            tabGrid.UseVisualStyleBackColor = true;

            // grdMain
            grdMain.AllowUserToAddRows = false;
            grdMain.AllowUserToDeleteRows = false;
            grdMain.BackgroundColor = SystemColors.ButtonFace;
            grdMain.BorderStyle = BorderStyle.None;
            grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdMain.Columns.AddRange(new DataGridViewColumn[] {
                colImage,
                colType,
                colStartDateTime,
                colEndDateTime,
                colDuration,
                colRowsAffected,
                colMessage,
                colDatabase,
                colSQL});
            grdMain.Dock = DockStyle.Fill;
            grdMain.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdMain.HasRowNumbers = false;
            grdMain.Location = new Point(3, 3);
            grdMain.Name = "grdMain";
            grdMain.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            grdMain.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            grdMain.RowHeadersVisible = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grdMain.ShowCellErrors = false;
            grdMain.ShowEditingIcon = false;
            grdMain.ShowRowErrors = false;
            grdMain.Size = new Size(531, 268);
            grdMain.TabIndex = 0;
            grdMain.CellFormatting += grdMain_CellFormatting;

            // colImage
            colImage.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colImage.DataPropertyName = "Image";
            colImage.FillWeight = 24F;
            colImage.HeaderText = "";
            colImage.MinimumWidth = 24;
            colImage.Name = "colImage";
            colImage.ReadOnly = true;
            colImage.Resizable = DataGridViewTriState.False;
            colImage.SortMode = DataGridViewColumnSortMode.Automatic;
            colImage.Width = 24;

            // colType
            colType.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colType.DataPropertyName = "Type";
            colType.HeaderText = "Type";
            colType.Name = "colType";
            colType.ReadOnly = true;
            colType.Width = 56;

            // colStartDateTime
            colStartDateTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colStartDateTime.DataPropertyName = "StartDateTime";
            colStartDateTime.HeaderText = "Start";
            colStartDateTime.Name = "colStartDateTime";
            colStartDateTime.ReadOnly = true;
            colStartDateTime.Width = 54;

            // colEndDateTime
            colEndDateTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colEndDateTime.DataPropertyName = "EndDateTime";
            colEndDateTime.HeaderText = "End";
            colEndDateTime.Name = "colEndDateTime";
            colEndDateTime.ReadOnly = true;
            colEndDateTime.Width = 51;

            // colDuration
            colDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colDuration.DataPropertyName = "Duration";
            dataGridViewCellStyle2.Format = "N7";
            dataGridViewCellStyle2.NullValue = null;
            colDuration.DefaultCellStyle = dataGridViewCellStyle2;
            colDuration.HeaderText = "Duration";
            colDuration.Name = "colDuration";
            colDuration.ReadOnly = true;
            colDuration.Width = 72;

            // colRowsAffected
            colRowsAffected.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colRowsAffected.DataPropertyName = "RowsAffected";
            colRowsAffected.HeaderText = "Rows";
            colRowsAffected.Name = "colRowsAffected";
            colRowsAffected.ReadOnly = true;
            colRowsAffected.Width = 59;

            // colMessage
            colMessage.DataPropertyName = "Message";
            colMessage.HeaderText = "Message";
            colMessage.Name = "colMessage";
            colMessage.ReadOnly = true;
            colMessage.Width = 300;

            // colDatabase
            colDatabase.DataPropertyName = "Database";
            colDatabase.HeaderText = "Database";
            colDatabase.Name = "colDatabase";
            colDatabase.ReadOnly = true;

            // colSQL
            colSQL.DataPropertyName = "SQL";
            colSQL.HeaderText = "SQL";
            colSQL.Name = "colSQL";
            colSQL.ReadOnly = true;

            // tabResponders
            tabResponders.Controls.Add(lnkOpenInNewWindow);
            tabResponders.Controls.Add(ctlRespondersInfo1);
            tabResponders.Location = new Point(4, 25);
            tabResponders.Name = "tabResponders";
            tabResponders.Padding = new Padding(3);
            tabResponders.Size = new Size(537, 274);
            tabResponders.TabIndex = 3;
            tabResponders.Text = "Processing SPU Utilization";
            tabResponders.UseVisualStyleBackColor = true;

            // lnkOpenInNewWindow
            lnkOpenInNewWindow.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lnkOpenInNewWindow.AutoSize = true;
            lnkOpenInNewWindow.Location = new Point(405, 253);
            lnkOpenInNewWindow.Name = "lnkOpenInNewWindow";
            lnkOpenInNewWindow.Size = new Size(127, 13);
            lnkOpenInNewWindow.TabIndex = 1;
            lnkOpenInNewWindow.TabStop = true;
            lnkOpenInNewWindow.Text = "Open in separate window";
            lnkOpenInNewWindow.TextAlign = ContentAlignment.MiddleRight;
            lnkOpenInNewWindow.Visible = false;
            lnkOpenInNewWindow.VisitedLinkColor = Color.Blue;
            lnkOpenInNewWindow.LinkClicked += lnkOpenInNewWindow_LinkClicked;

            // ctlRespondersInfo1
            ctlRespondersInfo1.Dock = DockStyle.Fill;
            ctlRespondersInfo1.FileName = "";
            ctlRespondersInfo1.IsExecuting = true;
            ctlRespondersInfo1.Location = new Point(3, 3);
            ctlRespondersInfo1.Name = "ctlRespondersInfo1";
            ctlRespondersInfo1.Size = new Size(531, 268);
            ctlRespondersInfo1.SQLs = null;
            ctlRespondersInfo1.TabIndex = 0;
            ctlRespondersInfo1.Timings = null;

            // pageTracing
            pageTracing.Controls.Add(gvTrace);
            pageTracing.Location = new Point(4, 25);
            pageTracing.Name = "pageTracing";
            pageTracing.Padding = new Padding(3);
            pageTracing.Size = new Size(537, 274);
            pageTracing.TabIndex = 4;
            pageTracing.Text = "Tracing";
            pageTracing.UseVisualStyleBackColor = true;

            // gvTrace
            gvTrace.AllowUserToAddRows = false;
            gvTrace.AllowUserToDeleteRows = false;
            gvTrace.BackgroundColor = SystemColors.ButtonFace;
            gvTrace.BorderStyle = BorderStyle.None;
            gvTrace.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gvTrace.Columns.AddRange(new DataGridViewColumn[] {
                colTraceImage,
                colTraceType,
                colTraceStart,
                colTraceEnd,
                colTraceDuration,
                colTraceRowsAffected,
                colTraceMessage,
                colTraceDB,
                colTraceSQL});
            gvTrace.Dock = DockStyle.Fill;
            gvTrace.EditMode = DataGridViewEditMode.EditProgrammatically;
            gvTrace.HasRowNumbers = false;
            gvTrace.Location = new Point(3, 3);
            gvTrace.Name = "gvTrace";
            gvTrace.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            gvTrace.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            gvTrace.RowHeadersVisible = false;
            gvTrace.SelectionMode = DataGridViewSelectionMode.CellSelect;
            gvTrace.ShowCellErrors = false;
            gvTrace.ShowEditingIcon = false;
            gvTrace.ShowRowErrors = false;
            gvTrace.Size = new Size(531, 268);
            gvTrace.TabIndex = 1;
            gvTrace.CellFormatting += gvTrace_CellFormatting;

            // colTraceImage
            colTraceImage.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            colTraceImage.DataPropertyName = "Image";
            colTraceImage.FillWeight = 24F;
            colTraceImage.HeaderText = "";
            colTraceImage.MinimumWidth = 24;
            colTraceImage.Name = "colTraceImage";
            colTraceImage.ReadOnly = true;
            colTraceImage.Resizable = DataGridViewTriState.False;
            colTraceImage.SortMode = DataGridViewColumnSortMode.Automatic;
            colTraceImage.Width = 24;

            // colTraceType
            colTraceType.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colTraceType.DataPropertyName = "Type";
            colTraceType.HeaderText = "Type";
            colTraceType.Name = "colTraceType";
            colTraceType.ReadOnly = true;
            colTraceType.Width = 56;

            // colTraceStart
            colTraceStart.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colTraceStart.DataPropertyName = "StartDateTime";
            colTraceStart.HeaderText = "Start";
            colTraceStart.Name = "colTraceStart";
            colTraceStart.ReadOnly = true;
            colTraceStart.Width = 54;

            // colTraceEnd
            colTraceEnd.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colTraceEnd.DataPropertyName = "EndDateTime";
            colTraceEnd.HeaderText = "End";
            colTraceEnd.Name = "colTraceEnd";
            colTraceEnd.ReadOnly = true;
            colTraceEnd.Width = 51;

            // colTraceDuration
            colTraceDuration.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colTraceDuration.DataPropertyName = "Duration";
            dataGridViewCellStyle4.Format = "N7";
            dataGridViewCellStyle4.NullValue = null;
            colTraceDuration.DefaultCellStyle = dataGridViewCellStyle4;
            colTraceDuration.HeaderText = "Duration";
            colTraceDuration.Name = "colTraceDuration";
            colTraceDuration.ReadOnly = true;
            colTraceDuration.Width = 72;

            // colTraceRowsAffected
            colTraceRowsAffected.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            colTraceRowsAffected.DataPropertyName = "RowsAffected";
            colTraceRowsAffected.HeaderText = "Rows";
            colTraceRowsAffected.Name = "colTraceRowsAffected";
            colTraceRowsAffected.ReadOnly = true;
            colTraceRowsAffected.Visible = false;

            // colTraceMessage
            colTraceMessage.DataPropertyName = "Message";
            colTraceMessage.HeaderText = "Message";
            colTraceMessage.Name = "colTraceMessage";
            colTraceMessage.ReadOnly = true;
            colTraceMessage.Width = 300;

            // colTraceDB
            colTraceDB.DataPropertyName = "Database";
            colTraceDB.HeaderText = "Database";
            colTraceDB.Name = "colTraceDB";
            colTraceDB.ReadOnly = true;

            // colTraceSQL
            colTraceSQL.DataPropertyName = "SQL";
            colTraceSQL.HeaderText = "SQL";
            colTraceSQL.Name = "colTraceSQL";
            colTraceSQL.ReadOnly = true;

            // imlResults
            imlResults.ImageStream = ((ImageListStreamer)(resources.GetObject("imlResults.ImageStream")));
            imlResults.TransparentColor = Color.Transparent;
            imlResults.Images.SetKeyName(0, "Failed.png");
            imlResults.Images.SetKeyName(1, "Passed.png");
            imlResults.Images.SetKeyName(2, "Info.png");

            // ctlOutputPanel
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabMain);
            Name = "ctlOutputPanel";
            Size = new Size(545, 303);
            tabMain.ResumeLayout(false);
            tabNative.ResumeLayout(false);
            tabGrid.ResumeLayout(false);
            ((ISupportInitialize)grdMain).EndInit();
            tabResponders.ResumeLayout(false);
            tabResponders.PerformLayout();
            pageTracing.ResumeLayout(false);
            ((ISupportInitialize)gvTrace).EndInit();
            ResumeLayout(false);
        }

    }
}
