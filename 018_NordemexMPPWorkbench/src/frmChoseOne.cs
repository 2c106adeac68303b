/*
 * Shows a fixed dialog with a prompt and one drop-down bound to the caller's list. displayMember
 * names the text shown and valueMember the value, and Value reads the combo's SelectedValue after
 * the dialog closes. OK and Cancel end it through their DialogResult and also answer Enter and
 * Esc.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Asks to pick one item of a list (shown by displayMember); Value is the picked item's valueMember.
    /// </summary>
    public class frmChoseOne : Form
    {
        /// <summary>
        /// DropDownList allows no typed text, so the value is always one of the list's items or
        /// null.
        /// </summary>
        private readonly ComboBox cbxItems = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public frmChoseOne(string caption, string prompt, IList items, string displayMember, string valueMember, object selectedValue)
        {
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 110);
            Controls.Add(new Label { Text = prompt, Bounds = new Rectangle(12, 12, 336, 20) });
            cbxItems.Bounds = new Rectangle(12, 36, 336, 22);
            cbxItems.DisplayMember = displayMember;
            cbxItems.ValueMember = valueMember;
            // The members are set before DataSource, so the binding uses them from the start.
            cbxItems.DataSource = items;
            Controls.Add(cbxItems);
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(192, 75, 75, 24) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 75, 75, 24) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // The preselection waits for Load, when the bound list is filled; a null selectedValue
            // leaves the binding's own first item selected.
            Load += delegate { if (selectedValue != null) cbxItems.SelectedValue = selectedValue; };
        }

        /// <summary>The value member of the picked item (null when nothing is picked).</summary>
        public object Value
        {
            get { return cbxItems.SelectedValue; }
        }
    }
}
