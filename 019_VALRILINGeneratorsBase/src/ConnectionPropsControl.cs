/*
 * Builds a connection page from rows of caption and text box, one per connection string key that a
 * subclass registers through AddField in its constructor, as the shown subclasses do. The trimmed
 * box texts become the connection string, and an empty box leaves its key out. IsValid and
 * ShowValidationErrors look only at the rows marked required. Connect checks those first, builds
 * the string, gets a provider connection from the subclass through NewConnection, then opens and
 * disposes it at once, so its only result is whether the values work; a failure is logged, shown
 * and returned as false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace VALRILIN.Generators.Base
{
    /// <summary>
    /// Common body of the generators' connection pages (ctlConnectionProps): one labelled text box
    /// per connection string key. Connect() opens and closes a connection with the entered values.
    /// </summary>
    public abstract class ConnectionPropsControl : UserControl, IConnectionPropsControl
    {
        /// <summary>
        /// One registered row; Caption is reused in the message that lists the missing entries.
        /// </summary>
        private class Field
        {
            public string Caption, Key;
            public bool Required;
            public TextBox Box;
        }

        private readonly List<Field> fields = new List<Field>();
        private readonly TableLayoutPanel layout = new TableLayoutPanel();

        protected ConnectionPropsControl()
        {
            layout.Dock = DockStyle.Fill;
            layout.ColumnCount = 2;
            layout.AutoScroll = true;
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(layout);
            Size = new System.Drawing.Size(400, 220);
        }

        /// <summary>
        /// Adds a row for the connection string key; an empty box leaves the key out.
        /// </summary>
        protected TextBox AddField(string caption, string key, string defaultValue, bool required, bool password)
        {
            // The box is named "edt" plus the key without spaces, e.g. the key "Data Source" gives
            // "edtDataSource".
            var box = new TextBox { Text = defaultValue, Dock = DockStyle.Fill, UseSystemPasswordChar = password, Name = "edt" + key.Replace(" ", string.Empty) };
            // The row index is fields.Count taken before the new field is added, so rows are
            // numbered 0, 1, 2 in call order.
            layout.Controls.Add(new Label { Text = caption + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, fields.Count);
            layout.Controls.Add(box, 1, fields.Count);
            fields.Add(new Field { Caption = caption, Key = key, Required = required, Box = box });
            return box;
        }

        /// <summary>
        /// Opens a connection of the source's own kind (not yet open).
        /// </summary>
        protected abstract IDbConnection NewConnection(string connectionString);

        public virtual bool IsValid
        {
            // Text is trimmed first, so a box holding only spaces counts as empty.
            get { return fields.TrueForAll(f => !f.Required || f.Box.Text.Trim().Length > 0); }
        }

        public void ShowValidationErrors()
        {
            var missing = fields.FindAll(f => f.Required && f.Box.Text.Trim().Length == 0).ConvertAll(f => f.Caption);
            if (missing.Count > 0)
                Utilities.ShowErrorDefault("{0}", "Please enter: " + string.Join(", ", missing.ToArray()));
        }

        public bool Connect()
        {
            if (!IsValid)
            {
                ShowValidationErrors();
                return false;
            }
            try
            {
                using (IDbConnection connection = NewConnection(ConnectionString))
                    connection.Open();
                return true;
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
                Utilities.ShowErrorDefault("{0}", e.Message);
                return false;
            }
        }

        public virtual string ConnectionString
        {
            get
            {
                var builder = new DbConnectionStringBuilder();
                foreach (Field f in fields)
                {
                    if (f.Box.Text.Trim().Length > 0)
                        builder[f.Key] = f.Box.Text.Trim();
                }
                return builder.ConnectionString;
            }
        }
    }
}
