/*
 * Collects the settings for writing result sets to delimited text files and returns them as one
 * ExecToFileParams object. The fields start with defaults: comma, double quote, headers on, one
 * file, utf-8, no compression and line endings matching the platform. The Browse button fills the
 * file box from a save dialog, and closing with OK is refused while the file name is blank.
 * Parameters reads the controls at the moment it is called, so it belongs after the dialog returns
 * OK.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>Where and how "execute to file" writes the result sets (delimited text).</summary>
    public class frmExecToFileParams : Form
    {
        private readonly TextBox edtFileName = new TextBox();
        /// <summary>
        /// MaxLength 1 matches Parameters, which keeps only the first character of this box and of
        /// the escape box.
        /// </summary>
        private readonly TextBox edtDelimiter = new TextBox { Text = ",", MaxLength = 1 };
        private readonly TextBox edtEscape = new TextBox { Text = "\"", MaxLength = 1 };
        private readonly TextBox edtNull = new TextBox();
        private readonly CheckBox chkHeaders = new CheckBox { Text = "Column names in the first line", Checked = true };
        private readonly CheckBox chkSingleFile = new CheckBox { Text = "All result sets in one file", Checked = true };
        private readonly ComboBox cbxLineEndings = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cbxEncoding = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cbxCompression = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public frmExecToFileParams()
        {
            Button browse = new Button { Text = "Browse...", Dock = DockStyle.Right, Width = 80 };
            Panel file = new Panel { Height = 24 };
            edtFileName.Dock = DockStyle.Fill;
            file.Controls.Add(edtFileName);
            file.Controls.Add(browse);
            DialogLayout.Setup(this, "Execute to File", 460, 330, DialogLayout.Fields("File:", file, "Field delimiter (empty: tab):", edtDelimiter,
                "Escape character:", edtEscape, "NULL as:", edtNull, "", chkHeaders, "", chkSingleFile, "Line endings:", cbxLineEndings,
                "Encoding:", cbxEncoding, "Compression:", cbxCompression));
            cbxLineEndings.Items.AddRange(new object[] { "Windows (CR LF)", "Unix (LF)" });
            // Defaults to Unix endings only where the platform's own newline is a bare LF;
            // Parameters reads index 1 back as "\n".
            cbxLineEndings.SelectedIndex = Environment.NewLine == "\n" ? 1 : 0;
            cbxEncoding.Items.AddRange(new object[] { "utf-8", "utf-16", "us-ascii", "iso-8859-1" });
            cbxEncoding.SelectedIndex = 0;
            // The items hold the enum values themselves, so Parameters can cast SelectedItem back
            // to ArchiveType, while the list shows each value's name.
            foreach (FileArchiver.ArchiveType t in new[] { FileArchiver.ArchiveType.None, FileArchiver.ArchiveType.Zip, FileArchiver.ArchiveType.Gzip, FileArchiver.ArchiveType.Bzip2 })
                cbxCompression.Items.Add(t);
            cbxCompression.SelectedIndex = 0;
            browse.Click += (s, e) =>
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv|Text files (*.txt)|*.txt|All files (*.*)|*.*", FileName = edtFileName.Text })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        edtFileName.Text = dlg.FileName;
            };
            FormClosing += (s, e) =>
            {
                // Only an OK close is checked. A blank or all-space name shows a note and e.Cancel
                // keeps the dialog open; Cancel and the close box pass untouched.
                if (DialogResult == DialogResult.OK && edtFileName.Text.Trim().Length == 0)
                {
                    MessageBox.Show(this, "Enter the file to write.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            };
        }

        public string FileName { get { return edtFileName.Text.Trim(); } set { edtFileName.Text = value; } }

        public QueryAnalyzerHelpers.ExecToFileParams Parameters
        {
            get
            {
                // Builds a fresh object on each read. An empty delimiter box becomes a tab and an
                // empty escape box becomes '\0'. The encoding is passed as its name, and separate
                // archives are requested exactly when the result sets go to separate files.
                return new QueryAnalyzerHelpers.ExecToFileParams
                {
                    FileName = FileName,
                    FieldDelimiter = edtDelimiter.Text.Length > 0 ? edtDelimiter.Text[0] : '\t',
                    EscapeChar = edtEscape.Text.Length > 0 ? edtEscape.Text[0] : '\0',
                    NullValue = edtNull.Text,
                    AddHeaders = chkHeaders.Checked,
                    SingleFile = chkSingleFile.Checked,
                    IgnoreEmptyLines = false,
                    LineEndings = cbxLineEndings.SelectedIndex == 1 ? "\n" : "\r\n",
                    FileEncoding = (string)cbxEncoding.SelectedItem,
                    WritePreamble = false,
                    Compression = (FileArchiver.ArchiveType)cbxCompression.SelectedItem,
                    IndividualArchives = !chkSingleFile.Checked,
                };
            }
        }
    }
}
