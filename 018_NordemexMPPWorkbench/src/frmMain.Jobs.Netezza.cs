using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.Netezza.OutputControls;

namespace Nordemex.MPP.Workbench
{
    // frmMain's Netezza files: a UDX (.nwudx) in the UDX editor, a plan file (.pln) in the plan files window, SPU
    // utilization data (.nwspu) in the SPU utilization window.
    public partial class frmMain
    {
        static frmMain()
        {
            // A UDX opened from its file asks for its connection.
            frmEditUDX.ConnectionStringNeeded += (sender, e) =>
            {
                ConnectionInfo info;
                e.ConnectionString = GetNewConnectionString(Tools.Workbench, out info);
            };
        }

        partial void OpenNetezzaFile(string connectionString, string fileName, ref bool started)
        {
            string ext = Path.GetExtension(fileName);
            Form frm;
            if (FileUtils.IsUDX(ext))
                frm = new frmEditUDX(connectionString, fileName, DatabaseUtils.UDXType.UDF, null);
            else if (FileUtils.IsQueryPlanFile(ext))
                frm = new frmQueryPlanFiles(new List<string> { fileName }, DatabaseUtils.GetConnectionStringHost(connectionString),
                    StringUtils.StrToLong(Path.GetFileNameWithoutExtension(fileName), 0), false, connectionString);
            else
            {
                var responders = new frmResponders { ConnectionString = connectionString };
                using (FileStream stream = File.OpenRead(fileName))
                    responders.LoadFromStream(stream);
                responders.Info.FileName = fileName;
                frm = responders;
            }
            frm.MdiParent = this;
            frm.Show();
            started = true;
        }
    }
}
