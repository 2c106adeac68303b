using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.ForeignSystemsSupport;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench
{
    // frmMain's schema designer jobs: .nhs files in the DDL editor; another database's objects converted
    // to DDL for the target connection's engine.
    public partial class frmMain
    {
        partial void OpenSchemaFile(string fileName, ref bool started)
        {
            var frm = new frmEditDDL(fileName) { MdiParent = this };
            frm.Show();
            started = true;
        }

        /// <summary>
        /// The source engine (frmSelectDBType), its connection (frmConnect), the objects (the foreign DDL
        /// wizard in DDL mode), then the converted objects in the DDL editor for the target's engine.
        /// </summary>
        partial void ConvertForeignDDL(string connectionString, ref bool started)
        {
            started = true;
            try
            {
                DatabaseUtils.DataProviderType target = DatabaseUtils.GetDataProviderType(connectionString);
                BaseDDLGenerator generator;
                using (var frm = new frmSelectDBType(target, true))
                    if (frm.ShowDialog(this) != DialogResult.OK || (generator = frm.SelectedGenerator) == null)
                        return;
                using (var frm = new frmConnect(generator))
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        return;
                    else
                        generator.ConnectionString = frm.ConnectionString;
                generator.TargetDB = GeneratorUtils.ProviderTypeToTargetDBType(target);
                using (var frm = new frmForeignDDLWizard(this, generator, false) { TargetProviderType = target })
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        new frmEditDDL(frm.DS, frm.ForeignEntities) { MdiParent = this }.Show();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
        }
    }
}
