/*
 * Shows one query's text, its compilation segments and its execution plan, read by ID from the
 * pg_catalog stl_querytext, stl_compile and stl_explain tables, with a detailed-report tab filled
 * in only when first opened. The constructor stores the connection string and query ID, which
 * PopulateContent and the report tab share. If loading fails, the form closes itself through
 * tmrClose instead of registering with WindowManager. The Edit menu acts on whatever editor or
 * grid sits on the selected tab, and CheckControls keeps the menu items' enabled state in step
 * with that tab and the current selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using Nordemex.MPP.ParAccel.QryPlan;
using Nordemex.MPP.UI;


namespace Nordemex.MPP.ParAccel
{
    public class frmShowPlan : Form
    {
        #region Fields (2) 

        private long queryID;
        private string connectionString = string.Empty;

        #endregion Fields 

        #region Constructors (1) 
        #region frmShowPlan
        public frmShowPlan(string connectionString, long queryID)
        {
            InitializeComponent();

            this.connectionString = connectionString;
            this.queryID = queryID;

            // A failed load arms tmrClose instead of calling Close here, so the close happens on a
            // later timer tick, after the constructor has returned.
            if (PopulateContent())
            {
                CheckControls();
                WindowManager.AddWindow(this);
            }
            else
                tmrClose.Enabled = true;
        }

        private void frmShowPlan_Activated(object sender, EventArgs e)
        {
            // The hidden toolStrip1 is merged into the main window's strip only while this form is
            // active, and Deactivate undoes it, so the two calls must stay paired.
            ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
        }

        private void frmShowPlan_Deactivate(object sender, EventArgs e)
        {
           ToolStripManager.RevertMerge("toolStripApplicationMain");
        }


        private void tmrClose_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before closing so it cannot tick a second time.
            tmrClose.Enabled = false;
            Close();
        }

        private void CheckControls()
        {
            Control edit = ActiveEdit;
            bool hasSelection = edit != null && SQLEditor.GetSelectionLength(edit) > 0;

            // Copy is enabled only when an editor exists, has focus and has a non-empty selection;
            // on tabs with no "edt_" control it is disabled.
            mnuEditCopy.Enabled = edit != null && edit.Focused ? hasSelection : false;
            mnuEditFind.Enabled = edit != null;
            mnuEditFindAgain.Enabled = edit != null && frmFind.HasTextToSearch;
        }


        #endregion frmShowPlan
        #endregion Constructors 

        #region Methods (9)

        // Private Methods (9) 
        private void edtQuery_Enter(object sender, EventArgs e)
        {
            // frmFind searches whichever editor currently has focus, and leaving it clears that
            // target.
            frmFind.TheEdit = (Control)sender;
        }

        private void edtQuery_Leave(object sender, EventArgs e)
        {
            frmFind.TheEdit = null;
        }

        private void edit_SelectionChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Returns true only if all three catalog queries succeed; any exception is logged, shown
        /// to the user and turns into false, which makes the constructor close the form.
        /// </summary>
        private bool PopulateContent()
        {
            bool retValue = false;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Long query text is stored as several rows, so the rows are read in sequence
                // order and their text column is joined, e.g. sequence 0 "select * from" and
                // sequence 1 " t" give "select * from t".
                string queryText = string.Format(@"
select t.sequence, t.text
  from pg_catalog.stl_querytext t 
 where t.query = {0} 
 order by t.sequence", queryID);

                Control edit = null;

                using (BaseDataProvider db = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                {
                    using (IDataReader reader = db.ExecuteReader(queryText, CommandType.Text))
                    {
                        StringBuilder text = new StringBuilder();
                        
                        while (reader.Read())
                        {
                            text.Append(reader.GetValue(1));
                        }

                        // No rows means the ID matched nothing; throwing sends control to the
                        // catch block so the form reports the error and closes.
                        if (text.Length == 0)
                        {
                            throw new ApplicationException("Invalid or non-existing query ID.");
                        }

                        // The editor is built at run time, and its "edt_" name prefix is what
                        // ActiveEdit looks for, so renaming it would break Copy and Find.
                        edit = SQLEditor.CreateSQLEditControl("edt_Query", new EventHandler(edit_SelectionChanged),
                            new EventHandler(edtQuery_Enter), null, true, true, new EventHandler(edtQuery_Leave), DataProviderType.PostgreSQLNative);
                        SQLEditor.SetReadOnly(edit, true);

                        SQLEditor.SetText(edit, text.ToString());

                        edit.Parent = pageQuery;
                    }

                    // Duration is whole seconds between start and end, and decode maps the value 1
                    // to true and anything else to false for the check box columns.
                    string compileText = string.Format(@"
select c.segment,
       c.locus,
       c.starttime,
       c.endtime,
       datediff(second, c.starttime, c.endtime) as Duration,
       c.bytes,
       trim(c.path) as path,
       decode(c.compile, 1, true, false) as Compile,
       decode(c.optimized, 1, true, false) as Optimized
  from pg_catalog.stl_compile c 
 where c.query = {0}
 order by c.segment", queryID);

                    DataSet compile = new DataSet();
                    db.FillDataset(compileText, CommandType.Text, compile);
                    // With auto-generation off, only the designer columns appear, each bound to a
                    // result column through its DataPropertyName.
                    gvCompile.AutoGenerateColumns = false;
                    gvCompile.DataSource = compile.Tables[0];
                    gvCompile.ClearDataDescriptors();
                    gvCompile.ToggleDataBars(colDuration.Index);
                    gvCompile.ToggleDataBars(colBytes.Index);

                    // The reader is disposed when this using block ends, so PlnFilePlans has to
                    // take everything it needs from it while it is being constructed.
                    compileText = string.Format(@"
select e.nodeid,
       e.parentid,
       e.plannode,
       trim(e.info) as info
  from pg_catalog.stl_explain e 
 where e.query = {0}
 order by e.nodeid", queryID);
                    using (IDataReader reader = db.ExecuteReader(compileText, CommandType.Text))
                    {
                        PlnFilePlans myPlans = new PlnFilePlans(String.Empty, queryID, reader);
                        ctlQueryPlanExpanation1.Plans = myPlans;
                    }

                    // Done
                    retValue = true;
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
            finally //can now use finally to guarantee reset of cursor
            {
                // Runs on both success and failure, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }

            return retValue;
        }

        /// <summary>
        /// Gets the active edit control
        /// </summary>
        private Control ActiveEdit
        {
            // Returns the first control on the selected tab whose name starts with "edt_"; in this
            // form only the Query Text tab gets one, so other tabs yield null.
            get
            {
                TabPage page = tabMain.SelectedTab;

                foreach (Control control in page.Controls)
                {
                    if (control.Name.StartsWith("edt_"))
                        return control;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the active grid control
        /// </summary>
        private Control ActiveGrid
        {
            // On the report tab, the grid is found inside ctlExecutionSteps through its gvReport
            // member rather than directly on the page.
            get
            {
                TabPage page = tabMain.SelectedTab;

                foreach (Control control in page.Controls)
                {
                    if (GridUtils.IsGrid(control))
                        return control;

                    if (control is Nordemex.MPP.ParAccel.OutputControls.ctlExecutionSteps)
                        return (control as Nordemex.MPP.ParAccel.OutputControls.ctlExecutionSteps).gvReport;
                }

                return null;
            }
        }

        private void frmShowPlan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the AddWindow call the constructor makes after a successful load.
            WindowManager.RemoveWindow(this);
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabMain.SelectedTab == pageReport)
            {
                // The report control is given its connection and ID only on a visit where it has
                // no data yet, so later visits leave its contents alone.
                if (!ctlExecutionSteps1.HasData)
                {
                    ctlExecutionSteps1.ConnectionString = connectionString;
                    ctlExecutionSteps1.QueryID = queryID;
                }
            }

            // ActiveEdit depends on the selected tab, so the menu state is recomputed on every tab
            // change.
            CheckControls();
        }

        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            Control edit = ActiveEdit;
            Control grid = ActiveGrid;

            try
            {
                // An editor on the page takes precedence: when one exists but lacks focus, nothing
                // is copied, even if a grid is present.
                if (edit != null)
                {
                    if (edit.Focused)
                        SQLEditor.CopyText(edit);
                }
                else if (grid != null && grid.Focused)
                    GridUtils.CopyGridData(this, grid, true);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                // Clipboard failures are logged and shown with the MDI parent as the owner, and
                // the form stays open.
                MessageBox.Show(MdiParent, ex.Message, "Error accessing clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuEditFind_Click(object sender, EventArgs e)
        {
            frmFind.ShowFind(this, ActiveEdit);
        }

        private void mnuEditFindAgain_Click(object sender, EventArgs e)
        {
            frmFind.FindAgain(this, ActiveEdit);
            // Searching can change frmFind.HasTextToSearch, so the Find Again enabled state is
            // refreshed afterwards.
            CheckControls();
        }
        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes tmrClose, which was created in this container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmShowPlan));
            this.tabMain = new System.Windows.Forms.TabControl();
            this.pageQuery = new System.Windows.Forms.TabPage();
            this.pageCompilation = new System.Windows.Forms.TabPage();
            this.gvCompile = new Nordemex.MPP.UI.MyGrid();
            this.colSegment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCompile = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colOptimized = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pagePlan = new System.Windows.Forms.TabPage();
            this.ctlQueryPlanExpanation1 = new Nordemex.MPP.ParAccel.OutputControls.ctlQueryPlanExpanation();
            this.pageReport = new System.Windows.Forms.TabPage();
            this.ctlExecutionSteps1 = new Nordemex.MPP.ParAccel.OutputControls.ctlExecutionSteps();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditFind = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditFindAgain = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMain.SuspendLayout();
            this.pageCompilation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvCompile)).BeginInit();
            this.pagePlan.SuspendLayout();
            this.pageReport.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.pageQuery);
            this.tabMain.Controls.Add(this.pageCompilation);
            this.tabMain.Controls.Add(this.pagePlan);
            this.tabMain.Controls.Add(this.pageReport);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(803, 464);
            this.tabMain.TabIndex = 0;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // pageQuery
            // 
            this.pageQuery.Location = new System.Drawing.Point(4, 22);
            this.pageQuery.Name = "pageQuery";
            this.pageQuery.Padding = new System.Windows.Forms.Padding(3);
            this.pageQuery.Size = new System.Drawing.Size(795, 438);
            this.pageQuery.TabIndex = 0;
            this.pageQuery.Text = "Query Text";
            this.pageQuery.UseVisualStyleBackColor = true;
            // 
            // pageCompilation
            // 
            this.pageCompilation.Controls.Add(this.gvCompile);
            this.pageCompilation.Location = new System.Drawing.Point(4, 22);
            this.pageCompilation.Name = "pageCompilation";
            this.pageCompilation.Padding = new System.Windows.Forms.Padding(3);
            this.pageCompilation.Size = new System.Drawing.Size(795, 438);
            this.pageCompilation.TabIndex = 1;
            this.pageCompilation.Text = "Compilation";
            this.pageCompilation.UseVisualStyleBackColor = true;
            // 
            // gvCompile
            // 
            this.gvCompile.AllowUserToAddRows = false;
            this.gvCompile.AllowUserToDeleteRows = false;
            this.gvCompile.AllowUserToResizeRows = false;
            this.gvCompile.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSegment,
            this.colLocus,
            this.colStartTime,
            this.colEndTime,
            this.colDuration,
            this.colBytes,
            this.colPath,
            this.colCompile,
            this.colOptimized});
            this.gvCompile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvCompile.HasRowNumbers = false;
            this.gvCompile.Location = new System.Drawing.Point(3, 3);
            this.gvCompile.Name = "gvCompile";
            this.gvCompile.ReadOnly = true;
            this.gvCompile.RowHeadersVisible = false;
            this.gvCompile.Size = new System.Drawing.Size(789, 407);
            this.gvCompile.TabIndex = 0;
            // 
            // colSegment
            // 
            this.colSegment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colSegment.DataPropertyName = "segment";
            this.colSegment.HeaderText = "Segment";
            this.colSegment.Name = "colSegment";
            this.colSegment.ReadOnly = true;
            this.colSegment.Width = 74;
            // 
            // colLocus
            // 
            this.colLocus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colLocus.DataPropertyName = "locus";
            this.colLocus.HeaderText = "Locus";
            this.colLocus.Name = "colLocus";
            this.colLocus.ReadOnly = true;
            this.colLocus.Width = 61;
            // 
            // colStartTime
            // 
            this.colStartTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colStartTime.DataPropertyName = "starttime";
            dataGridViewCellStyle1.Format = "yyyy-MM-dd HH:mm:ss";
            dataGridViewCellStyle1.NullValue = null;
            this.colStartTime.DefaultCellStyle = dataGridViewCellStyle1;
            this.colStartTime.HeaderText = "Start Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            this.colStartTime.Width = 80;
            // 
            // colEndTime
            // 
            this.colEndTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colEndTime.DataPropertyName = "endtime";
            dataGridViewCellStyle2.Format = "yyyy-MM-dd HH:mm:ss";
            dataGridViewCellStyle2.NullValue = null;
            this.colEndTime.DefaultCellStyle = dataGridViewCellStyle2;
            this.colEndTime.HeaderText = "End Time";
            this.colEndTime.Name = "colEndTime";
            this.colEndTime.ReadOnly = true;
            this.colEndTime.Width = 77;
            // 
            // colDuration
            // 
            this.colDuration.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDuration.DataPropertyName = "duration";
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.colDuration.DefaultCellStyle = dataGridViewCellStyle3;
            this.colDuration.HeaderText = "Duration";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            this.colDuration.Width = 72;
            // 
            // colBytes
            // 
            this.colBytes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colBytes.DataPropertyName = "bytes";
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.colBytes.DefaultCellStyle = dataGridViewCellStyle4;
            this.colBytes.HeaderText = "Bytes";
            this.colBytes.Name = "colBytes";
            this.colBytes.ReadOnly = true;
            this.colBytes.Width = 58;
            // 
            // colPath
            // 
            this.colPath.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colPath.DataPropertyName = "path";
            this.colPath.HeaderText = "Path";
            this.colPath.Name = "colPath";
            this.colPath.ReadOnly = true;
            this.colPath.Width = 54;
            // 
            // colCompile
            // 
            this.colCompile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.colCompile.DataPropertyName = "compile";
            this.colCompile.HeaderText = "Compiled?";
            this.colCompile.Name = "colCompile";
            this.colCompile.ReadOnly = true;
            this.colCompile.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCompile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colCompile.Width = 81;
            // 
            // colOptimized
            // 
            this.colOptimized.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.colOptimized.DataPropertyName = "optimized";
            this.colOptimized.HeaderText = "Optimized?";
            this.colOptimized.Name = "colOptimized";
            this.colOptimized.ReadOnly = true;
            this.colOptimized.Width = 65;
            // 
            // pagePlan
            // 
            this.pagePlan.Controls.Add(this.ctlQueryPlanExpanation1);
            this.pagePlan.Location = new System.Drawing.Point(4, 22);
            this.pagePlan.Name = "pagePlan";
            this.pagePlan.Padding = new System.Windows.Forms.Padding(3);
            this.pagePlan.Size = new System.Drawing.Size(795, 438);
            this.pagePlan.TabIndex = 2;
            this.pagePlan.Text = "Execution Plan";
            this.pagePlan.UseVisualStyleBackColor = true;
            // 
            // ctlQueryPlanExpanation1
            // 
            this.ctlQueryPlanExpanation1.ConnectionString = null;
            this.ctlQueryPlanExpanation1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlQueryPlanExpanation1.Location = new System.Drawing.Point(3, 3);
            this.ctlQueryPlanExpanation1.Name = "ctlQueryPlanExpanation1";
            this.ctlQueryPlanExpanation1.Plans = null;
            this.ctlQueryPlanExpanation1.Size = new System.Drawing.Size(789, 407);
            this.ctlQueryPlanExpanation1.TabIndex = 0;
            // 
            // pageReport
            // 
            this.pageReport.Controls.Add(this.ctlExecutionSteps1);
            this.pageReport.Location = new System.Drawing.Point(4, 22);
            this.pageReport.Name = "pageReport";
            this.pageReport.Padding = new System.Windows.Forms.Padding(3);
            this.pageReport.Size = new System.Drawing.Size(795, 438);
            this.pageReport.TabIndex = 3;
            this.pageReport.Text = "Detailed Report";
            this.pageReport.UseVisualStyleBackColor = true;
            // 
            // ctlExecutionSteps1
            // 
            this.ctlExecutionSteps1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlExecutionSteps1.Location = new System.Drawing.Point(3, 3);
            this.ctlExecutionSteps1.Name = "ctlExecutionSteps1";
            this.ctlExecutionSteps1.Size = new System.Drawing.Size(789, 407);
            this.ctlExecutionSteps1.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(803, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 464);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(803, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(803, 24);
            this.mnuMain.TabIndex = 17;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.Visible = false;
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopy,
            this.toolStripSeparator3,
            this.mnuEditFind,
            this.mnuEditFindAgain});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.editToolStripMenuItem.MergeIndex = 2;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Copy;
            this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuEditCopy.Size = new System.Drawing.Size(150, 22);
            this.mnuEditCopy.Text = "&Copy";
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(147, 6);
            // 
            // mnuEditFind
            // 
            this.mnuEditFind.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditFind.Image")));
            this.mnuEditFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditFind.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditFind.Name = "mnuEditFind";
            this.mnuEditFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.mnuEditFind.Size = new System.Drawing.Size(150, 22);
            this.mnuEditFind.Text = "&Find...";
            this.mnuEditFind.Click += new System.EventHandler(this.mnuEditFind_Click);
            // 
            // mnuEditFindAgain
            // 
            this.mnuEditFindAgain.Image = ((System.Drawing.Image)(resources.GetObject("mnuEditFindAgain.Image")));
            this.mnuEditFindAgain.Name = "mnuEditFindAgain";
            this.mnuEditFindAgain.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.mnuEditFindAgain.Size = new System.Drawing.Size(150, 22);
            this.mnuEditFindAgain.Text = "Find Again";
            this.mnuEditFindAgain.Click += new System.EventHandler(this.mnuEditFindAgain_Click);
            // 
            // frmShowPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(803, 486);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmShowPlan";
            this.ShowInTaskbar = false;
            this.Text = "Query Execution Plan";
            this.Activated += new System.EventHandler(this.frmShowPlan_Activated);
            this.Deactivate += new System.EventHandler(this.frmShowPlan_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmShowPlan_FormClosing);
            this.tabMain.ResumeLayout(false);
            this.pageCompilation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvCompile)).EndInit();
            this.pagePlan.ResumeLayout(false);
            this.pageReport.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion InitializeComponent
        /// <summary>
        /// Owns the non-control components created in InitializeComponent, among them tmrClose.
        /// </summary>
        private System.ComponentModel.IContainer components;


        #region Controls
        private TabControl tabMain;
        private TabPage pageQuery;
        private TabPage pageCompilation;
        private ToolStrip toolStrip1;
        private StatusStrip statusStrip1;
        private Timer tmrClose;
        private MenuStrip mnuMain;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem mnuEditCopy;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem mnuEditFind;
        private ToolStripMenuItem mnuEditFindAgain;
        private Nordemex.MPP.UI.MyGrid gvCompile;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSegment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBytes;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPath;
        /// <summary>
        /// Both check box columns are bound to the true/false values that decode produces in the
        /// compile query.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCompile;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colOptimized;
        private System.Windows.Forms.TabPage pagePlan;
        private Nordemex.MPP.ParAccel.OutputControls.ctlQueryPlanExpanation ctlQueryPlanExpanation1;
        private System.Windows.Forms.TabPage pageReport;
        /// <summary>
        /// Left empty until the Detailed Report tab is first selected; tabMain_SelectedIndexChanged
        /// then gives it the connection string and query ID.
        /// </summary>
        private Nordemex.MPP.ParAccel.OutputControls.ctlExecutionSteps ctlExecutionSteps1;
        #endregion Controls

        #endregion Windows Form Designer generated code




    }
}
