namespace Nordemex.MPP.Workbench
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ToolStripMenuItem Item(string text, System.EventHandler click, System.Windows.Forms.Keys keys = System.Windows.Forms.Keys.None, System.Drawing.Image image = null)
        {
            var item = new System.Windows.Forms.ToolStripMenuItem(text, image, click) { ShortcutKeys = keys };
            item.Name = "mnu" + text.Replace(" ", string.Empty).Replace(".", string.Empty).Replace("&", string.Empty);
            return item;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imlObjectTree = new System.Windows.Forms.ImageList(this.components);
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem("&File");
            // Where the child windows' Edit, View, Query and Results menus go (their items replace these; hidden alone)
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem("&Edit") { Name = "mnuEdit", Visible = false };
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem("&View") { Name = "mnuView", Visible = false };
            this.mnuQuery = new System.Windows.Forms.ToolStripMenuItem("&Query") { Name = "mnuQuery", Visible = false };
            this.mnuResults = new System.Windows.Forms.ToolStripMenuItem("&Results") { Name = "mnuResults", Visible = false };
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem("&Tools");
            this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem("&Window");
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem("&Help");
            this.toolStripApplicationMain = new System.Windows.Forms.ToolStrip();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgConvert = new System.Windows.Forms.OpenFileDialog();
            this.mnuMain.SuspendLayout();
            this.SuspendLayout();
            //
            // imlObjectTree
            //
            this.imlObjectTree.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imlObjectTree.ImageSize = new System.Drawing.Size(16, 16);
            //
            // mnuMain
            //
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                Item("&New Query Analyzer...", this.mnuFileNewQueryAnalyzer_Click, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N, Properties.Resources._new),
                Item("&Open...", this.mnuFileOpen_Click, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O, Properties.Resources.open),
                new System.Windows.Forms.ToolStripSeparator(),
                Item("E&xit", this.mnuFileExit_Click) });
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                Item("&Import Files...", this.mnuToolsImportFiles_Click),
                Item("Import &File...", this.mnuToolsImportFile_Click),
                Item("&Transfer Tables from Another Database...", this.mnuToolsTransferTables_Click),
                Item("Convert &DDL from Another Database...", this.mnuToolsConvertDDL_Click),
                Item("&Recode Text File...", this.mnuToolsRecodeFile_Click),
                Item("&Convert File...", this.mnuToolsConvertFile_Click),
                new System.Windows.Forms.ToolStripSeparator(),
                Item("&Job Monitor", this.mnuToolsJobMonitor_Click),
                Item("&Scheduler", this.mnuToolsScheduler_Click) });
            this.mnuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                Item("&Cascade", this.mnuWindowCascade_Click),
                Item("Tile &Horizontally", this.mnuWindowTileHorizontal_Click),
                Item("Tile &Vertically", this.mnuWindowTileVertical_Click) });
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                Item("&Forums", this.mnuHelpForums_Click),
                Item("&News", this.mnuHelpNews_Click),
                Item("&Register...", this.mnuHelpRegister_Click) });
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuEdit, this.mnuView, this.mnuQuery, this.mnuResults, this.mnuTools, this.mnuWindow, this.mnuHelp });
            this.mnuMain.AllowMerge = false;
            this.mnuMain.MdiWindowListItem = this.mnuWindow;
            this.mnuMain.Name = "mnuMain";
            //
            // toolStripApplicationMain
            //
            this.toolStripApplicationMain.Name = "toolStripApplicationMain";
            this.toolStripApplicationMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                new System.Windows.Forms.ToolStripButton("New Query Analyzer", Properties.Resources._new, this.mnuFileNewQueryAnalyzer_Click) { DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image, Name = "btnNewQueryAnalyzer" },
                new System.Windows.Forms.ToolStripButton("Open", Properties.Resources.open, this.mnuFileOpen_Click) { DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image, Name = "btnOpen" } });
            //
            // dlgOpen, dlgConvert
            //
            this.dlgOpen.Multiselect = true;
            this.dlgOpen.Filter = "All supported files|*.sql;*.txt;*.nwqs;*.nhs;*.nwudx;*.pln;*.nwspu|Query files (*.sql;*.txt)|*.sql;*.txt|Query sets (*.nwqs)|*.nwqs|Schema files (*.nhs)|*.nhs|Plan files (*.pln)|*.pln|All files (*.*)|*.*";
            this.dlgConvert.Filter = "Delimited and fixed-width text (*.csv;*.txt)|*.csv;*.txt|Excel (*.xls;*.xlsx)|*.xls;*.xlsx|Zip archives (*.zip)|*.zip|All files (*.*)|*.*";
            //
            // frmMain
            //
            this.ClientSize = new System.Drawing.Size(1024, 720);
            this.Controls.Add(this.toolStripApplicationMain);
            this.Controls.Add(this.mnuMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ImageList imlObjectTree;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuQuery;
        private System.Windows.Forms.ToolStripMenuItem mnuResults;
        private System.Windows.Forms.ToolStripMenuItem mnuTools;
        private System.Windows.Forms.ToolStripMenuItem mnuWindow;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStrip toolStripApplicationMain;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.OpenFileDialog dlgConvert;
    }
}
