/*
 * Wraps the connection page supplied by a DDL generator in a fixed dialog with Connect and Cancel
 * buttons. Connect, by click or by Enter, asks the page to connect and closes with OK only on
 * success. ConnectionString is then read from the same page.
 */
using System.Drawing;
using System.Windows.Forms;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench.ForeignSystemsSupport
{
    /// <summary>
    /// Hosts a generator's connection page; OK closes only once the page connects.
    /// </summary>
    public class frmConnect : Form
    {
        private readonly IConnectionPropsControl props;

        public frmConnect(BaseDDLGenerator generator)
        {
            Text = string.Format("Connect to {0}", generator.Title);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 270);
            props = generator.GetConnectionPropsControl();
            // The page object must be a Control as well as an IConnectionPropsControl, or this
            // cast throws.
            Control page = (Control)props;
            page.Dock = DockStyle.Fill;
            var btnOK = new Button { Text = "Connect" };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Connect carries no DialogResult of its own, so a failed attempt leaves the dialog
            // open.
            btnOK.Click += (s, e) => { if (props.Connect()) DialogResult = DialogResult.OK; };
            // Right-to-left flow puts the first added button, Cancel, at the far right, with
            // Connect to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(page);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public string ConnectionString
        {
            get { return props.ConnectionString; }
        }
    }
}
