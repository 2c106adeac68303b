/*
 * Edits the external file-compare program stored in Config.Cfg as two strings: an executable path
 * and an argument template built from %1, %2, %t1 and %t2. The tool combo box, the path box and
 * the browse dialog keep each other in step. Picking a known tool fills in its default path and
 * arguments. Typing or browsing a path re-selects the matching tool, or falls back to the Custom
 * entry. RejectChanges loads the saved pair, AcceptChanges stores the boxes back, and
 * CheckControls reports whether the path names an existing file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlFileDiff : UserControl, IOptionsControl
    {
        public ctlFileDiff()
        {
            InitializeComponent();

            // Custom is a plain string at index 0, ahead of the tool objects, so SelectedTool
            // returns null for it.
            cbxTool.Items.Add("Custom");
            foreach (var tool in FileDiff.SupportedTools)
                cbxTool.Items.Add(tool);

            RejectChanges();
        }

        public bool AcceptChanges()
        {
            // Writes only when a box differs from the saved value, and returns true in every case.
            if (IsModified)
            {
                Config.Cfg.FileDiffExe = edtExe.Text;
                Config.Cfg.FileDiffArgs = edtArgs.Text;
            }
            return true;
        }

        public void RejectChanges()
        {
            var tool = FileDiff.GetToolByExe(Config.Cfg.FileDiffExe);
            if (tool == null)
            {
                if (string.IsNullOrEmpty(Config.Cfg.FileDiffExe))
                {
                    // try to auto-select an installed tool
                    tool = FileDiff.InstalledTools.FirstOrDefault();
                    // With no saved executable, the first installed tool fills the boxes; these
                    // now differ from the empty saved value, so IsModified turns true.
                    if (tool != null)
                    {
                        cbxTool.SelectedItem = tool;
                        edtExe.Text = Path.Combine(tool.DefaultLocation, tool.ExeName);
                        edtArgs.Text = tool.GetCommandLine("%1", "%2", "%t1", "%t2", false, true);
                    }
                }
                // No match and no installed tool leaves nothing selected, so Custom is chosen.
                if (cbxTool.SelectedIndex < 0)
                    cbxTool.SelectedIndex = 0;
            }
            else
            {
                cbxTool.SelectedItem = tool;
            }
            // Selecting a tool above raises cbxTool_SelectedIndexChanged, which overwrites the
            // arguments with the tool's template; writing the saved values last restores them.
            if (!string.IsNullOrEmpty(Config.Cfg.FileDiffExe))
            {
                edtExe.Text = Config.Cfg.FileDiffExe;
                edtArgs.Text = Config.Cfg.FileDiffArgs;
            }
            CheckControls();
        }

        public bool IsModified
        {
            get
            {
                // string.Compare is case-sensitive, so a path differing only in letter case counts
                // as a change.
                return string.Compare(Config.Cfg.FileDiffExe, edtExe.Text) != 0
                    || string.Compare(Config.Cfg.FileDiffArgs, edtArgs.Text) != 0;
            }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public void ShowValidationError()
        {
        }

        private FileDiff.Tool SelectedTool
        {
            get
            {
                if (cbxTool.SelectedIndex > -1 && cbxTool.Items[cbxTool.SelectedIndex] is FileDiff.Tool)
                    return cbxTool.Items[cbxTool.SelectedIndex] as FileDiff.Tool;
                return null;
            }
        }

        private void cbxTool_SelectedIndexChanged(object sender, EventArgs e)
        {
            var tool = SelectedTool;
            if (tool != null)
            {
                // the selected tool might have another installation
                // location.  change the exe and dlg filename.

                dlgSelectExe.FileName = tool.ExeName;
                var path = tool.DefaultLocation;
                // Keeps a path that already resolves to this tool, such as a copy in another
                // folder, and uses the default location only when that folder exists.
                if (Directory.Exists(path) && FileDiff.GetToolByExe(edtExe.Text) != tool)
                    edtExe.Text = Path.Combine(tool.DefaultLocation, tool.ExeName);

                // Any custom arguments are replaced each time a tool is picked.
                edtArgs.Text = tool.GetCommandLine("%1", "%2", "%t1", "%t2", false, true);
            }
            CheckControls();
        }

        private void edtExe_TextChanged(object sender, EventArgs e)
        {
            // Runs on every edit; moving the combo box to a different tool raises
            // cbxTool_SelectedIndexChanged, which resets the arguments.
            var tool = FileDiff.GetToolByExe(edtExe.Text);
            if (tool == null)
            {
                // no matching tool, so custom.
                cbxTool.SelectedIndex = 0;
            }
            else
            {
                // found a pre-defined tool, so select it.
                cbxTool.SelectedItem = tool;
            }

            CheckControls();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog result is ignored; a confirmed file is handled in dlgSelectExe_FileOk.
            dlgSelectExe.ShowDialog(Config.Cfg.MainForm);
        }

        private void dlgSelectExe_FileOk(object sender, CancelEventArgs e)
        {
            edtExe.Text = dlgSelectExe.FileName;
            // try to match the selected exe to a tool
            var tool = FileDiff.GetToolByExe(edtExe.Text);
            if (tool != null)
                cbxTool.SelectedItem = tool;
            CheckControls();
        }

        private void CheckControls()
        {
            // Trimmed for this check only; IsValid does not consult the status and always returns
            // true.
            var exe = edtExe.Text.Trim();

            if (string.IsNullOrEmpty(exe))
            {
                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = "No executable defined.";
            }
            else if (!File.Exists(exe))
            {
                lblStatus.ForeColor = Color.Red;
                lblStatus.Text = "The file specified does not exist.";
            }
            else
            {
                lblStatus.ForeColor = Color.Green;
                lblStatus.Text = "OK";
            }
        }
    }
}
