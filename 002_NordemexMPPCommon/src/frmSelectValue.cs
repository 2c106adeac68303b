using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Asks the user to pick one of the given values from a list: a prompt, the list (the default value
    /// selected), OK and Cancel. A double click picks the value. The icon, when given, is the form's.
    /// </summary>
    public class frmSelectValue : Form
    {
        private readonly ListBox lbValues = new ListBox();

        public frmSelectValue(List<string> values, string caption, string prompt, string defaultValue, Icon icon)
        {
            Text = caption;
            if (icon != null)
                Icon = icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(380, 260);
            var lbl = new Label { Text = prompt, Left = 12, Top = 12, Width = 356, AutoEllipsis = true };
            lbValues.SetBounds(12, 36, 356, 180);
            lbValues.IntegralHeight = false;
            lbValues.Items.AddRange(values.ToArray());
            lbValues.SelectedIndex = values.IndexOf(defaultValue);
            var ok = new Button { Text = "OK", Left = 212, Top = 226, Width = 75, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", Left = 293, Top = 226, Width = 75, DialogResult = DialogResult.Cancel };
            lbValues.DoubleClick += (s, e) => { if (lbValues.SelectedIndex > -1) DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { lbl, lbValues, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The value picked; null when none is selected.
        /// </summary>
        public string SelectedValue
        {
            get { return lbValues.SelectedItem as string; }
        }
    }
}
