/*
 * Edits and checks a task's schedule: name, description, start time and recurrence. The properties
 * map controls to values both ways: an immediate start is DateTime.MinValue, and a missing expiry
 * is DateTime.MaxValue. CheckControls enables only the inputs that matter for the current start
 * and recurrence choice. It runs after every relevant checkbox or combo change and after
 * Recurrence is set. ValidateData checks the entered values, then reports the first problem or
 * stays silent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using Nordemex.MPP.Scheduler.Data;

namespace Nordemex.MPP.Scheduler
{
    /// <summary>
    /// Schedule options of a task: name, description, start (now or at a time) and recurrence with an optional end.
    /// </summary>
    public class ctlSchedule : UserControl, IScheduleTaskOptions
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private TextBox txtName = new TextBox(), txtDescription = new TextBox { Multiline = true };
        private CheckBox chkStartNow = new CheckBox { Text = "Start immediately", Checked = true };
        private DateTimePicker dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = DateFormat };
        private ComboBox cmbRecurrence = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private NumericUpDown nudInterval = new NumericUpDown { Minimum = 1, Maximum = 1000 };
        private CheckBox chkExpire = new CheckBox { Text = "Expires on" };
        private DateTimePicker dtpExpire = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = DateFormat };

        public ctlSchedule()
        {
            // Labels sit every 28 pixels, but from the third label on they get another 28 to clear
            // the 48-pixel description box. That puts them at 6, 34, 90 and 118, in line with the
            // controls at 87 and 115.
            string[] labels = { "Name:", "Description:", "Start:", "Repeat every:" };
            for (int i = 0; i < labels.Length; i++)
                Controls.Add(new Label { Text = labels[i], AutoSize = true, Location = new Point(3, 6 + i * 28 + (i > 1 ? 28 : 0)) });
            txtName.Bounds = new Rectangle(100, 3, 260, 20);
            txtDescription.Bounds = new Rectangle(100, 31, 260, 48);
            chkStartNow.Bounds = new Rectangle(100, 87, 130, 20);
            dtpStart.Bounds = new Rectangle(235, 87, 160, 20);
            nudInterval.Bounds = new Rectangle(100, 115, 60, 20);
            cmbRecurrence.Bounds = new Rectangle(165, 115, 100, 21);
            chkExpire.Bounds = new Rectangle(100, 143, 130, 20);
            dtpExpire.Bounds = new Rectangle(235, 143, 160, 20);
            Controls.AddRange(new Control[] { txtName, txtDescription, chkStartNow, dtpStart, nudInterval, cmbRecurrence, chkExpire, dtpExpire });
            // The items are the boxed enum values, so SelectedItem casts straight back to
            // RecurrencyType; index 0 is None.
            foreach (RecurrencyType rt in Enum.GetValues(typeof(RecurrencyType)))
                cmbRecurrence.Items.Add(rt);
            cmbRecurrence.SelectedIndex = 0;
            dtpStart.Value = dtpExpire.Value = DateTime.Now;
            chkStartNow.CheckedChanged += delegate { CheckControls(); };
            chkExpire.CheckedChanged += delegate { CheckControls(); };
            cmbRecurrence.SelectedIndexChanged += delegate { CheckControls(); };
            Size = new Size(400, 170);
            CheckControls();
        }

        /// <summary>
        /// The start picker is enabled only when not starting immediately. Interval and the expiry
        /// checkbox are enabled only when recurring, and the expiry picker only when both are on.
        /// </summary>
        private void CheckControls()
        {
            dtpStart.Enabled = !chkStartNow.Checked;
            bool recurs = Recurring;
            nudInterval.Enabled = chkExpire.Enabled = recurs;
            dtpExpire.Enabled = recurs && chkExpire.Checked;
        }

        private bool Recurring
        {
            // Null selection or None counts as not recurring.
            get { return cmbRecurrence.SelectedItem != null && (RecurrencyType)cmbRecurrence.SelectedItem != RecurrencyType.None; }
        }

        #region IScheduleTaskOptions Members

        public string TaskName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        public string Desription
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value; }
        }

        /// <summary>DateTime.MinValue when the task starts immediately.</summary>
        public DateTime StartTime
        {
            get { return chkStartNow.Checked ? DateTime.MinValue : dtpStart.Value; }
            set
            {
                // Checking the box also disables the picker through CheckedChanged; the picker
                // keeps its old value when MinValue is set.
                chkStartNow.Checked = value == DateTime.MinValue;
                if (!chkStartNow.Checked)
                    dtpStart.Value = value;
            }
        }

        public RecurrencyData Recurrence
        {
            get
            {
                // Interval is copied even for None. ExpireOn stays MaxValue unless the task recurs
                // and the expiry box is checked.
                RecurrencyData rd = new RecurrencyData();
                rd.Type = Recurring ? (RecurrencyType)cmbRecurrence.SelectedItem : RecurrencyType.None;
                rd.Interval = (int)nudInterval.Value;
                if (Recurring && chkExpire.Checked)
                    rd.ExpireOn = dtpExpire.Value;
                return rd;
            }
            set
            {
                // A null value resets the control to the defaults of a new RecurrencyData.
                RecurrencyData rd = value ?? new RecurrencyData();
                cmbRecurrence.SelectedItem = rd.Type;
                // Clamps into the spinner's 1 to 1000 range: an interval of 0 shows as 1, and 5000
                // as 1000.
                nudInterval.Value = Math.Max(nudInterval.Minimum, Math.Min(nudInterval.Maximum, rd.Interval));
                // Only an ExpireOn other than MaxValue turns the expiry on.
                chkExpire.Checked = rd.ExpireOn != DateTime.MaxValue;
                if (chkExpire.Checked)
                    dtpExpire.Value = rd.ExpireOn;
                CheckControls();
            }
        }

        /// <summary>
        /// Checks run in order and only the first failure is reported. A recurring task set to
        /// start now with its expiry checked and set to an earlier time fails the third check. With
        /// silent set, no message is shown and only the result tells.
        /// </summary>
        public bool ValidateData(bool silent)
        {
            string error = null;
            if (String.IsNullOrWhiteSpace(TaskName))
                error = "Enter the name of the task.";
            else if (!chkStartNow.Checked && dtpStart.Value <= DateTime.Now)
                error = "The start time is in the past.";
            else if (Recurring && chkExpire.Checked && dtpExpire.Value <= (chkStartNow.Checked ? DateTime.Now : dtpStart.Value))
                error = "The task expires before it starts.";
            if (error != null && !silent)
                Utilities.ShowErrorDefault(error);
            return error == null;
        }

        #endregion
    }
}
