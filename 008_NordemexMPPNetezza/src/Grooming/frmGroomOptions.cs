/*
 * Modal dialog that collects the GROOM TABLE mode and the RECLAIM BACKUPSET value; callers show it
 * and, on OK, read Mode and BackupSetOption, whose strings go into the statement as they stand.
 */
using System;
using System.Windows.Forms;

namespace Nordemex.MPP.Netezza.Grooming
{
    /// <summary>
    /// Options of a GROOM TABLE statement: the mode (RECORDS ALL, RECORDS READY, PAGES ALL,
    /// PAGES START, VERSIONS) and the RECLAIM BACKUPSET option (DEFAULT, NONE or a backup set ID).
    /// </summary>
    public class frmGroomOptions : Form
    {
        /// <summary>
        /// Entries are spelled exactly as the statement keywords, and Mode returns them unchanged.
        /// </summary>
        public static readonly string[] Modes = { "RECORDS ALL", "RECORDS READY", "PAGES ALL", "PAGES START", "VERSIONS" };
        private readonly ComboBox cbxMode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 120, Top = 12, Width = 200 };
        private readonly ComboBox cbxBackupSet = new ComboBox { Left = 120, Top = 42, Width = 200 };

        /// <param name="allowVersions">whether VERSIONS is offered (a single table; not for a whole database)</param>
        public frmGroomOptions(bool allowVersions, string mode, string backupSetOption)
        {
            Text = "Groom Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(340, 115);
            foreach (string m in Modes)
                if (allowVersions || m != "VERSIONS")
                    cbxMode.Items.Add(m);
            // The given mode is matched in upper case; an empty, unknown or excluded mode
            // (VERSIONS when not offered) leaves no selection, so the first entry, RECORDS ALL, is
            // chosen.
            cbxMode.SelectedItem = string.IsNullOrEmpty(mode) ? Modes[0] : mode.ToUpperInvariant();
            if (cbxMode.SelectedIndex < 0)
                cbxMode.SelectedIndex = 0;
            cbxBackupSet.Items.AddRange(new object[] { "DEFAULT", "NONE" });
            // This combo box keeps the editable default style, so besides DEFAULT and NONE a
            // backup set ID can be typed.
            cbxBackupSet.Text = string.IsNullOrEmpty(backupSetOption) ? "DEFAULT" : backupSetOption;
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 164, Top = 80 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 245, Top = 80 };
            Controls.AddRange(new Control[] { new Label { Text = "Mode:", Left = 12, Top = 15, AutoSize = true }, cbxMode,
                new Label { Text = "Reclaim backupset:", Left = 12, Top = 45, AutoSize = true }, cbxBackupSet, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string Mode
        {
            get { return cbxMode.Text; }
            // Unlike the constructor, the setter does not upper-case, so value must match an entry
            // exactly.
            set { cbxMode.SelectedItem = value; }
        }

        public string BackupSetOption
        {
            // Blank or whitespace-only text gives DEFAULT; otherwise the trimmed text is returned.
            get { return cbxBackupSet.Text.Trim().Length == 0 ? "DEFAULT" : cbxBackupSet.Text.Trim(); }
            set { cbxBackupSet.Text = value; }
        }
    }
}
