using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    public partial class QueryAnalyzerTests
    {
        // HUGEdata over MySQL, MariaDB standing in for its server: the dialog's string (with `addr`) opens the analyzer.
        [Fact]
        public void HUGEdataOverMySqlFromTheDialogListsTheDatabases()
        {
            string cs;
            using (var dlg = new frmEditConnection(Tools.Workbench))
            {
                dlg.Engine = DatabaseUtils.DataProviderType.HUGEdataUsingMySql;
                dlg.Server = "127.0.0.1"; dlg.User = dlg.Password = dlg.Database = "nmtest";
                cs = dlg.ConnectionString;
            }
            using (WhenShown<Form>(f => f.Close()))   // an error is shown, not thrown
                Open(cs);
            Assert.True(qa.Connected);
            Assert.Contains(Tree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("information_schema"));
        }
    }
}
