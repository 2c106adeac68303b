/*
 * Builds the shared frame for the small dialogs. Setup docks a caller's body control to fill the
 * form above a 40-pixel row holding OK and Cancel, and wires those buttons as the form's accept
 * and cancel buttons. Fields builds a common kind of body: a two-column table that pairs each
 * label with its control. Dialogs that later look up a button by name rely on the names btnOK and
 * btnCancel set here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench
{
    /// <summary>The frame the query analyzer's small dialogs share: a body and an OK/Cancel row.</summary>
    internal static class DialogLayout
    {
        public static void Setup(Form form, string title, int width, int height, Control body)
        {
            form.Text = title;
            form.ClientSize = new Size(width, height);
            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.MinimizeBox = form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40, Width = width };
            Button ok = new Button { Text = "OK", Name = "btnOK", DialogResult = DialogResult.OK, Size = new Size(80, 26), Anchor = AnchorStyles.Right | AnchorStyles.Top };
            Button cancel = new Button { Text = "Cancel", Name = "btnCancel", DialogResult = DialogResult.Cancel, Size = new Size(80, 26), Anchor = AnchorStyles.Right | AnchorStyles.Top };
            // The buttons sit flush right: with width 420, OK spans 244 to 324 and Cancel 332 to
            // 412, leaving an 8-pixel gap and an 8-pixel margin. The right anchor keeps them there
            // when the sizable form grows.
            ok.Location = new Point(width - 176, 7);
            cancel.Location = new Point(width - 88, 7);
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            // The fill body is added before the bottom panel because docking is laid out from the
            // last-added control backwards; in the other order the body would cover the button
            // row.
            body.Dock = DockStyle.Fill;
            form.Controls.Add(body);
            form.Controls.Add(buttons);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
        }

        /// <summary>A two-column table of labelled fields.</summary>
        public static TableLayoutPanel Fields(params object[] labelsAndControls)
        {
            TableLayoutPanel t = new TableLayoutPanel { ColumnCount = 2, Padding = new Padding(8), AutoScroll = true };
            t.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Arguments come as label, control pairs, and a trailing unpaired item is skipped. A
            // label must be a string (an empty one leaves the left cell blank) and the other item
            // a Control, or the cast throws.
            for (int i = 0; i + 1 < labelsAndControls.Length; i += 2)
            {
                t.Controls.Add(new Label { Text = (string)labelsAndControls[i], AutoSize = true, Anchor = AnchorStyles.Left });
                Control c = (Control)labelsAndControls[i + 1];
                c.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                t.Controls.Add(c);
            }
            return t;
        }
    }
}
