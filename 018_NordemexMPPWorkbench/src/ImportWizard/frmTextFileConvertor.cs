/*
 * Builds a fixed dialog from label, box and optional browse-button rows stacked downward, then
 * fills the boxes from the constructor's arguments. OK runs IsValid and closes only if it passes.
 * The public properties read the controls live when called, trimming the file names and turning
 * the chosen encoding names into Encoding objects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// Asks for a text file to re-code and how: the source file and its encoding, the destination
    /// file, its encoding, line endings and whether it starts with a byte order mark. OK closes only
    /// when the source exists and the destination is a valid, different file name.
    /// </summary>
    public class frmTextFileConvertor : Form
    {
        private readonly TextBox edtSource = new TextBox { Name = "edtSource" };
        private readonly TextBox edtDestination = new TextBox { Name = "edtDestination" };
        private readonly EncodingsComboBox cbxSourceEncoding = new EncodingsComboBox { Name = "cbxSourceEncoding" };
        private readonly EncodingsComboBox cbxDestinationEncoding = new EncodingsComboBox { Name = "cbxDestinationEncoding" };
        private readonly ComboBox cbxLineEndings = new ComboBox { Name = "cbxLineEndings", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkWriteBOM = new CheckBox { Name = "chkWriteBOM", Text = "Write the byte order mark (BOM)" };

        public frmTextFileConvertor(string sourceFile, string destinationFile, string sourceEncoding, string destinationEncoding, string destinationLineEndings, bool writeBOM)
        {
            Text = "Re-code Text File";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(500, 250);
            // Each AddRow call moves y down by 32. Starting at 12, the five rows sit at 12, 44,
            // 76, 108 and 140, so the BOM check box lands at 172, above the buttons at 214.
            int y = 12;
            AddRow("&Source file:", edtSource, ref y, true);
            AddRow("Source &encoding:", cbxSourceEncoding, ref y, false);
            AddRow("&Destination file:", edtDestination, ref y, true);
            AddRow("Destination e&ncoding:", cbxDestinationEncoding, ref y, false);
            AddRow("&Line endings:", cbxLineEndings, ref y, false);
            chkWriteBOM.SetBounds(140, y, 340, 22);
            var ok = new Button { Name = "btnOK", Text = "OK", Left = 332, Top = 214, Width = 75 };
            var cancel = new Button { Text = "Cancel", Left = 413, Top = 214, Width = 75, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (IsValid()) DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { chkWriteBOM, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            cbxLineEndings.Items.AddRange(FileUtils.GetLineEndingLabels(false).ToArray());
            // When the given text maps to Unknown, Windows line endings are preselected instead,
            // so the list starts with a known choice.
            FileUtils.LineEnding ending = FileUtils.StringToLineEnding(destinationLineEndings);
            cbxLineEndings.SelectedItem = FileUtils.LineEndingToString(ending == FileUtils.LineEnding.Unknown ? FileUtils.LineEnding.Windows : ending);
            edtSource.Text = sourceFile;
            edtDestination.Text = destinationFile;
            // The encoding lists fill once the boxes sit on the form; an empty name keeps utf-8.
            if (!string.IsNullOrEmpty(sourceEncoding))
                cbxSourceEncoding.Selected = sourceEncoding;
            if (!string.IsNullOrEmpty(destinationEncoding))
                cbxDestinationEncoding.Selected = destinationEncoding;
            chkWriteBOM.Checked = writeBOM;
        }

        /// <summary>
        /// With browse set, the box is narrowed to 310 so that it ends at 450, leaving room for the
        /// 32-wide button at 456. Rows without it are 348 wide and end at 488, the same right edge
        /// as the button.
        /// </summary>
        private void AddRow(string caption, Control control, ref int y, bool browse)
        {
            Controls.Add(new Label { Text = caption, Left = 12, Top = y + 3, Width = 125 });
            control.SetBounds(140, y, browse ? 310 : 348, 21);
            Controls.Add(control);
            if (browse)
            {
                var btn = new Button { Text = "...", Left = 456, Top = y - 1, Width = 32 };
                // The lambda captures this row's control. The source box gets an open dialog,
                // which requires an existing file; the destination box gets a save dialog.
                btn.Click += (s, e) => Browse((TextBox)control, control == edtSource);
                Controls.Add(btn);
            }
            y += 32;
        }

        private void Browse(TextBox edt, bool open)
        {
            using (FileDialog dlg = open ? (FileDialog)new OpenFileDialog() : new SaveFileDialog())
            {
                dlg.Filter = "Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*";
                // Presets the dialog on whatever path is already typed, so browsing starts from
                // it.
                dlg.FileName = edt.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    edt.Text = dlg.FileName;
            }
        }

        private bool IsValid()
        {
            // The checks run in order and only the first failure is reported. For example, a
            // missing source hides a bad destination name until the source is fixed.
            string error = null;
            if (!File.Exists(SourceFile))
                error = string.Format("The source file `{0}` does not exist.", SourceFile);
            else if (!FileUtils.IsValidFileName(DestinationFile))
                error = string.Format("The destination file name `{0}` is invalid or its folder does not exist.", DestinationFile);
            else if (string.Compare(Path.GetFullPath(SourceFile), Path.GetFullPath(DestinationFile), true) == 0)
                error = "The destination file must differ from the source file.";
            if (error != null)
                Utilities.ShowErrorDefault(error);
            return error == null;
        }

        public string SourceFile { get { return edtSource.Text.Trim(); } }
        public string DestinationFile { get { return edtDestination.Text.Trim(); } }
        /// <summary>
        /// Encoding.GetEncoding resolves the selected name at the moment the property is read, not
        /// when the choice is made.
        /// </summary>
        public Encoding SourceEncoding { get { return Encoding.GetEncoding(cbxSourceEncoding.Selected); } }
        public Encoding DestinationEncoding { get { return Encoding.GetEncoding(cbxDestinationEncoding.Selected); } }
        public FileUtils.LineEnding DestinationLineEndings { get { return FileUtils.StringToLineEnding(cbxLineEndings.Text); } }
        public bool WriteBOM { get { return chkWriteBOM.Checked; } }
    }
}
