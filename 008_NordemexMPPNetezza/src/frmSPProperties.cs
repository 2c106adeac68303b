/*
 * Edits one stored procedure's definition row and its argument rows in an SPDataSet through a
 * two-tab dialog. The General tab is a nested UserControl that copies the row's values into its
 * editors once its handle exists and writes them back only from AcceptChanges. The Arguments tab
 * is a grid bound directly to a view of ds.Args, so grid edits land in the table at once. OK
 * validates the general page, commits any open grid cell, writes the general fields and closes
 * with DialogResult.OK; Cancel leaves the definition row untouched and rolls ds.Args back with
 * RejectChanges.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Properties of an NZPLSQL stored procedure (SPDataSet): name, return type, EXECUTE AS,
    /// comment and the argument list. OK writes the edits into the DataSet, Cancel drops them.
    /// </summary>
    public class frmSPProperties : Form
    {
        /// <summary>The general page: name, return type, execute as owner and comment.</summary>
        private class ctlSPGeneral : UserControl, ISPPropControl
        {
            /// <summary>
            /// The row this page reads from and writes to; until AcceptChanges the pending values
            /// live only in the editors.
            /// </summary>
            private readonly SPDataSet.DefinitionRow definition;
            internal readonly TextBox edtName = new TextBox { Left = 110, Top = 10, Width = 250 };
            internal readonly ComboBox cbxReturns = new ComboBox { Left = 110, Top = 40, Width = 170, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", ValueMember = "DataTypeID" };
            /// <summary>
            /// Precision of the return type, range 0 to 64000; 0 also stands for a null
            /// ReturnPrecision (see RejectChanges).
            /// </summary>
            internal readonly NumericUpDown edtPrecision = new NumericUpDown { Left = 290, Top = 40, Width = 70, Maximum = 64000 };
            internal readonly CheckBox chkOwner = new CheckBox { Left = 110, Top = 70, Width = 250, Text = "Execute as owner" };
            internal readonly TextBox edtComment = new TextBox { Left = 110, Top = 100, Width = 250, Height = 60, Multiline = true };
            private readonly ErrorProvider errorProvider = new ErrorProvider();

            public ctlSPGeneral(SPDataSet ds, SPDataSet.DefinitionRow definition)
            {
                this.definition = definition;
                Dock = DockStyle.Fill;
                cbxReturns.DataSource = ds.DataTypes;
                Controls.AddRange(new Control[] { new Label { Text = "&Name:", Left = 10, Top = 13, AutoSize = true }, edtName,
                    new Label { Text = "&Returns:", Left = 10, Top = 43, AutoSize = true }, cbxReturns, edtPrecision, chkOwner,
                    new Label { Text = "&Comment:", Left = 10, Top = 103, AutoSize = true }, edtComment });
                // Loading waits for HandleCreated, when the page sits on the form and the
                // data-bound combo box has its items, so SelectedValue can find the row's type.
                HandleCreated += (s, e) => RejectChanges();
            }

            public bool AcceptChanges()
            {
                // Writing only when something differs keeps untouched nullable columns as they
                // are; otherwise a null ReturnPrecision would become 0 and a null Comment an empty
                // string.
                if (IsModified)
                {
                    definition.Name = edtName.Text.Trim();
                    // The cast needs a selected type; btnOK_Click checks IsValid, which requires
                    // one, before calling this.
                    definition.ReturnDataTypeID = (int)cbxReturns.SelectedValue;
                    definition.ReturnPrecision = (int)edtPrecision.Value;
                    definition.ExecuteAsOwner = chkOwner.Checked;
                    definition.Comment = edtComment.Text;
                }
                return true;
            }

            public void RejectChanges()
            {
                edtName.Text = definition.Name;
                cbxReturns.SelectedValue = definition.ReturnDataTypeID;
                // Nulls are shown as 0, unchecked and empty text; IsModified applies the same
                // mapping.
                edtPrecision.Value = definition.IsReturnPrecisionNull() ? 0 : definition.ReturnPrecision;
                chkOwner.Checked = !definition.IsExecuteAsOwnerNull() && definition.ExecuteAsOwner;
                edtComment.Text = definition.IsCommentNull() ? string.Empty : definition.Comment;
            }

            public bool IsModified
            {
                get
                {
                    // Uses the same null mappings as RejectChanges, so a freshly loaded page
                    // reports false. Equals compares the boxed SelectedValue by value, where == on
                    // object would compare references.
                    return edtName.Text.Trim() != definition.Name || !Equals(cbxReturns.SelectedValue, definition.ReturnDataTypeID) ||
                        (int)edtPrecision.Value != (definition.IsReturnPrecisionNull() ? 0 : definition.ReturnPrecision) ||
                        chkOwner.Checked != (!definition.IsExecuteAsOwnerNull() && definition.ExecuteAsOwner) ||
                        edtComment.Text != (definition.IsCommentNull() ? string.Empty : definition.Comment);
                }
            }

            public bool IsValid
            {
                get
                {
                    // Clears any earlier error icon on each check; ShowValidationError sets it
                    // again when the check fails.
                    errorProvider.SetError(edtName, null);
                    return SqlUtils.IsValidIdentifier(edtName.Text.Trim()) && cbxReturns.SelectedValue != null;
                }
            }

            public void ShowValidationError()
            {
                // An empty name gets the "specify" message, any other failing name the
                // invalid-characters one.
                errorProvider.SetError(edtName, edtName.Text.Trim().Length == 0 ? "Please specify the procedure name" : "The name contains invalid characters");
            }
        }

        private readonly SPDataSet ds;
        private readonly ctlSPGeneral general;
        private readonly DataGridView grdArgs = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false };

        public frmSPProperties(SPDataSet ds, SPDataSet.DefinitionRow definition, bool isNew)
        {
            this.ds = ds;
            Text = isNew ? "New Stored Procedure" : "Stored Procedure Properties";
            ClientSize = new System.Drawing.Size(420, 380);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            general = new ctlSPGeneral(ds, definition);
            TabControl tabs = new TabControl { Left = 5, Top = 5, Width = 410, Height = 330 };
            TabPage pgGeneral = new TabPage("General"), pgArgs = new TabPage("Arguments");
            pgGeneral.Controls.Add(general);
            grdArgs.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Name" });
            grdArgs.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "DataTypeID", HeaderText = "Type", DataSource = ds.DataTypes, DisplayMember = "Name", ValueMember = "DataTypeID" });
            grdArgs.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Precision", HeaderText = "Precision" });
            grdArgs.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Scale", HeaderText = "Scale" });
            // Sorted by Sequence and limited to current rows, so deleted arguments leave the grid
            // until RejectChanges restores them.
            grdArgs.DataSource = new DataView(ds.Args, string.Empty, "Sequence", DataViewRowState.CurrentRows);
            // A new row is not yet in Rows when TableNewRow fires, so with 3 rows in the table the
            // new one gets Sequence 4.
            ds.Args.TableNewRow += (s, e) => e.Row["Sequence"] = ds.Args.Rows.Count + 1;
            pgArgs.Controls.Add(grdArgs);
            tabs.TabPages.AddRange(new[] { pgGeneral, pgArgs });
            Button btnOK = new Button { Text = "OK", Left = 250, Top = 345 };
            // DialogResult.Cancel closes the dialog without btnOK_Click, so the general page is
            // never written back.
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 335, Top = 345 };
            btnOK.Click += btnOK_Click;
            // Grid edits went straight into ds.Args, so undoing them takes RejectChanges on the
            // table, which reverts every change since its last AcceptChanges.
            btnCancel.Click += (s, e) => ds.Args.RejectChanges();
            Controls.AddRange(new Control[] { tabs, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        public ISPPropControl GeneralPage { get { return general; } }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!general.IsValid)
            {
                general.ShowValidationError();
                return;
            }
            // Commits a cell still being edited so its value reaches ds.Args before the dialog
            // closes.
            grdArgs.EndEdit();
            general.AcceptChanges();
            // OK has no DialogResult of its own; setting it here closes the modal dialog only
            // after validation passed.
            DialogResult = DialogResult.OK;
        }
    }
}
