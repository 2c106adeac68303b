/*
 * Lets the user edit the result-grid defaults kept in Config.Cfg. When built, it copies each
 * stored setting into a control. While the user types, it shows live samples for the date, integer
 * and numeric format strings. It writes the controls back only when AcceptChanges finds a
 * difference. IsModified, AcceptChanges and the validation members all read the same trimmed combo
 * texts, converted limit and mapped autosize modes, so what is compared is what gets saved. A
 * format string counts as valid if formatting a trial value with it throws no exception. A font
 * chosen in the dialog lives only in the sample grid's Font until it is accepted.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    public partial class ctlResultSetOptions : UserControl, Nordemex.MPP.Common.IOptionsControl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates the controls and wires their event
        /// handlers. The lines after it load the current configuration values into those controls,
        /// so IsModified later compares against what was loaded here.
        /// </summary>
        public ctlResultSetOptions()
        {
            InitializeComponent();

			chkCopyWithHeaders.Checked = Config.Cfg.QACopyWithHeaders;
            // Assigning Value raises the already wired ValueChanged handler. NumericUpDown throws
            // ArgumentOutOfRangeException if the stored limit lies outside 0 to 100000, the
            // designer's default Minimum and its Maximum.
            edtResultSetLimit.Value = Config.Cfg.QAResultSetLimit;
            chkShowLimitNotification.Checked = Config.Cfg.QANotifyOnResultLimit;
            // Set explicitly as well: if the stored limit equals the designer's initial 100, Value
            // does not change and ValueChanged is not raised, so the handler would never run.
            chkShowLimitNotification.Enabled = Config.Cfg.QAResultSetLimit > 0;

            // The predefined formats only fill the drop-down list; the combo stays editable, so
            // Text may hold any string the user types.
            foreach (string qaDateFormat in Config.Cfg.QAResultDateFormat)
                cbxDateFormats.Items.Add(qaDateFormat);
            cbxDateFormats.Text = Config.Cfg.QADateTimeFormat;
            // Called directly because setting Text raises TextChanged only when the text actually
            // changes; with an empty stored format the combo keeps its empty text, no event fires,
            // and the sample label would keep its designer text.
            comboDateFormats_TextChanged(cbxDateFormats, EventArgs.Empty);

            foreach (string qaIntFormat in Config.Cfg.QAResultIntFormat)
                cbxIntFormats.Items.Add(qaIntFormat);
            cbxIntFormats.Text = Config.Cfg.QAIntFormat;
            // Same explicit refresh, here for the integer sample label.
            cbxIntFormats_TextChanged(cbxIntFormats, EventArgs.Empty);

            foreach (string qaNumFormat in Config.Cfg.QAResultNumericFormat)
                cbxNumericFormats.Items.Add(qaNumFormat);
            cbxNumericFormats.Text = Config.Cfg.QANumericFormat;
            // And again for the numeric sample label.
            cbxNumericFormats_TextChanged(cbxNumericFormats, EventArgs.Empty);

            chkInsertGridCell.Checked = Config.Cfg.QAInsertGridCell;
            chkInsertGridColumnName.Checked = Config.Cfg.QAInsertGridColumnName;
            chkWrapGridText.Checked = Config.Cfg.QAWrapGridText;

            chkShowRowNumbers.Checked = Config.Cfg.QAShowRowNumbersInGrid;
            // The property setters turn the stored enum values into combo positions; the mappings
            // are defined below.
            GridColumnsAutosizeMode = Config.Cfg.QAGridColumnAutosizeMode;
            GridRowsAutosizeMode = Config.Cfg.QAGridRowAutosizeMode;
				
            // Builds a table with one string column and one row. Its column name matches
            // colSample's DataPropertyName, so the bound grid shows the text in that designer
            // column as a font preview.
            DataSet dataSet = new DataSet();
            DataTable table = new DataTable("table1");
            dataSet.Tables.Add(table);
            table.Columns.Add("Font Sample", typeof(string));

            DataRow row = table.NewRow();
            row[0] = "Font Sample";
            table.Rows.Add(row);
            // DataMember selects the table by name inside the DataSet, so it must match the name
            // given to the DataTable above.
            grdFontSample.DataSource = dataSet;
            grdFontSample.DataMember = "table1";
            // The dialog opens on the current font, and from here on the grid's Font holds the
            // pending choice; IsModified and AcceptChanges read it back from the grid.
            dlgFont.Font = Config.Cfg.QAGridFont;
            grdFontSample.Font = Config.Cfg.QAGridFont;
        }

        /// <summary>
        /// Maps cbxAutoSize positions to column autosize modes. The case numbers follow the order
        /// of the designer's Items list; for example, index 3 is "All Cells" and returns AllCells.
        /// No selection (-1) and index 0 both give None.
        /// </summary>
        private DataGridViewAutoSizeColumnMode GridColumnsAutosizeMode 
        {
            get 
            {
                switch (cbxAutoSize.SelectedIndex)
                {
                    case 1: return DataGridViewAutoSizeColumnMode.ColumnHeader;
                    case 2: return DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                    case 3: return DataGridViewAutoSizeColumnMode.AllCells;
                    case 4: return DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                    case 5: return DataGridViewAutoSizeColumnMode.DisplayedCells;
                    default: return DataGridViewAutoSizeColumnMode.None;
                }
            }
            set 
            {
                // A value without its own case, such as Fill or NotSet, selects index 0. The
                // getter then reports None, so IsModified sees a difference from the stored value.
                switch (value)
                {
                    case DataGridViewAutoSizeColumnMode.ColumnHeader: 
                        cbxAutoSize.SelectedIndex = 1; 
                        break;
                    case DataGridViewAutoSizeColumnMode.AllCellsExceptHeader: 
                        cbxAutoSize.SelectedIndex = 2; 
                        break;
                    case DataGridViewAutoSizeColumnMode.AllCells: 
                        cbxAutoSize.SelectedIndex = 3; 
                        break;
                    case DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader: 
                        cbxAutoSize.SelectedIndex = 4; 
                        break;
                    case DataGridViewAutoSizeColumnMode.DisplayedCells: 
                        cbxAutoSize.SelectedIndex = 5; 
                        break;
                    default: 
                        cbxAutoSize.SelectedIndex = 0; 
                        break;
                }

            }
        }

        /// <summary>
        /// Same scheme for rows, against the three-item cbxAutoSizeRows list: 1 gives AllCells, 2
        /// gives DisplayedCells, anything else gives None.
        /// </summary>
        private DataGridViewAutoSizeRowsMode GridRowsAutosizeMode 
        {
            get 
            {
                switch (cbxAutoSizeRows.SelectedIndex)
                {
                    case 1: return DataGridViewAutoSizeRowsMode.AllCells;
                    case 2: return DataGridViewAutoSizeRowsMode.DisplayedCells;
                    default: return DataGridViewAutoSizeRowsMode.None;
                }
            }
            set
            {
                // Header-based row modes fall to the default here, so they come back from the
                // getter as None.
                switch (value)
                {
                    case DataGridViewAutoSizeRowsMode.AllCells: cbxAutoSizeRows.SelectedIndex = 1; break;
                    case DataGridViewAutoSizeRowsMode.DisplayedCells: cbxAutoSizeRows.SelectedIndex = 2; break;
                    default: cbxAutoSizeRows.SelectedIndex = 0; break;
                }

            }
        }

        private bool CopyWithHeaders
        {
            get
            {
                return chkCopyWithHeaders.Checked;
            }
        }

        /// <summary>
        /// Writes every setting back to Config.Cfg, but only when at least one differs, using the
        /// same trimmed texts and conversions as IsModified. It returns true on every path and does
        /// no validation of its own, so the format strings are stored as typed unless IsValid was
        /// checked first.
        /// </summary>
        public bool AcceptChanges()
        {
            if (IsModified)
            {
				Config.Cfg.QACopyWithHeaders = CopyWithHeaders;
                // DecimalPlaces stays at its default of zero, so Value is whole; Convert.ToInt32
                // would round any fraction.
                Config.Cfg.QAResultSetLimit = Convert.ToInt32(edtResultSetLimit.Value);
                Config.Cfg.QANotifyOnResultLimit = chkShowLimitNotification.Checked;
                Config.Cfg.QADateTimeFormat = cbxDateFormats.Text.Trim();
                Config.Cfg.QAIntFormat = cbxIntFormats.Text.Trim();
                Config.Cfg.QANumericFormat = cbxNumericFormats.Text.Trim();

                Config.Cfg.QAInsertGridCell = chkInsertGridCell.Checked;
                Config.Cfg.QAInsertGridColumnName = chkInsertGridColumnName.Checked;
                Config.Cfg.QAWrapGridText = chkWrapGridText.Checked;

                Config.Cfg.QAShowRowNumbersInGrid = chkShowRowNumbers.Checked;
                // Stores the grid's Font object itself, either the one picked in the dialog or the
                // one loaded in the constructor.
                Config.Cfg.QAGridFont = grdFontSample.Font;
                Config.Cfg.QAGridColumnAutosizeMode = GridColumnsAutosizeMode;
                Config.Cfg.QAGridRowAutosizeMode = GridRowsAutosizeMode;
			}
            
            return true;
        }

        /// <summary>
        /// Nothing needs undoing: the controls write to Config.Cfg only in AcceptChanges, so
        /// discarding edits leaves the configuration as it was.
        /// </summary>
        public void RejectChanges()
        {
            //nothing to do here
        }

        /// <summary>
        /// True when any control's current value differs from Config.Cfg. Each control value is
        /// normalised the way AcceptChanges stores it: trimmed text, Int32 limit, and mapped enum.
        /// </summary>
        public bool IsModified
        {
            get
            {
                // The final font term compares references, since Font defines no != operator, so a
                // different Font object counts as a change even if its family and size match.
                return Config.Cfg.QACopyWithHeaders != CopyWithHeaders ||
                    Config.Cfg.QAResultSetLimit != Convert.ToInt32(edtResultSetLimit.Value) ||
                    Config.Cfg.QANotifyOnResultLimit != chkShowLimitNotification.Checked ||
                    Config.Cfg.QADateTimeFormat != cbxDateFormats.Text.Trim() ||
                    Config.Cfg.QAIntFormat != cbxIntFormats.Text.Trim() ||
                    Config.Cfg.QANumericFormat != cbxNumericFormats.Text.Trim() ||

                    Config.Cfg.QAInsertGridCell != chkInsertGridCell.Checked ||
                    Config.Cfg.QAInsertGridColumnName != chkInsertGridColumnName.Checked ||
                    Config.Cfg.QAWrapGridText != chkWrapGridText.Checked ||

                    Config.Cfg.QAShowRowNumbersInGrid != chkShowRowNumbers.Checked ||
                    Config.Cfg.QAGridColumnAutosizeMode != GridColumnsAutosizeMode ||
                    Config.Cfg.QAGridRowAutosizeMode != GridRowsAutosizeMode ||
                    Config.Cfg.QAGridFont != grdFontSample.Font;
            }
        }

        /// <summary>
        /// Formats the current time with the trimmed text; any exception marks the format invalid.
        /// An empty string passes, since .NET treats it as the general format.
        /// </summary>
        private bool IsDateFormatValid
        {
            get
            {
                try
                {
                    DateTime.Now.ToString(cbxDateFormats.Text.Trim());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private bool IsIntFormatValid
        {
            get
            {
                // The formatted result is discarded; only whether ToString throws matters.
                long value = 0;
                try
                {
                    value.ToString(cbxIntFormats.Text.Trim());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private bool IsNumericFormatValid
        {
            get
            {
                // Same trial with a double zero for the numeric format.
                double value = 0;
                try
                {
                    value.ToString(cbxNumericFormats.Text.Trim());
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Combines the three trial-format checks in the order date, integer, numeric; &amp;&amp;
        /// stops at the first failure.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return IsDateFormatValid && IsIntFormatValid && IsNumericFormatValid;
            }
        }

        /// <summary>
        /// Reports only the first invalid format, checked in the same order as IsValid, so a second
        /// bad format is shown only after the first is corrected. TopLevelControl as Form yields
        /// null when the top level is not a Form, and the box is then shown without that owner.
        /// </summary>
        public void ShowValidationError()
        {
            if (!IsDateFormatValid)
            {
                MessageBox.Show(TopLevelControl as Form,
                    "Please specify a valid date/time format or choose " +
                    "one of pre-defined formats.",
                    "Invalid date/time format specified",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else if (!IsIntFormatValid)
            {
                MessageBox.Show(TopLevelControl as Form,
                    "Please specify a valid integral values format or choose " +
                    "one of pre-defined formats.",
                    "Invalid integral values format specified",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else if (!IsNumericFormatValid)
            {
                MessageBox.Show(TopLevelControl as Form,
                    "Please specify a valid numeric values format or choose " +
                    "one of pre-defined formats.",
                    "Invalid numeric values format specified",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Zero means no limit, as label2 states, so the notification option is enabled only for a
        /// limit above zero.
        /// </summary>
        private void edtResultSetLimit_ValueChanged(object sender, EventArgs e)
        {
            chkShowLimitNotification.Enabled = edtResultSetLimit.Value > 0;
        }

        private void btnGridFont_Click(object sender, EventArgs e)
        {
            // Opens with ParentForm as owner. On Cancel the sample grid, and with it the pending
            // font, stays as it was.
            if (dlgFont.ShowDialog(ParentForm) == DialogResult.OK)
                grdFontSample.Font = dlgFont.Font;
        }

        private void btnDateFormatInfo_Click(object sender, EventArgs e)
        {
            // Shows static help text listing date and time format codes; it neither reads nor
            // checks the combo.
            MessageBox.Show(TopLevelControl,
                "DATE\r\n\r\n" +
                "y\t- Represents the year as a one or two-digit number\r\n" +
                "yy\t- Represents the year as a two-digit number\r\n" +
                "yyy\t - Represents the year with a minimum of three digits\r\n" +
                "yyyy\t- Represents the year as a four-digit number\r\n" +
                "g\t- Represents the period or era\r\n\r\n" +
                "M\t- Represents the month as a number from 1 through 12\r\n" +
                "MM\t- Represents the month as a number from 01 through 12\r\n" +
                "MMM\t- Represents the abbreviated name of the month\r\n" +
                "MMMM\t- Represents the full name of the month\r\n\r\n" +
                "d\t- Represents the day of the month as a number from 1 through 31\r\n" +
                "dd\t- Same as above, but a leading zero added for days 1 through 9\r\n" +
                "ddd\t- Represents the abbreviated name of the day of the week\r\n" +
                "dddd\t- Represents the full name of the day of the week (can have more than 4 'd' specified)\r\n\r\n" +
                "TIME\r\n" +
                "h\t- Represents the hour as a number from 1 through 12\r\n" +
                "hh\t- Represents the hour as a number from 01 through 12\r\n" +
                "H\t- Represents the hour as a number from 0 through 23\r\n" +
                "HH\t- Represents the hour as a number from 00 through 23\r\n" +
                "tt\t- Represents the AM/PM designator\r\n" +
                "K\t- Represents the time zone information\r\n\r\n" +
                "m\t- Represents the minute as a number from 0 through 59\r\n" +
                "mm\t- Represents the minute as a number from 00 through 59\r\n\r\n" +
                "s\t- Represents the seconds as a number from 0 through 59\r\n" +
                "ss\t- Represents the seconds as a number from 00 through 59\r\n\r\n" +
                "f\t- Represents the seconds fraction (f, ff, fff, ffff, fffff, ffffff)\r\n" +
                "F\t- Same as above, but trailing zeroes are trimmed\r\n",
                @"Date and time field codes", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnIntFormatInfo_Click(object sender, EventArgs e)
        {
            // Shows static help for the integer format combo; nothing here reads or checks the
            // combo.
            MessageBox.Show(TopLevelControl , 
@"STANDARD FORMATTING SPECIFIERS
d - Decimal - The number is converted to a string of decimal digits (0-9), prefixed by a minus sign if the number is negative.
d<precision> - Same as above - The precision specifier indicates the minimum number of digits desired in the resulting string. If required, the number is padded with zeros to its left to produce the number of digits given by the precision specifier.

g - General - The number is converted to the most compact of either fixed-point or scientific notation, depending on the type of the number.
g<precision> - Same as above - The precision specifier indicates the minimum number of digits desired in the resulting string.

n - Number - The number is converted to a string of the form ""-d,ddd,ddd.ddd..."", where '-' indicates a negative number symbol if required, 'd' indicates a digit (0-9), ',' indicates a thousand separator between number groups.
n<precision> - Same as above - The precision specifier indicates the desired number of decimal places.

CUSTOM FORMATTING
0 - zero placeholder - If the value being formatted has a digit in the position where the '0' appears in the format string, then that digit is copied to the result string; otherwise, a '0' appears in the result string. The position of the leftmost '0' before the decimal point and the rightmost '0' after the decimal point determines the range of digits that are always present in the result string.
# - digit placeholder - If the value being formatted has a digit in the position where the '#' appears in the format string, then that digit is copied to the result string. Otherwise, nothing is stored in that position in the result string.
, - thousand separator - The ',' character serves as both a thousand separator specifier and a number scaling specifier. Thousand separator specifier: If one or more ',' characters is specified between two digit placeholders (0 or #) that format the integral digits of a number, a group separator character is inserted between each number group in the integral part of the output.
; - section separator - The ';' character is used to separate sections for positive, negative, and zero numbers in the format string. If there are two sections in the custom format string, the leftmost section defines the formatting of positive and zero numbers, while the rightmost section defines the formatting of negative numbers. If there are three sections, the leftmost section defines the formatting of positive numbers, the middle section defines the formatting of zero numbers, and the rightmost section defines the formatting of negative numbers.
", 
                @"Integral values field codes", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnNumericFormatInfo_Click(object sender, EventArgs e)
        {
            // Shows static help for the numeric format combo. It adds the exponent, fixed-point
            // and decimal point specifiers that apply to doubles.
            MessageBox.Show(TopLevelControl,
@"STANDARD FORMATTING SPECIFIERS
e - Exponential - The number is converted to a string of the form ""-d.ddd…E+ddd"" or ""-d.ddd…e+ddd"", where each 'd' indicates a digit (0-9). The string starts with a minus sign if the number is negative. One digit always precedes the decimal point.
e<precision> - Same as above - The precision specifier indicates the desired number of digits after the decimal point. If the precision specifier is omitted, a default of six digits after the decimal point is used.

f - Fixed-point - The number is converted to a string of the form ""-ddd.ddd..."" where each 'd' indicates a digit (0-9). The string starts with a minus sign if the number is negative.
f<precision> - Same as above - The precision specifier indicates the desired number of decimal places.

g - General - The number is converted to the most compact of either fixed-point or scientific notation, depending on the type of the number.
g<precision> - Same as above - The precision specifier indicates the minimum number of digits desired in the resulting string.

n - Number - The number is converted to a string of the form ""-d,ddd,ddd.ddd..."", where '-' indicates a negative number symbol if required, 'd' indicates a digit (0-9), ',' indicates a thousand separator between number groups, and '.' indicates a decimal point symbol.
n<precision> - Same as above - The precision specifier indicates the desired number of decimal places.

CUSTOM FORMATTING
0 - zero placeholder - If the value being formatted has a digit in the position where the '0' appears in the format string, then that digit is copied to the result string; otherwise, a '0' appears in the result string. The position of the leftmost '0' before the decimal point and the rightmost '0' after the decimal point determines the range of digits that are always present in the result string.
# - digit placeholder - If the value being formatted has a digit in the position where the '#' appears in the format string, then that digit is copied to the result string. Otherwise, nothing is stored in that position in the result string.
. - decimal point - The first '.' character in the format string determines the location of the decimal separator in the formatted value; any additional '.' characters are ignored.
, - thousand separator - The ',' character serves as both a thousand separator specifier and a number scaling specifier. Thousand separator specifier: If one or more ',' characters is specified between two digit placeholders (0 or #) that format the integral digits of a number, a group separator character is inserted between each number group in the integral part of the output.
E0
E+0
E-0
e0
e+0
e-0 - scientific notation - If any of the strings ""E"", ""E+"", ""E-"", ""e"", ""e+"", or ""e-"" are present in the format string and are followed immediately by at least one '0' character, then the number is formatted using scientific notation with an 'E' or 'e' inserted between the number and the exponent. The number of '0' characters following the scientific notation indicator determines the minimum number of digits to output for the exponent. The ""E+"" and ""e+"" formats indicate that a sign character (plus or minus) should always precede the exponent. The ""E"", ""E-"", ""e"", or ""e-"" formats indicate that a sign character should only precede negative exponents.
; - section separator - The ';' character is used to separate sections for positive, negative, and zero numbers in the format string. If there are two sections in the custom format string, the leftmost section defines the formatting of positive and zero numbers, while the rightmost section defines the formatting of negative numbers. If there are three sections, the leftmost section defines the formatting of positive numbers, the middle section defines the formatting of zero numbers, and the rightmost section defines the formatting of negative numbers.
", 
                @"Integral values field codes", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Formats the current time with the trimmed text and shows the result; an invalid format
        /// shows the exception message in red instead. This is the same trial IsDateFormatValid
        /// makes. The sample reflects the moment of the last edit and does not update afterwards.
        /// </summary>
        private void comboDateFormats_TextChanged(object sender, EventArgs e)
        {
            try
            {
                lblDateTimeSample.Text = DateTime.Now.ToString(cbxDateFormats.Text.Trim());
                // Copying label5's ForeColor clears the red left by an earlier failure.
                lblDateTimeSample.ForeColor = label5.ForeColor;
            }
            catch (Exception ex)
            {
                lblDateTimeSample.Text = ex.Message;
                lblDateTimeSample.ForeColor = Color.Red;
            }
        }

        private void cbxIntFormats_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The sample prints the value and its negation, so a format with a ';' section
                // separator shows both its positive and negative sections.
                long value = 1234546;
                lblIntSample.Text = value.ToString(cbxIntFormats.Text.Trim()) +
                                    " / " + (-value).ToString(cbxIntFormats.Text.Trim());
                lblIntSample.ForeColor = label5.ForeColor;
            }
            catch (Exception ex)
            {
                lblIntSample.Text = ex.Message;
                lblIntSample.ForeColor = Color.Red;
            }
        }

        private void cbxNumericFormats_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same two-sided sample for doubles; the fractional part shows how the format
                // treats decimal places.
                double value = 1234.56789;
                lblNumericSample.Text = value.ToString(cbxNumericFormats.Text.Trim()) +
                                    " / " + (-value).ToString(cbxNumericFormats.Text.Trim());
                lblNumericSample.ForeColor = label5.ForeColor;
            }
            catch (Exception ex)
            {
                lblNumericSample.Text = ex.Message;
                lblNumericSample.ForeColor = Color.Red;
            }
        }
    }
}
