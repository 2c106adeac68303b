/*
 * A WinForms user control edits the general properties of a UDX definition row in place. Its
 * constructor copies the row's name, language, comment, aggregate type, class name, version,
 * dependencies and fenced flag into the controls, and RejectChanges copies them back again.
 * AcceptChanges writes the control values into the same row, but only when IsModified finds a
 * difference. IsValid and ShowValidationError check the SQL name, and the isNew flag decides
 * whether the version can be chosen and whether typing a name regenerates the class name.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.UI;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza.UDXProperties
{
    public partial class ctlUdxGeneral : UserControl, IUDXPropControl
    {
        /// <summary>
        /// The row this control reads from and writes into; AcceptChanges changes it directly.
        /// </summary>
        private UDXDataSet.DefinitionRow definition;
        private bool isNew;

        public ctlUdxGeneral(UDXDataSet.DefinitionRow definition, bool isNew)
        {
            InitializeComponent();
            this.definition = definition;
            this.isNew = isNew;

            edtName.Text = definition.Name;
            cbxLanguage.Text = definition.Language;
            edtComment.Text = definition.Comment;

        	// Stays "FUNCTION" when UDXType matches none of the cases below.
        	lblFunctionType.Text = "FUNCTION";
          	switch (definition.UDXType)
            {
                case (int)DatabaseUtils.UDXType.Aggregate: lblFunctionType.Text = "AGGREGATE"; break;
                case (int)DatabaseUtils.UDXType.Table: lblFunctionType.Text = "TABLE FUNCTION"; break;
                case (int)DatabaseUtils.UDXType.Library: lblFunctionType.Text = "SHARED LIBRARY"; break;
                case (int)DatabaseUtils.UDXType.Row: lblFunctionType.Text = "ROW FUNCTION"; break;
                case (int)DatabaseUtils.UDXType.RowAggregate: lblFunctionType.Text = "ROW AGGREGATE"; break;
                case (int)DatabaseUtils.UDXType.Window: lblFunctionType.Text = "WINDOW FUNCTION"; break;
            }
            // Only aggregate and row aggregate definitions show the aggregate type. Later code
            // uses this visibility to decide whether AggregateType is read or written.
            lblAggType.Visible = (definition.FunctionType == DatabaseUtils.UDXType.Aggregate) || (definition.FunctionType == DatabaseUtils.UDXType.RowAggregate);
            cbxAggType.Visible = lblAggType.Visible;

            if (cbxAggType.Visible)
            {
                // The stored index is used only when it is non-null and falls within the three
                // items (0 to 2). For example, a stored 5 falls back to index 0.
                if (!definition.IsAggregateTypeNull() && definition.AggregateType >= 0 && definition.AggregateType < cbxAggType.Items.Count)
                    cbxAggType.SelectedIndex = definition.AggregateType;
                else
                    cbxAggType.SelectedIndex = 0;

            }

            edtClassName.Text = definition.ClassName;
            if (definition.IsVersion2OnlyType)
            {
                // Index 1 holds the item "2".
                cbxVersion.SelectedIndex = 1;//version=2
            }
            else
            {
                // A null version or 1 maps to index 0, and any other stored number, such as 3,
                // maps to index 1.
                cbxVersion.SelectedIndex = definition.IsVersionNull() ? 0 : (definition.Version == 1) ? 0 : 1;
            }
            cbxVersion.Enabled = isNew;
            edtDependencies.Text = definition.IsDependenciesNull() ? string.Empty : definition.Dependencies;
            chkFenced.Checked = !definition.IsFencedNull() && definition.Fenced;
            // The label width is read after its new text is set, so the label's right edge stays 5
            // pixels left of the text box.
            if(!UdxTemplateGenerator.SupportClassInSharedLib)
            {
                lblClassName.Text = "Method Na&me:";
                lblClassName.Left = edtClassName.Left - lblClassName.Width - 5;
            }
        }

        /// <summary>
        /// This turns off the version choice for version-2-only types, even though the constructor
        /// enabled it for new definitions.
        /// </summary>
        private void ctlUdxGeneral_Load(object sender, EventArgs e)
        {
            if (definition.IsVersion2OnlyType)
            {
                cbxVersion.Enabled = false;
            }
        }

        #region IUDXPropControl Members

        public bool AcceptChanges()
        {
            // Returns true in every case; when nothing differs, the row is left untouched.
            if (IsModified)
            {
                definition.Name = edtName.Text;
                definition.ClassName = edtClassName.Text;
                definition.Language = cbxLanguage.Text;
                definition.Comment = edtComment.Text;
                if (cbxAggType.Visible)
                {
                    // Other UDX types keep whatever AggregateType they already store.
                    definition.AggregateType = cbxAggType.SelectedIndex;
                }
                if (definition.IsVersion2OnlyType)
                {
                    definition.Version = 2;
                }
                else
                {
                    // Index 0 becomes version 1 and index 1 becomes version 2.
                    definition.Version = (cbxVersion.SelectedIndex == 0) ? 1 : 2;
                }
                // Trimmed here because IsModified compares against the trimmed text.
                definition.Dependencies = edtDependencies.Text.Trim();
                definition.Fenced = chkFenced.Checked;
            }
            return true;
        }

        public void RejectChanges()
        {
            edtName.Text = definition.Name;
            edtClassName.Text = definition.ClassName;
            cbxLanguage.Text = definition.Language;
            edtComment.Text = definition.Comment;
            if (cbxAggType.Visible)
            {
                if (!definition.IsAggregateTypeNull() && definition.AggregateType >= 0 && definition.AggregateType < cbxAggType.Items.Count)
                    cbxAggType.SelectedIndex = definition.AggregateType;
                else
                    cbxAggType.SelectedIndex = 0;

            }
        	// Uses the same index mapping as the constructor, written as one expression.
        	cbxVersion.SelectedIndex = definition.IsVersion2OnlyType ? 1 : (definition.IsVersionNull() ? 0 : (definition.Version == 1) ? 0 : 1);
            edtDependencies.Text = definition.IsDependenciesNull() ? string.Empty : definition.Dependencies;
            chkFenced.Checked = !definition.IsFencedNull() && definition.Fenced;
        }

        public bool IsModified
        {
            get
            {
                bool modified = false;
                if (cbxAggType.Visible)
                {
                    // A null aggregate type counts as a change whenever the combo is shown.
                    modified = definition.IsAggregateTypeNull() || (definition.AggregateType != cbxAggType.SelectedIndex);
                }

                // A missing version is treated as 1, so it matches index 0.
                int definitionVersion = definition.IsVersionNull() ? 1 : definition.Version;
                int curVersion = (cbxVersion.SelectedIndex == 0) ? 1 : 2;

                bool definitionFenced = !definition.IsFencedNull() && definition.Fenced;

                // Language is compared case-insensitively and the other texts case-sensitively.
                // Null comment and dependencies count as empty strings.
                return ! (!modified && definitionVersion == curVersion &&
                      string.Compare(definition.Name, edtName.Text, false) == 0 &&
                      string.Compare(definition.ClassName, edtClassName.Text, false) == 0 &&
                      string.Compare(definition.Language, cbxLanguage.Text, true) == 0 &&
                      string.Compare(definition.IsCommentNull() ? string.Empty : definition.Comment, edtComment.Text, false) == 0 &&
                      string.Compare(definition.IsDependenciesNull() ? string.Empty : definition.Dependencies, edtDependencies.Text.Trim(), false) == 0 &&
                      (definitionFenced == chkFenced.Checked));
            }
        }

        public bool IsValid
        {
            get
            {
                // Clears any earlier error icon; ShowValidationError sets the message if this
                // returns false.
                errorProvider1.SetError(edtName, null);
                return SqlUtils.IsValidIdentifier(edtName.Text);
            }
        }

        public void ShowValidationError()
        {
            // TrimEnd with an empty array trims whitespace, so a name of only spaces gets the
            // empty-name message.
            bool EmptyName = edtName.Text.TrimEnd(new char[0]).Length == 0;
            errorProvider1.SetError(edtName,
                EmptyName ? "Please specify the UDX name" : "UDX name contains invalid characters");
        }

        #endregion

        private void edtName_TextChanged(object sender, EventArgs e)
        {
            // For new definitions every name edit overwrites the class name. If the cleaned name
            // is Foo, the class name becomes CFoo when classes are supported in shared libraries,
            // and FooFunc otherwise.
            if (isNew)    // assign a default class name
            {
                edtClassName.Text = (UdxTemplateGenerator.SupportClassInSharedLib ? "C" : string.Empty) + SqlUtils.RemoveNonIdentifierChars(edtName.Text) + (UdxTemplateGenerator.SupportClassInSharedLib ? string.Empty : "Func");
            }
        }
    }
}
