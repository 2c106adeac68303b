/*
 * Gives the SQL Server generator one check box that starts from the generator's
 * reaplaceHierarchyWithParentChild field and writes back into it on every toggle. The page has
 * nothing to check, so it always reports itself valid.
 */
using System.Windows.Forms;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.SQLServer
{
    /// <summary>
    /// Options page shown before the scripts are generated: how hierarchyid columns are scripted.
    /// </summary>
    public class ctlGeneratorOptions : UserControl, IDDLGeneratorWizardPage
    {
        private readonly SQLServerDDLGenerator generator;
        private readonly CheckBox chkReplaceHierarchy = new CheckBox();

        public ctlGeneratorOptions(SQLServerDDLGenerator generator)
        {
            this.generator = generator;
            chkReplaceHierarchy.Text = "Script HIERARCHYID columns as a BIGINT node plus a Parent_ column (otherwise as VARCHAR)";
            chkReplaceHierarchy.Dock = DockStyle.Top;
            chkReplaceHierarchy.AutoSize = true;
            chkReplaceHierarchy.Checked = generator.reaplaceHierarchyWithParentChild;
            // The handler writes the field on each toggle, so the generator already holds the
            // choice without any apply step.
            chkReplaceHierarchy.CheckedChanged += (s, e) => generator.reaplaceHierarchyWithParentChild = chkReplaceHierarchy.Checked;
            Controls.Add(chkReplaceHierarchy);
        }

        public bool IsValid { get { return true; } }

        public void ShowValidationError() { }

        public string Caption { get { return "SQL Server options"; } }
    }
}
