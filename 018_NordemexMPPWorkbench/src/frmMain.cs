using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The MDI main window. It merges the active child window's menu and toolbar into its own
    /// (MergeChild); its menu starts the jobs nothing else starts.
    /// </summary>
    public partial class frmMain : Form
    {
        private readonly string[] filesToOpen;

        public frmMain(string[] filesToOpen)
        {
            this.filesToOpen = filesToOpen ?? new string[0];
            InitializeComponent();
            Text = BaseConfig.FullAppName;
            // Object-browser icons for the analyzer and script windows (placeholder art).
            for (int i = 0; i < 64; i++)
                imlObjectTree.Images.Add(new Bitmap(16, 16));
            Localizer.ObjectTreeImageList = imlObjectTree;
            // The main window merges each child window's menu and toolbar itself (see MergeChild).
            Controls.OfType<MdiClient>().First().ControlAdded += MdiClient_ControlAdded;
        }

        public frmMain() : this(null) { }

        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (filesToOpen.Length > 0)
                OpenFiles(filesToOpen);
        }

        #region Members the child windows use

        public List<frmQueryAnalyzer> QueryAnalyzers
        {
            get { return MdiChildren.OfType<frmQueryAnalyzer>().ToList(); }
        }

        /// <summary>Brings a child window to the front, restoring it when minimized.</summary>
        public static void TryActivateChild(Form child)
        {
            try
            {
                if (child == null || child.IsDisposed) return;
                if (child.WindowState == FormWindowState.Minimized)
                    child.WindowState = FormWindowState.Normal;
                child.Activate();
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>
        /// Asks for a connection in the connection dialog; empty when cancelled.
        /// </summary>
        public static string GetNewConnectionString(Tools tool, out ConnectionInfo connectionInfo)
        {
            connectionInfo = null;
            using (var frm = new frmEditConnection(tool))
            {
                if (frm.ShowDialog(BaseConfig.Cfg.MainForm) != DialogResult.OK)
                    return string.Empty;
                connectionInfo = frm.SelectedConnectionInfo;
                return frm.ConnectionString;
            }
        }

        /// <summary>Opens the URL in the browser; a failure is shown with errorFormat ({0} = message).</summary>
        public static void NavigateToURL(string url, string errorFormat, string caption, IWin32Window owner)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.error(ex);
                MessageBox.Show(owner, string.Format(errorFormat, ex.Message), caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static void ShowTetris()
        {
            bool started = false;
            ShowTetrisGame(ref started);
            NotStarted(started, "The game");
        }

        /// <summary>
        /// Opens the files a query editor leaves to the main window: schema (.nhs), query set (.nwqs),
        /// UDX (.nwudx), plan (.pln) and SPU utilization (.nwspu) files. Others are skipped.
        /// </summary>
        public void OpenNonSQLFiles(string connectionString, List<string> files)
        {
            foreach (string file in files)
            {
                string ext = Path.GetExtension(file);
                bool started = false;
                if (FileUtils.IsSchemaFile(ext))
                    OpenSchemaFile(file, ref started);
                else if (FileUtils.IsQuerySetFile(ext))
                    NewQueryAnalyzer(connectionString, null, null, file, ref started);
                else if (FileUtils.IsUDX(ext) || FileUtils.IsQueryPlanFile(ext) || FileUtils.IsSPUUtilizationFile(ext))
                    OpenNetezzaFile(connectionString, file, ref started);
                else
                    continue;
                NotStarted(started, Path.GetFileName(file));
            }
        }

        /// <summary>Attachments dropped from Outlook: kept as temporary files, then opened as files.</summary>
        public void OpenNonSQLFilesFromOutlook(string connectionString, List<DragAndDrop.OutlookFile> files)
        {
            var saved = new List<string>();
            foreach (DragAndDrop.OutlookFile file in files.Where(f => f.stream != null && f.descriptor != null))
            {
                string name = Path.Combine(Path.GetTempPath(), Path.GetFileName(file.descriptor.Name));
                using (var stream = File.Create(name))
                {
                    file.stream.Position = 0;
                    file.stream.CopyTo(stream);
                }
                saved.Add(name);
            }
            OpenNonSQLFiles(connectionString, saved);
        }

        #endregion

        /// <summary>Query and text files open in a new analyzer; the rest as OpenNonSQLFiles does.</summary>
        public void OpenFiles(IEnumerable<string> files)
        {
            var sqlFiles = files.Where(f => FileUtils.IsSQLFile(Path.GetExtension(f)) || FileUtils.IsTextFile(Path.GetExtension(f))).ToList();
            OpenNonSQLFiles(string.Empty, files.Except(sqlFiles).ToList());
            if (sqlFiles.Count > 0)
            {
                ConnectionInfo info;
                string connStr = GetNewConnectionString(Tools.Workbench, out info);
                if (string.IsNullOrEmpty(connStr)) return;
                bool started = false;
                NewQueryAnalyzer(connStr, info, sqlFiles, null, ref started);
                NotStarted(started, "The query analyzer");
            }
        }

        private static void NotStarted(bool started, string what)
        {
            if (!started)
                MessageBox.Show(BaseConfig.Cfg.MainForm, string.Format("{0} cannot be opened in this build.", what), BaseConfig.FullAppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>A target connection from the dialog, then the job on it.</summary>
        private delegate void ConnectedJob(string connectionString, ref bool started);

        private void RunOnNewConnection(ConnectedJob job, string name)
        {
            ConnectionInfo info;
            string connStr = GetNewConnectionString(Tools.Workbench, out info);
            if (string.IsNullOrEmpty(connStr)) return;
            bool started = false;
            job(connStr, ref started);
            NotStarted(started, name);
        }

        #region Merging the child windows' menus and toolbars

        private Form mergedChild;
        private ToolStrip mergedToolbar;
        /// <summary>The changes merging made to the main menu, undone in reverse order.</summary>
        private readonly Stack<Action> menuMergeUndo = new Stack<Action>();

        private void MdiClient_ControlAdded(object sender, ControlEventArgs e)
        {
            Form child = e.Control as Form;
            if (child == null) return;
            // What a child merged stays until another child is activated or it closes (as a window menu stays while
            // a dialog of the child has the focus). The merge waits for the event that activated the child to end: a
            // merged item that opened it is still in its click, and Mono's item fails when taken from its drop-down.
            // Mono answers a menu item's shortcut wherever its strip's top window is active: the child's own (hidden)
            // menu strip leaves the child, so that only what is merged into the main menu answers keys.
            // Mono raises only one of the two: no Activated for the child it activates as a maximized sibling closes, no
            // MdiChildActivate for the child chosen from the Window list; so either merges.
            MenuStrip menu = child.Controls.OfType<MenuStrip>().FirstOrDefault();
            if (menu != null) child.Controls.Remove(menu);
            EventHandler activated = (s, a) => BeginInvoke((Action)(() => { if (ActiveMdiChild == child && !child.IsDisposed) MergeChild(child, menu); }));
            MdiChildActivate += activated;
            child.Activated += activated;
            child.FormClosed += (s, a) => { MdiChildActivate -= activated; RevertChild(child); if (menu != null) menu.Dispose(); };
        }

        /// <summary>
        /// The active child's menu goes into the main menu by its items' MergeAction and MergeIndex (a match by text,
        /// else by position, as ToolStripManager does on .NET; mnuMain.AllowMerge is off, so Mono's own merge, which
        /// matches by text alone, stays out), its toolbar into toolStripApplicationMain (as the windows that merge their
        /// own do).
        /// </summary>
        private void MergeChild(Form child, MenuStrip menu)
        {
            if (mergedChild == child) return;
            if (mergedChild != null) RevertChild(mergedChild);
            mergedChild = child;
            if (menu != null && menu.AllowMerge)
                MergeItems(menu.Items, mnuMain.Items, true);
            mergedToolbar = child.Controls.OfType<ToolStrip>().FirstOrDefault(t => !(t is MenuStrip) && !(t is StatusStrip));
            if (mergedToolbar != null)
                ToolStripManager.Merge(mergedToolbar, toolStripApplicationMain);
        }

        /// <summary>Takes the child's menu and toolbar out of the main window.</summary>
        private void RevertChild(Form child)
        {
            if (mergedChild != child) return;
            mergedChild = null;
            while (menuMergeUndo.Count > 0)
                menuMergeUndo.Pop()();
            if (mergedToolbar != null)
                ToolStripManager.RevertMerge(toolStripApplicationMain, mergedToolbar);
        }

        private void MergeItems(ToolStripItemCollection source, ToolStripItemCollection target, bool topLevel)
        {
            foreach (ToolStripItem item in source.Cast<ToolStripItem>().ToList())
            {
                switch (item.MergeAction)
                {
                    case MergeAction.Append:
                        MoveItem(item, source, target, target.Count);
                        break;
                    case MergeAction.Insert:
                        if (item.MergeIndex >= 0)
                            MoveItem(item, source, target, Math.Max(0, Math.Min(InsertLimit(target), Position(item.MergeIndex, target, topLevel))));
                        break;
                    default:
                        ToolStripItem match = target.Cast<ToolStripItem>().FirstOrDefault(t => string.Compare(t.Text, item.Text, true) == 0);
                        int index = Position(item.MergeIndex, target, topLevel);
                        if (match == null && item.MergeIndex >= 0 && index >= 0 && index < target.Count)
                            match = target[index];
                        if (match == null)
                            break;
                        if (item.MergeAction == MergeAction.MatchOnly)
                        {
                            if (item is ToolStripDropDownItem && match is ToolStripDropDownItem)
                                MergeItems(((ToolStripDropDownItem)item).DropDownItems, ((ToolStripDropDownItem)match).DropDownItems, false);
                            break;
                        }
                        int at = target.IndexOf(match);
                        target.Remove(match);
                        bool enabled = match.Enabled;
                        match.Enabled = false;   // (Mono still answers a removed item's shortcut)
                        // It goes back before the item that followed it: a maximized child's system menu may have come
                        // or gone meanwhile, and a place kept by index would have shifted.
                        ToolStripItem next = at < target.Count ? target[at] : null;
                        menuMergeUndo.Push(() => { target.Insert(target.Contains(next) ? target.IndexOf(next) : Math.Min(at, target.Count), match); match.Enabled = enabled; });
                        if (item.MergeAction == MergeAction.Replace)
                            MoveItem(item, source, target, at);
                        break;
                }
            }
        }

        private void MoveItem(ToolStripItem item, ToolStripItemCollection source, ToolStripItemCollection target, int at)
        {
            int from = source.IndexOf(item);
            source.Remove(item);
            target.Insert(at, item);
            // (a closed child's menu may have let its items go by then)
            menuMergeUndo.Push(() => { target.Remove(item); source.Insert(Math.Min(from, source.Count), item); });
        }

        /// <summary>
        /// Where an insert past the end goes: before the File menu's closing separator and Exit (the children count
        /// their File positions in a longer File menu, Exit last), else at the end.
        /// </summary>
        private int InsertLimit(ToolStripItemCollection target)
        {
            int exit = target.IndexOf(mnuFile.DropDownItems["mnuExit"]);
            return target == mnuFile.DropDownItems && exit > 0 ? exit - 1 : target.Count;
        }

        /// <summary>
        /// The child windows count their top-level merge positions as the main menu has them with a maximized child's
        /// system menu first (File is 1).
        /// </summary>
        private static int Position(int mergeIndex, ToolStripItemCollection target, bool topLevel)
        {
            bool systemMenuFirst = target.Count > 0 && target[0].GetType().DeclaringType != null && target[0].GetType().DeclaringType.Name == "MdiControlStrip";
            return topLevel && !systemMenuFirst ? mergeIndex - 1 : mergeIndex;
        }

        #endregion

        #region Menu

        private void mnuFileNewQueryAnalyzer_Click(object sender, EventArgs e)
        {
            ConnectionInfo info;
            string connStr = GetNewConnectionString(Tools.Workbench, out info);
            if (string.IsNullOrEmpty(connStr)) return;
            bool started = false;
            NewQueryAnalyzer(connStr, info, null, null, ref started);
            NotStarted(started, "The query analyzer");
        }

        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                OpenFiles(dlgOpen.FileNames);
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuToolsImportFiles_Click(object sender, EventArgs e)
        {
            RunOnNewConnection((string cs, ref bool started) => ImportFiles(cs, ref started), "The import");
        }

        private void mnuToolsImportFile_Click(object sender, EventArgs e)
        {
            RunOnNewConnection((string cs, ref bool started) => ImportFile(cs, ref started), "The import");
        }

        private void mnuToolsTransferTables_Click(object sender, EventArgs e)
        {
            RunOnNewConnection((string cs, ref bool started) => TransferTables(cs, ref started), "The transfer");
        }

        private void mnuToolsConvertDDL_Click(object sender, EventArgs e)
        {
            RunOnNewConnection((string cs, ref bool started) => ConvertForeignDDL(cs, ref started), "The DDL conversion");
        }

        private void mnuToolsRecodeFile_Click(object sender, EventArgs e)
        {
            bool started = false;
            RecodeFile(ref started);
            NotStarted(started, "The text file recoder");
        }

        private void mnuToolsConvertFile_Click(object sender, EventArgs e)
        {
            if (dlgConvert.ShowDialog(this) != DialogResult.OK) return;
            bool started = false;
            ConvertFile(dlgConvert.FileName, ref started);
            NotStarted(started, "The file converter");
        }

        private void mnuToolsJobMonitor_Click(object sender, EventArgs e)
        {
            frmJobMonitor.ShowMonitor();
        }

        private void mnuToolsScheduler_Click(object sender, EventArgs e)
        {
            bool started = false;
            ShowScheduler(ref started);
            NotStarted(started, "The scheduler");
        }

        private void mnuHelpForums_Click(object sender, EventArgs e)
        {
            bool started = false;
            ShowForums(ref started);
            NotStarted(started, "The forums");
        }

        private void mnuHelpRegister_Click(object sender, EventArgs e)
        {
            using (var frm = new Common.Licensing.frmRegistration())
                frm.ShowDialog(this);
        }

        private void mnuWindowCascade_Click(object sender, EventArgs e) { LayoutMdi(MdiLayout.Cascade); }
        private void mnuWindowTileHorizontal_Click(object sender, EventArgs e) { LayoutMdi(MdiLayout.TileHorizontal); }
        private void mnuWindowTileVertical_Click(object sender, EventArgs e) { LayoutMdi(MdiLayout.TileVertical); }

        #endregion

        // The jobs' windows, in frmMain.Jobs.*.cs.
        partial void NewQueryAnalyzer(string connectionString, ConnectionInfo info, List<string> files, string querySetFile, ref bool started);
        partial void OpenSchemaFile(string fileName, ref bool started);
        partial void OpenNetezzaFile(string connectionString, string fileName, ref bool started);
        partial void ImportFiles(string connectionString, ref bool started);
        partial void ImportFile(string connectionString, ref bool started);
        partial void ConvertForeignDDL(string connectionString, ref bool started);
        partial void TransferTables(string connectionString, ref bool started);
        partial void RecodeFile(ref bool started);
        partial void ConvertFile(string fileName, ref bool started);
        partial void ShowScheduler(ref bool started);
        partial void ShowForums(ref bool started);
        static partial void ShowTetrisGame(ref bool started);
    }
}
