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
    /// The MDI main window. Child windows merge their tool strips into toolStripApplicationMain;
    /// its menu starts the jobs nothing else starts.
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
