/*
 * Lets the user edit the Oracle generator's list of schemas to ignore and its IncludeExtTables
 * switch. Both controls write straight back to the generator on every change and then flag the
 * wizard to read the object list again. The page always reports itself valid.
 */
using System.Windows.Forms;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.Oracle
{
    /// <summary>
    /// Options page shown before the object list is read: schemas left out and whether external
    /// tables are listed. A change makes the wizard read the object list again.
    /// </summary>
    public class ctlGeneratorOptions : UserControl, IDDLGeneratorWizardPage
    {
        private readonly IConversionWizard wizard;
        private readonly OracleDDLGenerator generator;
        private readonly CheckBox chkIncludeExtTables = new CheckBox();
        private readonly TextBox edtSchemasToIgnore = new TextBox();

        public ctlGeneratorOptions(IConversionWizard wizard, OracleDDLGenerator generator)
        {
            this.wizard = wizard;
            this.generator = generator;

            edtSchemasToIgnore.Multiline = true;
            edtSchemasToIgnore.ScrollBars = ScrollBars.Vertical;
            edtSchemasToIgnore.Dock = DockStyle.Fill;
            edtSchemasToIgnore.Lines = generator.SchemasToIgnore.ToArray();
            // Every edit rebuilds SchemasToIgnore from scratch: lines are trimmed and blank ones
            // dropped, e.g. "  HR " and an empty line give just "HR".
            edtSchemasToIgnore.TextChanged += (s, e) =>
            {
                generator.SchemasToIgnore.Clear();
                foreach (string line in edtSchemasToIgnore.Lines)
                    if (line.Trim().Length > 0)
                        generator.SchemasToIgnore.Add(line.Trim());
                Changed();
            };

            chkIncludeExtTables.Text = "List external tables with the tables";
            chkIncludeExtTables.Dock = DockStyle.Top;
            chkIncludeExtTables.Checked = generator.IncludeExtTables;
            chkIncludeExtTables.CheckedChanged += (s, e) =>
            {
                generator.IncludeExtTables = chkIncludeExtTables.Checked;
                Changed();
            };

            // Docking starts from the control added last, so the check box lands on top, the label
            // below it, and the text box fills what is left.
            Controls.Add(edtSchemasToIgnore);
            Controls.Add(new Label { Text = "Schemas to ignore (one a line):", Dock = DockStyle.Top });
            Controls.Add(chkIncludeExtTables);
        }

        private void Changed()
        {
            // Without a wizard the changes still reach the generator, but nothing is flagged.
            if (wizard != null)
                wizard.RefreshObjectList = true;
        }

        public bool IsValid { get { return true; } }

        public void ShowValidationError() { }

        public string Caption { get { return "Oracle options"; } }
    }
}
