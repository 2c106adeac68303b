/*
 * A modal prompt that asks for one value in a combo box. OK has no DialogResult; its Click handler
 * calls IsValueValid. That method first refuses empty text unless empty text is allowed, and
 * otherwise raises ValidateInput so callers can reject the value. Only an accepted value sets
 * DialogResult to OK, which closes the form. A rejected value shows the error message and keeps
 * the dialog open, with focus back in the combo box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Asks the user for one value: a prompt, an editable combo box (filled with the suggested values
    /// when given), OK and Cancel. OK closes the dialog only when every ValidateInput handler accepts the
    /// value; an empty value is refused unless allowEmpty.
    /// </summary>
    public class frmQueryValue : Form
    {
        /// <summary>
        /// Starts out valid with an empty message. A handler rejects the value by setting IsValid
        /// to false and ErrorMessage to the text shown to the user.
        /// </summary>
        public class ValidateInputEventArgs : EventArgs
        {
            public ValidateInputEventArgs(string value)
            {
                Value = value;
                IsValid = true;
                ErrorMessage = string.Empty;
            }

            public string Value { get; private set; }
            public bool IsValid { get; set; }
            public string ErrorMessage { get; set; }
        }

        public delegate void ValidateInputDelegate(object sender, ValidateInputEventArgs e);

        public event ValidateInputDelegate ValidateInput;

        private readonly ComboBox cbValue = new ComboBox();
        /// <summary>
        /// When false, empty text is refused before any ValidateInput handler runs.
        /// </summary>
        private readonly bool allowEmpty;

        /// <summary>
        /// Passes null for the values, so the combo box gets no items and Simple style.
        /// </summary>
        public frmQueryValue(string caption, string prompt, string defaultValue, bool allowEmpty)
            : this(caption, prompt, defaultValue, allowEmpty, null)
        {
        }

        public frmQueryValue(string caption, string prompt, string defaultValue, bool allowEmpty, List<string> values)
        {
            this.allowEmpty = allowEmpty;
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(380, 110);
            var lbl = new Label { Text = prompt, Left = 12, Top = 12, Width = 356, AutoEllipsis = true };
            cbValue.SetBounds(12, 36, 356, 21);
            // A null or empty list gives Simple style, a plain edit box with no drop-down. At
            // least one value gives DropDown style, which is still editable.
            cbValue.DropDownStyle = values != null && values.Count > 0 ? ComboBoxStyle.DropDown : ComboBoxStyle.Simple;
            if (values != null)
                cbValue.Items.AddRange(values.ToArray());
            // A null default becomes an empty string.
            cbValue.Text = defaultValue ?? string.Empty;
            // This button has no DialogResult, so a click alone does not close the form; the
            // handler below decides.
            var ok = new Button { Text = "OK", Left = 212, Top = 74, Width = 75 };
            var cancel = new Button { Text = "Cancel", Left = 293, Top = 74, Width = 75, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (IsValueValid()) DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { lbl, cbValue, ok, cancel });
            // Enter also goes through the OK click handler, so the value is validated there too.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Value
        {
            get { return cbValue.Text; }
        }

        private bool IsValueValid()
        {
            var ea = new ValidateInputEventArgs(Value);
            // For example, with allowEmpty false and empty text, no handler is raised and "Please
            // specify a value." is shown. Text made only of spaces passes this check.
            if (!allowEmpty && string.IsNullOrEmpty(Value))
            {
                ea.IsValid = false;
                ea.ErrorMessage = "Please specify a value.";
            }
            else
                ValidateInput?.Invoke(this, ea);
            if (!ea.IsValid)
            {
                // The form's caption is used as the message box title. DialogResult stays unset,
                // so the dialog remains open.
                MessageBox.Show(this, ea.ErrorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                cbValue.Focus();
            }
            return ea.IsValid;
        }
    }
}
