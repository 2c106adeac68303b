/*
 * Lets the user pick a column of a table and the shape of its frequency chart: the number of
 * intervals, rounding, and what to do with NULLs. The properties read the controls directly.
 * Closing with OK is silently refused until a column is selected and, when NULLs are replaced, the
 * replacement parses as a double.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench
{
    /// <summary>The column and the shape (intervals, rounding, NULL handling) of a frequency chart.</summary>
    public class frmFrequencyParams : Form
    {
        private readonly ComboBox cbxColumn = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown edtIntervals = new NumericUpDown { Minimum = 0, Maximum = 1000, Value = 0 };
        private readonly CheckBox chkRound = new CheckBox { Text = "Round values" };
        private readonly ComboBox cbxNulls = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox edtNullValue = new TextBox { Text = "0" };

        public frmFrequencyParams(OwnedNamedObject table, List<ColumnInfo> columns, ColumnInfo initColumn, string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            DialogLayout.Setup(this, "Frequency Distribution - " + table.GetName(false, isLowerCaseServer, isCaseSensitiveServer), 380, 200,
                DialogLayout.Fields("Column:", cbxColumn, "Intervals (0: every value):", edtIntervals, "", chkRound, "NULL values:", cbxNulls, "NULL stands for:", edtNullValue));
            cbxColumn.DisplayMember = "Name";
            foreach (ColumnInfo c in columns)
                cbxColumn.Items.Add(c);
            // Starts on initColumn when it is one of the offered columns, else on the first
            // column. With no columns nothing is selected, and OK can never close the form.
            cbxColumn.SelectedItem = initColumn != null && columns.Contains(initColumn) ? initColumn : (columns.Count > 0 ? columns[0] : null);
            foreach (ChartNullHandling h in Enum.GetValues(typeof(ChartNullHandling)))
                cbxNulls.Items.Add(h);
            cbxNulls.SelectedItem = ChartNullHandling.FilterOut;
            // The replacement box is enabled only for Nvl. This handler is attached after the
            // default is set, so that first change does not fire it, and the next line sets the
            // starting state by hand.
            cbxNulls.SelectedIndexChanged += (s, e) => edtNullValue.Enabled = NullHandling == ChartNullHandling.Nvl;
            edtNullValue.Enabled = false;
            FormClosing += (s, e) =>
            {
                double v;
                if (DialogResult == DialogResult.OK && (SelectedColumn == null || (NullHandling == ChartNullHandling.Nvl && !double.TryParse(edtNullValue.Text, out v))))
                    e.Cancel = true;
            };
        }

        public ColumnInfo SelectedColumn { get { return cbxColumn.SelectedItem as ColumnInfo; } }
        public bool RoundValues { get { return chkRound.Checked; } }
        public int IntervalCount { get { return (int)edtIntervals.Value; } }
        public ChartNullHandling NullHandling { get { return (ChartNullHandling)cbxNulls.SelectedItem; } }
        /// <summary>
        /// Falls back to 0 when the text does not parse. After an OK close that can only happen
        /// when NULLs are not replaced.
        /// </summary>
        public double NullValue { get { double v; return double.TryParse(edtNullValue.Text, out v) ? v : 0; } }
    }
}
