namespace Nordemex.MPP.Workbench
{
    // frmMain's schema designer job: .nhs files in the DDL editor.
    public partial class frmMain
    {
        partial void OpenSchemaFile(string fileName, ref bool started)
        {
            var frm = new frmEditDDL(fileName) { MdiParent = this };
            frm.Show();
            started = true;
        }
    }
}
