using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.QryAnalyzer
{
    /// <summary>
    /// Asks whether to save a modified query when tabs close: Yes saves it, No closes it unsaved,
    /// Ignore ("No to all") closes the rest unsaved too, Cancel stops closing.
    /// </summary>
    public class frmSaveQueryPrompt : Form
    {
        public frmSaveQueryPrompt()
        {
            Text = "Confirm Closing Modified Query";
            ClientSize = new Size(440, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "The query has been modified. Would you like to save it?", Location = new Point(12, 16), AutoSize = true });
            int x = 12;
            foreach (var b in new[] { new Button { Text = "&Yes", DialogResult = DialogResult.Yes }, new Button { Text = "&No", DialogResult = DialogResult.No },
                                      new Button { Text = "No to &All", DialogResult = DialogResult.Ignore }, new Button { Text = "Cancel", DialogResult = DialogResult.Cancel } })
            {
                b.Location = new Point(x, 70);
                b.Width = 96;
                x += 104;
                Controls.Add(b);
                if (b.DialogResult == DialogResult.Yes) AcceptButton = b;
                if (b.DialogResult == DialogResult.Cancel) CancelButton = b;
            }
        }
    }
}
